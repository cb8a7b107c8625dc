/*
 * Writes product property data downloaded for a sort: download property info, system and custom
 * properties, property values, relations, defaults and sort log rows. Each is saved through
 * InsertOrUpdateByKey after a null check. The only read fetches one download property record by
 * sort id and type. Deletion comes in two forms: DeletePropertyAndValue removes a sort's values
 * and properties inside one transaction, while DeleteDataBySql runs caller-supplied statements one
 * by one without a transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Dao.ToolServer
{
    class DownloadOrUpdatePropertyDao : BaseDao, IDownloadOrUpdatePropertyDao
    {
        /// <summary>
        /// Exposes the LoginDomainName held by the base class.
        /// </summary>
        public string DominName
        {
            get { return this.LoginDomainName; }
        }

        #region 属性相关 
        #region 排序类型属性 
        #region 属性
        /// <summary>
        /// 通过类型和ID获取下载属性项
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId, int type)
        {
            string where = "sorttype={0} and sortId={1}";
            // Values follow placeholder order, so type fills sorttype and sortId fills sortId, the
            // reverse of the parameter order.
            object[] whereValue = new object[] { type, sortId };
            return this.Session.GetFristEntityByWhere<Sys_downloadPropertyInfo>(where,whereValue);
        }
         #endregion

        #region 更新保存和删除方法
        /// <summary>
        /// 保存下载属性信息
        /// </summary>
        /// <param name="downloadPropertyInfo"></param>
        public void SaveDownloadPropertyInfo (Sys_downloadPropertyInfo downloadPropertyInfo)
        {
            // A null entity is ignored without error; every save method in this class has the same
            // guard.
            if (downloadPropertyInfo == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sys_downloadPropertyInfo>(downloadPropertyInfo);
        }
        #endregion
        #endregion




        #region 属性或属性值
        #region 属性
        /// <summary>
        /// 插入更新属性信息
        /// </summary>
        /// <param name="property"></param>
        public void InsertOrUpdateProperty(Sys_sysProperty property)
        {
            if (property == null)
            {
                return;
            }

            this.Session.InsertOrUpdateByKey<Sys_sysProperty>(property);
        }

        /// <summary>
        /// 插入更新属性信息
        /// </summary>
        /// <param name="customProperty"></param>
        public void InsertOrUpdateCustomProperty(Sys_customProperty customProperty)
        {     
            if (customProperty == null)
            {
                return;
            }

            this.Session.InsertOrUpdateByKey<Sys_customProperty>(customProperty);
        }
        #endregion

        #region 属性值
        /// <summary>
        /// 插入更新属性值信息
        /// </summary>
        /// <param name="propertyValue"></param>
        public void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue)
        {
            if (propertyValue == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sys_sysPropertyValue>(propertyValue);
        }

        /// <summary>
        /// 插入更新属性关系
        /// </summary>
        /// <param name="propertyRel"></param>
        public void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel)
        {
            if (propertyRel == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sys_prdPropertyRel>(propertyRel);
        }
        /// <summary>
        /// 插入更新属性默认值
        /// </summary>
        /// <param name="propertyDefValue"></param>
        public void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue)
        {
            if (propertyDefValue == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sys_productDefaultValue>(propertyDefValue);
        }

        #endregion
        #region 删除
        /// <summary>
        /// 删除属性相关数据
        /// </summary> 
        /// <param name="sortId"></param>
        public void DeletePropertyAndValue(int sortId)
        {
            // The session is captured once so BeginTransaction, both deletes, Commit and Rollback
            // all act on the same instance.
            Session session = this.Session;
            try
            {
                string sql=string.Empty;
                session.BeginTransaction();
            
                // Values for the sort are removed before the properties; both statements commit
                // together or not at all.
                sql = "delete from sys_sysPropertyValue where sortId=" + sortId;
                session.ExecuteNonQuery(sql);

                sql = "delete from sys_sysProperty where sortId=" + sortId;
                session.ExecuteNonQuery(sql);

                session.Commit();
            }
            catch (Exception ex)
            {
                // On any failure the transaction is rolled back and the error logged, then the
                // exception is rethrown to the caller.
                session.Rollback();
                Log.WriteLog("删除属性时出现异常", ex);
                throw ex;
            }
        }
        #endregion
        #endregion
        #endregion

        #region 下载记录表
        /// <summary>
        /// 插入更新下载记录表信息
        /// </summary>
        /// <param name="sysSortLog">下载记录表对象</param>
        public void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog)
        {
            if (sysSortLog == null)
            {
                return;
            }
            this.Session.InsertOrUpdateByKey<Sp_sysSortLog>(sysSortLog);
        }


        #endregion


        #region 通过SQL语句删除数据信息
        #region 通过SQL语句删除数据
        /// <summary>
        /// 通过SQL语句删除数据
        /// </summary>
        /// <param name="sqlList">sql语句集合</param>
        public void DeleteDataBySql(IList<string> sqlList)
        {
            // A null or empty list does nothing.
            if (sqlList == null || sqlList.Count <= 0)
            {
                return;
            }
            Session session = Session;
            for (int i = 0; i < sqlList.Count; i++)
            {
                // Null or empty entries are skipped rather than sent to the database.
                if (string.IsNullOrEmpty(sqlList[i]))
                {
                    continue;
                }
                // Statements run in list order with no transaction, so if one fails the earlier
                // ones stay applied and the rest are not run.
                session.ExecuteNonQuery(sqlList[i]);
            }

        }
        #endregion
#endregion 
    }
}
