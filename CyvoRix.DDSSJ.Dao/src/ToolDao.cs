/*
 * Implements IToolDao: a generic save, purges of rows flagged deleted, passthroughs to
 * ToolServer.BaseData for per-table last-update times, a cached login domain from AppConfig, a
 * fill of empty ship template names, and an empty upgrade script.
 */
using System;

using CyvoRix.DDSSJ.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using CyvoRix.DDSSJ.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Dao {
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase {
        public static int templateMaxId;
        public static int templateLableMaxId;

        private string _loginDomainName = string.Empty;
        #region ICommonDao 成员
        /// <summary>
        /// 保存实体
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity {
            // A null entity returns without touching the session.
            if (entity == null) {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        #endregion

        #region IToolDao 成员

        /// <summary>
        /// 删除标记为已删除的数据
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName)
            where T : BaseEntity {
            // An empty field name returns without deleting; errors from DeleteByWhere propagate,
            // unlike the table-name overload below.
            if (string.IsNullOrEmpty(delFieldName)) {
                return;
            }
            string whereStr = delFieldName + "=1";
            this.Session.DeleteByWhere<T>(whereStr, null);
        }

        /// <summary>
        /// 删除标记为已删除的数据
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName) {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName)) {
                return;
            }
            try {
                // Table and field names are concatenated into the statement; any failure is logged
                // and swallowed, so callers cannot tell whether rows were removed.
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex) {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }
        /// <summary>
        /// 取得指定表中最大的更新时间
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName) {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }
        /// <summary>
        /// 更新指定表中最大的更新时间
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime) {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 取得登录域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName() {
            // Caches the AppConfig value in the instance; an empty result is not cached, so the
            // config is read again on the next call.
            if (string.IsNullOrEmpty(_loginDomainName)) {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        public void UpdateShipTemplateName() {
            try {
                // Copies shipCompanyName into rows whose shipTemplateName is null; rows that
                // already have a name are untouched, and failures are only logged.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex) {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }
        #endregion

        #region IToolDao 成员

        /// <summary>
        /// Returns an XML root with no version elements, so it carries no upgrade statements.
        /// </summary>
        public string GetUpdateSql() {
            string updateXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            updateXml += "</root>";
            return updateXml;
        }

        #endregion
    }
}
