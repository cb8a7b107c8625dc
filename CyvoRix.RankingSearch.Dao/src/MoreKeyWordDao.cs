/*
 * Reads and writes Sp_pddCategory and Sp_pddItem rows through the inherited Session. Saving
 * categories replaces every row of one product, and saving items upserts them one at a time by
 * key. Item queries filter by shop, with an optional sale status and name text.
 */
using CyvoRix.RankingSearch.DbEntity;
using CyvoRix.RankingSearch.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using System.Collections.Generic;

namespace CyvoRix.RankingSearch.Dao
{
    /// <summary>
    /// 对象数据库操作类
    /// </summary>
    public class MoreKeyWordDao : CommonBaseDao, IMoreKeyWordDao
    {
        public void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                // Old rows for the product are deleted first so that the new list replaces them. A
                // null or empty list skips both steps and leaves the existing rows in place.
                Session.DeleteByWhere<Sp_pddCategory>("productId={0}", productId);

                Session.InsertList<Sp_pddCategory>(pddItemList);
            }
        }

        public IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word)
        {
            return Session.GetEntityListByWhere<Sp_pddCategory>("", productId, word);
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            string where = "shopId = " + shopid;
            // A status of -1 means any status. For example, shopid 5, status 1 and name ab give
            // shopId = 5 and is_onsale = 1 and Goods_name like '%ab%'.
            if (status != -1)
            {
                where += " and is_onsale = " + status;
            }
            if (!string.IsNullOrEmpty(goodsName))
            {
                where += " and Goods_name like '%" + EscapeSql(goodsName) + "%'";
            }
            return Session.GetEntityListByWhere<Sp_pddItem>(where);
        }

        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                foreach (Sp_pddItem item in pddItemList)
                {
                    // Each item is inserted or updated separately through its own key.
                    Session.InsertOrUpdateByKey<Sp_pddItem>(item);
                }               
            }
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return Session.GetEntityListByWhere<Sp_pddItem>("shopid={0}", shopid);
        }

        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            // Returns the entity that InsertOrUpdateByKey gives back.
            return Session.InsertOrUpdateByKey<Sp_pddItem>(item);
        }
    }
}
