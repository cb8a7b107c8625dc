/*
 * Service contract between presenter and dao. Its members match IOrderListDao one for one, and
 * OrderListService forwards each of them unchanged, so changing a signature here means changing it
 * on both sides.
 */
using System.Collections.Generic;
using CyvoRix.GroupRemind.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.IService
{
    public interface IOrderListService : IServiceBase
    {
        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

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
