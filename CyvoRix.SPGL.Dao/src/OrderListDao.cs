/*
 * Stores and queries Sp_pddItem records through the Session inherited from CommonBaseDao. SaveItem
 * replaces all items of one shop, GetItemsByInfo builds a filtered WHERE clause, and DeleteItem
 * removes items of shops that GetShopsBySys does not return.
 */
namespace CyvoRix.SPGL.Dao
{
    using CyvoRix.SPGL.DbEntity;
    using CyvoRix.SPGL.IDao;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
    using Renrafen.DataUtil;

    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        #region IOrderListDao Members
   

        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
            
            // A null or empty list does nothing, so the shop's existing rows are kept.
            if (pddItemList != null && pddItemList.Count > 0)
            {
                Session session = this.Session;
                try
                {
                    // Delete and insert share one transaction; on any exception it is rolled back
                    // and the exception rethrown, so the old rows remain.
                    session.BeginTransaction();
                    session.DeleteByWhere<Sp_pddItem>("shopid={0}", new object[] { shopId });
                    session.InsertList(pddItemList);
                    session.Commit();
                }
                catch
                {
                    session.Rollback();
                    throw;
                }
            }
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return this.Session.GetEntityListByWhere<Sp_pddItem>("shopid={0}", new object[] { shopid });
        }
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status,string goodsName, int editStatus)
        {
            // Same query without the duplicate-name filter.
            return GetItemsByInfo(shopid, status, goodsName,false, editStatus);
        }
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName, int editStatus)
        {
            // A status or editStatus of -1 means no filter on that column.
            string where = "shopId = " + shopid;
            if (status != -1)
            {
                where += " and is_onsale = " + status;
            }
            if (!string.IsNullOrEmpty(goodsName))
            {
                // Doubles backslashes and single quotes: O'Neil becomes '%O''Neil%'.
                string safeName = goodsName.Replace("\\", "\\\\").Replace("'", "''");
                where += " and Goods_name like '%" + safeName + "%'";
            }
            if (editStatus != -1)
            {
                where += " and editStatus = " + editStatus;
            }
            // {0} is filled from the parameter array with shopid, keeping only names that occur
            // more than once in that shop.
            if (checkSameName)
            {
                where += " and goods_name in (select goods_name from sp_pddItem where shopId = {0} group by goods_name having count(goods_name) > 1)";
            }
            where += " order by editStatus desc ";
            // Rows with the highest editStatus come first.
            return this.Session.GetEntityListByWhere<Sp_pddItem>(where, new object[] { shopid });
        }
        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            return this.Session.InsertOrUpdateByKey<Sp_pddItem>(item);
        }
        public void DeleteItem()
        {
            // Shops with Id 3 and 8 give "(3,8)" after the trailing comma is trimmed; with no
            // shops every row is deleted.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new[] { 26 });
            if (shops.Count > 0)
            {
                string shopStr = "(";
                foreach (var shop in shops)
                {
                    shopStr += shop.Id + ",";
                }
                shopStr = shopStr.Trim(',') + ")";
                this.Session.DeleteByWhere<Sp_pddItem>("shopid not in " + shopStr, new object[1]);
            }
            else
            {
                //删除所有信息
                this.Session.DeleteByWhere<Sp_pddItem>("1=1", new object[1]);    
            }
        }
        #endregion
    }
}
