/*
 * Declares tool-level data operations: a generic insert-or-update limited to BaseEntity types,
 * deletion by a field name given through a type or a table name, and reading and writing a
 * per-table last-update time.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.IDao
{
    public interface IToolDao : IDaoBase
    {
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;

        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;

        void DeleteDataWhichHasDel(string tableName, string delFieldName);

        DateTime GetLastUpdateTime(string tableName);

        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        string GetLoginDomainName();

        void UpdateShipTemplateName();

        string GetUpdateSql();
    }
}
