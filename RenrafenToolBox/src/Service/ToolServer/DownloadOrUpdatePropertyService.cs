/*
 * Keeps locally stored category properties and property default values in step with a remote web
 * service. The public entry points skip any category id already recorded as synced by this
 * instance, then run a private worker either directly or through ExcuteUseProgessBar. The worker
 * reads a download record from the dao (type 0 for properties, 1 for default values). With no
 * record, or when a redownload is forced, it fetches the full data set; otherwise it asks only for
 * changes since the record's Latestupdatetime. Each reply is checked for an error prefix, parsed
 * as XML into entity lists, and written through dao upserts and batched delete statements. The
 * reply's updateTime becomes the stored timestamp for the next incremental call.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.com.quarovo.service;
using System.Xml;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.Service;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 下载更新属性
    /// </summary>
    class DownloadOrUpdatePropertyService : BaseServiceForDataUpdate, Renrafen.ToolBox.IService.ToolServer.IDownloadOrUpdatePropertyService
    {
        /// <summary>
        /// 同步锁1
        /// </summary>
        private static object _lockObj1 = new object();

        /// <summary>
        /// 同步锁2
        /// </summary>
        private static object _lockObj2 = new object();

        /// <summary>
        /// 记录已更新过属性的类目列表
        /// </summary>
        private IList<int> sortListWhichUpdateProperty = null;

        /// <summary>
        /// 记录已更新过属性默认值的类目列表
        /// </summary>
        private IList<int> sortListWhichUpdateDefaultValue = null;

        /// <summary>
        /// 注入对象
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IDownloadOrUpdatePropertyDao _dao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">注入对象</param>
        public DownloadOrUpdatePropertyService(Renrafen.ToolBox.IDao.ToolServer.IDownloadOrUpdatePropertyDao dao)
        {
            // Both lists start empty and live only as long as this instance, so the first request
            // for each category always reaches the dao and the service. An id is added only after
            // a successful sync. The two locks are static, so they serialise callers across every
            // instance even though the lists are per instance.
            sortListWhichUpdateProperty = new List<int>();
            sortListWhichUpdateDefaultValue = new List<int>();
            this._dao = dao;
        }

        /// <summary>
        /// 下载更新系统属性
        /// </summary>
        /// <param name="sysSortId">系统类目id</param>
        public void DownloadOrUpdateSysProperty(int sysSortId)
        {
            // Quick exit when this category's properties were already synced by this instance.
            lock (_lockObj1)
            {
                if (sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    return;
                }
            }

            // The check is repeated under the lock that also wraps the work. A caller that waited
            // while another thread synced the same id returns here instead of fetching again. A
            // failed sync leaves the id out of the list, so the next caller retries.
            lock (_lockObj1)
            {
                if (sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    return;
                }

                // InvokeRequired is true when the caller is on a thread other than the one that
                // created the label, and then the worker runs directly on that thread. Otherwise
                // the work goes through ExcuteUseProgessBar with a caption, the object-returning
                // worker, and the arguments id and false, in the order that worker reads them.
                if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    DownloadOrUpdateSysPropertyInternal(sysSortId, false);
                }
                else
                {
                    Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("更新类目属性", this.DownloadOrUpdateSysPropertyInternal, sysSortId, false);
                }
            }
        }

        /// <summary>
        /// 更新类目属性默认值
        /// </summary>
        /// <param name="sysSortId">系统类目id</param>
        public void DownloadOrUpdatePropertyDefaultValue(int sysSortId)
        {
            // Default values use their own lock and list, so a property sync and a default-value
            // sync for the same category do not wait on each other.
            lock (_lockObj2)
            {
                if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    return;
                }
            }

            // Same double check as for properties: a waiter returns if the id was added while it
            // was blocked.
            lock (_lockObj2)
            {
                if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    return;
                }

                // Same thread test as for properties. The progress-bar path passes only the id,
                // which is all the default-value wrapper reads.
                if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    DownloadOrUpdatePropertyDefaultValueInternal(sysSortId); 
                }
                else
                { 
                    Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("更新类目属性默认值", this.DownloadOrUpdatePropertyDefaultValueInternal, sysSortId);
                }
            }
        }

        /// <summary>
        /// 重新下载类目的属性
        /// </summary>
        /// <param name="sortId">类目id</param>
        /// <returns>操作成功返回真否则返回假</returns>
        public bool ReDownloadSortProperty(int sortId)
        {
            // The whole redownload runs under _lockObj1, so it cannot overlap
            // DownloadOrUpdateSysProperty or another redownload.
            lock (_lockObj1)
            {
                try
                {
                    // Removing the id first gives the return value its meaning, because the worker
                    // adds it back only on success. After a failure the id stays out, so a later
                    // DownloadOrUpdateSysProperty call syncs the category again.
                    sortListWhichUpdateProperty.Remove(sortId);
                    if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                    {
                        DownloadOrUpdateSysPropertyInternal(sortId, true);
                    }
                    else
                    {
                        Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("重新下载类目的属性", this.DownloadOrUpdateSysPropertyInternal, sortId, true);
                    }

                    // True only if the worker put the id back by the time the call above returned.
                    // Ids of zero or less are never added, so they yield false.
                    return sortListWhichUpdateProperty.Contains(sortId);
                }
                catch (Exception ex)
                {
                    // Any exception escaping the worker or the progress-bar call is logged with
                    // the category id and reported as false rather than thrown.
                    CommonUtil.Log.WriteLog("重新下载类目" + sortId + "的属性时出现异常", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// 下载或者更新属性默认值
        /// </summary>
        private object DownloadOrUpdatePropertyDefaultValueInternal(params object[] parms)
        {
            // A missing or empty argument array does nothing and returns null, which is this
            // wrapper's result in every case.
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }

            // The first packed argument is the category id, converted with the shared helper.
            int sysSortId = CommonUtil.DataConvert.ToInt(parms[0]);

            this.DownloadOrUpdatePropertyDefaultValueInternal(sysSortId);

            return null;
        }

        /// <summary>
        /// 下载或者更新属性默认值
        /// </summary>
        /// <param name="sysSortId">系统类目id</param>
        private void DownloadOrUpdatePropertyDefaultValueInternal(int sysSortId)
        {
            bool result = false;
            DateTime lastUpdateTime = DateTime.MinValue;//上次最新更新的数据的时间
            DateTime thisUpdateTime = DateTime.MinValue;//本次最新更新的数据的时间
            // Looks up the download record with type code 1, the same value written to Sorttype
            // when this method creates a record. This keeps default-value records apart from
            // property records (type 0).
            Sys_downloadPropertyInfo dInfo = this._dao.GetDownloadPropertyInfo(sysSortId, 1);
            if (dInfo == null)
            {
                //还没下载操作
                result = this.DownloadPropertyDefValue(sysSortId, 0 , out thisUpdateTime);
            }
            else
            {
                //存在下载操作，尝试更新
                lastUpdateTime = dInfo.Latestupdatetime;
                // With a record present, only changes since its stored time are requested. A
                // record whose time is still DateTime.MinValue sends that minimum value formatted
                // as a date string.
                result = this.UpdatePropertyDefValue(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }

            // Only success touches state. On failure the id stays out of the list and the stored
            // record is left as it was.
            if (result)
            {
                //记录类目
                if (!this.sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    this.sortListWhichUpdateDefaultValue.Add(sysSortId);
                }

                //记录本次的最新更新时间
                if (dInfo == null)
                {
                    // First successful download: a new record is built. Its Latestupdatetime may
                    // be DateTime.MinValue when the reply had no blocks under root.
                    dInfo = new Sys_downloadPropertyInfo();
                    dInfo.Downloadstate = 1;
                    dInfo.Latestupdatetime = thisUpdateTime;
                    dInfo.Modifytime = DateTime.Now;
                    dInfo.Sortid = sysSortId;
                    dInfo.Sorttype = 1;
                    dInfo.Updatestate = 1;
                }
                else
                {
                    dInfo.Downloadstate = 1;
                    // An existing record keeps its previous time when this run produced
                    // DateTime.MinValue, which happens when the reply had no blocks under root.
                    // This stops the next incremental request from restarting at the minimum date.
                    if (thisUpdateTime != DateTime.MinValue)
                        dInfo.Latestupdatetime = thisUpdateTime;
                    dInfo.Modifytime = DateTime.Now;
                    dInfo.Updatestate = 1;
                } 

                //将下载或更新信息写入数据库
                this._dao.SaveDownloadPropertyInfo(dInfo); 
            }
        }

        /// <summary>
        /// 下载或者更新系统属性
        /// </summary>
        private object DownloadOrUpdateSysPropertyInternal(params object[] parms)
        {
            // Returns null without working when no arguments are given.
            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
 
            int sysSortId = CommonUtil.DataConvert.ToInt(parms[0]);
            // Reads the redownload flag from the second element, so callers pack the id first and
            // the flag second.
            bool reDownload = CommonUtil.DataConvert.ToBoolean(parms[1]);

            this.DownloadOrUpdateSysPropertyInternal(sysSortId, reDownload);
             
            return null;
        }

        /// <summary>
        /// 下载或者更新系统属性
        /// </summary>
        /// <param name="sysSortId">系统类目id</param>
        /// <param name="reDownload">是否重新下载</param>
        private void DownloadOrUpdateSysPropertyInternal(int sysSortId, bool reDownload)
        {
            // Ids of zero or less return before any dao or service call and are never recorded.
            if (sysSortId <= 0)
            {
                return;
            }

            bool result = false;
            DateTime lastUpdateTime = DateTime.MinValue;//上次最新更新的数据的时间
            DateTime thisUpdateTime = DateTime.MinValue;//本次最新更新的数据的时间
            // Type code 0 selects the property record and matches the Sorttype set on records this
            // method creates.
            Sys_downloadPropertyInfo dInfo = this._dao.GetDownloadPropertyInfo(sysSortId, 0);
            // A forced redownload takes the full-download path even when a record exists. The
            // existing record object is kept and updated below, so no second record is created for
            // the category.
            if (dInfo == null || reDownload)
            {
                //还没下载或标记为需要重新下载的，则进行下载操作
                result = this.DownloadSysProperty(sysSortId, reDownload, 0, out thisUpdateTime);
            }
            else
            {
                //存在下载操作，尝试更新
                lastUpdateTime = dInfo.Latestupdatetime;
                // Incremental update from the stored time. The flag is not passed on, so no local
                // data is cleared first.
                result = this.UpdateSysProperty(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }

            if (result)
            {
                //记录类目
                if (!this.sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    // The contains test keeps the list free of duplicates, since the same id can
                    // be synced again after ReDownloadSortProperty removed it.
                    this.sortListWhichUpdateProperty.Add(sysSortId);
                }

                //记录本次的最新更新时间
                if (dInfo == null)
                {
                    dInfo = new Sys_downloadPropertyInfo();
                    dInfo.Downloadstate = 1;
                    dInfo.Latestupdatetime = thisUpdateTime;
                    dInfo.Modifytime = DateTime.Now;
                    dInfo.Sortid = sysSortId;
                    dInfo.Sorttype = 0;
                    dInfo.Updatestate = 1;
                }
                else
                {
                    dInfo.Downloadstate = 1;
                    if (thisUpdateTime != DateTime.MinValue)
                        dInfo.Latestupdatetime = thisUpdateTime;
                    dInfo.Modifytime = DateTime.Now;
                    dInfo.Updatestate = 1;
                }

                //将下载或更新信息写入数据库
                this._dao.SaveDownloadPropertyInfo(dInfo);
            }
        }

        /// <summary>
        /// 下载类目的属性默认值
        /// </summary>
        /// <param name="sysSortId">要下载的系统类目id</param>
        /// <param name="retryNum">操作的重试次数</param>
        /// <param name="thisUpdateTime">把本次更新的数据的最新时间存入该参数返回</param>
        /// <returns>返回操作结果</returns>
        private bool DownloadPropertyDefValue(int sysSortId, int retryNum, out DateTime thisUpdateTime)
        {
            // The out value is reset on every attempt, so a failed attempt never leaks a time from
            // a partial run.
            thisUpdateTime = DateTime.MinValue;//本次操作的最新数据时间

            bool result = false;
            try
            {
                Renrafen.ToolBox.Business.com.quarovo.service.Service ws = Renrafen.ToolBox.Business.Service.WebServiceFactory.GetService();
                // The full default-value set for the category is requested with the current login
                // user's sequence.
                string rs = ws.DownloadPropertyDefValueBySysSortId(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, sysSortId);
                // An "error:" reply throws here and is handled by the catch below like any other
                // failure.
                this.OpeResult(rs);
                // Default values never clear local data before saving, so false is passed as the
                // redownload flag.
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                result = true;
            }
            catch (Exception ex)
            {
                // retryNum starts at 0 and each failure recurses with one more. Failures at 0, 1
                // and 2 retry, and the failure at 3 stops, so there are at most four attempts.
                // Only the final failure is logged, and the method then returns false.
                if (retryNum < 3)
                {
                    retryNum++;
                    return DownloadPropertyDefValue(sysSortId, retryNum, out thisUpdateTime);
                }

                CommonUtil.Log.WriteLog("下载类目" + sysSortId + "的属性默认值数据时出现异常", ex);
            }

            return result;
        }

        /// <summary>
        /// 更新类目的属性默认值
        /// </summary>
        /// <param name="sysSortId">要更新的系统类目id</param>
        /// <param name="lastUpdateTime">最后更新的时间</param>
        /// <param name="retryNum">操作的重试次数</param>
        /// <param name="thisUpdateTime">把本次更新的数据的最新时间存入该参数返回</param>
        /// <returns>返回操作结果</returns>
        private bool UpdatePropertyDefValue(int sysSortId, DateTime lastUpdateTime, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;//本次操作的最新数据时间

            bool result = false;
            try
            {
                // The stored time is sent to the service as text with a 24-hour clock, second
                // precision, and no fractional seconds.
                string ut = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                Renrafen.ToolBox.Business.com.quarovo.service.Service ws = Renrafen.ToolBox.Business.Service.WebServiceFactory.GetService();
                string rs = ws.UpdatePropertyDefValueBySysSortId(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, sysSortId, ut);
                // A server-side error reply becomes an exception and takes the retry path.
                this.OpeResult(rs);
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                result = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    // The same lastUpdateTime is reused on every retry, so each attempt asks for
                    // the same range of changes.
                    return UpdatePropertyDefValue(sysSortId, lastUpdateTime, retryNum, out thisUpdateTime);
                }

                CommonUtil.Log.WriteLog("更新类目" + sysSortId + "的属性默认值数据时出现异常", ex);
            }

            return result;
        }
 
        /// <summary>
        /// 下载类目的属性
        /// </summary>
        /// <param name="sysSortId">要下载的系统类目id</param>
        /// <param name="redownload">是否重新下载</param>
        /// <param name="retryNum">操作的重试次数</param>
        /// <param name="thisUpdateTime">把本次更新的数据的最新时间存入该参数返回</param>
        /// <returns>返回操作结果</returns>
        private bool DownloadSysProperty(int sysSortId,bool redownload, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;//本次操作的最新数据时间

            bool result = false;
            try
            {  
                Renrafen.ToolBox.Business.com.quarovo.service.Service ws = Renrafen.ToolBox.Business.Service.WebServiceFactory.GetService();
                // Full property data for the category, for the current login user.
                string rs = ws.DownloadPropertyInfoBySysSortId(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, sysSortId);
                this.OpeResult(rs);
                // Only this call passes the redownload flag through, so local property data is
                // cleared solely on a forced full download.
                thisUpdateTime = this.OperateDownloadData(rs, redownload, sysSortId);
                result = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    // Retries follow the same pattern: up to four attempts, and the flag is kept
                    // for each one.
                    return DownloadSysProperty(sysSortId, redownload, retryNum, out thisUpdateTime);
                }
               
                CommonUtil.Log.WriteLog("下载类目" + sysSortId + "的属性数据时出现异常", ex);
            }

            return result;
        }

        /// <summary>
        /// 更新类目的属性
        /// </summary>
        /// <param name="sysSortId">要更新的系统类目id</param>
        /// <param name="lastUpdateTime">最后更新的时间</param>
        /// <param name="retryNum">操作的重试次数</param>
        /// <param name="thisUpdateTime">把本次更新的数据的最新时间存入该参数返回</param>
        /// <returns>返回操作结果</returns>
        private bool UpdateSysProperty(int sysSortId, DateTime lastUpdateTime, int retryNum,out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;//本次操作的最新数据时间

            bool result = false;
            try
            {
                string ut = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                Renrafen.ToolBox.Business.com.quarovo.service.Service ws = Renrafen.ToolBox.Business.Service.WebServiceFactory.GetService();
                string rs = ws.UpdatePropertyBySysSortId(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, sysSortId, ut);
                this.OpeResult(rs);
                // Incremental property updates never clear local data first.
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                result = true;
            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return UpdateSysProperty(sysSortId, lastUpdateTime, retryNum, out thisUpdateTime);
                }

                CommonUtil.Log.WriteLog("更新类目" + sysSortId + "的属性数据时出现异常", ex);
            }

            return result;
        }
        
        /// <summary>
        /// 操作结果
        /// </summary>
        /// <param name="rs">服务返回的结果</param>
        private void OpeResult(string rs)
        {
            // Only replies that begin exactly with "error:" count as failures. For example,
            // "error:timeout" throws an exception whose message is "timeout". A null or empty
            // reply passes this check and is left to the XML parsing.
            if (rs != null && rs.Length > 0 && rs.IndexOf("error:") == 0)
            { 
                string msg = rs.Substring(rs.IndexOf("error:") + "error:".Length);
                if (msg != null)
                {
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// 保存下载的属性数据
        /// </summary>
        /// <param name="listEntity">要保存的实体列表</param>
        private void SaveDownloadData(IList<CommonUtil.BaseEntity> listEntity)
        {
            // Nothing is saved for a null or empty list.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }

            CommonUtil.BaseEntity entity = null;
            // Entities are written one at a time, in the order the reply listed them.
            for (int i = 0; i < listEntity.Count; i++)
            {
                entity = listEntity[i];  
                // Dispatch is by runtime type, each going to the matching dao insert-or-update
                // call. Entities of any other type are skipped without notice.
                if (entity is Sys_sysProperty)
                {
                    this._dao.InsertOrUpdateProperty(entity as Sys_sysProperty);
                }
                else if (entity is Sys_sysPropertyValue)
                {
                    this._dao.InsertOrUpdatePropertyValue(entity as Sys_sysPropertyValue);
                }
                else if (entity is Sys_customProperty)
                {
                    this._dao.InsertOrUpdateCustomProperty(entity as Sys_customProperty);
                }
                else if (entity is Sp_sysSortLog)
                {
                    this._dao.InsertOrUpdateSysSortLog(entity as Sp_sysSortLog);
                }
                else if (entity is Sys_prdPropertyRel)
                {
                    this._dao.InsertOrUpdatePropertyRel(entity as Sys_prdPropertyRel);
                }
                else if (entity is Sys_productDefaultValue)
                {
                    this._dao.InsertOrUpdatePropertyDefValue(entity as Sys_productDefaultValue);
                }
            }
        }

        /// <summary>
        /// 保存下载的属性数据
        /// </summary>
        /// <param name="listEntity">要处理的自定义实体列表</param>
        private void SaveDownloadData(IList<CommonUtil.EntityCustom> listEntity)
        {
            // Nothing is deleted for a null or empty list.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }

            IList<string> listDeleteSql = new List<string>();
            CommonUtil.EntityCustom entity = null;
            string tableLower = string.Empty;
            string deleteSql = string.Empty;
            for (int i = 0; i < listEntity.Count; i++)
            {
                entity = listEntity[i];
                // Table names are lowered before comparison, so the reply's casing does not
                // matter.
                tableLower = entity.Name.ToLower();
                // Only rows whose table name ends in "del" describe deletions. All other custom
                // rows are ignored by this method.
                if (tableLower.EndsWith("del"))
                {
                    deleteSql = string.Empty;

                    if (tableLower == "sys_syspropertydel")
                    {
                        // For example, a row named Sys_sysPropertyDel with sysPropertyId 15
                        // produces "delete from sys_sysproperty where id=15".
                        deleteSql = "delete from sys_sysproperty where id=" + entity.GetInt("sysPropertyId");
                    }
                    else if (tableLower == "sys_prdpropertydel")
                    {
                        deleteSql = "delete from sys_prdproperty where id=" + entity.GetInt("prdpropertyId");
                    }
                    else if (tableLower == "sys_prdpropertyreldel")
                    {
                        // Relation rows are removed by their pair of ids, not by a single id.
                        deleteSql = "delete from sys_prdpropertyrel where sysProId=" + entity.GetInt("sysProId") + " and prdProId=" + entity.GetInt("prdProId");
                    }
                    else if (tableLower == "sys_syspropertyvaluedel")
                    {
                        deleteSql = "delete from sys_syspropertyvalue where id=" + entity.GetInt("sysPropertyValueId");
                    }
                    else if (tableLower == "sys_prdpropertyvaluedel")
                    {
                        deleteSql = "delete from sys_prdpropertyvalue where id=" + entity.GetInt("prdPropertyValueId");
                    }
                    else if (tableLower == "sys_prdpropertyvaluereldel")
                    {
                        deleteSql = "delete from sys_prdpropertyvaluerel where prdProValueId=" + entity.GetInt("prdProValueId") + " and sysProValueId=" + entity.GetInt("sysProValueId");
                    }
                    else if (tableLower == "sys_productdefaultvaluedel")
                    {
                        deleteSql = "delete from sys_productdefaultvalue where id=" + entity.GetInt("productDefaultValueId");
                    }

                    // A "del" name that matches none of the seven tables leaves the statement
                    // empty and adds nothing.
                    if (!string.IsNullOrEmpty(deleteSql))
                    {
                        listDeleteSql.Add(deleteSql);
                    }
                }
            }

            // The count test also passes at zero, so once the input list was non-empty,
            // DeleteDataBySql receives the list even if it holds no statements.
            if (listDeleteSql != null && listDeleteSql.Count >= 0)
            {
                //批量删除指定的数据
                this._dao.DeleteDataBySql(listDeleteSql);
            }
        }

        /// <summary>
        /// 操作下载和更新的数据
        /// </summary>
        /// <param name="rs">要处理的数据xml内容</param>
        /// <param name="reDownload">是否重新下载</param>
        /// <param name="sysSortId">系统类目id</param>
        /// <returns>返回本次获取的最新更新时间</returns>
        private DateTime OperateDownloadData(string rs, bool reDownload, int sysSortId)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode blockNode = null;//块结点
                // Malformed XML, including an empty reply, throws here and falls into the catch
                // below.
                doc.LoadXml(rs);
                CommonUtil.XmlGetter xGetter = new CommonUtil.XmlGetter(doc);
                XmlNode[] blockList = xGetter.GetSelectedNodeChildren("root");
                // A reply with no children under root returns DateTime.MinValue, before any delete
                // or save. Callers treat that value as "keep the previous time".
                if (blockList == null || blockList.Length <= 0)
                {
                    return DateTime.MinValue;
                }

                string tableName = null;//表名
                string[] fieldName = null;//字段名
                IList<CommonUtil.BaseEntity> listEntity = new List<CommonUtil.BaseEntity>(); 
                IList<CommonUtil.EntityCustom> listEntityCus = new List<CommonUtil.EntityCustom>(); 

                for (int i = 0; i < blockList.Length; i++)
                {
                    blockNode = blockList[i];
                    // Only data elements (case-insensitive) carry table content. Other children of
                    // root, such as updateTime, are skipped.
                    if (blockNode.Name.ToLower() != "data")
                    {
                        continue;
                    }

                    // Each data block names its table and lists its columns separated by '|'. For
                    // example, "id|name|sortId" yields three field names. A block missing either
                    // attribute throws a NullReferenceException that the catch logs and rethrows.
                    tableName = blockNode.Attributes["tableName"].Value;
                    fieldName = blockNode.Attributes["fieldName"].Value.Split('|');

                    // Known entity names are parsed into typed entities for the upsert path. All
                    // other names become custom entities, which carry the "del" rows.
                    if (CommonUpdateDataService.IsEntityName(tableName))
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fieldName, blockNode.InnerText, ref listEntity);
                    }
                    else
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fieldName, blockNode.InnerText, ref listEntityCus);
                    }
                }

                //是否需要先删除数据
                if (reDownload)
                {
                    // The category's existing data is cleared only after the whole reply parsed. A
                    // parse failure therefore leaves the old data in place.
                    this._dao.DeletePropertyAndValue(sysSortId);
                }

                // Upserts run before deletions, so a row that is both sent and marked deleted in
                // one reply ends up removed.
                this.SaveDownloadData(listEntity);
                this.SaveDownloadData(listEntityCus);

                //返回最新数据的获取时间
                blockNode = xGetter.GetSelectedNode("root.updateTime");
                // The reply's root.updateTime text becomes the new stored time. Convert.ToDateTime
                // parses it with the current culture, and a missing node throws into the catch.
                string updateTime = blockNode.InnerText;
                return Convert.ToDateTime(updateTime);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("处理下载属性时出现异常", ex);
                // The reply is cut to its first 2000 characters so a large payload does not flood
                // the log.
                if (rs != null && rs.Length > 2000)
                {
                    rs = rs.Substring(0, 2000);
                }
                CommonUtil.Log.WriteLog("处理下载属性时出现异常,属性串：" + rs);
                // Rethrowing makes the calling download or update method count this as a failed
                // attempt and fetch the data again.
                throw ex;
            }
        }
    }
}
