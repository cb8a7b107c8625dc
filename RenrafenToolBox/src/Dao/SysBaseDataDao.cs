/*
 * Reconciles locally stored base data (shops, picture directories, and the sort, dependency and
 * platform rows of tools) with lists the caller supplies, and records per-table update times in
 * Sys_dataUpdateInfo rows whose dataType is 1. Each Update method follows the same steps inside
 * one transaction: load the existing rows, match each incoming entity to one of them, update
 * matches under the existing key or insert the rest, then dispose of the stored rows left
 * unmatched. Shops and directories are flagged as deleted, while tool rows are physically deleted.
 * The two DeleteTool methods purge rows flagged del=1 together with rows in other tables that
 * reference their codes. A static dictionary of allowed users per tool code is rebuilt in memory
 * by SaveTool_pubScopUser.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

using Renrafen.DataUtil;
using Renrafen.ApiClient.Upgrade;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;
using Tool_SysInfo = Renrafen.ToolBox.DbEntity.Tool_SysInfo;
using Tool_productSort = Renrafen.ToolBox.DbEntity.Tool_productSort;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Tool_sort = Renrafen.ToolBox.DbEntity.Tool_sort;


namespace Renrafen.ToolBox.Dao
{
    internal class SysBaseDataDao : BaseDao, ISysBaseDataDao
    {
        /// <summary>
        /// Static, so one dictionary is shared by every instance. SaveTool_pubScopUser replaces it
        /// with a new object rather than clearing it, so a reference taken earlier through
        /// AllowUserDic keeps the old contents.
        /// </summary>
        private static Dictionary<string, IList<string>> _allowUserDic = new Dictionary<string, IList<string>>();

        public static Dictionary<string, IList<string>> AllowUserDic
        {
            get
            {
                return _allowUserDic;
            }
        }

        #region ISysBaseDataDao Members

        /// <summary>
        /// Reads the newest matching bookkeeping row (highest id) for this data type. When no row
        /// exists yet it returns a fixed early time built by the constructor below, not the current
        /// time. The DateTime.Now initial value is always overwritten.
        /// </summary>
        public DateTime GetLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum)
        {
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            // The enum member's name is the key stored in tableName, and UpdateLastUpdateTime
            // writes rows under the same key, so the two methods pair up.
            object[] objWhereValue = new object[] { 1, baseDataTypeEnum.ToString() };
            Sys_dataUpdateInfo dtInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, objWhereValue);
            DateTime result = DateTime.Now;
            if (dtInfo == null)
            {
                result = new DateTime(2000, 01, 01);
            }
            else
            {
                result = dtInfo.Updatetime;
            }
            return result;
        }

        public string GetLoginDomainName()
        {
            return LoginDomainName;
        }

        /// <summary>
        /// Null is ignored. Otherwise the session chooses between insert and update by the entity's
        /// primary key.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : CommonUtil.BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }

        /// <summary>
        /// The where text is built as "&lt;field&gt;=1" and removes every row of T whose flag
        /// column is 1. The field name goes into the text as is, so it must be a real column name.
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : CommonUtil.BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            string strWhere = delFieldName + "=1";
            Session.DeleteByWhere<T>(strWhere, null);
        }

        /// <summary>
        /// Shops are matched by Username, compared case-insensitively, together with Sysid, not by
        /// Id. For example, stored shops A, B and C and incoming A and D give: A updated, D
        /// inserted, B and C flagged Isdelete=1.
        /// </summary>
        public void UpdateUserShop(IList<Sys_shop> shopList)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // "1=1" loads every shop, including ones already flagged as deleted, so a shop
                // that reappears in the incoming list is matched and revived with Isdelete 0
                // instead of being inserted twice.
                string strWhere = "1=1";
                IList<Sys_shop> oldShopList = session.GetEntityListByWhere<Sys_shop>(strWhere, null);

                Sys_shop oldShop = null;
                if (shopList != null)
                {
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        oldShop = GetOldShop(oldShopList, shopList[i]);
                        if (oldShop == null)
                        {
                            shopList[i].Isdelete = 0;
                            // A new shop with no owner name is assigned to the currently logged-in
                            // user.
                            if (string.IsNullOrEmpty(shopList[i].Sszgusername))
                            {
                                shopList[i].Sszgusername = CurrentLoginUser.UserName;
                            }
                            shopList[i].Modifydate = DateTime.Now;
                            session.Insert<Sys_shop>(shopList[i]);
                        }
                        else
                        {
                            // Copies the stored key onto the incoming entity so that UpdateByKey
                            // overwrites the existing row instead of missing it.
                            shopList[i].Id = oldShop.Id;
                            shopList[i].Isdelete = 0;

                            // The owner is resolved in this order: the incoming value, then the
                            // stored value, then the logged-in user's name.
                            if (string.IsNullOrEmpty(shopList[i].Sszgusername))
                            {
                                if (string.IsNullOrEmpty(oldShop.Sszgusername))
                                {
                                    shopList[i].Sszgusername = CurrentLoginUser.UserName;
                                }
                                else
                                {
                                    shopList[i].Sszgusername = oldShop.Sszgusername;
                                }
                            }
                            //保留旧值
                            shopList[i].Crtdate = oldShop.Crtdate;

                            shopList[i].Modifydate = DateTime.Now;
                            session.UpdateByKey<Sys_shop>(shopList[i]);
                            // Removing each matched row means that after the loop oldShopList
                            // holds only stored shops absent from the incoming list, which the
                            // next block flags as deleted.
                            oldShopList.Remove(oldShop);
                        }
                    }
                }
                if (oldShopList != null && oldShopList.Count > 0)
                {
                    for (int i = 0; i < oldShopList.Count; i++)
                    {
                        // Rows already flagged are skipped, so their Modifydate is not bumped
                        // again.
                        if (oldShopList[i].Isdelete > 0)
                        {
                            continue;
                        }
                        oldShopList[i].Isdelete = 1;
                        oldShopList[i].Modifydate = DateTime.Now;
                        session.UpdateByKey<Sys_shop>(oldShopList[i]);
                    }
                }
                // Nothing is committed until every insert and update has succeeded. Any exception
                // rolls back the whole sync, is logged and is rethrown to the caller.
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("保存网店更新数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same reconcile pattern as UpdateUserShop, but directories are matched by Id. The owner
        /// is always overwritten with the current user, even on updates, and flagged leftovers get
        /// no modification time.
        /// </summary>
        public void UpdateUserPicDirectory(IList<Pic_directory> directoryList)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                string strWhere = "1=1";
                IList<Pic_directory> oldDirectoryList = session.GetEntityListByWhere<Pic_directory>(strWhere, null);

                Pic_directory oldDirectory = null;
                if (directoryList != null)
                {
                    for (int i = 0; i < directoryList.Count; i++)
                    {
                        // An incoming directory whose Id is not among the stored rows is inserted
                        // with whatever Id it carries.
                        oldDirectory = GetOldDirectory(oldDirectoryList, directoryList[i]);
                        if (oldDirectory == null)
                        {
                            directoryList[i].Del = 0;
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;
                            session.Insert<Pic_directory>(directoryList[i]);
                        }
                        else
                        {
                            directoryList[i].Id = oldDirectory.Id;
                            directoryList[i].Del = 0;
                            directoryList[i].Sszgusername = CurrentLoginUser.UserName;
                            session.UpdateByKey<Pic_directory>(directoryList[i]);
                            oldDirectoryList.Remove(oldDirectory);
                        }
                    }
                }
                if (oldDirectoryList != null && oldDirectoryList.Count > 0)
                {
                    for (int i = 0; i < oldDirectoryList.Count; i++)
                    {
                        if (oldDirectoryList[i].Del > 0)
                        {
                            continue;
                        }
                        oldDirectoryList[i].Del = 1;
                        session.UpdateByKey<Pic_directory>(oldDirectoryList[i]);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("保存图片分类更新数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Upsert counterpart of GetLastUpdateTime. It overwrites the newest matching row, or
        /// creates one with Datatype 1 and the enum name. It runs on the session without starting
        /// its own transaction.
        /// </summary>
        public void UpdateLastUpdateTime(SysBaseDataTypeEnum baseDataTypeEnum, DateTime lastUpdateTime)
        {
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            object[] objWhereValue = new object[] { 1, baseDataTypeEnum.ToString() };
            Sys_dataUpdateInfo dtInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, objWhereValue);
            if (dtInfo == null)
            {
                dtInfo = new Sys_dataUpdateInfo();
                dtInfo.Datatype = 1;
                dtInfo.Tablename = baseDataTypeEnum.ToString();
                dtInfo.Updatetime = lastUpdateTime;
                Session.Insert<Sys_dataUpdateInfo>(dtInfo);
            }
            else
            {
                dtInfo.Updatetime = lastUpdateTime;
                Session.UpdateByKey<Sys_dataUpdateInfo>(dtInfo);
            }
        }

        /// <summary>
        /// Linear search returning the first stored directory with the same Id, or null when the
        /// stored list is null or empty.
        /// </summary>
        private Pic_directory GetOldDirectory(IList<Pic_directory> directoryListOld, Pic_directory newDirectory)
        {
            if (directoryListOld == null || directoryListOld.Count <= 0)
            {
                return null;
            }
            for (int i = 0; i < directoryListOld.Count; i++)
            {
                if (directoryListOld[i].Id == newDirectory.Id)
                {
                    return directoryListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first stored shop whose Username matches ignoring case and whose Sysid is
        /// equal. Null for a null or empty list or a null incoming shop.
        /// </summary>
        private Sys_shop GetOldShop(IList<Sys_shop> shopListOld, Sys_shop newShop)
        {
            if (shopListOld == null || shopListOld.Count <= 0 || newShop == null)
            {
                return null;
            }
            for (int i = 0; i < shopListOld.Count; i++)
            {
                if (string.Compare(shopListOld[i].Username, newShop.Username, true) == 0 && shopListOld[i].Sysid == newShop.Sysid)
                {
                    return shopListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// This lookup and the two that follow match by Id only and return the first hit or null,
        /// so each incoming item costs a scan of the remaining stored list.
        /// </summary>
        private Tool_productSort GetOldProductSort(IList<Tool_productSort> prdSortListOld, Tool_productSort newPrdSort)
        {
            if (prdSortListOld == null || prdSortListOld.Count <= 0 || newPrdSort == null)
            {
                return null;
            }
            for (int i = 0; i < prdSortListOld.Count; i++)
            {
                if (prdSortListOld[i].Id == newPrdSort.Id)
                {
                    return prdSortListOld[i];
                }
            }
            return null;
        }

        private Tool_rel GetOldRel(IList<Tool_rel> relListOld, Tool_rel newRel)
        {
            if (relListOld == null || relListOld.Count <= 0 || newRel == null)
            {
                return null;
            }
            for (int i = 0; i < relListOld.Count; i++)
            {
                if (relListOld[i].Id == newRel.Id)
                {
                    return relListOld[i];
                }
            }
            return null;
        }

        private Tool_SysInfo GetOldSysInfo(IList<Tool_SysInfo> sysListOld, Tool_SysInfo newSys)
        {
            if (sysListOld == null || sysListOld.Count <= 0 || newSys == null)
            {
                return null;
            }
            for (int i = 0; i < sysListOld.Count; i++)
            {
                if (sysListOld[i].Id == newSys.Id)
                {
                    return sysListOld[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The code list limits the scope: only stored rows whose productCode is in codeList are
        /// compared, and rows of other products are left untouched. A null or empty code list
        /// returns before any database work.
        /// </summary>
        public void UpdateToolProductSort(IList<Tool_productSort> dbPrdSortList, IList<string> codeList)
        {
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            // Joins the codes into a comma-separated, single-quoted list for the IN clause below.
            // An empty join result also returns before a transaction is opened.
            string strCodes = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);
            if (string.IsNullOrEmpty(strCodes))
            {
                return;
            }

            Session session = Session;
            try
            {
                session.BeginTransaction();

                string strWhere = "productCode in (" + strCodes + ")";
                // Example: codes 'P1','P2', with stored sort rows id 1 (P1), 2 (P1) and 3 (P2),
                // and incoming rows with ids 1 and 4. Row 1 is updated, row 4 goes through
                // insert-or-update, and rows 2 and 3 are deleted.
                IList<Tool_productSort> prdSortListOld = session.GetEntityListByWhere<Tool_productSort>(strWhere, new object[] { });

                Tool_productSort oldPrdSort = null;
                if (dbPrdSortList != null)
                {
                    for (int i = 0; i < dbPrdSortList.Count; i++)
                    {
                        oldPrdSort = GetOldProductSort(prdSortListOld, dbPrdSortList[i]);
                        if (oldPrdSort == null)
                        {
                            dbPrdSortList[i].Del = 0;
                            dbPrdSortList[i].Modifytime = DateTime.Now;
                            // Unmatched incoming rows use InsertOrUpdateByKey rather than Insert,
                            // so the session decides by key whether the row already exists.
                            session.InsertOrUpdateByKey<Tool_productSort>(dbPrdSortList[i]);
                        }
                        else
                        {
                            dbPrdSortList[i].Id = oldPrdSort.Id;
                            dbPrdSortList[i].Del = 0;
                            dbPrdSortList[i].Modifytime = DateTime.Now;
                            session.UpdateByKey<Tool_productSort>(dbPrdSortList[i]);
                            prdSortListOld.Remove(oldPrdSort);
                        }
                    }
                }
                if (prdSortListOld != null && prdSortListOld.Count > 0)
                {
                    for (int i = 0; i < prdSortListOld.Count; i++)
                    {
                        // Leftover sort links are physically deleted, unlike shops and
                        // directories, which only get a flag.
                        session.DeleteByKey<Tool_productSort>(prdSortListOld[i]);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("保存工具所属分类数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same reconcile as UpdateToolProductSort for dependency rows, scoped by toolCode. Rows in
        /// which a listed code appears only as relToolCode are not loaded, so they are never
        /// deleted here.
        /// </summary>
        public void UpdateToolRel(IList<Tool_rel> dbRelList, IList<string> codeList)
        {
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            string strCodes = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);
            if (string.IsNullOrEmpty(strCodes))
            {
                return;
            }

            Session session = Session;
            try
            {
                session.BeginTransaction();

                //执行更新操作
                string strWhere = "toolCode in (" + strCodes + ")";
                object[] objCondtion = new object[] { strCodes };
                IList<Tool_rel> relListOld = session.GetEntityListByWhere<Tool_rel>(strWhere, objCondtion);

                Tool_rel oldRel = null;
                if (dbRelList != null)
                {
                    for (int i = 0; i < dbRelList.Count; i++)
                    {
                        oldRel = GetOldRel(relListOld, dbRelList[i]);
                        if (oldRel == null)
                        {
                            // Dependency rows carry no delete flag to reset; only the modification
                            // time is stamped.
                            dbRelList[i].Modifytime = DateTime.Now;
                            session.InsertOrUpdateByKey<Tool_rel>(dbRelList[i]);
                        }
                        else
                        {
                            dbRelList[i].Id = oldRel.Id;
                            dbRelList[i].Modifytime = DateTime.Now;
                            session.UpdateByKey<Tool_rel>(dbRelList[i]);
                            relListOld.Remove(oldRel);
                        }
                    }
                }
                if (relListOld != null && relListOld.Count > 0)
                {
                    for (int i = 0; i < relListOld.Count; i++)
                    {
                        session.DeleteByKey<Tool_rel>(relListOld[i]);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("保存工具依赖数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same reconcile for tool platform rows, scoped by toolCode, with unmatched stored rows
        /// deleted outright.
        /// </summary>
        public void UpdateToolSys(IList<Tool_SysInfo> sysList, IList<string> codeList)
        {
            if (codeList == null || codeList.Count <= 0)
            {
                return;
            }

            string strCodes = ValuesConnectUtil.ConnectValuesWithComma(codeList, WrapCharType.SingleQuote, true);
            if (string.IsNullOrEmpty(strCodes))
            {
                return;
            }

            Session session = Session;
            try
            {
                session.BeginTransaction();

                //执行更新操作
                string strWhere = "toolCode in (" + strCodes + ")";
                object[] objCondtion = new object[] { strCodes };
                IList<Tool_SysInfo> sysListOld = session.GetEntityListByWhere<Tool_SysInfo>(strWhere, objCondtion);

                Tool_SysInfo oldSys = null;
                if (sysList != null)
                {
                    for (int i = 0; i < sysList.Count; i++)
                    {
                        oldSys = GetOldSysInfo(sysListOld, sysList[i]);
                        if (oldSys == null)
                        {
                            sysList[i].Modifytime = DateTime.Now;
                            session.InsertOrUpdateByKey<Tool_SysInfo>(sysList[i]);
                        }
                        else
                        {
                            sysList[i].Id = oldSys.Id;
                            sysList[i].Modifytime = DateTime.Now;
                            session.UpdateByKey<Tool_SysInfo>(sysList[i]);
                            sysListOld.Remove(oldSys);
                        }
                    }
                }
                if (sysListOld != null && sysListOld.Count > 0)
                {
                    for (int i = 0; i < sysListOld.Count; i++)
                    {
                        session.DeleteByKey<Tool_SysInfo>(sysListOld[i]);
                    }
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("保存工具所属平台数据出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Loads only the id and code columns of tools flagged del=1 and builds their quoted code
        /// list. In one transaction it then deletes every row in the related tables that references
        /// those codes, and finally the flagged tools themselves. If no tool is flagged, no
        /// transaction is opened.
        /// </summary>
        public void DeleteToolProductWhichHasDel()
        {
            Session session = Session;
            string strWhere = "del=1";
            object[] objWhereValue = new object[]{};
            IList<Tool_productsInfo> toolList = session.GetEntityListByWhere<Tool_productsInfo>(strWhere, objWhereValue, new string[] { "id", "code" });
            if (toolList == null || toolList.Count <= 0)
            {
                return;
            }

            string strCodes = Tool_productsInfo.ConnectValuesWithChar(toolList, "code", WrapCharType.SingleQuote, true);
            if (string.IsNullOrEmpty(strCodes))
            {
                return;
            }
            try
            {
                session.BeginTransaction();

                // Dependent rows are removed before the tool rows, so at no point do related rows
                // outlive the tools that remain in the table.
                session.DeleteByWhere<Tool_productSort>("productCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_SysInfo>("toolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_rel>("toolCode in(" + strCodes + ")", null);
                // Dependency links are removed in both directions: where the deleted tool depends
                // on others, and where others depend on it.
                session.DeleteByWhere<Tool_rel>("relToolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_useHistory>("toolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_version>("toolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_files>("toolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_latestUse>("toolCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_Often>("toolCode in(" + strCodes + ")", null);
                // The final delete filters on the flag again rather than on the collected codes,
                // so it acts on whatever is flagged at that moment.
                session.DeleteByWhere<Tool_productsInfo>("del=1", null);

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("删除无用工具时出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same purge for sorts: product-sort links that point to a flagged sort's code are deleted
        /// first, then the flagged sorts.
        /// </summary>
        public void DeleteToolSortWhichHasDel()
        {
            Session session = Session;
            string strWhere = "del=1";
            object[] objWhereValue = new object[] { };
            IList<Tool_sort> sortList = session.GetEntityListByWhere<Tool_sort>(strWhere, objWhereValue, new string[] { "id", "code" });
            if (sortList == null || sortList.Count <= 0)
            {
                return;
            }

            string strCodes = Tool_sort.ConnectValuesWithChar(sortList, "code", WrapCharType.SingleQuote, true);
            if (string.IsNullOrEmpty(strCodes))
            {
                return;
            }

            try
            {
                session.BeginTransaction();

                session.DeleteByWhere<Tool_productSort>("sortCode in(" + strCodes + ")", null);
                session.DeleteByWhere<Tool_sort>("del=1", null);

                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                CommonUtil.Log.WriteLog("删除无用分类时出现异常", ex);
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Only rebuilds the in-memory dictionary and performs no database write. Entries are
        /// grouped by Toolcode, with duplicates and input order kept. Example: (T1,u1), (T1,u2),
        /// (T2,u1) gives T1→[u1,u2] and T2→[u1].
        /// </summary>
        public void SaveTool_pubScopUser(Tool_pubScopUser[] pubScopUsers)
        {
            // The reset comes before the empty check, so null or empty input leaves an empty
            // dictionary instead of the previous contents.
            _allowUserDic = new Dictionary<string, IList<string>>();
            if (pubScopUsers == null || pubScopUsers.Length <= 0)
            {
                return;
            }
            
            string toolCode = string.Empty;
            for (int i = 0; i < pubScopUsers.Length; i++)
            {
                toolCode = pubScopUsers[i].Toolcode;

                IList<string> userList = null;
                // Tool codes are compared with the dictionary's default comparer, so codes that
                // differ only in case form separate groups.
                if (_allowUserDic.ContainsKey(toolCode))
                {
                    userList = _allowUserDic[toolCode];
                }
                else
                {
                    userList = new List<string>();
                    _allowUserDic[toolCode] = userList;
                }
                userList.Add(pubScopUsers[i].AllowUserName);
            }
        }
    }
}
