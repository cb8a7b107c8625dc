/*
 * Maps entity types to SQL Server Compact tables and runs reads, inserts, updates and deletes
 * against them. Each entity's table name comes from a throwaway instance. Column names, primary
 * key and auto-increment flag are read once from INFORMATION_SCHEMA into a cache shared by every
 * session with the same connection string. All statements pass through Execute, which turns {0},
 * {1}… markers into SqlCe parameters and uses the transaction's connection when one is open, or a
 * short-lived connection otherwise. Query results are copied into DataTables and then into new
 * entity instances by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据库访问会话：实体（BaseEntity）对应 EntityCustom.Name 表，按表的主键读写。
    /// 条件中的 {0}、{1}… 以参数传入对应的值。数据库都是本地文件，不论 DbTypeEnum 都经 SQL CE 连接打开。
    /// </summary>
    public class Session
    {
        /// <summary>
        /// 表结构缓存：连接字符串 → 表名（小写）→ 表结构，ReloadDbSchema 清除
        /// </summary>
        private static Dictionary<string, Dictionary<string, TableSchema>> schemaCache = new Dictionary<string, Dictionary<string, TableSchema>>();

        private DbTypeEnum dbType;
        private string connString;

        /// <summary>
        /// 事务中使用的连接和事务；事务外每次操作各开一个连接
        /// </summary>
        private SqlCeConnection transConn;
        private SqlCeTransaction trans;
        /// <summary>
        /// Nesting count: zero means no transaction is open. Each BeginTransaction adds one, and
        /// only the Commit that brings the count back to zero actually commits.
        /// </summary>
        private int transDepth;

        public Session(DbTypeEnum dbType, string connString)
        {
            this.dbType = dbType;
            this.connString = connString;
        }

        #region 事务

        /// <summary>
        /// 开始事务；嵌套调用时由最外层的 Commit 提交
        /// </summary>
        public void BeginTransaction()
        {
            // Inner calls only raise the count. The connection and transaction exist only between
            // the outermost begin and its matching end.
            if (transDepth++ > 0)
            {
                return;
            }
            transConn = new SqlCeConnection(connString);
            transConn.Open();
            trans = transConn.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public void Commit()
        {
            // A Commit with no open transaction does nothing. An inner Commit only lowers the
            // count, so begin, begin, commit leaves the work uncommitted until the second Commit.
            if (transDepth <= 0 || --transDepth > 0)
            {
                return;
            }
            try
            {
                trans.Commit();
            }
            finally
            {
                EndTransaction();
            }
        }

        public void Rollback()
        {
            if (transDepth <= 0)
            {
                return;
            }
            // A rollback at any depth ends the whole transaction. Later Commit or Rollback calls
            // from outer levels then see depth zero and do nothing.
            transDepth = 0;
            try
            {
                trans.Rollback();
            }
            finally
            {
                EndTransaction();
            }
        }

        private void EndTransaction()
        {
            // Clearing both fields makes Execute go back to opening its own connection.
            trans.Dispose();
            transConn.Close();
            trans = null;
            transConn = null;
        }

        /// <summary>
        /// 重新读取表结构（表或字段改变后）
        /// </summary>
        public void ReloadDbSchema()
        {
            lock (schemaCache)
            {
                // Only this connection string's entry is dropped. The next GetSchema call rebuilds
                // each table's schema from the database.
                schemaCache.Remove(connString);
            }
        }

        #endregion

        #region 查询

        public IList<T> GetEntityListByWhere<T>(string where, params object[] values) where T : BaseEntity
        {
            return GetEntityListByWhere<T>(where, values, new string[0]);
        }

        /// <param name="orderBy">排序字段</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] values, params string[] orderBy) where T : BaseEntity
        {
            // Order fields are joined verbatim into the SQL, not passed as parameters.
            string order = orderBy == null || orderBy.Length == 0 ? "" : " order by " + string.Join(",", orderBy);
            return ToEntityList<T>(Query(SelectSql<T>("*", where) + order, values, 0, 0));
        }

        /// <param name="noLock">不加锁读取</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] values, bool noLock) where T : BaseEntity
        {
            return GetEntityListByWhere<T>(where, values);
        }

        /// <param name="pageIndex">页号（从1开始）</param>
        /// <param name="pageSize">每页条数</param>
        public IList<T> GetEntityListByWhere<T>(string where, object[] values, int pageIndex, int pageSize, bool noLock) where T : BaseEntity
        {
            return ToEntityList<T>(Query(SelectSql<T>("*", where), values, pageIndex, pageSize));
        }

        public T GetFristEntityByWhere<T>(string where, params object[] values) where T : BaseEntity
        {
            // Asks Query for page 1 of size 1, so reading stops after the first row.
            IList<T> list = ToEntityList<T>(Query(SelectSql<T>("*", where), values, 1, 1));
            return list.Count > 0 ? list[0] : null;
        }

        public T GetEntityByKey<T>(int keyValue) where T : BaseEntity
        {
            TableSchema schema = GetSchema(TableName<T>());
            // The key value goes in as parameter {0}, not as SQL text.
            return GetFristEntityByWhere<T>("[" + schema.Key + "]={0}", keyValue);
        }

        public T GetEntityByKey<T>(int keyValue, bool noLock) where T : BaseEntity
        {
            return GetEntityByKey<T>(keyValue);
        }

        public IList<T> GetAllEntity<T>() where T : BaseEntity
        {
            // A null condition produces a select with no where clause.
            return GetEntityListByWhere<T>(null);
        }

        public IList<int> GetIdListByWhere<T>(string where, params object[] values) where T : BaseEntity
        {
            TableSchema schema = GetSchema(TableName<T>());
            IList<int> ids = new List<int>();
            foreach (DataRow row in Query(SelectSql<T>("[" + schema.Key + "]", where), values, 0, 0).Rows)
            {
                // Each key cell goes through DataConvert.ToInt, so a null cell becomes 0.
                ids.Add(DataConvert.ToInt(row[0]));
            }
            return ids;
        }

        /// <summary>
        /// 查询语句返回的记录数
        /// </summary>
        public int GetCount(string sql, params object[] values)
        {
            // The caller's statement is wrapped as a derived table named countTable, so it must be
            // valid as a subquery.
            return DataConvert.ToInt(Query("select count(*) from (" + sql + ") countTable", values, 0, 0).Rows[0][0]);
        }

        public int GetCount<T>(string where, params object[] values) where T : BaseEntity
        {
            return DataConvert.ToInt(Query(SelectSql<T>("count(*)", where), values, 0, 0).Rows[0][0]);
        }

        public int GetCount<T>(string where, object[] values, bool noLock) where T : BaseEntity
        {
            return GetCount<T>(where, values);
        }

        public DataTable GetDataTable(string sql, params object[] values)
        {
            return Query(sql, values, 0, 0);
        }

        public DataTable GetDataTable(string sql, object[] values, int pageIndex, int pageSize)
        {
            return Query(sql, values, pageIndex, pageSize);
        }

        public DataTable GetDataTable<T>(string where, params object[] values) where T : BaseEntity
        {
            return Query(SelectSql<T>("*", where), values, 0, 0);
        }

        public DataTable GetDataTable<T>(string where, object[] values, bool noLock) where T : BaseEntity
        {
            return GetDataTable<T>(where, values);
        }

        public int ExecuteNonQuery(string sql)
        {
            return Execute(sql, null, cmd => cmd.ExecuteNonQuery());
        }

        public int ExecuteScalarToInt(string sql)
        {
            return DataConvert.ToInt(Execute(sql, null, cmd => cmd.ExecuteScalar()));
        }

        #endregion

        #region 写入

        /// <summary>
        /// 插入记录（只写表中有的字段），自增主键的新值写回实体
        /// </summary>
        public T Insert<T>(T entity) where T : BaseEntity
        {
            EntityCustom entityCus = entity.EntityCustom;
            TableSchema schema = GetSchema(entityCus.Name);
            IList<string> columns = new List<string>();
            IList<object> values = new List<object>();
            foreach (Field field in entityCus.Fields)
            {
                string column = schema.GetColumn(field.FieldName);
                // An auto-increment key whose value converts to 0 (null, empty or 0) is left out
                // so the database generates it. A nonzero value is written as given.
                bool autoKeyUnset = schema.AutoKey && column == schema.Key && DataConvert.ToInt(field.FieldValue) == 0;
                // Fields with no matching table column are dropped without error, so entities may
                // carry extra values.
                if (column != null && !autoKeyUnset)
                {
                    columns.Add("[" + column + "]");
                    values.Add(field.FieldValue);
                }
            }
            // With no writable columns, the row is inserted with default values.
            string sql = "insert into [" + schema.Name + "]" + (columns.Count == 0 ? " default values"
                : " (" + string.Join(",", columns) + ") values (" + Placeholders(columns.Count) + ")");
            // The transaction keeps the insert and the identity read that follows on one
            // connection. @@IDENTITY is tied to the connection, and outside a transaction each
            // Execute opens its own.
            BeginTransaction();
            try
            {
                Execute(sql, ToArray(values), cmd => cmd.ExecuteNonQuery());
                if (schema.AutoKey && !columns.Contains("[" + schema.Key + "]"))
                {
                    // The generated key is written back into the entity under the schema's key
                    // name.
                    entityCus[schema.Key] = ExecuteScalarToInt("select @@IDENTITY");
                }
                Commit();
            }
            catch
            {
                // Rollback resets the nesting count, so a failure here also ends any transaction
                // the caller had opened.
                Rollback();
                throw;
            }
            return entity;
        }

        public IList<T> InsertList<T>(IList<T> list) where T : BaseEntity
        {
            // All inserts share one transaction: each Insert's begin and commit only nest. A
            // failure in any of them rolls back every row inserted so far.
            BeginTransaction();
            try
            {
                foreach (T entity in list)
                {
                    Insert(entity);
                }
                Commit();
            }
            catch
            {
                Rollback();
                throw;
            }
            return list;
        }

        /// <summary>
        /// 按主键更新记录（只写实体中有值且表中有的字段）
        /// </summary>
        public T UpdateByKey<T>(T entity) where T : BaseEntity
        {
            TableSchema schema = GetSchema(entity.EntityCustom.Name);
            // UpdateByWhere leaves the key column out of the set list, so the key only selects the
            // row.
            UpdateByWhere(entity, "[" + schema.Key + "]={0}", entity.EntityCustom[schema.Key]);
            return entity;
        }

        public T UpdateByKey<T>(T entity, object keyValue) where T : BaseEntity
        {
            entity.EntityCustom[GetSchema(entity.EntityCustom.Name).Key] = keyValue;
            return UpdateByKey(entity);
        }

        /// <summary>
        /// 按条件更新记录，主键字段不更新
        /// </summary>
        public void UpdateByWhere<T>(T entity, string where, params object[] values) where T : BaseEntity
        {
            TableSchema schema = GetSchema(entity.EntityCustom.Name);
            IList<string> sets = new List<string>();
            IList<object> setValues = new List<object>();
            foreach (Field field in entity.EntityCustom.Fields)
            {
                string column = schema.GetColumn(field.FieldName);
                // The key column is never in the set list, so this method cannot change a key.
                if (column != null && column != schema.Key)
                {
                    sets.Add("[" + column + "]={" + sets.Count + "}");
                    setValues.Add(field.FieldValue);
                }
            }
            // If no field maps to a non-key column, nothing is executed, even when a condition is
            // given.
            if (sets.Count == 0)
            {
                return;
            }
            // 条件中的 {0}… 排在更新字段的值之后
            int offset = sets.Count;
            where = Regex.Replace(where ?? "", @"\{(\d+)\}", m => "{" + (int.Parse(m.Groups[1].Value) + offset) + "}");
            // With two set fields, marked {0} and {1}, a condition "[id]={0}" has been renumbered
            // to "[id]={2}". Its values are appended here so they land at index 2 onward.
            foreach (object value in values ?? new object[0])
            {
                setValues.Add(value);
            }
            // Where adds nothing for an empty condition, so a null condition updates every row.
            Execute("update [" + schema.Name + "] set " + string.Join(",", sets) + Where(where), ToArray(setValues), cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 主键有值且记录存在时更新，否则插入
        /// </summary>
        public T InsertOrUpdateByKey<T>(T entity) where T : BaseEntity
        {
            TableSchema schema = GetSchema(entity.EntityCustom.Name);
            object keyValue = entity.EntityCustom[schema.Key];
            // A null key goes straight to Insert. Otherwise a row count for that key decides
            // between update and insert.
            if (keyValue != null && keyValue != DBNull.Value
                && DataConvert.ToInt(Execute("select count(*) from [" + schema.Name + "] where [" + schema.Key + "]={0}", new object[] { keyValue }, cmd => cmd.ExecuteScalar())) > 0)
            {
                return UpdateByKey(entity);
            }
            return Insert(entity);
        }

        public void DeleteByKey<T>(T entity) where T : BaseEntity
        {
            // The key name comes from the entity's own table, but the delete runs against T's
            // table.
            DeleteByKey<T>(entity.EntityCustom[GetSchema(entity.EntityCustom.Name).Key]);
        }

        public void DeleteByKey<T>(object keyValue) where T : BaseEntity
        {
            TableSchema schema = GetSchema(TableName<T>());
            DeleteByWhere<T>("[" + schema.Key + "]={0}", keyValue);
        }

        public void DeleteByWhere<T>(string where, params object[] values) where T : BaseEntity
        {
            // A null or blank condition deletes every row of the table.
            Execute("delete from [" + TableName<T>() + "]" + Where(where), values, cmd => cmd.ExecuteNonQuery());
        }

        #endregion

        #region 执行

        /// <summary>
        /// 执行语句：条件中的 {0}、{1}… 换成参数（值不够时出错，多余的值不用；values 为 null 时不替换）
        /// </summary>
        private TResult Execute<TResult>(string sql, object[] values, Func<SqlCeCommand, TResult> action)
        {
            // Inside a transaction the shared connection is reused and left open. Otherwise a new
            // connection is opened here and closed in the finally block.
            SqlCeConnection conn = transConn;
            if (conn == null)
            {
                conn = new SqlCeConnection(connString);
                conn.Open();
            }
            try
            {
                using (SqlCeCommand cmd = conn.CreateCommand())
                {
                    // trans is null outside a transaction, which leaves the command without one.
                    cmd.Transaction = trans;
                    // Markers are replaced in order from {0}, and scanning stops at the first
                    // index missing from the text. So "{1}" without "{0}" stays literal, and
                    // values past the last marker are ignored.
                    for (int i = 0; values != null && sql.Contains("{" + i + "}"); i++)
                    {
                        if (i >= values.Length)
                        {
                            throw new Exception("参数数组长度不够：" + sql);
                        }
                        // Replace handles every occurrence, so a marker used twice maps to one
                        // parameter. "{1}" does not match inside "{10}" because the brace must
                        // follow the digit.
                        sql = sql.Replace("{" + i + "}", "@p" + i);
                        SqlCeParameter parm = new SqlCeParameter();
                        parm.ParameterName = "@p" + i;
                        // A null value becomes DBNull so the parameter is sent as SQL NULL.
                        parm.Value = values[i] ?? DBNull.Value;
                        cmd.Parameters.Add(parm);
                    }
                    cmd.CommandText = sql;
                    return action(cmd);
                }
            }
            finally
            {
                if (conn != transConn)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 查询到 DataTable；pageSize 大于 0 时只取第 pageIndex 页
        /// </summary>
        private DataTable Query(string sql, object[] values, int pageIndex, int pageSize)
        {
            return Execute(sql, values, cmd =>
            {
                DataTable dt = new DataTable();
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        // Duplicate column names, as from a join, get their ordinal appended: a
                        // second "id" at position 3 becomes "id3".
                        dt.Columns.Add(dt.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i));
                    }
                    // Paging works by reading and discarding rows. pageIndex 3 with pageSize 10
                    // skips 20 rows and keeps the next 10; a pageIndex below 1 is treated as 1.
                    int skip = pageSize > 0 ? (Math.Max(pageIndex, 1) - 1) * pageSize : 0;
                    // Once pageSize rows are kept, the next Read ends the loop without that row
                    // being added, and nothing further is read.
                    while (reader.Read() && (pageSize <= 0 || dt.Rows.Count < pageSize))
                    {
                        if (skip > 0)
                        {
                            skip--;
                            continue;
                        }
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        dt.Rows.Add(row);
                    }
                }
                return dt;
            });
        }

        private string SelectSql<T>(string columns, string where) where T : BaseEntity
        {
            return "select " + columns + " from [" + TableName<T>() + "]" + Where(where);
        }

        private static string Where(string where)
        {
            // Blank or whitespace-only conditions add no where clause.
            return string.IsNullOrEmpty(where) || where.Trim().Length == 0 ? "" : " where " + where;
        }

        private static string Placeholders(int count)
        {
            string[] marks = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Placeholders(3) gives "{0},{1},{2}", which Execute turns into @p0, @p1 and @p2.
                marks[i] = "{" + i + "}";
            }
            return string.Join(",", marks);
        }

        private static object[] ToArray(IList<object> list)
        {
            object[] array = new object[list.Count];
            list.CopyTo(array, 0);
            return array;
        }

        private static string TableName<T>() where T : BaseEntity
        {
            // T needs a public parameterless constructor. The instance is created only to read its
            // table name.
            return Activator.CreateInstance<T>().EntityCustom.Name;
        }

        private static IList<T> ToEntityList<T>(DataTable dt) where T : BaseEntity
        {
            IList<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T entity = Activator.CreateInstance<T>();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every result column is copied in column order, whether or not the entity
                    // defines it. SetValue turns DBNull into null.
                    entity.EntityCustom.SetValue(dc.ColumnName, row[dc]);
                }
                list.Add(entity);
            }
            return list;
        }

        #endregion

        #region 表结构

        private class TableSchema
        {
            public string Name;
            public string Key;
            public bool AutoKey;
            /// <summary>
            /// Maps a field name in any letter case to the column's spelling in the database.
            /// </summary>
            public Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// 表中的字段名，没有时为 null
            /// </summary>
            public string GetColumn(string fieldName)
            {
                string column;
                return Columns.TryGetValue(fieldName, out column) ? column : null;
            }
        }

        /// <summary>
        /// 从 INFORMATION_SCHEMA 读取表的字段和主键；没有主键的表以 id 字段为主键
        /// </summary>
        private TableSchema GetSchema(string tableName)
        {
            Dictionary<string, TableSchema> tables;
            TableSchema schema;
            // The lock covers only cache access; the schema queries below run outside it.
            lock (schemaCache)
            {
                if (!schemaCache.TryGetValue(connString, out tables))
                {
                    tables = new Dictionary<string, TableSchema>(StringComparer.OrdinalIgnoreCase);
                    schemaCache[connString] = tables;
                }
                if (tables.TryGetValue(tableName, out schema))
                {
                    return schema;
                }
            }
            schema = new TableSchema();
            // Table names are compared in upper case, so the entity's name may differ in case from
            // the database. A table with no columns found throws.
            DataTable dt = Query("select TABLE_NAME, COLUMN_NAME, AUTOINC_INCREMENT from INFORMATION_SCHEMA.COLUMNS where UPPER(TABLE_NAME)=UPPER({0}) order by ORDINAL_POSITION", new object[] { tableName }, 0, 0);
            if (dt.Rows.Count == 0)
            {
                throw new Exception("数据库中没有表" + tableName);
            }
            string autoColumn = null;
            foreach (DataRow row in dt.Rows)
            {
                // Name takes the database's spelling, which the generated SQL then uses.
                schema.Name = row["TABLE_NAME"].ToString();
                schema.Columns[row["COLUMN_NAME"].ToString()] = row["COLUMN_NAME"].ToString();
                // The last column with a positive AUTOINC_INCREMENT is taken as the auto-increment
                // column.
                if (DataConvert.ToInt(row["AUTOINC_INCREMENT"]) > 0)
                {
                    autoColumn = row["COLUMN_NAME"].ToString();
                }
            }
            dt = Query(@"select k.COLUMN_NAME from INFORMATION_SCHEMA.KEY_COLUMN_USAGE k inner join INFORMATION_SCHEMA.TABLE_CONSTRAINTS c on k.CONSTRAINT_NAME = c.CONSTRAINT_NAME
                        where c.CONSTRAINT_TYPE = 'PRIMARY KEY' and UPPER(k.TABLE_NAME)=UPPER({0}) order by k.ORDINAL_POSITION", new object[] { tableName }, 0, 0);
            // The first primary-key column by ordinal is the key. Without one, a column named id
            // in any case is used, or null when there is none.
            schema.Key = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : schema.GetColumn("id");
            // AutoKey is set only when the key itself is the auto-increment column.
            schema.AutoKey = schema.Key != null && schema.Key == autoColumn;
            lock (schemaCache)
            {
                // The schema is stored under the name as requested. The dictionary ignores case,
                // so other spellings share the entry.
                tables[tableName] = schema;
            }
            return schema;
        }

        #endregion
    }
}
