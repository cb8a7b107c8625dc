/*
 * Reads and writes sp_pddItem rows through the base DAO's Session: by shop id, by filters
 * concatenated into a where string, and as a purge keyed on the shop list from
 * ToolServer.ShopData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoRix.DDSSJ.IDao;
using CyvoRix.DDSSJ.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;

namespace CyvoRix.DDSSJ.Dao {
    public class OrderListDao : CommonBaseDao, IOrderListDao, IDaoBase {
        /// <summary>
        /// Replaces a shop's rows: deleting every row with that shopid and inserting the new list
        /// share one transaction, so a failed insert rolls back, the old rows remain and the
        /// exception is rethrown. A null or empty list skips everything and leaves the stored rows
        /// untouched.
        /// </summary>
        public void SaveItem(IList<Sp_pddItem> pddItemList, int shopId) {
            if (pddItemList != null && pddItemList.Count > 0) {
                Session session = Session;
                try {
                    session.BeginTransaction();
                    session.DeleteByWhere<Sp_pddItem>("shopid={0}", new object[] { shopId });
                    session.InsertList<Sp_pddItem>(pddItemList);
                    session.Commit();
                } catch {
                    session.Rollback();
                    throw;
                }
            }
        }

        public IList<Sp_pddItem> GetItemsByShopId(int shopid) {
            return Session.GetEntityListByWhere<Sp_pddItem>("shopid={0}", new object[] { shopid });
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName) {
            return GetItemsByInfo(shopid, status, goodsName, false);
        }

        /// <summary>
        /// Status -1 means any on-sale state, and single quotes in goodsName are doubled. shopid 5,
        /// status 1, goodsName a'b gives: shopId = 5 and is_onsale = 1 and Goods_name like
        /// '%a''b%'.
        /// </summary>
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName, bool checkSameName) {
            string whereStr = "shopId = " + shopid;
            if (status != -1) {
                whereStr += " and is_onsale = " + status;
            }
            if (!string.IsNullOrEmpty(goodsName)) {
                whereStr += " and Goods_name like '%" + goodsName.Replace("'", "''") + "%'";
            }
            // The subquery keeps names that occur more than once in the whole table, filtered by
            // status but not by shop; this branch also appends the order by, so only it returns
            // sorted rows.
            if (checkSameName) {
                whereStr += " and goods_name in (select goods_name from sp_pddItem ";
                if (status != -1) {
                    whereStr += " where is_onsale = " + status;
                }
                whereStr += " group by goods_name having count(goods_name) > 1) order by goods_name";
            }

            return Session.GetEntityListByWhere<Sp_pddItem>(whereStr, new object[0]);
        }

        public Sp_pddItem UpdateItem(Sp_pddItem item) {
            return Session.InsertOrUpdateByKey<Sp_pddItem>(item);
        }

        /// <summary>
        /// 删除商品信息表中的数据,逻辑如下:
        /// 1:根据Shop表，取得一级品牌代码为"26"的<小程序>
        /// 2:然后排除上一步取得的<小程序>中的记录,将其它所有记录删除
        /// </summary>
        public void DeleteItem() {
            IShopData ShopData = ToolServer.ShopData;
            IList<Sys_shop> shoplist = ShopData.GetShopsBySys(new int[] { 26 });
            if (shoplist.Count > 0) {
                string shopIdStr = "(";

                foreach (Sys_shop item in shoplist) {
                    shopIdStr += item.Id + ",";
                }
                // Trim drops the trailing comma, so shops 3 and 7 give (3,7); the opening bracket
                // is not a comma and survives.
                shopIdStr = shopIdStr.Trim(',') + ")";

                Session.DeleteByWhere<Sp_pddItem>("shopid not in " + shopIdStr, new object[1]);
            }
            else {
                Session.DeleteByWhere<Sp_pddItem>("1=1", new object[1]);		//用直连数据库的方式删除无效数据
            }
        }
    }
}
