/*
 * Holds general persistence helpers: it upserts any BaseEntity by key, purges rows whose delete
 * flag equals 1 by entity type or by table name, and fills in missing ship template names.
 * Last-update times pass straight through to BaseData. The login domain is read from AppConfig and
 * cached per instance. The by-table purge and the template update log their failures instead of
 * throwing, while the typed methods let exceptions propagate to the caller.
 */
using System;
using Renrafen.ToolBox.Common;
using CyvoRix.GroupRemind.IDao;
using Renrafen.CommonUtil;
using CyvoRix.GroupRemind.DbEntity;
using CyvoRix.GroupRemind.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace CyvoRix.GroupRemind.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        public static int templateMaxId = 0;
        public static int templateLableMaxId = 0;

        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored silently rather than reaching the session.
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }

        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // The field name becomes the whole condition, e.g. a field IsDel gives "IsDel=1"; an
            // empty name returns early, so no unfiltered delete is issued.
            var whereStr = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereStr);
        }

        /// <summary>
        /// 删除表里面标记为删除的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (!string.IsNullOrEmpty(delFieldName) && !string.IsNullOrEmpty(tableName))
            {
                try
                {
                    // Raw SQL is used because the table is named by string rather than by entity
                    // type; tableName t and field f give "delete from t where f=1".
                    string delSqlStr = "delete from " + tableName + " where " + delFieldName + "=1";
                    Session.ExecuteNonQuery(delSqlStr);
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so callers cannot tell whether the purge ran.
                    Renrafen.CommonUtil.Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
                }
            }
        }

        #region 基础数据

        /// <summary>
        /// 获取表的最后更新时间
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 基础数据更新表时修改该表的最后更新时间
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        #endregion

        /// <summary>
        /// Empty means not yet loaded; an empty config result stays empty, so the lookup repeats on
        /// every call until it returns a non-empty value.
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 获取登录域名
        /// </summary>
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// 修改旧数据（之前没有模版的名称）
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only rows with a null template name are touched, so running this again makes no
                // further change to rows already filled.
                string updateSql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(updateSql);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// Returns only an XML declaration followed by an empty root element, with no statements
        /// inside it.
        /// </summary>
        public string GetUpdateSql()
        {
            string sqlStr = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            sqlStr += "</root>";
            return sqlStr;
        }
    }
}
