/*
 * Reads and writes the two tool tables through the inherited Session: Sp_pddCategory, with one
 * saved rank per product and keyword, and Sp_pddItem, with downloaded goods. Most filters are
 * passed as {0}-style placeholders with separate values. The history search, its count and the
 * goods-name filter instead assemble SQL text, with each user value passed through EscapeSql
 * before it is quoted. GetGoodsCategoryHistory and GetTotalPageCount apply the same productId and
 * ranking rules, so the count matches the rows the pages return. Both fall back to 1000 rows per
 * page when pageSize is 0.
 */
using CyvoRix.RankingSearch.DbEntity;
using CyvoRix.RankingSearch.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace CyvoRix.RankingSearch.Dao
{
    /// <summary>
    /// 订单操作数据库操作类
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 分页条目数
        /// </summary>
        int _pageSize = 1000;

        /// <summary>
        /// 添加商品类目
        /// </summary>
        /// <param name="pddItemList"></param>
        /// <param name="productId"></param>
        /// <param name="word"></param>
        public void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId, string word)
        {
            // A null or empty list does nothing. For each row in the batch, any stored row with
            // the same productId and ranking is deleted before the batch insert, so the batch
            // replaces earlier ranks for those products and keywords.
            if (pddItemList != null && pddItemList.Count > 0)
            {
                foreach (Sp_pddCategory item in pddItemList)
                {
                    Session.DeleteByWhere<Sp_pddCategory>("productId={0} and ranking={1} ", item.productId, item.ranking);
                }
                Session.InsertList<Sp_pddCategory>(pddItemList);
            }
        }

        public IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word)
        {
            return Session.GetEntityListByWhere<Sp_pddCategory>("productId={0} and ranking={1} ", productId, word);
        }

        /// <summary>
        /// productId selects the filter mode. The literal "shopId" makes ranking a shop id. Any
        /// value containing "like" turns ranking into a list of fuzzy search terms. Otherwise, a
        /// non-empty productId and a non-empty ranking are each matched exactly. A null productId
        /// throws at the Contains call.
        /// </summary>
        public IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string ranking, int pageNum, int pageSize)
        {
            string sqlwhere = string.Empty;
            sqlwhere += " 1=1 ";
            IList<Sp_pddCategory> list = null;
            if (productId == "shopId")
            {
                sqlwhere += " and shopId = '" + EscapeSql(ranking) + "'";
            }
            else
            {
                if (!productId.Contains("like") && !string.IsNullOrEmpty(productId))
                {
                    sqlwhere += " and productId = '" + EscapeSql(productId) + "'";
                }

                if (productId.Contains("like") && !string.IsNullOrEmpty(ranking))
                {
                    string[] temp = new string[] { };
                    // ASCII and full-width commas both separate terms. For example, "a，b" becomes
                    // "a,b" and yields one LIKE group per term, the first joined with " and " and
                    // the rest with " or ". A trailing comma yields an empty term whose '%%'
                    // pattern matches every row.
                    if (ranking.IndexOf(',') > -1 || ranking.IndexOf('，') > -1)
                    {
                        string ranking2 = ranking.Replace('，', ',');
                        temp = ranking2.Split(',');
                        for (int i = 0; i < temp.Length; i++)
                        {
                            string andOr = i == 0 ? " and " : " or ";
                            sqlwhere += andOr + " (productId like '%" + EscapeSql(temp[i]) + "%' or ranking like '%" + EscapeSql(temp[i]) + "%')";
                        }

                    }
                    else
                    {
                        sqlwhere += " and (productId like '%" + EscapeSql(ranking) + "%' or ranking like '%" + EscapeSql(ranking) + "%')";
                    }
                }
                else if (!string.IsNullOrEmpty(ranking))
                {
                    sqlwhere += " and ranking = '" + EscapeSql(ranking) + "'";
                }
            }
            // A pageSize of 0 selects the 1000-row default; any other value passes through
            // unchanged.
            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }
            // Rows come back newest first, ordered by the identity id.
            list = Session.GetEntityListByWhere<Sp_pddCategory>(sqlwhere + " order by id desc", new object[0], pageNum, pageSize, true);
            return list;
        }

        public int GetTotalPageCount(string productId, string ranking, int pageSize, out int orderCount)
        {
            string sqlwhere = string.Empty;
            // This builds the same filters as GetGoodsCategoryHistory but with a different if
            // chain. Each piece starts with " and " so that it can follow "where 1=1".
            if (productId != "shopId" && !productId.Contains("like") && !string.IsNullOrEmpty(productId))
            {
                sqlwhere += " and productId = '" + EscapeSql(productId) + "'";
            }

            if (productId.Contains("like") && !string.IsNullOrEmpty(ranking))
            {
                string[] temp = new string[] { };
                if (ranking.IndexOf(',') > -1 || ranking.IndexOf('，') > -1)
                {
                    string ranking2 = ranking.Replace('，', ',');
                    temp = ranking2.Split(',');
                    for (int i = 0; i < temp.Length; i++)
                    {
                        string andOr = i == 0 ? " and " : " or ";
                        sqlwhere += andOr + " (productId like '%" + EscapeSql(temp[i]) + "%' or ranking like '%" + EscapeSql(temp[i]) + "%')";
                    }

                }
                else
                {
                    sqlwhere += " and (productId like '%" + EscapeSql(ranking) + "%' or ranking like '%" + EscapeSql(ranking) + "%')";
                }
            }
            else if (productId == "shopId")
            {
                sqlwhere += " and shopId = '" + EscapeSql(ranking) + "'";
            }
            else if (!string.IsNullOrEmpty(ranking))
            {
                sqlwhere += " and ranking = '" + EscapeSql(ranking) + "'";
            }
            orderCount = Session.ExecuteScalarToInt("select Count(id) from Sp_pddCategory where 1=1" + sqlwhere);
            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }
            int pageCount = 0;
            // The page count is a ceiling division. For example, 2501 rows at pageSize 1000 give 2
            // full pages plus 1 for the remainder, so 3; zero rows give 0 pages.
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    pageCount++;
                }
            }
            return pageCount;
        }

        public Sp_pddItem GetGoodsItemByCId(string commitId)
        {
            // commitId is the table's primary key, so at most one row can match.
            return Session.GetFristEntityByWhere<Sp_pddItem>("commitId = {0}", commitId);
        }

        /// <summary>
        /// Replaces a shop's whole item set in one transaction: delete by shopid, insert the new
        /// list, then commit. Because commitId is the primary key, an item already stored under
        /// another shop makes the insert fail, and the whole replacement rolls back. Null or empty
        /// input leaves the table untouched, so this method cannot clear a shop.
        /// </summary>
        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                // One Session reference is held so that begin, delete, insert, commit and rollback
                // all go through the same object.
                Session session = Session;
                try
                {
                    session.BeginTransaction();
                    session.DeleteByWhere<Sp_pddItem>("shopid={0}", shopId);

                    session.InsertList<Sp_pddItem>(pddItemList);
                    session.Commit();
                }
                catch
                {
                    // Rolling back restores the shop's old rows, and the original exception is
                    // rethrown to the caller.
                    session.Rollback();
                    throw;
                }
            }
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return Session.GetEntityListByWhere<Sp_pddItem>("shopid={0}", shopid);
        }

        /// <summary>
        /// 根据条件获取在售商品信息
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="status"></param>
        /// <param name="goodsName"></param>
        /// <returns></returns>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            // shopid and status are ints, so they are concatenated directly into the filter. A
            // status of -1 means any sale state, and a non-empty goodsName adds a substring match.
            string where = "shopId = " + shopid;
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

        /// <summary>
        /// 更新在售商品数据
        /// </summary>
        /// <param name="item"></param>
        public void UploadGoodsCategoryItem(Sp_pddItem item, string commitId)
        {
            // The row is matched on item.commitId rather than on the commitId argument; the
            // presenter sets both to the same value.
            Session.UpdateByWhere<Sp_pddItem>(item, "commitId = {0}", item.commitId);
        }

        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            // Inserts the item, or updates the row with the same key, and returns what Session
            // returns.
            return Session.InsertOrUpdateByKey<Sp_pddItem>(item);
        }

        /// <summary>
        /// 清空在售商品
        /// </summary>
        public void DeleteItem()
        {
            // Keeps the goods of every shop that GetShopsBySys returns for the id list {26} and
            // deletes all other items. When no such shop exists, every item is deleted.
            IList<Sys_shop> shoplist = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            if (shoplist.Count > 0)
            {
                // Builds an IN list. For example, shops 5 and 9 give "(5,9," and trimming the
                // trailing comma leaves "(5,9)".
                string wehreShopId = "(";
                foreach (Sys_shop shop in shoplist)
                {
                    wehreShopId += shop.Id + ",";
                }
                wehreShopId = wehreShopId.Trim(',') + ")";
                Session.DeleteByWhere<Sp_pddItem>("shopid not in " + wehreShopId);
            }
            else
            {
                Session.DeleteByWhere<Sp_pddItem>("1=1");
            }

        }
       
        /// <summary>
        /// 删除商品类目byid
        /// </summary>
        /// <param name="id"></param>
        public void DeleteGoodsCategoryById(int id)
        {
            Session.DeleteByWhere<Sp_pddCategory>("id = {0}", id);
        }

        /// <summary>
        /// 获取商品类目
        /// </summary>
        /// <param name="commitId"></param>
        /// <param name="ranking"></param>
        public Sp_pddCategory GetGoodsCategoryItem(string commitId, string ranking)
        {
            // The commitId argument is compared against the productId column.
            return Session.GetFristEntityByWhere<Sp_pddCategory>("productId = {0} and ranking = {1}", commitId, ranking);
        }


    }
}
