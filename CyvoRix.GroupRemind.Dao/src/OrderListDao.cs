/*
 * Stores a shop's pdd items and the group task list in SQLite. Each method reads the inherited
 * Session property, so each works on its own new session. Saving items replaces a shop's rows
 * inside one transaction, while group tasks can be read in full, inserted singly or in bulk, and
 * deleted by id or all at once.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using CyvoRix.GroupRemind.IDao;
using Renrafen.CommonUtil;
using CyvoRix.GroupRemind.DbEntity;
using System.Collections;
using CyvoRix.GroupRemind.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace CyvoRix.GroupRemind.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// A null or empty list does nothing, so an empty save never clears the shop's existing
        /// items.
        /// </summary>
        public void SaveItem(IList<Sp_pddItem> pddItemList,int shopId)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                // Deleting before inserting keeps the same items from piling up across saves; if
                // the insert fails, the delete is rolled back and the shop's old rows stay.
                Session session = Session;
                // Session is read once into a local because every read builds a new session, and
                // the transaction, delete, insert and commit must all share that one.
                try
                {
                    session.BeginTransaction();
                    session.DeleteByWhere<Sp_pddItem>("shopid={0}", shopId);
                    session.InsertList<Sp_pddItem>(pddItemList);
                    session.Commit();
                }
                catch
                {
                    session.Rollback();
                    // Rethrows after rollback, so the caller still sees the failure.
                    throw;
                }
            }
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return Session.GetEntityListByWhere<Sp_pddItem>("shopid={0}",shopid);
        }

        public IList<Group_task> GetGroupTask()
        {
            return Session.GetAllEntity<Group_task>();
        }

        public void InsertGroupTask(Group_task groupTask)
        {
            Session.Insert<Group_task>(groupTask);
        }

        public void InsertGroupTask(IList<Group_task> groupTaskList)
        {
            Session.InsertList<Group_task>(groupTaskList);
        }

        public void DelGroupTask(IList<Group_task> groupTaskList)
        {
            // Builds a comma-separated id list: for ids 3 and 7 the loop gives "3,7," and Trim
            // removes the trailing comma, leaving "3,7".
            string ids = "";
            foreach (Group_task item in groupTaskList)
            {
                ids += item.Id + ",";
            }
            ids=ids.Trim(',');
            // An empty or null-free empty list leaves ids empty, so no delete is issued instead of
            // an invalid "id in ()".
            if (!string.IsNullOrEmpty(ids))
            {
                Session.DeleteByWhere<Group_task>("id in (" + ids + ")");
            }
           
        }

        /// <summary>
        /// 删除全部任务
        /// </summary>
        public void DelGroupTask()
        {
            Session.DeleteByWhere<Group_task>("1=1");
        }
    }
}
