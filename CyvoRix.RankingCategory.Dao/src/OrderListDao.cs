/*
 * Reads and writes three tables through the inherited Session: items per shop, the category tree,
 * and query records with their paging. Category and query-record saves first delete any rows with
 * the same key values and then insert the whole list, so saving again replaces earlier rows rather
 * than adding copies. The history lists return records newest first by id, and GetTotalPageCount
 * counts records using the same ranking keywords.
 */
using System;
using System.Collections.Generic;
using CyvoRix.RankingCategory.DbEntity;
using CyvoRix.RankingCategory.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.Dao
{
    /// <summary>
    /// 订单数据访问类
    /// </summary>
    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase
    {
        /// <summary>
        /// Page size used by GetTotalPageCount when the caller passes 0.
        /// </summary>
        private int _pageSize = 20;

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            // shopid and status are ints, so only digits enter the text; a status of -1 drops the
            // is_onsale filter. Example: shop 5, status 1 and name tea give shopId = 5 and
            // is_onsale = 1 and Goods_name like {0}, with %tea% as the argument.
            string where = "shopId = " + shopid;
            object[] args = new object[0];
            if (status != -1)
            {
                where += " and is_onsale = " + status;
            }
            if (!string.IsNullOrEmpty(goodsName))
            {
                where += " and Goods_name like {0}";
                args = new object[] { "%" + goodsName + "%" };
            }
            return Session.GetEntityListByWhere<Sp_pddItem>(where, args);
        }


        public void SaveCategory(IList<Sp_pddCategory> pddItemList)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                foreach (Sp_pddCategory item in pddItemList)
                {
                    // 更新：先删除已有，再插入
                    Session.DeleteByWhere<Sp_pddCategory>("keys={0} and name={1} ",item.keys, item.name);
                }
                // All the deletes run before this single insert, so two list items with the same
                // keys and name are both inserted.
                Session.InsertList<Sp_pddCategory>(pddItemList);
            }
        }

        public int getCategoryCountByParentKey(int parentKey)
        {
            // parentKey is passed as text, and the select of ids is handed to GetCount.
            return Session.GetCount("select id from Sp_pddCategory where parentKey = {0}", parentKey.ToString());
        }

        public IList<Sp_pddCategory> getCategoryItemByParentKey(int parentKey)
        {
            return Session.GetEntityListByWhere<Sp_pddCategory>("parentKey = {0}", parentKey);
        }

        public void UpdateQueryRecord(IList<Sp_pddQueryRecord> pddItemList)
        {
            if (pddItemList != null && pddItemList.Count > 0)
            {
                foreach (Sp_pddQueryRecord item in pddItemList)
                {
                    // 更新：先删除已有，再插入
                    Session.DeleteByWhere<Sp_pddQueryRecord>("ranking={0} and categoryId3={1} ", item.ranking, item.categoryId3);
                }
                Session.InsertList<Sp_pddQueryRecord>(pddItemList);
            }
        }

        public Sp_pddQueryRecord GetQueryRecordItemByWhere(Sp_pddQueryRecord item)
        {
            return Session.GetFristEntityByWhere<Sp_pddQueryRecord>("ranking={0} and categoryId3={1} and goods_id={2}", item.ranking, item.categoryId3, item.goods_id);
        }

        /// <summary>
        /// 获取订单数据历史分页信息
        /// </summary>
        public IList<Sp_pddQueryRecord> GetQueryRecordHistory(int pageNum, int pageSize)
        {
            // 1=1 lets the order clause follow where a condition is expected; id desc puts the
            // newest records first.
            return Session.GetEntityListByWhere<Sp_pddQueryRecord>(" 1=1 order by id desc", new object[0], pageNum, pageSize, true);
        }

        /// <summary>
        /// 获取订单数据历史分页信息(条件)
        /// </summary>
        public IList<Sp_pddQueryRecord> GetQueryRecordHistoryCondition(int pageNum, int pageSize, string ranking)
        {
            string where = string.Empty;
            where += " 1=1 ";
            List<object> args = new List<object>();

            IList<Sp_pddQueryRecord> result = null;

            string[] conditions = new string[] { };
            // ranking must not be null, because IndexOf is called on it before any check.
            if (ranking.IndexOf(',') > -1 || ranking.IndexOf('，') > -1)
            {
                // 符号替换
                string tmp = ranking.Replace('，', ',');

                conditions = tmp.Split(new char[] { ',' });
                for (int i = 0; i < conditions.Length; i++)
                {
                    // The first keyword joins with and, the rest with or. Because and binds
                    // tighter, a,b yields (1=1 and ranking like %a%) or ranking like %b%, which
                    // matches either keyword. An empty piece, such as one after a trailing comma,
                    // gives %% and matches every row.
                    string contecter = i == 0 ? " and " : " or ";

                    where = where 
                        + contecter + " ranking like {" + i + "}";
                    args.Add("%" + conditions[i] + "%");
                }
            }
            else if(!string.IsNullOrEmpty(ranking))
            {
                where = where
                       + " and ranking like {0}";
                args.Add("%" + ranking + "%");
            }

            
            result = Session.GetEntityListByWhere<Sp_pddQueryRecord>(where + " order by id desc", args.ToArray(), pageNum, pageSize, true);
            return result;
        }

        /// <summary>
        ///  获取历史分页信息
        /// </summary>
        public int GetTotalPageCount(string productId, string ranking, int pageSize, out int orderCount)
        {
            String where = string.Empty;
            if (!string.IsNullOrEmpty(ranking))
            {
                where = where
                       + "  and ranking like '%" + EscapeSqlString(ranking) + "%'";
            }
            // The single-keyword count puts the escaped text inside quotes in the SQL rather than
            // passing it as a parameter.
            orderCount = Session.ExecuteScalarToInt("select Count(id) from sp_pddQueryRecord where 1=1" + where);
            // When the text has a comma, the count above searched for the whole text, comma
            // included. It is therefore replaced by the row count of the split-keyword query at
            // page 0 and size 0.
            if (ranking.IndexOf(',') > -1 || ranking.IndexOf('，') > -1)
            {
                // 多个关键词：与筛选查询一样拆开
                orderCount = GetQueryRecordHistoryCondition(0, 0, ranking).Count;
            }

            if (pageSize == 0)
            {
                pageSize = _pageSize;
            }

            int pageCount = 0;
            if (orderCount > 0)
            {
                // Rounds up: 45 records at 20 per page give 2 full pages plus a remainder of 5, so
                // 3 pages; no records give 0.
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    pageCount = pageCount + 1;
                }
            }
            return pageCount;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        public void DeleteQueryRecordById(int id)
        {
            Session.DeleteByWhere<Sp_pddQueryRecord>("id = {0}", id);
        }

        private static string EscapeSqlString(string value)
        {
            // Doubles backslashes and single quotes, so it's becomes it''s and the quote stays
            // inside the literal.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }

}
