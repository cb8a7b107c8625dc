/*
 * Declares generic table maintenance: last update times keyed by table name, the login domain
 * name, upserts of any CommonUtil.BaseEntity, deletion of flagged rows by entity type or table
 * name, deletion by key value, and clearing user sort relations.
 */
using System;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IToolBaseDataDao : IDaoBase
    {
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void InsertOrUpdateEntity<T>(T entity) where T : CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : CommonUtil.BaseEntity;
        void DeleteDataByKey<T>(string keyValue) where T : CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        void ClearUserSortRel();
    }
}
