/*
 * Gives the ranking tool a general-purpose data layer over the inherited Session. It covers
 * generic insert-or-update, deletion of rows whose flag field equals 1, per-table last-update
 * times kept by BaseData, a configuration value cached after its first non-empty read, a
 * one-statement backfill of shipping template names, and an XML sync payload. Failures in the
 * raw-SQL operations are logged and swallowed, while the generic entity-based methods have no try
 * block and let exceptions reach the caller.
 */
using System;
using Renrafen.CommonUtil;
using CyvoRix.RankingCategory.Dao;
using CyvoRix.RankingCategory.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using CyvoRix.RankingCategory.Common;
using CyvoRix.RankingCategory.DbEntity;

namespace CyvoRix.RankingCategory.Dao
{
    /// <summary>
    /// 通用数据库访问类
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {

        /// <summary>
        /// 当前本地数据库模版页表最大id
        /// </summary>
        public static int templateMaxId = 0;

        /// <summary>
        /// 当前本地数据库模版页标签表最大id
        /// </summary>
        public static int templateLableMaxId = 0;

        /// <summary>
        /// 插入或修改实体
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored; otherwise the entity goes to the session's key-based
            // insert-or-update.
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<T>(entity);
        }

      

        /// <summary>
        /// 从实体表中删除删除标记为删除的行
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) 
            where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Builds a bare where clause: for example, delFieldName "isDel" gives "isDel=1". A
            // null or empty name deletes nothing.
            string whereStr = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereStr, null);
        }

        /// <summary>
        /// 从表中删除删除标记为删除的行
        /// </summary>
        public void DeleteDataWhichHasDel( string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName)||string.IsNullOrEmpty(tableName))
            {
                return;
            }
            // Table and field names are concatenated into the statement, so ("t_item", "isDel")
            // gives "delete from t_item where isDel=1". Errors are logged with the table name and
            // are not rethrown.
            try
            {
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch(Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        #region 工具更新

        /// <summary>
        /// 获取表的最后更新时间
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return BaseData.GetLastUpdateTime(tableName);
        }

        ///<summary>
        ///  更新表的最后更新时间
        ///</summary>
        ///<param name="tableName">表名</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取登陆接口名称
        /// </summary>
        public string GetLoginDomainName()
        {
            // The setting is read only while the cache is empty, so an empty configured value is
            // looked up again on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        #endregion

        #region 快递单模版相关

        /// <summary>
        /// Cache for GetLoginDomainName; it starts empty and is filled on first use.
        /// </summary>
        private string _loginDomainName = string.Empty;

        public void UpdateShipTemplateName()
        {
            try
            {
                // Copies shipCompanyName into shipTemplateName only on rows where the name is
                // null; rows that already have a name are left unchanged.
                string sql =
                    "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }
        #endregion

        #region 云端模版数据同步

        /// <summary>
        /// 获取同步数据
        /// </summary>
        public string GetUpdateSql()
        {
            // Returns only an XML declaration with an empty root element, so callers receive no
            // table data.
            string tableInfo = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            
            tableInfo = tableInfo + "</root>";

            return tableInfo;
        }

        #endregion
    }
}
