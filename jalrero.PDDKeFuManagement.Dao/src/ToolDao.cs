using jalrero.PDDKeFuManagement.IDao;
using Renrafen.CommonUtil;
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        
        private string _loginDomainName = string.Empty;

        public static int templateMaxId;
        public static int templateLableMaxId;
        

        /// <summary>
        /// A null entity is ignored. Otherwise the key decides whether the row is inserted or
        /// updated.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<T>(entity);
        }
       
        /// <summary>
        /// Deletes every row of T whose flag column equals 1, e.g. "isdelete" gives "isdelete=1".
        /// An empty name deletes nothing.
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            string where = delFieldName + "=1";
            Session.DeleteByWhere<T>(where);
        }

        /// <summary>
        /// 用于删除基础资料中被删除的多余数据
        /// </summary>
        /// <param name="delFieldName">删除字段名称</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are joined straight into the SQL text, so either one being empty would
            // make the statement invalid.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
                return;

            // Failures are logged with the table name and then swallowed, so a purge never stops
            // the caller.
            try
            {
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获取最后一个更新时间 
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取登录的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The domain is cached per instance. If config gives an empty value, it is read again
            // on each call.
            if (string.IsNullOrEmpty(this._loginDomainName))
            {
                this._loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return this._loginDomainName;
        }

        
        /// <summary>
        /// Returns only an empty root element, with no statements inside it.
        /// </summary>
        public string GetUpdateSql()
        {
            
            string updateSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            updateSql += "</root>";

            return updateSql;
        }
    }
}
