/*
 * Carries out data maintenance for the tool: upserting entities, purging rows whose flag field
 * equals 1, filling missing ship template names, and reading or writing per-table last-update
 * times through ToolServer.BaseData. Each database call reads the inherited Session property, so
 * it gets a new session and throws while the tool code is empty. The raw-SQL methods log failures
 * instead of rethrowing them.
 */
namespace CyvoRix.SPGL.Dao
{
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using CyvoRix.SPGL.Common;
    using CyvoRix.SPGL.IDao;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
using Renrafen.ToolBox.DbEntity;
using CyvoRix.SPGL.DbEntity;

    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {
        #region IToolDao Members

        public static int templateMaxId = 0;
        public static int templateLableMaxId = 0;

        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is skipped; otherwise the row is inserted or updated by its key.
            if (entity == null)
                return;
            this.Session.InsertOrUpdateByKey<T>(entity);
        }

        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
                return;

            // The field name is concatenated as given, so "isDel" yields the filter "isDel=1".
            string whereStr = delFieldName + "=1";
            this.Session.DeleteByWhere<T>(whereStr);
        }

        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // If either name is empty, nothing is deleted.
            if (string.IsNullOrEmpty(delFieldName)||string.IsNullOrEmpty(tableName))
                return;

            try
            {
                string delSql = "delete from " + tableName + " where " + delFieldName + "=1";
                this.Session.ExecuteNonQuery(delSql);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell whether rows were
                // removed.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        public DateTime GetLastUpdateTime(string tableName)
        {
            // Last-update times are kept by ToolServer.BaseData, not through this class's session.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        // 域名配置
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 取得域名域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The domain is cached after the first non-empty read; an empty value is looked up
            // again on the next call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        #endregion

        /// <summary>
        /// 更新快递单模版名称
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only templates without a name take their company name; named ones are left
                // alone.
                string upSql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                this.Session.ExecuteNonQuery(upSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }
      
        /// <summary>
        /// 获得更新数据的Sql
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            string ShipTemplate = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // The result is just an empty root element.
            ShipTemplate += "</root>";

            return ShipTemplate;
        }
    }
}
