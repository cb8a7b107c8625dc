/*
 * Presenter contract that the views call. Start opens the view, and the other members mirror the
 * service's item and group task operations. ReflushItemsByShopId takes and returns object, so
 * AddItemView can hand it as a callback to the progress bar helper.
 */
using System.Collections.Generic;
using CyvoRix.GroupRemind.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.IPresenter
{
    public interface IOrderListPresenter : IPresenterBase
    {
        void Start();

        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        /// <summary>
        /// 下载店铺的在售商品到本地，返回该店铺的本地商品
        /// </summary>
        object ReflushItemsByShopId(params object[] parms);

        IList<Group_task> GetGroupTask();

        void InsertGroupTask(Group_task groupTask);

        void InsertGroupTask(IList<Group_task> groupTaskList);

        void DelGroupTask(IList<Group_task> groupTaskList);

        /// <summary>
        /// 删除全部任务
        /// </summary>
        void DelGroupTask();
    }
}
