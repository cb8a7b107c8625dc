// Stand-in for SQL Server Compact's command over SQLite: the T-SQL the program uses is rewritten for
// SQLite, INFORMATION_SCHEMA is answered from SQLite's schema, and table-direct access through an
// index (IndexName, SetRange, ExecuteResultSet) is emulated with SQL. SQLite's errors are raised as SqlCeException.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private DbRangeOptions rangeOptions;
        private object[] rangeStart;
        private object[] rangeEnd;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }

        /// <summary>
        /// Index used by a TableDirect command; the primary key's index is named "PK_" + table.
        /// </summary>
        public string IndexName { get; set; }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        public new SqlCeTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas SQL Server Compact's Prepare creates a compiled
        /// version of the command on the data source before it runs.
        /// </summary>
        public override void Prepare()
        {
        }

        /// <summary>
        /// Limits a TableDirect command to the rows of the index range: Match takes the rows whose
        /// leading index columns equal startData; Default the rows from startData to endData.
        /// </summary>
        public void SetRange(DbRangeOptions dbRangeOptions, object[] startData, object[] endData)
        {
            // Only an exact Match is told apart later: every other DbRangeOptions value, Prefix,
            // ExclusiveStart and ExclusiveEnd among them, and Match combined with another flag,
            // gives inclusive bounds on the leading index columns, while SQL Server Compact
            // applies each of these flags.
            rangeOptions = dbRangeOptions;
            rangeStart = startData;
            rangeEnd = endData;
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = CreateInner())
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw Error(ex);
            }
        }

        public override object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand cmd = CreateInner())
                {
                    return cmd.ExecuteScalar();
                }
            }
            catch (SqliteException ex)
            {
                throw Error(ex);
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return (SqlCeDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try
            {
                SqliteCommand cmd = CreateInner();
                return new SqlCeDataReader(cmd.ExecuteReader(behavior), cmd);
            }
            catch (SqliteException ex)
            {
                throw Error(ex);
            }
        }

        /// <summary>
        /// Reads the rows of a TableDirect command (within its index range) into an updatable result set.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // In this stub the options argument is ignored, and every row in the range is read
            // into memory at this call. SQL Server Compact instead uses the options to choose a
            // scrollable, updatable or sensitive cursor over the table.
            DataTable rows = new DataTable();
            IList<long> rowIds = new List<long>();
            try
            {
                using (SqliteCommand cmd = CreateInner("rowid, *"))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    for (int i = 1; i < reader.FieldCount; i++)
                    {
                        rows.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rowIds.Add(Convert.ToInt64(values[0]));
                        object[] row = new object[values.Length - 1];
                        Array.Copy(values, 1, row, 0, row.Length);
                        rows.Rows.Add(row);
                    }
                }
            }
            catch (SqliteException ex)
            {
                throw Error(ex);
            }
            return new SqlCeResultSet(this, CommandText.Trim(), rows.CreateDataReader(), rowIds);
        }

        internal static bool IsLockTimeout(SqliteException ex)
        {
            return ex.ErrorCode == SQLiteErrorCode.Busy || ex.ErrorCode == SQLiteErrorCode.Locked;
        }

        /// <summary>
        /// SQL Server Compact's exception for SQLite's error: a lock timeout, or SQL Server Compact's messages for a
        /// column or table the database does not have (the texts ExceptionPresenter.DBNeedRepair looks for); other
        /// errors keep SQLite's message.
        /// </summary>
        internal static SqlCeException Error(SqliteException ex)
        {
            if (IsLockTimeout(ex))
            {
                return new SqlCeLockTimeoutException(ex.Message, ex);
            }
            Match column = Regex.Match(ex.Message, @"no such column: (\S+)|has no column named (\S+)");
            Match table = Regex.Match(ex.Message, @"no such table: (\S+)");
            return new SqlCeException(column.Success ? "列名无效。 [ Node name (if any) = ,Column name = " + column.Groups[1].Value + column.Groups[2].Value + " ]"
                : table.Success ? "表或视图不存在。 [ " + table.Groups[1].Value + " ]" : ex.Message, ex);
        }

        private SqliteCommand CreateInner(string tableDirectColumns = "*")
        {
            if (connection == null || connection.Inner == null)
            {
                throw new InvalidOperationException("连接未打开");
            }
            SqliteCommand cmd = connection.Inner.CreateCommand();
            foreach (SqlCeParameter p in parameters)
            {
                string name = p.ParameterName;
                if (!name.StartsWith("@"))
                {
                    name = "@" + name;
                }
                cmd.Parameters.Add(new SqliteParameter(name, p.Value ?? DBNull.Value));
            }
            if (CommandType == CommandType.TableDirect)
            {
                cmd.CommandText = TableDirectSql(cmd, tableDirectColumns);
            }
            else
            {
                cmd.CommandText = Translate(CommandText);
                if (Regex.IsMatch(cmd.CommandText, @"\binformation_schema_", RegexOptions.IgnoreCase))
                {
                    using (SqliteCommand views = connection.Inner.CreateCommand())
                    {
                        views.CommandText = InformationSchemaViews;
                        views.ExecuteNonQuery();
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// SELECT over the command's table, limited to its index range and ordered by the index.
        /// </summary>
        private string TableDirectSql(SqliteCommand cmd, string columnList)
        {
            string table = CommandText.Trim();
            StringBuilder sql = new StringBuilder("SELECT " + columnList + " FROM [" + table + "]");
            if (string.IsNullOrEmpty(IndexName))
            {
                return sql.ToString();
            }
            IList<string> columns = new List<string>();
            using (SqliteCommand views = connection.Inner.CreateCommand())
            {
                views.CommandText = InformationSchemaViews;
                views.ExecuteNonQuery();
                views.CommandText = "SELECT COLUMN_NAME FROM information_schema_indexes WHERE TABLE_NAME = @t COLLATE NOCASE AND INDEX_NAME = @i COLLATE NOCASE ORDER BY ORDINAL_POSITION";
                views.Parameters.Add(new SqliteParameter("@t", table));
                views.Parameters.Add(new SqliteParameter("@i", IndexName));
                using (SqliteDataReader reader = views.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add("[" + reader.GetString(0) + "]");
                    }
                }
            }
            if (columns.Count == 0)
            {
                throw new InvalidOperationException("索引" + IndexName + "不存在");
            }
            IList<string> conditions = new List<string>();
            if (rangeOptions == DbRangeOptions.Match && rangeStart != null)
            {
                for (int i = 0; i < rangeStart.Length && i < columns.Count; i++)
                {
                    conditions.Add(columns[i] + " = @__range" + i);
                    cmd.Parameters.Add(new SqliteParameter("@__range" + i, rangeStart[i] ?? DBNull.Value));
                }
            }
            else
            {
                AddBound(cmd, conditions, columns, rangeStart, ">=", "@__start");
                AddBound(cmd, conditions, columns, rangeEnd, "<=", "@__end");
            }
            if (conditions.Count > 0)
            {
                sql.Append(" WHERE ").Append(string.Join(" AND ", conditions));
            }
            sql.Append(" ORDER BY ").Append(string.Join(", ", columns));
            return sql.ToString();
        }

        private static void AddBound(SqliteCommand cmd, IList<string> conditions, IList<string> columns, object[] values, string op, string prefix)
        {
            if (values == null || values.Length == 0)
            {
                return;
            }
            IList<string> cols = new List<string>();
            IList<string> names = new List<string>();
            for (int i = 0; i < values.Length && i < columns.Count; i++)
            {
                cols.Add(columns[i]);
                names.Add(prefix + i);
                cmd.Parameters.Add(new SqliteParameter(prefix + i, values[i] ?? DBNull.Value));
            }
            conditions.Add("(" + string.Join(", ", cols) + ") " + op + " (" + string.Join(", ", names) + ")");
        }

        /// <summary>
        /// Rewrites the T-SQL that the program's own SQL uses for SQLite; quoted literals are left alone.
        /// </summary>
        internal static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            string[] parts = Regex.Split(sql, @"('(?:[^']|'')*')");
            bool createOrAlter = Regex.IsMatch(sql, @"^\s*(create|alter)\s+table\b", RegexOptions.IgnoreCase);
            bool identity = false;
            for (int i = 0; i < parts.Length; i += 2)
            {
                string s = parts[i];
                s = Regex.Replace(s, @"\bwith\s*\(\s*nolock\s*\)", "", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\bgetdate\s*\(\s*\)", "(datetime('now','localtime'))", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"@@identity\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\binformation_schema\.(\w+)", "information_schema_$1", RegexOptions.IgnoreCase);
                if (createOrAlter)
                {
                    // SQL CE compares text without case
                    s = Regex.Replace(s, @"(?<=[\]\w]\s+)(n?varchar|n?char|ntext|text)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", RegexOptions.IgnoreCase);
                    // an identity column becomes SQLite's auto-increment key, which takes the place of any other primary key
                    string marked = Regex.Replace(s, @"(\[\w+\]|\b\w+)\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "\u0001", RegexOptions.IgnoreCase);
                    identity |= marked != s;
                    parts[i] = marked;
                }
                else
                {
                    parts[i] = s;
                }
            }
            sql = string.Concat(parts);
            if (identity)
            {
                sql = Regex.Replace(sql, @"(,\s*constraint\s+\S+\s+)?primary\s+key(\s+(non)?clustered)?(\s*\([^)]*\))?", "", RegexOptions.IgnoreCase);
                sql = sql.Replace("\u0001", "INTEGER PRIMARY KEY AUTOINCREMENT");
            }
            Match top = Regex.Match(sql, @"^\s*select\s+(distinct\s+)?top\s*(\(\s*(\d+)\s*\)|(\d+))\s*", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = "SELECT " + top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';')
                    + " LIMIT " + top.Groups[3].Value + top.Groups[4].Value;
            }
            return sql;
        }

        /// <summary>
        /// The INFORMATION_SCHEMA views of SQL CE that the program reads, made from SQLite's schema;
        /// the primary key is the constraint and index "PK_" + table.
        /// </summary>
        private const string InformationSchemaViews = @"
CREATE TEMP VIEW IF NOT EXISTS information_schema_tables AS
SELECT name AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' ELSE 'TABLE' END AS TABLE_TYPE
FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%';
CREATE TEMP VIEW IF NOT EXISTS information_schema_columns AS
SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION,
CASE WHEN p.dflt_value IS NULL THEN 'false' ELSE 'true' END AS COLUMN_HASDEFAULT, p.dflt_value AS COLUMN_DEFAULT,
CASE WHEN p.""notnull"" = 1 OR p.pk > 0 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
CASE WHEN lower(p.type) = 'integer' THEN 'int' WHEN instr(p.type, '(') > 0 THEN lower(trim(substr(p.type, 1, instr(p.type, '(') - 1))) ELSE lower(p.type) END AS DATA_TYPE,
CASE WHEN lower(p.type) = 'integer' AND p.pk = 1 AND (SELECT count(*) FROM pragma_table_info(m.name) WHERE pk > 0) = 1 THEN 1 END AS AUTOINC_INCREMENT,
NULL AS DESCRIPTION
FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%';
CREATE TEMP VIEW IF NOT EXISTS information_schema_table_constraints AS
SELECT DISTINCT 'PK_' || m.name AS CONSTRAINT_NAME, m.name AS TABLE_NAME, 'PRIMARY KEY' AS CONSTRAINT_TYPE
FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND p.pk > 0;
CREATE TEMP VIEW IF NOT EXISTS information_schema_key_column_usage AS
SELECT 'PK_' || m.name AS CONSTRAINT_NAME, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.pk AS ORDINAL_POSITION
FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND p.pk > 0;
CREATE TEMP VIEW IF NOT EXISTS information_schema_indexes AS
SELECT TABLE_NAME, CONSTRAINT_NAME AS INDEX_NAME, 1 AS PRIMARY_KEY, COLUMN_NAME, ORDINAL_POSITION FROM information_schema_key_column_usage
UNION ALL
SELECT m.name, l.name, 0, i.name, i.seqno + 1
FROM main.sqlite_master m, pragma_index_list(m.name) l, pragma_index_info(l.name) i WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND l.origin <> 'pk';";
    }
}
