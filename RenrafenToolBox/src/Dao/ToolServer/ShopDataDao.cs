/*
 * Reads and saves per-shop data through the Session inherited from BaseDao: categories, brands,
 * shipping, after-sale shipping, size templates, picture folders, shop rows and logs. Each read is
 * a single filtered query. The Save methods for a shop's lists share one sync routine: load the
 * shop's current rows, match each incoming item to an old row by a natural key with a GetOld
 * helper, then update it under the old Id or insert it. Matched rows are dropped from the old list
 * and any old rows left over are deleted, all in one transaction that rolls back, logs and
 * rethrows on error. SaveUserSort and SaveShopSort add a pass that rewrites parent links and paths
 * after the rows are written, while SaveUserSortToSysSort merges user categories into the system
 * category table without a transaction and soft-deletes system rows it did not touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao.ToolServer;
using Newtonsoft.Json;
using System.Threading;


namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 店铺数据Dao
    /// </summary>
    class ShopDataDao : BaseDao, IShopDataDao
    {
        #region 品类
        /// <summary>
        /// 存储品类数据
        /// </summary>
        /// <param name="newList"></param>
        /// <param name="shopId"></param>
        public void SaveBookSalescatalog(IList<Sn_bookSalescatalog> newList, int shopId)
        {
            // A null list is a no-op, but an empty list is not: it skips the loop and reaches the
            // delete step with every old row still in oldList, so it removes all of this shop's
            // sales catalogs.
            if (newList == null)
            {
                return;
            }
            // The existing rows are read before BeginTransaction, so the snapshot used for
            // matching is taken outside the transaction.
            Session session = this.Session;
            //获取之前老数据
            IList<Sn_bookSalescatalog> oldList = session.GetEntityListByWhere<Sn_bookSalescatalog>(
                "shopid={0}", new object[] { shopId });
            Sn_bookSalescatalog oldCatalog = null;
            try
            {
                session.BeginTransaction();
                if (newList.Count > 0)
                {
                    for (int i = 0; i < newList.Count; i++)
                    {
                        // GetOldSalescatalog matches on SalesCatalogCode, ignoring case, and on
                        // ShopId. Because oldList holds only rows of shopId, an incoming item that
                        // carries a different ShopId never matches and takes the insert path.
                        oldCatalog = GetOldSalescatalog(oldList, newList[i]);
                        //如果老数据不存在，则插入
                        if (oldCatalog == null)
                        {
                            newList[i].ShopId = shopId;
                            // The entity returned by Insert replaces the list item, so after the
                            // call the caller's list holds what the session returned.
                            newList[i] = session.Insert<Sn_bookSalescatalog>(newList[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            // Copying the old Id makes UpdateByKey overwrite the existing row
                            // instead of adding one. Removing oldCatalog from oldList keeps it out
                            // of the delete step and stops a second incoming item with the same
                            // code from matching it again.
                            newList[i].Id = oldCatalog.Id;
                            newList[i].ShopId = shopId;
                            newList[i] = session.UpdateByKey<Sn_bookSalescatalog>(newList[i]);
                            oldList.Remove(oldCatalog);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的类目
                string deleteIds = Sn_bookSalescatalog.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                // deleteIds lists the ids of old rows that no incoming item matched. When it
                // yields nothing, no delete statement is issued.
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Sn_bookSalescatalog>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes every insert, update and delete made since BeginTransaction in
                // this call. The exception is then logged and thrown again, so the caller still
                // sees the failure.
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion
        #region 店铺信息
        /// <summary>
        /// 更新店铺信息
        /// </summary>
        /// <param name="shop"></param>
        public void UpdateShopInfo(Sys_shop shop)
        {
            if (shop == null)
            {
                return;
            }
            // A null shop is ignored. Otherwise the row whose key equals the shop's key is
            // updated.
            Session.UpdateByKey<Sys_shop>(shop);
        }
        #endregion
        #region 品牌

        /// <summary>
        /// 获取品牌列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            // Returns every brand row of the shop, with no condition on any delete flag.
            return this.Session.GetEntityListByWhere<Cp_Brand>("shopId={0}", new object[] { shopId });
        }

        #endregion

        #region 物流

        /// <summary>
        /// 获取售后物流列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            return this.Session.GetEntityListByWhere<Sys_ShopAfterSaleShip>("shopId={0}", new object[] { shopId });
        }
        #endregion

        #region 店铺管理
        /// <summary>
        /// 根据一级目录获取店铺信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_shop> GetShopsBySysIdContainsDel(int sysId)
        {
            // Unlike GetShopsBySysId, no isDelete condition is applied, so deleted shops are
            // included.
            return this.Session.GetEntityListByWhere<Sys_shop>("sysId={0}", new object[] { sysId });
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShopsContainsDel()
        {
            // The where clause 1=1 matches every row, so all shops are returned, deleted or not.
            return this.Session.GetEntityListByWhere<Sys_shop>("1=1");
        }

        /// <summary>
        /// 取得普通用户店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShopsBySysId(int sysId)
        {
            // Only rows with isDelete=0 for the given sysId are returned.
            return this.Session.GetEntityListByWhere<Sys_shop>("isDelete=0 and sysId={0}", new object[] { sysId });
        }

        /// <summary>
        /// 取得普通用户店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            return this.Session.GetEntityListByWhere<Sys_shop>("isDelete=0");
        }

        /// <summary>
        /// 根据 ID 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return this.Session.GetEntityByKey<Sys_shop>(shopId);
        }
        /// <summary>
        /// 获取当前店铺信息
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetCurrentShop()
        {
            // Takes the first non-deleted shop whose sysid is 25. The filter has no ORDER BY, so
            // when several rows match, the database decides which one comes first.
            return this.Session.GetFristEntityByWhere<Sys_shop>("isDelete={0} and sysid = 25", new object[] { 0 });
        }
        #endregion
        #region 店铺商品类目
        /// <summary>
        /// 根据店铺 ID 获取商品分类列表数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            // Categories with isDelete other than 0 are left out.
            return this.Session.GetEntityListByWhere<Sys_shopSort>("isDelete={0} and shopId={1}", new object[] { 0, shopId });
        }

        /// <summary>
        /// 将系统类目列表转换为以Keys为键的字典
        /// </summary>
        private Dictionary<string, Sys_sysSort> GetSysSortDic(IList<Sys_sysSort> sortList)
        {
            // Returns an empty dictionary rather than null for a null or empty list, so callers
            // can use ContainsKey without a null check. When two rows share the same Keys, the
            // later one in the list overwrites the earlier.
            Dictionary<string, Sys_sysSort> dict = new Dictionary<string, Sys_sysSort>();
            if (sortList == null || sortList.Count <= 0)
            {
                return dict;
            }
            for (int i = 0; i < sortList.Count; i++)
            {
                dict[sortList[i].Keys] = sortList[i];
            }
            return dict;
        }
        /// <summary>
        /// 将用户类目保存到系统类目
        /// </summary>
        /// <param name="userSortList"></param>
        public void SaveUserSortToSysSort(IList<User_sort> userSortList)
        {
            // Null or empty input returns at once, before any query runs.
            if (userSortList == null || userSortList.Count <= 0)
            {
                return;
            }
            Session session = this.Session;
            Sys_sysSort addSort = null;

            //获取当前最大类目ID
            int maxId = session.ExecuteScalarToInt("select top (1) id from Sys_sysSort with(nolock) order by id desc");
            // New ids start just above the larger of 100000000 and the current highest id. With a
            // highest id of 100000250 the first new row gets 100000251; with a highest id of 500
            // it gets 100000001.
            int sortid = 100000000;
            if (maxId > sortid)
            {
                sortid = maxId;
            }
            // nowdate marks the start of this run. Every row refreshed, revived or inserted below
            // gets a later Modifytime, and the final update uses nowdate as the cutoff for stale
            // rows.
            DateTime nowdate = DateTime.Now;
            int sysId = 0;//记录系统ID，用于重置类目
            // The one-second pause puts every DateTime.Now written below at least a second after
            // nowdate, so none of them falls before the seconds-precision cutoff built from it.
            System.Threading.Thread.Sleep(1000);//再睡1秒
            IList<Sys_sysSort> insertBatchList = new List<Sys_sysSort>();
            IList<Sys_sysSort> sysSortList = null;
            Dictionary<string, Sys_sysSort> sysSortDic = null;
            for (int i = 0; i < userSortList.Count; i++)
            {
                sysId = userSortList[i].SysId;
                // sortid grows for every item, including items that only update an existing row,
                // so inserted ids can skip numbers. For example, with sortid starting at 100000000
                // and the first of two items already present, the second item's new row gets
                // 100000002.
                sortid++;
                // The system-category dictionary is loaded once, from the SysId of the first item,
                // and reused for every later item.
                if (sysSortDic == null)
                {
                    sysSortList = session.GetEntityListByWhere<Sys_sysSort>("sysId={0}", new object[] { sysId }, true);
                    sysSortDic = GetSysSortDic(sysSortList);
                }
                // A key with no system row gets a new top-level entry (Levels 1, Parentid 0, empty
                // Parentkey) with the pre-assigned id. These entries are collected and inserted
                // together after the loop.
                if (!sysSortDic.ContainsKey(userSortList[i].SortKey))
                {
                    addSort = new Sys_sysSort();
                    addSort.Id = sortid;
                    addSort.Del = 0;
                    addSort.Hassellinfo = 0;
                    addSort.Isconfirm = true;
                    addSort.IsNewSellPro = false;
                    addSort.Keys = userSortList[i].SortKey;
                    addSort.Levels = 1;
                    addSort.Modifytime = DateTime.Now;
                    addSort.Name = userSortList[i].SortName;
                    addSort.Parentid = 0;
                    addSort.Parentkey = string.Empty;
                    addSort.Path = userSortList[i].SortPath;
                    addSort.Sysid = sysId;
                    insertBatchList.Add(addSort);
                }
                else
                {
                    addSort = sysSortDic[userSortList[i].SortKey];
                    // An active system row only has its Modifytime refreshed, so the final cleanup
                    // leaves it alone. A soft-deleted row (Del not 0) is revived and all of its
                    // fields are rewritten from the user category.
                    if (addSort.Del == 0)
                    {//仅刷新修改时间
                        addSort.Modifytime = DateTime.Now;
                        session.UpdateByKey<Sys_sysSort>(addSort);
                        continue;
                    }
                    addSort.Del = 0;
                    addSort.Hassellinfo = 0;
                    addSort.Isconfirm = true;
                    addSort.IsNewSellPro = false;
                    addSort.Keys = userSortList[i].SortKey;
                    addSort.Levels = 1;
                    addSort.Modifytime = DateTime.Now;
                    addSort.Name = userSortList[i].SortName;
                    addSort.Parentid = 0;
                    addSort.Parentkey = string.Empty;
                    addSort.Path = userSortList[i].SortPath;
                    addSort.Sysid = sysId;
                    session.UpdateByKey<Sys_sysSort>(addSort);
                }
            }
            // The collected new rows go in one InsertList call. The updates in the loop above have
            // already been written one row at a time.
            if (insertBatchList.Count > 0)
            {
                session.InsertList<Sys_sysSort>(insertBatchList);
            }
            // sysId now holds the SysId of the last item. For sysId above 10, active rows of that
            // system whose modifyTime is before nowdate, meaning no item touched them in this run,
            // are marked del=1. With nowdate at 14:05:30, a row last modified at 14:00:00 is
            // soft-deleted, while one refreshed after the pause is kept.
            if (sysId > 10)
            {
                string sql = "update Sys_sysSort set del=1,modifyTime=getdate() where sysid=" + sysId + " and del=0 and modifyTime<'" + nowdate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 根据父 ID 和店铺 ID 获取商品分类列表数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            // Returns the non-deleted categories of the shop whose parentId equals parentSortId.
            return this.Session.GetEntityListByWhere<Sys_shopSort>("isDelete={0} and shopId={1} and parentId={2}", new object[] { 0, shopId, parentSortId });
        }


        /// <summary>
        /// 根据类目ID获取类目信息
        /// </summary>
        /// <param name="shopSortId"></param>
        /// <returns></returns>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            // Looks up by primary key; no isDelete condition is added here.
            return this.Session.GetEntityByKey<Sys_shopSort>(shopSortId);
        }
        #endregion
        #region 店铺物流信息
        /// <summary>
        /// 根据店铺ID获取店铺的物流信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return this.Session.GetEntityListByWhere<Sys_shopShip>("shopId={0}", new object[] { shopId });
        }

        /// <summary>
        /// 根据店铺物流 ID 获取店铺物流信息
        /// </summary>
        /// <param name="shopShipId"></param>
        /// <returns></returns>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return this.Session.GetEntityByKey<Sys_shopShip>(shopShipId);
        }
        #endregion
        #region 尺码对照
        /// <summary>
        /// 根据店铺ID获取该店铺的尺码模版列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
            // Returns all size templates of the shop; the lookup by id below goes through the key
            // instead.
            return Session.GetEntityListByWhere<Sys_sizeMappingTemplate>("shopid={0}", new object[] { shopId });
        }

        /// <summary>
        /// 根据PK获取尺码对照模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return Session.GetEntityByKey<Sys_sizeMappingTemplate>(id);
        }
        /// <summary>
        /// 根据TempId 和 Shopid 获取尺码对照模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId)
        {
            // Matches on both shopid and template_id, the same pair GetOldSizeMappingTemplate uses
            // to recognise an existing template.
            return Session.GetFristEntityByWhere<Sys_sizeMappingTemplate>("shopid={0} and template_id={1}", new object[] { shopId, templateId });
        }
        #endregion


        #region 拼多多类目操作
        /// <summary>
        /// 根据店铺ID获取该pdd类目
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Pdd_sort> GetPddSortsByShopId(int shopId)
        {
            return Session.GetEntityListByWhere<Pdd_sort>("shopid={0}", new object[] { shopId });
        }
        /// <summary>
        /// 根据店铺ID获取该pdd类目
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId, int level)
        {
            // Filters on shop and on the level column together.
            return Session.GetEntityListByWhere<Pdd_sort>("shopid={0} and level={1}", new object[] { shopId, level });
        }
        /// <summary>
        /// 根据父级目录ID获取pdd类目
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        public IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId)
        {
            // parentSortId is compared with the parentkey column as a number.
            return Session.GetEntityListByWhere<Pdd_sort>("shopid={0} and parentkey={1}", new object[] { shopId, parentSortId });
        }
        /// <summary>
        /// 添加Pdd新类目
        /// </summary>
        /// <param name="pddSortList"></param>
        /// <returns></returns>
        public IList<Pdd_sort> SavePddSorts(IList<Pdd_sort> pddSortList)
        {
            // Inserts all the given categories in one InsertList call and returns its result. No
            // lookup of existing rows is made, so passing the same categories twice adds them
            // twice.
            return Session.InsertList(pddSortList);
        }
        /// <summary>
        /// 添加Pdd新类目
        /// </summary>
        /// <param name="pddSort"></param>
        /// <returns></returns>
        public Pdd_sort SavePddSorts(Pdd_sort pddSort)
        {
            // The single-item overload inserts one category and returns the entity that Insert
            // gives back.
            return Session.Insert(pddSort);
        }
        public Pdd_sort GetPddSortById(int shopSortId)
        {
            // Looks up by the id column through a where clause and returns the first match.
            return Session.GetFristEntityByWhere<Pdd_sort>("id={0}", new object[] { shopSortId });
        }
        /// <summary>
        /// 根据店铺ID删除Pdd类目
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public bool DelPddSortByShopId(int shopid)
        {
            // Any exception from the delete is swallowed and reported as false. A result of true
            // only means the statement ran, which includes the case where the shop had no rows.
            try
            {
                Session.DeleteByWhere<Pdd_sort>("shopid={0}", new object[] { shopid });
                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion

        #region 素材中心
        /// <summary>
        /// 根据文件夹 ID 获取素材文件夹信息
        /// </summary>
        /// <param name="pictureCategoryId"></param>
        /// <returns></returns>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return this.Session.GetEntityByKey<Sys_pictureCategory>(pictureCategoryId);
        }
        /// <summary>
        /// 根据店铺编号获取素材文件夹信息集合
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            // Returns every picture folder of the shop, the same set that SavePictureCategory
            // loads as its old data.
            return this.Session.GetEntityListByWhere<Sys_pictureCategory>("shopId={0}", new object[] { shopId });
        }
        #endregion

        /// <summary>
        /// 更新或存储店铺信息
        /// </summary>
        /// <param name="shop"></param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored. InsertOrUpdateByKey uses the shop's key to choose between
            // insert and update.
            if (shop == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_shop>(shop);
        }

        /// <summary>
        /// 存储素材文件夹信息
        /// </summary>
        /// <param name="listPicDirectory"></param>
        /// <param name="shopId"></param>
        public void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory, int shopId)
        {
            // Follows the same sync routine as SaveBookSalescatalog: null returns at once, while
            // an empty list deletes all of the shop's folders.
            if (listPicDirectory == null)
            {
                return;
            }
            Session session = this.Session;
            //获取最老数据
            IList<Sys_pictureCategory> oldPictureCategoryList = session.GetEntityListByWhere<Sys_pictureCategory>("Shopid={0}", new object[] { shopId });
            Sys_pictureCategory oldDirectory = null;
            try
            {
                session.BeginTransaction();
                if (listPicDirectory.Count > 0)
                {
                    for (int i = 0; i < listPicDirectory.Count; i++)
                    {
                        // Folders match on Categoryid, ignoring case, together with Shopid.
                        oldDirectory = GetOldPictureCategory(oldPictureCategoryList, listPicDirectory[i]);
                        //如果老数据不存在，则插入
                        if (oldDirectory == null)
                        {
                            // Both paths stamp Modifytime with the current time and force Shopid
                            // to shopId before writing.
                            listPicDirectory[i].Modifytime = DateTime.Now;
                            listPicDirectory[i].Shopid = shopId;
                            session.Insert<Sys_pictureCategory>(listPicDirectory[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            // Reusing the old Id turns the write into an update of the existing
                            // folder; removing the match from the old list keeps that folder from
                            // being deleted below.
                            listPicDirectory[i].Id = oldDirectory.Id;
                            listPicDirectory[i].Shopid = shopId;
                            listPicDirectory[i].Modifytime = DateTime.Now;
                            session.UpdateByKey<Sys_pictureCategory>(listPicDirectory[i]);
                            oldPictureCategoryList.Remove(oldDirectory);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的素材文件夹
                string deleteIds = Sys_pictureCategory.ConnectValuesWithChar(oldPictureCategoryList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Sys_pictureCategory>("id in (" + deleteIds + ")");
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back the whole folder sync for this shop, then is logged and
                // rethrown.
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 存储店铺物流信息
        /// </summary>
        /// <param name="listShopShip"></param>
        /// <param name="shopId"></param>
        public void SaveShopShip(IList<Sys_shopShip> listShopShip, int shopId)
        {
            // Follows the same sync routine: null returns at once, while an empty list deletes all
            // of the shop's shipping rows.
            if (listShopShip == null)
            {
                return;
            }
            Session session = this.Session;
            //获取最老数据
            IList<Sys_shopShip> oldShipper = session.GetEntityListByWhere<Sys_shopShip>("Shopid={0}", new object[] { shopId });
            Sys_shopShip oldShopShip = null;
            try
            {
                session.BeginTransaction();
                if (listShopShip.Count > 0)
                {
                    for (int i = 0; i < listShopShip.Count; i++)
                    {
                        // Shipping rows match on Keys, ignoring case, together with Shopid.
                        oldShopShip = GetOldShopShip(oldShipper, listShopShip[i]);
                        //如果老数据不存在，则插入
                        if (oldShopShip == null)
                        {
                            // New shipping rows get both Crtdate and Modifydate; matched rows
                            // below only get a fresh Modifydate.
                            listShopShip[i].Crtdate = DateTime.Now;
                            listShopShip[i].Modifydate = DateTime.Now;
                            listShopShip[i].Shopid = shopId;
                            session.Insert<Sys_shopShip>(listShopShip[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listShopShip[i].Id = oldShopShip.Id;
                            listShopShip[i].Shopid = shopId;
                            listShopShip[i].Modifydate = DateTime.Now;
                            session.UpdateByKey<Sys_shopShip>(listShopShip[i]);
                            oldShipper.Remove(oldShopShip);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的物流信息
                string deleteIds = Sys_shopShip.ConnectValuesWithChar(oldShipper, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Sys_shopShip>("id in (" + deleteIds + ")");
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 存储类目数据
        /// </summary>
        /// <param name="listUserShop"></param>
        /// <param name="shopId"></param>
        public void SaveUserSort(IList<User_sort> listUserShop, int shopId)
        {
            // Follows the same sync routine plus a parent-resolution pass. Null returns at once,
            // while an empty list deletes all of the shop's user categories.
            if (listUserShop == null)
            {
                return;
            }
            Session session = this.Session;
            //获取之前老数据
            IList<User_sort> oldList = session.GetEntityListByWhere<User_sort>("shopid={0}", new object[] { shopId });
            User_sort oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listUserShop.Count > 0)
                {
                    for (int i = 0; i < listUserShop.Count; i++)
                    {
                        // User categories match on SortKey, ignoring case, together with ShopId.
                        oldSort = GetOldUserSort(oldList, listUserShop[i]);
                        //如果老数据不存在，则插入
                        if (oldSort == null)
                        {
                            listUserShop[i].ShopId = shopId;
                            // Writing the returned entity back matters here, because
                            // ReSetParentUserSort reads parent.Id from this same list.
                            listUserShop[i] = session.Insert<User_sort>(listUserShop[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listUserShop[i].Id = oldSort.Id;
                            listUserShop[i].ShopId = shopId;
                            listUserShop[i] = session.UpdateByKey<User_sort>(listUserShop[i]);
                            oldList.Remove(oldSort);//删除旧的
                        }
                    }
                }
                // Runs after every item has been inserted or updated, so each item, new ones
                // included, can be found as a parent and referenced by its Id. It also runs before
                // the delete, so both steps stay in the same transaction.
                ReSetParentUserSort(listUserShop, session);
                //删除新list中不存在的类目
                string deleteIds = User_sort.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<User_sort>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 存储类目
        /// </summary>
        /// <param name="listShopSort"></param>
        /// <param name="shopId"></param>
        public void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId)
        {
            // Follows the same sync routine plus a parent-resolution pass. Null returns at once,
            // while an empty list deletes all of the shop's categories.
            if (listShopSort == null)
            {
                return;
            }
            Session session = this.Session;
            //获取之前老数据
            IList<Sys_shopSort> oldShopSortList = session.GetEntityListByWhere<Sys_shopSort>("Shopid={0}", new object[] { shopId });
            Sys_shopSort oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listShopSort.Count > 0)
                {
                    for (int i = 0; i < listShopSort.Count; i++)
                    {
                        // Matches on Apikey, ignoring case, together with Shopid. The old list is
                        // loaded without an isDelete filter, so soft-deleted categories can be
                        // matched too.
                        oldSort = GetOldShopSort(oldShopSortList, listShopSort[i]);
                        //如果老数据不存在，则插入
                        if (oldSort == null)
                        {
                            listShopSort[i].Crtdate = DateTime.Now;
                            listShopSort[i].Modifydate = DateTime.Now;
                            listShopSort[i].Shopid = shopId;
                            // New categories get Crtdate and Modifydate, and the returned entity
                            // replaces the list item for the parent pass.
                            listShopSort[i] = session.Insert<Sys_shopSort>(listShopSort[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listShopSort[i].Id = oldSort.Id;
                            listShopSort[i].Shopid = shopId;
                            listShopSort[i].Modifydate = DateTime.Now;
                            // Setting Isdelete to 0 revives a matched category that had been
                            // soft-deleted.
                            listShopSort[i].Isdelete = 0;
                            listShopSort[i] = session.UpdateByKey<Sys_shopSort>(listShopSort[i]);
                            oldShopSortList.Remove(oldSort);//删除旧的
                        }
                    }
                }
                // The parent pass runs after all rows are written, so parents inserted in this
                // call already carry their ids.
                ReSetParentShopSort(listShopSort, session);
                //删除新list中不存在的类目
                string deleteIds = Sys_shopSort.ConnectValuesWithChar(oldShopSortList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    // Leftover categories are removed by id with a delete statement, not flagged
                    // through isDelete.
                    session.DeleteByWhere<Sys_shopSort>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 存储品牌
        /// </summary>
        /// <param name="listBrand"></param>
        /// <param name="shopId"></param>
        public void SaveBrand(IList<Cp_Brand> listBrand, int shopId)
        {
            // Follows the same sync routine: null returns at once, while an empty list deletes all
            // of the shop's brands.
            if (listBrand == null)
            {
                return;
            }
            Session session = this.Session;
            //获取之前老数据
            IList<Cp_Brand> oldList = session.GetEntityListByWhere<Cp_Brand>("Shopid={0}", new object[] { shopId });
            Cp_Brand oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listBrand.Count > 0)
                {
                    for (int i = 0; i < listBrand.Count; i++)
                    {
                        // A brand matches only when Vid, Pid, Shopid, BrandCode and CategoryCode
                        // are all equal.
                        oldSort = GetOldBrand(oldList, listBrand[i]);
                        //如果老数据不存在，则插入
                        if (oldSort == null)
                        {
                            listBrand[i].Modifydate = DateTime.Now;
                            listBrand[i].Shopid = shopId;
                            listBrand[i] = session.Insert<Cp_Brand>(listBrand[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listBrand[i].Id = oldSort.Id;
                            listBrand[i].Shopid = shopId;
                            listBrand[i].Modifydate = DateTime.Now;
                            listBrand[i] = session.UpdateByKey<Cp_Brand>(listBrand[i]);
                            oldList.Remove(oldSort);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的品牌
                string deleteIds = Cp_Brand.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Cp_Brand>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 存储店铺尺码对照模板
        /// </summary>
        /// <param name="listSizeMappingTemplate"></param>
        /// <param name="shopId"></param>
        public void SaveSizeMappingTemplate(IList<Sys_sizeMappingTemplate> listSizeMappingTemplate, int shopId)
        {
            // Follows the same sync routine: null returns at once, while an empty list deletes all
            // of the shop's size templates.
            if (listSizeMappingTemplate == null)
            {
                return;
            }
            Session session = this.Session;
            //获取之前老数据
            IList<Sys_sizeMappingTemplate> oldList = session.GetEntityListByWhere<Sys_sizeMappingTemplate>("Shopid={0}", new object[] { shopId });
            Sys_sizeMappingTemplate oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listSizeMappingTemplate.Count > 0)
                {
                    for (int i = 0; i < listSizeMappingTemplate.Count; i++)
                    {
                        // Templates match on Template_id together with Shopid.
                        oldSort = GetOldSizeMappingTemplate(oldList, listSizeMappingTemplate[i]);
                        //如果老数据不存在，则插入
                        if (oldSort == null)
                        {
                            listSizeMappingTemplate[i].ModifyTime = DateTime.Now;
                            listSizeMappingTemplate[i].Shopid = shopId;
                            listSizeMappingTemplate[i] = session.Insert<Sys_sizeMappingTemplate>(listSizeMappingTemplate[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listSizeMappingTemplate[i].Id = oldSort.Id;
                            listSizeMappingTemplate[i].Shopid = shopId;
                            listSizeMappingTemplate[i].ModifyTime = DateTime.Now;
                            listSizeMappingTemplate[i] = session.UpdateByKey<Sys_sizeMappingTemplate>(listSizeMappingTemplate[i]);
                            oldList.Remove(oldSort);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的尺码对照模板
                string deleteIds = Sys_sizeMappingTemplate.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Sys_sizeMappingTemplate>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// 存储售后物流信息
        /// </summary>
        /// <param name="listShopAfterSaleShip"></param>
        /// <param name="shopId"></param>
        public void SaveShopAfterSaleShip(IList<Sys_ShopAfterSaleShip> listShopAfterSaleShip, int shopId)
        {
            // Follows the same sync routine: null returns at once, while an empty list deletes all
            // of the shop's after-sale shipping rows.
            if (listShopAfterSaleShip == null)
            {
                return;
            }
            Session session = this.Session;
            //获取之前老数据
            IList<Sys_ShopAfterSaleShip> oldList = session.GetEntityListByWhere<Sys_ShopAfterSaleShip>("Shopid={0}", new object[] { shopId });
            Sys_ShopAfterSaleShip oldSort = null;
            try
            {
                session.BeginTransaction();
                if (listShopAfterSaleShip.Count > 0)
                {
                    for (int i = 0; i < listShopAfterSaleShip.Count; i++)
                    {
                        // After-sale shipping rows match on Keys, ignoring case, together with
                        // Shopid.
                        oldSort = GetOldAfterSaleShip(oldList, listShopAfterSaleShip[i]);
                        //如果老数据不存在，则插入
                        if (oldSort == null)
                        {
                            listShopAfterSaleShip[i].Modifydate = DateTime.Now;
                            listShopAfterSaleShip[i].Shopid = shopId;
                            listShopAfterSaleShip[i] = session.Insert<Sys_ShopAfterSaleShip>(listShopAfterSaleShip[i]);
                        }
                        else//如果之前的数据存在的话，则更改
                        {
                            listShopAfterSaleShip[i].Id = oldSort.Id;
                            listShopAfterSaleShip[i].Shopid = shopId;
                            listShopAfterSaleShip[i].Modifydate = DateTime.Now;
                            listShopAfterSaleShip[i] = session.UpdateByKey<Sys_ShopAfterSaleShip>(listShopAfterSaleShip[i]);
                            oldList.Remove(oldSort);//删除旧的
                        }
                    }
                }
                //删除新list中不存在的售后物流
                string deleteIds = Sys_ShopAfterSaleShip.ConnectValuesWithChar(oldList, "id", WrapCharType.None, true);
                if (!string.IsNullOrEmpty(deleteIds))
                {
                    session.DeleteByWhere<Sys_ShopAfterSaleShip>("id in (" + deleteIds + ")", null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }


        /// <summary>
        /// 获取原有的尺码对照模板
        /// </summary>
        /// <param name="oldSizeMappingTemplateList"></param>
        /// <param name="newSizeMappingTemplate"></param>
        /// <returns></returns>
        Sys_sizeMappingTemplate GetOldSizeMappingTemplate(IList<Sys_sizeMappingTemplate> oldSizeMappingTemplateList, Sys_sizeMappingTemplate newSizeMappingTemplate)
        {
            // Returns the first old template whose Template_id and Shopid both equal the new
            // one's. It returns null for a null or empty list or a null item, which sends the
            // caller down the insert path.
            if (oldSizeMappingTemplateList == null || oldSizeMappingTemplateList.Count <= 0 || newSizeMappingTemplate == null)
            {
                return null;
            }
            for (int i = 0; i < oldSizeMappingTemplateList.Count; i++)
            {
                if (oldSizeMappingTemplateList[i].Template_id == newSizeMappingTemplate.Template_id && oldSizeMappingTemplateList[i].Shopid == newSizeMappingTemplate.Shopid)
                {
                    return oldSizeMappingTemplateList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取上一次登录用户记录
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            // The order by text is appended to the where clause, so the first row returned is the
            // user with the latest latestLoginTime.
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc");
        }
        /// <summary>
        /// 获取原有的售后物流
        /// </summary>
        /// <param name="oldAfterSaleShipList"></param>
        /// <param name="newAfterSaleShip"></param>
        /// <returns></returns>
        Sys_ShopAfterSaleShip GetOldAfterSaleShip(IList<Sys_ShopAfterSaleShip> oldAfterSaleShipList, Sys_ShopAfterSaleShip newAfterSaleShip)
        {
            // Returns the first old row whose Keys equals the new one's, ignoring case, with the
            // same Shopid; otherwise it returns null.
            if (oldAfterSaleShipList == null || oldAfterSaleShipList.Count <= 0 || newAfterSaleShip == null)
            {
                return null;
            }
            for (int i = 0; i < oldAfterSaleShipList.Count; i++)
            {
                if (string.Compare(oldAfterSaleShipList[i].Keys, newAfterSaleShip.Keys, true) == 0 && oldAfterSaleShipList[i].Shopid == newAfterSaleShip.Shopid)
                {
                    return oldAfterSaleShipList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取原有品牌
        /// </summary>
        /// <param name="oldBrandList"></param>
        /// <param name="newBrand"></param>
        /// <returns></returns>
        Cp_Brand GetOldBrand(IList<Cp_Brand> oldBrandList, Cp_Brand newBrand)
        {
            // Uses exact equality on five fields, and the first old brand that satisfies all five
            // is returned.
            if (oldBrandList == null || oldBrandList.Count <= 0 || newBrand == null)
            {
                return null;
            }
            for (int i = 0; i < oldBrandList.Count; i++)
            {
                if (oldBrandList[i].Vid == newBrand.Vid && oldBrandList[i].Pid == newBrand.Pid
                    && oldBrandList[i].Shopid == newBrand.Shopid && oldBrandList[i].BrandCode == newBrand.BrandCode && oldBrandList[i].CategoryCode == newBrand.CategoryCode)
                {
                    return oldBrandList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取原有的素材管理文件夹
        /// </summary>
        /// <param name="oldDirectoryList"></param>
        /// <param name="newDirectory"></param>
        /// <returns></returns>
        Sys_pictureCategory GetOldPictureCategory(IList<Sys_pictureCategory> oldDirectoryList, Sys_pictureCategory newDirectory)
        {
            // Categoryid is compared ignoring case, so "Abc" and "abc" count as the same folder.
            if (oldDirectoryList == null || oldDirectoryList.Count <= 0 || newDirectory == null)
            {
                return null;
            }
            for (int i = 0; i < oldDirectoryList.Count; i++)
            {
                if (string.Compare(oldDirectoryList[i].Categoryid, newDirectory.Categoryid, true) == 0 && oldDirectoryList[i].Shopid == newDirectory.Shopid)
                {
                    return oldDirectoryList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取原有的店铺物流
        /// </summary>
        /// <param name="oldShipList"></param>
        /// <param name="newShip"></param>
        /// <returns></returns>
        Sys_shopShip GetOldShopShip(IList<Sys_shopShip> oldShipList, Sys_shopShip newShip)
        {
            // Returns the first shipping row with equal Keys, ignoring case, and the same Shopid,
            // or null when there is none.
            if (oldShipList == null || oldShipList.Count <= 0 || newShip == null)
            {
                return null;
            }
            for (int i = 0; i < oldShipList.Count; i++)
            {
                if (string.Compare(oldShipList[i].Keys, newShip.Keys, true) == 0 && oldShipList[i].Shopid == newShip.Shopid)
                {
                    return oldShipList[i];
                }
            }
            return null;
        }
        Sn_bookSalescatalog GetOldSalescatalog(IList<Sn_bookSalescatalog> oldList, Sn_bookSalescatalog newCatalog)
        {
            // Returns the first old catalog with an equal SalesCatalogCode, ignoring case, and the
            // same ShopId, or null.
            if (oldList == null || oldList.Count <= 0 || newCatalog == null)
            {
                return null;
            }
            for (int i = 0; i < oldList.Count; i++)
            {
                if (string.Compare(oldList[i].SalesCatalogCode, newCatalog.SalesCatalogCode, true) == 0 && oldList[i].ShopId == newCatalog.ShopId)
                {
                    return oldList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取原有的类目信息
        /// </summary>
        /// <param name="oldUserSortList"></param>
        /// <param name="newSort"></param>
        /// <returns></returns>
        User_sort GetOldUserSort(IList<User_sort> oldUserSortList, User_sort newSort)
        {
            // Returns the first old category whose SortKey equals the new one's, ignoring case,
            // within the same ShopId, or null.
            if (oldUserSortList == null || oldUserSortList.Count <= 0 || newSort == null)
            {
                return null;
            }
            for (int i = 0; i < oldUserSortList.Count; i++)
            {
                if (string.Compare(oldUserSortList[i].SortKey, newSort.SortKey, true) == 0 && oldUserSortList[i].ShopId == newSort.ShopId)
                {
                    return oldUserSortList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 根据父类目Id 获取父类目对象
        /// </summary>
        /// <param name="userSortList"></param>
        /// <param name="parentIdInShop"></param>
        /// <returns></returns>
        User_sort GetParentUserSort(IList<User_sort> userSortList, int parentIdInShop)
        {
            // A ParentId of 0 or less means no parent and returns null without scanning. Otherwise
            // the parent is the item whose SortKey reads the same as the number, so ParentId 57
            // matches SortKey "57".
            if (userSortList == null || userSortList.Count <= 0 || parentIdInShop <= 0)
            {
                return null;
            }
            for (int i = 0; i < userSortList.Count; i++)
            {
                if (string.Compare(userSortList[i].SortKey, parentIdInShop.ToString(), true) == 0)
                {
                    return userSortList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 设置parent的id及目录
        /// </summary>
        /// <param name="userSortList"></param>
        /// <param name="session"></param>
        void ReSetParentUserSort(IList<User_sort> userSortList, Session session)
        {
            // A null or empty list returns without any query.
            if (userSortList == null || userSortList.Count <= 0)
            {
                return;
            }
            // keys becomes a comma-separated list of quoted SortKeys, each passed through
            // DbUtil.OerateSpecialChar before it goes into the SQL text; two items a and b give
            // 'a','b'.
            string keys = string.Empty;
            int sysId = 0;
            for (int i = 0; i < userSortList.Count; i++)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    keys = "'" + DbUtil.OerateSpecialChar(userSortList[i].SortKey) + "'";
                }
                else
                {
                    keys += ",'" + DbUtil.OerateSpecialChar(userSortList[i].SortKey) + "'";
                }
                // sysId comes from the first item with a positive SysId and is used in the lookup
                // for all items.
                if (sysId <= 0)
                {
                    sysId = userSortList[i].SysId;
                }
            }
            Dictionary<string, int> dict = new Dictionary<string, int>();
            // The system rows found are mapped from Keys to id. An item whose SortKey is absent
            // from the result keeps its current SortId.
            if (!string.IsNullOrEmpty(keys))
            {
                // 根据keys 从类目表获取
                DataTable dtSysSort = session.GetDataTable<Sys_sysSort>("sysId=" + sysId + " and Keys in (" + keys + ")", null, true);
                if (dtSysSort != null)
                {
                    for (int i = 0; i < dtSysSort.Rows.Count; i++)
                    {
                        dict[DataConvert.ToString(dtSysSort.Rows[i]["keys"])] = DataConvert.ToInt(dtSysSort.Rows[i]["id"]);
                    }
                }
            }
            User_sort parent = null;
            for (int i = 0; i < userSortList.Count; i++)
            {
                if (dict.ContainsKey(userSortList[i].SortKey))
                {
                    userSortList[i].SortId = dict[userSortList[i].SortKey];
                }

                // GetParentUserSort searches this list by SortKey, so ParentId must still hold the
                // parent's shop-side key at this point; it is overwritten below with the parent's
                // row Id.
                parent = GetParentUserSort(userSortList, userSortList[i].ParentId);
                if (parent == null)
                {
                    // Without a parent, the item becomes top-level with ParentId 0, and its
                    // SortPath is cleared except for sysId 12, where the existing path is kept.
                    if (sysId != 12)//除了澳洲直邮转运，其他的默认都放在顶级目录
                    {
                        userSortList[i].SortPath = "";
                    }
                    userSortList[i].ParentId = 0;
                }
                else
                {
                    // A parent "Dresses" whose SortPath is "Women" yields "Women>>Dresses", and a
                    // parent with an empty path yields just "Dresses". The parent's SortPath is
                    // read as it stands when reached, so a parent later in the list supplies its
                    // path from before this pass.
                    if (string.IsNullOrEmpty(parent.SortPath))
                    {
                        userSortList[i].SortPath = parent.SortName;
                    }
                    else
                    {
                        userSortList[i].SortPath = parent.SortPath + ">>" + parent.SortName;
                    }
                    // parent.Id is the id the entity carried after Insert or UpdateByKey in
                    // SaveUserSort.
                    userSortList[i].ParentId = parent.Id;
                }
                // Each item is updated on its own, inside the caller's transaction.
                session.UpdateByKey<User_sort>(userSortList[i]);
            }
        }

        /// <summary>
        /// 获取原有的店铺分类
        /// </summary>
        /// <param name="oldShopSortList"></param>
        /// <param name="newSort"></param>
        /// <returns></returns>
        Sys_shopSort GetOldShopSort(IList<Sys_shopSort> oldShopSortList, Sys_shopSort newSort)
        {
            // Returns the first old category with an equal Apikey, ignoring case, and the same
            // Shopid, or null.
            if (oldShopSortList == null || oldShopSortList.Count <= 0 || newSort == null)
            {
                return null;
            }
            for (int i = 0; i < oldShopSortList.Count; i++)
            {
                if (string.Compare(oldShopSortList[i].Apikey, newSort.Apikey, true) == 0 && oldShopSortList[i].Shopid == newSort.Shopid)
                {
                    return oldShopSortList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 根据父类目Id 获取父类目对象
        /// </summary>
        /// <param name="shopSortList"></param>
        /// <param name="parentIdInShop"></param>
        /// <returns></returns>
        Sys_shopSort GetParentShopSort(IList<Sys_shopSort> shopSortList, int parentIdInShop)
        {
            // The parent is the item whose Apikey equals parentIdInShop as text. A value of 0 or
            // less returns null.
            if (shopSortList == null || shopSortList.Count <= 0 || parentIdInShop <= 0)
            {
                return null;
            }
            for (int i = 0; i < shopSortList.Count; i++)
            {
                if (string.Compare(shopSortList[i].Apikey, parentIdInShop.ToString(), true) == 0)
                {
                    return shopSortList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 设置parent的id及目录
        /// </summary>
        /// <param name="shopSortList"></param>
        /// <param name="session"></param>
        void ReSetParentShopSort(IList<Sys_shopSort> shopSortList, Session session)
        {
            // A null or empty list returns without writing anything.
            if (shopSortList == null || shopSortList.Count <= 0)
            {
                return;
            }
            Sys_shopSort parent = null;
            for (int i = 0; i < shopSortList.Count; i++)
            {
                parent = GetParentShopSort(shopSortList, shopSortList[i].Parentid);
                if (parent == null)
                {
                    // With no parent found, the category becomes top-level: Path and Parent are
                    // cleared, Parentid is set to 0 and the level to 1.
                    shopSortList[i].Path = "";
                    shopSortList[i].Parent = "";
                    shopSortList[i].Parentid = 0;
                    shopSortList[i].Sortlevels = 1;
                }
                else
                {
                    // Only two levels are produced. A child of any found parent gets level 2, and
                    // both its Path and Parent become the parent's Sortname; under "Shoes", Path
                    // is "Shoes".
                    shopSortList[i].Path = parent.Sortname;
                    shopSortList[i].Parent = parent.Sortname;
                    shopSortList[i].Parentid = parent.Id;
                    shopSortList[i].Sortlevels = 2;
                }
                // Each category is updated on its own, inside the caller's transaction, before
                // leftover rows are deleted.
                session.UpdateByKey<Sys_shopSort>(shopSortList[i]);
            }
        }

        /// <summary>
        /// 记录新的上传日志
        /// </summary>
        /// <param name="sysSysLog"></param>
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            // A null log entry is ignored and nothing is written.
            if (sysSysLog != null)
            {
                //URL max长度=4000 附带参数，一并截取
                if (sysSysLog.Url.Length > 3490)
                {
                    // A Url longer than 3490 characters is cut to its first 3490; for example,
                    // 4000 becomes 3490.
                    sysSysLog.Url = sysSysLog.Url.Substring(0, 3490);
                }
                //tradeids max长度=2500
                if (sysSysLog.Tradeids.Length > 2490)
                {
                    // Tradeids longer than 2490 characters are cut to 2490.
                    sysSysLog.Tradeids = sysSysLog.Tradeids.Substring(0, 2490);
                }
                //userid max长度=500
                if (sysSysLog.Userid.Length > 500)
                {
                    // Userid is only trimmed when longer than 500, and then it is cut to 490: 520
                    // characters become 490, while 495 are left as they are.
                    sysSysLog.Userid = sysSysLog.Userid.Substring(0, 490);
                }
                // The entry is inserted after the trimming, without a transaction of its own.
                Session.Insert<Sys_sysLog>(sysSysLog);
            }
        }
    }
}
