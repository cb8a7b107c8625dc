/*
 * Keeps per-table update-time bookkeeping in Sys_dataUpdateInfo (dataType 1), keyed by a free
 * table-name string. It also deletes rows generically by key or by a 1-valued flag column, and
 * resets the user–sort relation data together with its bookkeeping row.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

using Renrafen.DataUtil;
using Renrafen.ApiClient.Upgrade;


namespace Renrafen.ToolBox.Dao
{
    internal class ToolBaseDataDao : BaseDao, IToolBaseDataDao
    {
        /// <summary>
        /// Returns the time stored in the newest bookkeeping row for the given table name, or a
        /// fixed early time when none exists, so a never-synced table starts from that point.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            object[] objWhereValue = new object[] { 1, tableName };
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

        /// <summary>
        /// Overwrites the newest bookkeeping row for the table, or inserts one with Datatype 1 when
        /// the table has never been recorded.
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            object[] objWhereValue = new object[] { 1, tableName };
            Sys_dataUpdateInfo dtInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, objWhereValue);
            if (dtInfo == null)
            {
                dtInfo = new Sys_dataUpdateInfo();
                dtInfo.Datatype = 1;
                dtInfo.Tablename = tableName;
                dtInfo.Updatetime = lastUpdateTime;
                Session.Insert<Sys_dataUpdateInfo>(dtInfo);
            }
            else
            {
                dtInfo.Updatetime = lastUpdateTime;
                Session.UpdateByKey<Sys_dataUpdateInfo>(dtInfo);
            }
        }

        public string GetLoginDomainName()
        {
            return LoginDomainName;
        }

        public void InsertOrUpdateEntity<T>(T entity) where T : CommonUtil.BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }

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
        /// An empty key is ignored. Otherwise the single row with that key is deleted.
        /// </summary>
        public void DeleteDataByKey<T>(string keyValue) where T : CommonUtil.BaseEntity
        {
            if (string.IsNullOrEmpty(keyValue))
            {
                return;
            }
            Session.DeleteByKey<T>(keyValue);
        }

        /// <summary>
        /// Table and column names are concatenated into raw SQL. Unlike the generic overload, a
        /// failure here is logged and swallowed, not rethrown.
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// Empties the user–sort relation table, then removes its bookkeeping row, so
        /// GetLastUpdateTime("sys_userSortRel") falls back to the early default and the next sync
        /// treats all data as new. The two statements run one after the other without an explicit
        /// transaction.
        /// </summary>
        public void ClearUserSortRel()
        {
            Session session = Session;
            string sql = "delete from sys_userSortRel";
            session.ExecuteNonQuery(sql);

            sql = "delete from Sys_dataUpdateInfo where dataType=1 and tableName='sys_userSortRel'";
            session.ExecuteNonQuery(sql);
        }

    }
}
