/*
 * Shared maintenance operations for the ranking-search data. It upserts any BaseEntity, purges
 * rows whose delete-flag column equals 1, and passes per-table last update times to
 * ToolServer.BaseData. It also fills in blank shipping template names, caches the login domain
 * read from configuration, and returns an XML wrapper. The raw-SQL methods catch exceptions and
 * write them to Log rather than rethrowing them.
 */
using System;
using CyvoRix.RankingSearch.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace CyvoRix.RankingSearch.Dao
{
    /// <summary>
    /// 对象数据库操作类
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        #region T 通用
        /// <summary>
        /// <para>可以根据实体对象主键，插入或更新操作</para> 
        /// <para>如果实体对应主键自增，则操作：</para> 
        /// <para>当实体对应的主键在表数据中存在时，是更新数据操作，否则为插入数据操作</para> 
        /// <para>如果实体对应主键非自增，则操作为插入操作</para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity">数实体对象</param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored instead of being passed to the session.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity); 
        }

        /// <summary>
        /// 删除指定表中标记为已删除的数据（必须支持自我表数据关联删除更新操作）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName">删除标记字段名称</param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T :BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Example: a delFieldName of isDel gives the condition isDel=1, which removes every
            // row of T flagged with 1.
            string where = delFieldName + "=1";

            Session.DeleteByWhere<T>(where, null);
        }
        /// <summary>
        /// 删除指定表中标记为已删除的数据（必须支持自我表数据关联删除更新操作）
        /// </summary>
        /// <param name="tableName">需要删除数据的表名称,大小写不区分</param>
        /// <param name="delFieldName">删除标记字段名称</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // Example: table sys_a and field del give the statement delete from sys_a where
                // del=1. Any failure is logged with the table name and swallowed, so callers are
                // not told.
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获取指定实体数据最后更新时间(时间-默认最小)
        /// </summary>
        /// <param name="tableName"></param>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }


        /// <summary>
        /// 更新指定实体数据最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        #endregion
 

        /// <summary>
        /// Cache for the login domain. An empty value means it has not been read yet, so an empty
        /// configuration value is read again on every call.
        /// </summary>
        private string _loginDomainName = string.Empty;

        /// <summary>
        /// 获取登录域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// 更新快递单模版名称
        /// </summary>
        public void UpdateShipTemplateName() 
        {
            try
            {
                // Only rows without a template name receive the company name, and named rows are
                // left unchanged. Errors are logged, not thrown.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch(Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// Static, so this value is shared by every ToolDao instance in the process and starts at
        /// 0.
        /// </summary>
        public static int templateMaxId = 0;

        public static int templateLableMaxId = 0;
        
        /// <summary>
        /// 更新apk的sql
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql() 
        {
            // The result is an XML declaration followed by an empty root element.
            string sql = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";
            sql += "</root>";
            return sql;
        }

    }
}
