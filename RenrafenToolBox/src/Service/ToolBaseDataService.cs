/*
 * Refreshes local base-data tables on a background thread and reports progress to the UI.
 * StartUpdate passes a list of data types to UpdateBaseData on a new thread, and each type gets a
 * 0–100 sub-task range. UpdateToolBaseData sends each type to a table routine; the routines
 * defined here fetch changes since a table's stored last-update time, save them and store the new
 * time. _inExc is shared with the caller: Stop clears it, and it guards the finish event. Both
 * events are marshalled onto InvokeLabel's thread when InvokeRequired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml;

using Renrafen.CommonUtil;

using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;

using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Amazon;
using Renrafen.ApiClient.Response.Amazon;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.SortMapping;
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 系统基础数据服务
    /// </summary>
    class ToolBaseDataService : BaseServiceForDataUpdate, IToolBaseDataService
    {
        /// <summary>
        /// 系统基础数据Dao
        /// </summary>
        private IToolBaseDataDao _sysBaseDataDao = null;

        /// <summary>
        /// 更新数据的外部事件
        /// </summary>
        public event ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;

        /// <summary>
        /// 更新数据完成的外部事件
        /// </summary>
        public event ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;

        /// <summary>
        /// 是否正在更新
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 主进度条最大值
        /// </summary>
        private int _mainMaxValue = 0;

        /// <summary>
        /// 主进度条当前进度值
        /// </summary>
        private int _mainCurValue = 0;

        /// <summary>
        /// 子进度条最大值
        /// </summary>
        private int _curTaskMaxValue = 0;

        /// <summary>
        /// 子进度条当前进度值
        /// </summary>
        private int _curTaskValue = 0;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="toolBaseDataDao"></param>
        public ToolBaseDataService(IToolBaseDataDao toolBaseDataDao)
        {
            _sysBaseDataDao = toolBaseDataDao;
        }

        /// <summary>
        /// 开始更新基础数据
        /// </summary>
        /// <param name="listBaseDataType">基础数据类型</param>
        public void StartUpdate(IList<ToolBaseDataTypeEnum> listBaseDataType)
        {
            // UpdateBaseData takes an object parameter, so the list travels through Thread.Start.
            // A background thread does not keep the process running once the foreground threads
            // end.
            Thread threadUpdate = new Thread(UpdateBaseData);
            threadUpdate.IsBackground = true;

            threadUpdate.Start(listBaseDataType);
        }

        /// <summary>
        /// 是否正在更新
        /// </summary>
        public bool InExc
        {
            get { return this._inExc; }
        }

        /// <summary>
        /// 中止
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. UpdateBaseData notices it between types, and
            // FireToolBaseDataProgressFinishThreadSafe then raises no finish event.
            this._inExc = false;
        }

        #region "私有方法"

        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="objBaseDataType">基础数据类型</param>
        private void UpdateBaseData(Object objBaseDataType)
        {
            try
            {
                // The flag is raised on the worker, not in StartUpdate, so InExc can still read
                // false right after StartUpdate returns.
                this._inExc = true;

                System.Threading.Thread.Sleep(200);

                IList<ToolBaseDataTypeEnum> listBaseDataType = null;
                // A null argument, or one that is not an IList<ToolBaseDataTypeEnum>, becomes an
                // empty list. The loop then runs zero times and the run still finishes with
                // success.
                if (objBaseDataType != null)
                {
                    listBaseDataType = objBaseDataType as IList<ToolBaseDataTypeEnum>;
                }
                if (listBaseDataType == null)
                {
                    listBaseDataType = new List<ToolBaseDataTypeEnum>();
                }

                this._mainMaxValue = listBaseDataType.Count;
                this._mainCurValue = 0;

                foreach (ToolBaseDataTypeEnum ct in listBaseDataType)
                {
                    // Stop is only noticed here, between types; a type already being updated runs
                    // to its end.
                    if (!this._inExc)
                    {
                        break;
                    }

                    // Each type restarts the sub-progress at 0 of 100. The event fires before the
                    // work, so the UI shows the type as started.
                    this._curTaskMaxValue = 100;
                    this._curTaskValue = 0;

                    FireToolBaseDataProgressChangedThreadSafe();

                    this.UpdateToolBaseData(ct);

                    // Counted after the work, so _mainCurValue + 1 in GetCurProgressInfo names the
                    // type in progress as a 1-based number.
                    this._mainCurValue++;
                }

                // Success is reported even when single types failed, because UpdateToolBaseData
                // catches and logs its own exceptions. Only exceptions outside it, such as those
                // thrown by event handlers, reach the catch below.
                this.FireToolBaseDataProgressFinishThreadSafe(true, null);
            }
            catch (Exception exc)
            {
                // The finish event goes out before logging, and is skipped entirely if Stop
                // already cleared _inExc.
                this.FireToolBaseDataProgressFinishThreadSafe(false, "基础数据更新出现异常");

                Log.WriteLog(exc);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新系统基础数据
        /// </summary>
        /// <param name="typeEnum">系统基础数据类型</param>
        private void UpdateToolBaseData(ToolBaseDataTypeEnum typeEnum)
        {
            try
            {
                // None does nothing, and any other unlisted value throws. The catch below logs it,
                // so one unsupported or failing type never stops the types after it.
                switch (typeEnum)
                {
                    case ToolBaseDataTypeEnum.None:
                        break;
                    case ToolBaseDataTypeEnum.ProductSort:
                        this.UpdatePrdSort();
                        break;
                    case ToolBaseDataTypeEnum.ShipInfo:
                        this.UpdateShipInfo();
                        break;
                    case ToolBaseDataTypeEnum.AmazonBrowseNode:
                        this.UpdateAmazonBrowseNode();
                        break;
                    default:
                        throw new Exception("未实现" + typeEnum + "数据的更新");
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("更新基础数据" + typeEnum.ToString() + "时出现异常", exc);
            }
        }

        /// <summary>
        /// 更新亚马逊的BrowseNode数据
        /// </summary>
        private void UpdateAmazonBrowseNode()
        {
            // Hands the whole sub-task span, starting at 0 with _curTaskMaxValue, to the base
            // class update for this table.
            base.UpdateData<AmazonBrowseNodeGetUpdateRequest, GetAmazonBrowseNodeListResponse, AmazonBrowseNodeDTO, Amazon_browseNode>(
                "amazon_browseNode", 0, this._curTaskMaxValue);
        }

        /// <summary>
        /// 更新物流公司数据
        /// </summary>
        private void UpdateShipInfo()
        {
            // With _curTaskMaxValue 100 this is 33, giving the three tables offsets 0, 33 and 66
            // with 33 each. Integer division leaves 1 of the 100 unassigned.
            int curPerValue = this._curTaskMaxValue / 3;

            base.UpdateData<SysShipCompanyGetUpdateRequest, GetSysSysShipCompanyListResponse, SysSysShipCompanyDTO, Sys_sysShipCompany>(
                "sys_sysShipCompany", 0, curPerValue);

            base.UpdateData<ShipCompanyGetUpdateRequest, GetSysShipCompanyListResponse, SysShipCompanyDTO, Sys_shipCompany>(
                "sys_shipCompany", curPerValue, curPerValue);

            base.UpdateData<ShipCompanyRelGetUpdateRequest, GetSysShipCompanyRelListResponse, SysShipCompanyRelDTO, Sys_shipCompanyRel>(
                "sys_shipCompanyRel", curPerValue * 2, curPerValue);
        }

        /// <summary>
        /// 更新商品分类数据
        /// </summary>
        private void UpdatePrdSort()
        {
            // The two tables read through UpdateDataFromPropertyService report no progress. Only
            // the user sort relation uses the last third, starting at 66 with a span of 33 when
            // the maximum is 100.
            int curPerValue = this._curTaskMaxValue / 3;

            this.UpdateDataFromPropertyService("sys_sysSort");
            this.UpdateDataFromPropertyService("sys_prdSortRel");
            this.UpdateUserSortRelData(curPerValue * 2, curPerValue);
        }

        /// <summary>
        /// 从属性中更新数据
        /// </summary>
        private void UpdateDataFromPropertyService(string tableName)
        {
            // Every failure is caught and logged here, so this table's stored last-update time
            // stays unchanged and the next table is still processed.
            try
            {
                DateTime latestUpdateTime = this._sysBaseDataDao.GetLastUpdateTime(tableName);

                Business.com.quarovo.service.Service service = WebServiceFactory.GetService();
                // The stored time is sent in 24-hour "yyyy-MM-dd HH:mm:ss" form, together with the
                // user's sequence and the table name.
                string sResult = service.UpdateBaseData(CurrentLoginUser.Sequence, tableName, latestUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                // This must run before parsing: a reply beginning with "error:" is thrown as an
                // exception instead of being read as XML.
                this.OpeResult(sResult);

                DateTime downloadDataTime = this.OperateDownloadData(sResult);

                // MinValue means the reply had no children under root. The stored time is then
                // kept, and the same range is requested next time.
                if (downloadDataTime != DateTime.MinValue)
                {
                    this._sysBaseDataDao.UpdateLastUpdateTime(tableName, downloadDataTime);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("更新" + tableName + "失败", exc);
            }
        }

        /// <summary>
        /// 处理下载到的数据
        /// </summary>
        /// <param name="rs">下载的数据的字符形式</param>
        private DateTime OperateDownloadData(string rs)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources named in the
            // document.
            doc.XmlResolver = null;
            doc.LoadXml(rs);

            XmlNode dataNode = null;
            XmlGetter getter = new XmlGetter(doc);
            XmlNode[] rootChildrenNodes = getter.GetSelectedNodeChildren("root");
            if (rootChildrenNodes == null || rootChildrenNodes.Length <= 0)
            {
                return DateTime.MinValue;
            }

            string tableName = null;
            string[] fieldNamesArray = null;
            IList<BaseEntity> listEntity = new List<BaseEntity>();
            // Only children named data, in any letter case, are read. Each must carry tableName
            // and fieldName attributes, and the entities of all such nodes are gathered into one
            // listEntity.
            for (int i = 0; i < rootChildrenNodes.Length; i++)
            {
                dataNode = rootChildrenNodes[i];
                if (dataNode.Name.ToLower() != "data")
                {
                    continue;
                }
                tableName = dataNode.Attributes["tableName"].Value;

                string sFieldNames = dataNode.Attributes["fieldName"].Value;
                // fieldName lists column names separated by |, for example "id|name|del"; they are
                // passed to OperateUpdateData with the node's text.
                fieldNamesArray = sFieldNames.Split('|');
                CommonUpdateDataService.OperateUpdateData(tableName, fieldNamesArray, dataNode.InnerText, ref listEntity);
            }

            // All gathered entities are saved before any deletion or time lookup.
            this.SaveDownloadData(listEntity);

            string columnNameHasDel = string.Empty;
            // tableName and fieldNamesArray keep the values of the last data node only. Only that
            // table is checked for a del or isdelete column, matched trimmed and
            // case-insensitively.
            if (tableName != null && fieldNamesArray != null)
            {
                for (int i = 0; i < fieldNamesArray.Length; i++)
                {
                    if (fieldNamesArray[i] != null && (fieldNamesArray[i].ToLower().Trim() == "del" || fieldNamesArray[i].ToLower().Trim() == "isdelete"))
                    {
                        columnNameHasDel = fieldNamesArray[i].ToLower().Trim();
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(columnNameHasDel))
            {
                // Passes the lowered, trimmed column name, for example "isdelete" for a field
                // listed as " IsDelete ".
                this._sysBaseDataDao.DeleteDataWhichHasDel(tableName, columnNameHasDel);
            }

            // The time returned comes from root.updateTime in the reply, not from the local clock.
            dataNode = getter.GetSelectedNode("root.updateTime");
            string sLastUpdateTime = dataNode.InnerText;

            return DataConvert.ToDateTime(sLastUpdateTime);
        }

        /// <summary>
        /// 保存下载到的数据
        /// </summary>
        /// <param name="listEntity">实体列表</param>
        private void SaveDownloadData(IList<BaseEntity> listEntity)
        {
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < listEntity.Count; i++)
            {
                this._sysBaseDataDao.InsertOrUpdateEntity(listEntity[i]);
            }
        }

        /// <summary>
        /// 操作Web服务调用的结果
        /// </summary>
        /// <param name="rs">Web服务调用返回的结果</param>
        private void OpeResult(string rs)
        {
            // Only a reply that starts with "error:" throws. Null, empty, or text with the marker
            // further in passes through. Example: "error:timeout" throws with the message
            // "timeout".
            if (rs == null || rs.Length <= 0 || rs.IndexOf("error:") != 0)
            {
                return;
            }
            else
            {
                string errAndMsg = rs.Substring(rs.IndexOf("error:")
                      + "error:".Length);
                throw new Exception(errAndMsg);
            }
        }

        /// <summary>
        /// 更新用户分类关系数据
        /// </summary>
        /// <param name="startCurValue">起始当前进度值</param>
        /// <param name="allowMaxValue">该类型数据允许获得的最大进度值</param>
        private void UpdateUserSortRelData(int startCurValue, int allowMaxValue)
        {
            // The persisted hasInitial flag, defaulting to "false", clears the local table once.
            // Afterwards the flag is true, and later runs skip the clear.
            bool hasInitial = DataConvert.ToBoolean(Tool.ToolServer.ConfigData.GetUserConfig(
                "AppConfig", "UserSortRel", "hasInitial", "false"));
            if (!hasInitial)
            {
                this._sysBaseDataDao.ClearUserSortRel();
                Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UserSortRel", "hasInitial", "true");
            }

            string tableName = "sys_userSortRel";

            UserSortRelGetListRequest req = new UserSortRelGetListRequest(this._sysBaseDataDao.GetLoginDomainName());
            req.DomainName = this._sysBaseDataDao.GetLoginDomainName();
            req.IsGZip = true;
            req.Sequence = Common.CurrentLoginUser.Sequence;
            // Only changes after the stored time are requested.
            req.StartTime = this._sysBaseDataDao.GetLastUpdateTime(tableName);
            UserSortRelGetListResponse rsp = req.GetResponse();

            //设置进度条的进度值，完成一次接口调用的数据
            this._curTaskValue = startCurValue + allowMaxValue / 2;
            //触发进度更新时的外部事件
            this.FireToolBaseDataProgressChangedThreadSafe();

            // On error the stored time is left as it is, so the next run requests the same range
            // again. The bar still jumps to the end of this span.
            if (rsp.IsError)
            {
                Log.WriteLog("更新" + tableName + "数据时出现异常" + rsp.ErrorMessage);

                //设置进度条的进度值
                this._curTaskValue = startCurValue + allowMaxValue;
                //触发进度更新时的外部事件
                this.FireToolBaseDataProgressChangedThreadSafe();

                return;
            }

            // An empty reply still moves the stored time forward to the server's LastUpdateTime.
            if (rsp.UserSortRelList == null || rsp.UserSortRelList.Count <= 0)
            {
                //设置进度条的进度值
                this._curTaskValue = startCurValue + allowMaxValue;
                //触发进度更新时的外部事件
                this.FireToolBaseDataProgressChangedThreadSafe();

                this._sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(rsp.LastUpdateTime));

                return;
            }

            // Property metadata is read once, before the loop, and reused to copy each DTO into a
            // new entity.
            PropertyInfo[] apiItemInfos = typeof(UserSortRelDTO).GetProperties();
            Dictionary<string, PropertyInfo> dbPropertyInfoDic = GetPropertyInfoDic(typeof(Sys_userSortRel));

            Sys_userSortRel entity = null;
            UserSortRelDTO apiItem = null;
            int iCount = rsp.UserSortRelList.Count;
            int factPerValue = 0;
            string itemDelValue = string.Empty;
            for (int i = 0; i < iCount; i++)
            {
                apiItem = rsp.UserSortRelList[i];
                // A Del of 1 removes the local row by its Id; any other value inserts or updates a
                // row built from the DTO.
                if (apiItem.Del == 1)
                {
                    this._sysBaseDataDao.DeleteDataByKey<Sys_userSortRel>(apiItem.Id.ToString());
                }
                else
                {
                    entity = new Sys_userSortRel();
                    CopyProperties(rsp.UserSortRelList[i], apiItemInfos, entity, dbPropertyInfoDic);

                    this._sysBaseDataDao.InsertOrUpdateEntity<Sys_userSortRel>(entity);
                }

                //设置进度条的进度值，完成一次接口调用的数据
                factPerValue = i + 1;
                // Progress moves linearly over the span. With start 66, span 33 and 4 items, the
                // raw values are 74.25, 82.5, 90.75 and 99.0 before conversion.
                this._curTaskValue = DataConvert.ToInt(startCurValue + (factPerValue * 1.0 / iCount) * allowMaxValue);
                //触发进度更新时的外部事件
                this.FireToolBaseDataProgressChangedThreadSafe();
            }

            // The time is saved only after every item has been handled. An exception midway leaves
            // the old time, so the whole range is fetched again on the next run.
            this._sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(rsp.LastUpdateTime));
        }

        #region "触发外部事件"

        /// <summary>
        /// 触发进度更新完成的外部事件
        /// </summary>
        /// <param name="suc">是否成功</param>
        /// <param name="errMsg">错误信息</param>
        private void FireToolBaseDataProgressFinish(bool suc, string errMsg)
        {
            if (this.ToolBaseDataProgressFinish != null)
            {
                this.ToolBaseDataProgressFinish(suc, errMsg);
            }
        }

        /// <summary>
        /// 线程安全地触发进度更新完成的外部事件
        /// </summary>
        /// <param name="suc">是否成功</param>
        /// <param name="errMsg">错误信息</param>
        private void FireToolBaseDataProgressFinishThreadSafe(bool suc, string errMsg)
        {
            // Checking and then clearing _inExc makes the finish event fire at most once per run
            // and never after Stop. InExc already reads false when the handlers run.
            if (this._inExc)
            {
                this._inExc = false;

                if (Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    // Control.Invoke takes a Delegate, so the method is wrapped in a matching
                    // delegate type. The call blocks the worker until the UI thread has run the
                    // handlers.
                    FireToolBaseDataProgressFinishDel dd = FireToolBaseDataProgressFinish;
                    Tool.ToolServer.InvokeLabel.Invoke(dd, suc, errMsg);
                }
                else
                {
                    this.FireToolBaseDataProgressFinish(suc, errMsg);
                }
            }
        }

        private delegate void FireToolBaseDataProgressFinishDel(bool suc, string errMsg);

        /// <summary>
        /// 触发进度更新的外部事件
        /// </summary>
        /// <param name="mainMaxValue">主进度条最大值</param>
        /// <param name="mainCurValue">主进度条当前进度值</param>
        /// <param name="curTaskMaxValue">子进度条最大值</param>
        /// <param name="curTaskValue">子进度条当前进度值</param>
        /// <param name="curProgressInfo">当前进度信息</param>
        private void FireToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            if (this.ToolBaseDataProgressChanged != null)
            {
                this.ToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        private delegate void FireToolBaseDataProgressChangedDel(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);

        /// <summary>
        /// 线程安全地触发进度更新的外部事件
        /// </summary>
        private void FireToolBaseDataProgressChangedThreadSafe()
        {
            // Fields are copied into locals first, so the values handed across threads are those
            // at the moment of this call.
            int mainMaxValue = this._mainMaxValue;
            int mainCurValue = this._mainCurValue;
            int curTaskMaxValue = this._curTaskMaxValue;
            int curTaskValue = this._curTaskValue;
            string curProgressInfo = GetCurProgressInfo();

            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireToolBaseDataProgressChangedDel dd = FireToolBaseDataProgressChanged;
                Tool.ToolServer.InvokeLabel.Invoke(dd, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
            else
            {
                this.FireToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// 获取当前进度信息
        /// </summary>
        private string GetCurProgressInfo()
        {
            // Example: with 3 types and _mainCurValue 0, the text reports item 1 of 3.
            return "共" + this._mainMaxValue + "项基础数据需要更新，当前正更新第" + (this._mainCurValue + 1) + "项";
        }

        #endregion

        #endregion
    }
}
