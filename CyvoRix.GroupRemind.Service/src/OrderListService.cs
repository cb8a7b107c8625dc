/*
 * Provides shop item and group task operations as a service layer that passes each call unchanged
 * to the IOrderListDao given at construction. It adds no validation, transformation or error
 * handling of its own.
 */
using CyvoRix.GroupRemind.DbEntity;
using CyvoRix.GroupRemind.IDao;
using CyvoRix.GroupRemind.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace CyvoRix.GroupRemind.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// Set only by the constructor, which does not check it for null. Every method uses it, so
        /// a null dao fails on the first call.
        /// </summary>
        private IOrderListDao _dao;
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }
        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
           _dao.SaveItem(pddItemList,shopId);
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _dao.GetItemsByShopId(shopid);
        }

        public IList<Group_task> GetGroupTask()
        {
            return _dao.GetGroupTask();
        }

        public void InsertGroupTask(Group_task groupTask)
        {
            _dao.InsertGroupTask(groupTask);
        }

        public void DelGroupTask(IList<Group_task> groupTaskList)
        {
            _dao.DelGroupTask(groupTaskList);
        }

        /// <summary>
        /// This parameterless overload passes no selection to the DAO, so the DAO alone decides
        /// which group tasks are deleted.
        /// </summary>
        public void DelGroupTask()
        {
            _dao.DelGroupTask();
        }

        /// <summary>
        /// 批量插入群任务
        /// </summary>
        /// <param name="groupTaskList">The group task list.</param>
        public void InsertGroupTask(IList<Group_task> groupTaskList)
        {
           _dao.InsertGroupTask(groupTaskList);
        }
    }
}
