/*
 * Gives IDbHelper access to a SQL Server Compact database: text commands, scalar and table queries
 * with client-side paging, TableDirect reads by index range, inserts, updates and deletes through
 * updatable result sets, and schema lookups. Each executing method follows one pattern. Outside a
 * transaction it opens oleConn and closes it in finally. Inside a transaction it reuses the open
 * connection and enlists oleTrans. A SqlCeLockTimeoutException is retried by recursing from
 * finally with a ref counter. Schema data read from INFORMATION_SCHEMA is cached in
 * SqlCeSchemeManager per connection string. All methods share the single oleConn and oleTrans
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;

using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// .NET CF下SQLSERVERCE操作类
    /// Summary description for SQLServerCEHelper.
    /// </summary>
    internal class SqlServerCeHelper : IDbHelper
    {
        /// <summary>
        /// The connection currently held. It is null between calls outside a transaction, set by
        /// OpenConnection and cleared by CloseConnection. While a transaction is active it stays
        /// open from BeginTransaction until the outermost Commit or Rollback.
        /// </summary>
        private SqlCeConnectionDecorate oleConn;

        /// <summary>
        /// The active transaction. It is set only by the first BeginTransaction and attached to
        /// every command while useTrans is true. It is disposed and cleared by the outermost Commit
        /// or Rollback.
        /// </summary>
        private SqlCeTransaction oleTrans;

        /// <summary>
        /// The connection string used both to open connections and as the key for every
        /// SqlCeSchemeManager cache entry. Two helpers with the same string therefore share cached
        /// schema.
        /// </summary>
        private String connString;

        /// <summary>
        /// Set by Dispose so that a second Dispose call does nothing more.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Starts as true, becomes true again when a new connection is opened, and becomes false
        /// after CloseConnection, Commit or Rollback. The IsBusying property exposes it.
        /// </summary>
        private bool isBusying;

        /// <summary>
        /// While true, executing methods neither open nor close the connection and enlist oleTrans
        /// instead. It is set by the first BeginTransaction and cleared by the outermost Commit or
        /// Rollback.
        /// </summary>
        private bool useTrans;

        /// <summary>
        /// The nesting depth of BeginTransaction calls beyond the first. For example, after three
        /// Begin calls it is 2, and two Commit or Rollback calls bring it back to 0 before the
        /// third one really ends the transaction.
        /// </summary>
        private int beginNum;

        /// <summary>
        /// When true, connections come from and return to SqlCeConnectionPool. When false, this
        /// instance creates, opens, closes and disposes its own SqlCeConnectionDecorate.
        /// </summary>
        private bool useConnPool;
        /// <summary>
        /// 获取当前正在使用的数据库类型
        /// </summary>
        public DbTypeEnum DataBaseType
        {
            get { return DbTypeEnum.SqlServerCe; }
        }
        /// <summary>
        /// default
        /// </summary>
        public SqlServerCeHelper()
        {
            // The default constructor always uses the configured connection string and therefore
            // the pool. No connection is opened until the first command runs.
            string connString = AppConfig.SqlServerCe_Conn;

            this.useConnPool = true;

            this.oleConn = null;
            this.oleTrans = null;
            this.connString = connString;
            this.useTrans = false;
            this.isBusying = true;
            this.disposed = false;
        }

        /// <summary>
        /// 使用默认连接池
        /// </summary>
        public SqlServerCeHelper(string connString)
        {
            // A null, empty or whitespace-only string falls back to the configured default, which
            // also selects pooling below.
            if (connString == null || connString.Trim().Length <= 0)
            {
                connString = AppConfig.SqlServerCe_Conn;
            }

            // Pooling is chosen by exact, case-sensitive string equality with the configured
            // default. The same database reached through a differently written string therefore
            // gets private, unpooled connections.
            if (connString == AppConfig.SqlServerCe_Conn)
            {
                this.useConnPool = true;
            }
            else
            {
                this.useConnPool = false;
            }

            this.oleConn = null;
            this.oleTrans = null;
            this.connString = connString;
            this.useTrans = false;
            this.isBusying = true;

            this.disposed = false;
        }

        #region IDbHelper Members
        #region IDisposable Members

        /// <summary>
        /// Makes sure oleConn is open before a command or transaction uses it. Pooled mode either
        /// hands the held wrapper back to the pool to reopen or asks the pool for one by connection
        /// string. Private mode reopens the held wrapper if needed or creates a new one. isBusying
        /// is set only when a new connection is obtained.
        /// </summary>
        private void OpenConnection()
        {
            if (useConnPool)
            {
                // oleConn is non-null here when a connection is still held, for example by an open
                // transaction when a nested BeginTransaction calls in. The pool reopens that same
                // wrapper instead of supplying another.
                if (this.oleConn != null)
                {
                    SqlCeConnectionPool.OpenConnection(this.oleConn);

                    return;
                }

                this.oleConn = SqlCeConnectionPool.OpenConnection(this.connString);
                this.isBusying = true;
                return;
            }

            // A held private connection is reused as it is. It is reopened only when its State is
            // anything other than Open.
            if (this.oleConn != null)
            {
                if (!this.oleConn.State.Equals(ConnectionState.Open))
                {
                    this.oleConn.Open();
                }

                return;
            }

            this.oleConn = new SqlCeConnectionDecorate(this.connString);
            this.oleConn.Open();
            this.isBusying = true;
            return;
        }

        /// <summary>
        /// Releases oleConn after a call that ran outside a transaction, and after the outermost
        /// Commit or Rollback. Pooled connections go back through the pool. Private ones are closed
        /// and disposed, so the next OpenConnection builds a fresh wrapper.
        /// </summary>
        private void CloseConnection()
        {
            if (useConnPool)
            {
                SqlCeConnectionPool.CloseConnection(this.oleConn);
            }
            else
            {
                this.oleConn.Close();
                this.oleConn.Dispose();
            }

            // Clearing the field makes the next OpenConnection obtain a connection again instead
            // of reusing a closed or returned wrapper.
            this.oleConn = null;

            this.isBusying = false;
        }

        /// <summary>
        /// 释放所有资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 释放当前SqlServerCeHelper占用的所有资源
        /// </summary>
        /// <param name="disposing">in managed/unmanaged release?</param>
        private void Dispose(bool disposing)
        {
            // Disposes a held connection directly with Dispose, in pooled and private mode alike.
            // The disposing flag is always true here because the public Dispose is the only
            // caller.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.oleConn != null)
                    {
                        this.oleConn.Dispose();
                        this.oleConn = null;
                    }
                    // Only the reference to the transaction is cleared. No Commit or Rollback runs
                    // here.
                    this.oleTrans = null;
                }
            }

            // This is set even on a repeated call, so a later Dispose finds the flag already true
            // and skips the release block.
            this.disposed = true;
        }

        #endregion
        #region 得到数据库连接对应的所有表的表名和列名信息

        /// <summary>
        /// 获取当前最近插入数据的ID号
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="idFieldName">ID列名</param>
        /// <returns>int</returns>
        public int GetLastInsertId(String tableName, String idFieldName)
        {
            // Only SELECT @@IDENTITY is run, through ExecuteScalar, so the table and column names
            // do not enter the query. The returned object is converted with DataConvert.ToInt.
            object result = this.ExecuteScalar("SELECT @@IDENTITY");
            return DataConvert.ToInt(result);
        }
        /// <summary>
        /// Builds the schema cache entry for one database. It returns a Hashtable from each
        /// trimmed, lowercased table name to a List&lt;Field&gt; with one Field per column. A Field
        /// is marked IsKey when its column appears in a PRIMARY KEY constraint. Both queries go
        /// through GetDataTable and so follow the normal open and close rules.
        /// </summary>
        private System.Collections.Hashtable GetColumnsIntenal()
        {
            System.Collections.Hashtable dicTables = new System.Collections.Hashtable();
            string dbSQL = @"SELECT TABLE_NAME, COLUMN_NAME, COLUMN_HASDEFAULT, COLUMN_DEFAULT, 
                            IS_NULLABLE, DATA_TYPE, AUTOINC_INCREMENT,DESCRIPTION
                        FROM INFORMATION_SCHEMA.COLUMNS
                        ORDER BY TABLE_NAME";

            DataTable dtTableColumn = this.GetDataTable(dbSQL);
            // When no columns come back the result is an empty Hashtable. GetColumns still caches
            // it, so later lookups see no tables until ReloadDbSchema.
            if (dtTableColumn == null || dtTableColumn.Rows.Count <= 0)
            {
                return dicTables;
            }

            // This second query lists every column that takes part in a primary key constraint.
            // Each one becomes one row of table name and column name, which the loop below matches
            // against.
            dbSQL = @"SELECT k.TABLE_NAME, k.COLUMN_NAME
                    FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS k INNER JOIN
                          INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS c ON 
                          k.CONSTRAINT_NAME = c.CONSTRAINT_NAME
                    WHERE (c.CONSTRAINT_TYPE = 'PRIMARY KEY')";
            DataTable dtPrimaryKeyColumns = this.GetDataTable(dbSQL);

            DataRow[] arrayDataRow = null;

            string tableName = null;
            string fieldName = null;
            IList<Field> listTableField = null;
            Field theField = null;
            foreach (DataRow dr in dtTableColumn.Rows)
            {
                // Names are trimmed and lowercased so that lookups in GetFields, GetField and
                // GetPrimaryKeys can be case-insensitive. The query orders only by TABLE_NAME, so
                // fields within a table keep whatever order the engine returns.
                tableName = dr["TABLE_NAME"].ToString().Trim().ToLower();
                fieldName = dr["COLUMN_NAME"].ToString().ToLower().Trim();

                if (dicTables.ContainsKey(tableName))
                {
                    listTableField = (List<Field>)dicTables[tableName];
                }
                else
                {
                    listTableField = new List<Field>();
                    dicTables.Add(tableName, listTableField);
                }

                theField = new Field();
                // Any positive increment, such as 1, marks the column as auto-increasing.
                theField.AutoIncrease = DataConvert.ToInt(dr["AUTOINC_INCREMENT"]) > 0 ? true : false;
                theField.FieldDesc = dr["DESCRIPTION"].ToString();
                theField.FieldName = fieldName;
                theField.FieldType = this.GetDataType(dr["DATA_TYPE"].ToString());
                theField.FieldTypeString = dr["DATA_TYPE"].ToString();
                // HasDefault is false only for the text "false" in any case. A DBNull value, whose
                // ToString is empty, therefore counts as having a default. Likewise Is_Nullable
                // below is false only for "NO".
                theField.HasDefault = dr["COLUMN_HASDEFAULT"].ToString().ToLower() == "false" ? false : true;
                theField.DefaultValue = GetDefaultValue(dr["COLUMN_DEFAULT"]);
                theField.Is_Nullable = dr["IS_NULLABLE"].ToString().ToLower() == "no" ? false : true;

                // The filter uses the lowercased names, but DataTable.Select compares strings
                // case-insensitively unless CaseSensitive is set. This table comes from
                // GetDataTable with default settings, so a schema row "Orders"/"Id" matches
                // "orders"/"id".
                arrayDataRow = dtPrimaryKeyColumns.Select("TABLE_NAME='" + tableName + "' and COLUMN_NAME='" + fieldName + "'");
                if (arrayDataRow.Length > 0)
                {
                    theField.IsKey = true;
                }
                else
                {
                    theField.IsKey = false;
                }
                listTableField.Add(theField);
            }

            return dicTables;
        }

        /// <summary>
        /// Turns a COLUMN_DEFAULT expression into a value by stripping one outer layer of
        /// parentheses or single quotes. The strip happens once, so "((0))" gives "(0)" and
        /// "('abc')" gives "'abc'". Null or DBNull gives null.
        /// </summary>
        private object GetDefaultValue(object defaultVal)
        {
            if (defaultVal == null || defaultVal.Equals(DBNull.Value))
            {
                return null;
            }

            string result = defaultVal.ToString().Trim();
            // Parentheses are tested first. "(getdate())" therefore becomes the string "getdate()"
            // and never reaches the DateTime branch.
            if (result.StartsWith("(") && result.EndsWith(")"))
            {
                return result.Substring(1, result.Length - 2);
            }
            else if (result.StartsWith("'") && result.EndsWith("'"))
            {
                return result.Substring(1, result.Length - 2);
            }
            else if (result == "getdate()")
            {
                // Only the exact, case-sensitive text getdate() gets here. It becomes the time at
                // which the schema is read, and that value stays in the cached Field until
                // ReloadDbSchema.
                return DateTime.Now;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Maps a lowercase INFORMATION_SCHEMA DATA_TYPE name to a DbType by exact, case-sensitive
        /// match. Several names share a target: binary, image, timestamp and varbinary all map to
        /// Binary.
        /// </summary>
        private DbType GetDataType(string dataType)
        {
            string type = dataType;

            switch (type)
            {
                case "bigint":
                    return DbType.Int64;
                case "binary":
                    return DbType.Binary;
                case "bit":
                    return DbType.Boolean;
                case "datetime":
                    return DbType.DateTime;
                case "decimal":
                    return DbType.Decimal;
                case "float":
                    return DbType.Double;
                case "image":
                    return DbType.Binary;
                case "int":
                    return DbType.Int32;
                case "money":
                    return DbType.Decimal;
                case "numeric":
                    return DbType.Decimal;
                case "real":
                    return DbType.Single;
                case "smalldatetime":
                    return DbType.DateTime;
                case "smallint":
                    return DbType.Int16;
                case "smallmoney":
                    return DbType.Decimal;
                case "sql_variant":
                    return DbType.Object;
                case "timestamp":
                    return DbType.Binary;
                case "tinyint":
                    return DbType.Byte;
                case "varbinary":
                    return DbType.Binary;
                // Every name not listed, such as nvarchar, nchar, ntext or uniqueidentifier, and
                // any differently cased name, maps to DbType.String.
                default:
                    return DbType.String;
            }
        }

        /// <summary>
        /// 得到当前数据库连接对应数据库中的所有表以及字段信息
        /// </summary>
        private System.Collections.Hashtable GetColumns()
        {
            // The first call for a connection string reads the schema and stores it. Later calls
            // return the stored Hashtable, so schema changes made afterwards are seen only after
            // ReloadDbSchema clears the entry.
            if (SqlCeSchemeManager.ContainsTableColumns(this.connString))
            {
                return SqlCeSchemeManager.GetTableColumns(this.connString);
            }

            System.Collections.Hashtable tableList = GetColumnsIntenal();

            SqlCeSchemeManager.AddTableColumns(this.connString, tableList);

            return tableList;
        }

        /// <summary>
        /// 获取表的所有字段信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>RenrafenCommonUtil.Field</returns>
        public IList<Field> GetFields(String tableName)
        {
            // Returns a fresh list of cloned Field objects for the table, matched after trimming
            // and lowercasing. It returns null for a blank name or an unknown table.
            // GetPrimaryKeys, by contrast, returns an empty list.
            if (tableName == null || tableName.Trim().Length <= 0)
            {
                return null;
            }

            System.Collections.Hashtable tableList = GetColumns();

            tableName = tableName.Trim().ToLower();

            if (!tableList.ContainsKey(tableName))
            {
                return null;
            }

            // Each field is cloned so that a caller who edits the returned objects does not change
            // the cached schema shared by every helper on this connection string.
            IList<Field> cloneList = new List<Field>();

            IList<Field> fieldList = (IList<Field>)tableList[tableName];
            foreach (Field field in fieldList)
            {
                cloneList.Add(field.Clone());
            }

            return cloneList;
        }

        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <returns>RenrafenCommonUtil.Field</returns>
        public Field GetField(String tableName, String columnName)
        {
            // Returns a clone of one column's Field, or null when either name is blank or the
            // table or column is not in the cached schema.
            if (tableName == null || tableName.Trim().Length <= 0
                || columnName == null || columnName.Trim().Length <= 0)
            {
                return null;
            }

            System.Collections.Hashtable tableList = GetColumns();

            tableName = tableName.Trim().ToLower();

            if (!tableList.ContainsKey(tableName))
            {
                return null;
            }

            // Stored field names are lowercased and trimmed, so the requested column name is
            // normalized the same way before the ordinal comparison.
            columnName = columnName.ToLower().Trim();

            IList<Field> fieldList = (IList<Field>)tableList[tableName];

            foreach (Field field in fieldList)
            {
                if (field.FieldName == columnName)
                {
                    return field.Clone(); ;
                }
            }

            return null;
        }

        /// <summary>
        /// 判断数据库连接对应的库中是否存在特定的表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public bool IfExistTable(String tableName)
        {
            // Scans the cached list of base tables. Both sides are lowercased and trimmed because
            // GetTables keeps names exactly as the engine returned them. Views never match here
            // because GetTables lists only TABLE_TYPE 'TABLE'.
            if (tableName == null || tableName.Trim().Length <= 0)
            {
                return false;
            }

            IList<string> listTables = GetTables();

            foreach (string theTableName in listTables)
            {
                if (theTableName.ToLower().Trim() == tableName.ToLower().Trim())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断数据库连接对应的库中是否存在特定的视图
        /// </summary>
        /// <param name="viewName">视图名</param>
        /// <returns></returns>
        public bool IfExistView(String viewName)
        {
            // Same scan as IfExistTable, but over the list GetViews returns for this connection
            // string.
            if (viewName == null || viewName.Trim().Length <= 0)
            {
                return false;
            }

            IList<string> listViews = GetViews();

            foreach (string name in listViews)
            {
                if (name.ToLower().Trim() == viewName.ToLower().Trim())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 得到当前数据库连接对应的数据库上的所有索引
        /// </summary>
        private System.Collections.Hashtable GetIndexes()
        {
            // Reads INFORMATION_SCHEMA.indexes once per connection string. The result is a
            // Hashtable from lowercased table name to a list of TableIndex entries, one per row
            // returned, and later calls get the cached copy.
            if (SqlCeSchemeManager.ContainsTableIndexs(this.connString))
            {
                return SqlCeSchemeManager.GetTableIndexs(this.connString);
            }

            System.Collections.Hashtable dicTableIndexes = new System.Collections.Hashtable();

            string dbSQL = "SELECT TABLE_NAME, INDEX_NAME, PRIMARY_KEY FROM INFORMATION_SCHEMA.indexes";
            DataTable dtIndexes = this.GetDataTable(dbSQL);

            int count = dtIndexes.Rows.Count;

            IList<TableIndex> listTableIndex = null;
            TableIndex theIndex = null;
            DataRow dr = null;
            string tableName = null;


            for (int i = 0; i < count; i++)
            {
                dr = dtIndexes.Rows[i];
                // Table and index names are lowercased and trimmed so that GetIndexeOfPrimaryKey
                // can look them up with a lowercased table name.
                tableName = dr["TABLE_NAME"].ToString().ToLower().Trim();

                if (dicTableIndexes.ContainsKey(tableName))
                {
                    listTableIndex = (List<TableIndex>)dicTableIndexes[tableName];
                }
                else
                {
                    listTableIndex = new List<TableIndex>();
                    dicTableIndexes.Add(tableName, listTableIndex);
                }

                theIndex = new TableIndex();
                theIndex.TableName = tableName;
                theIndex.IndexName = dr["INDEX_NAME"].ToString().ToLower().Trim();
                // The PRIMARY_KEY column marks the index that backs the primary key.
                // GetIndexeOfPrimaryKey relies on this flag to pick the index used for key
                // lookups.
                theIndex.IsPrimaryKeyIndex = DataConvert.ToBoolean(dr["PRIMARY_KEY"]);

                listTableIndex.Add(theIndex);
            }

            // The result is stored even when no rows came back, so an empty index map is also
            // reused until ReloadDbSchema.
            SqlCeSchemeManager.AddTableIndexs(this.connString, dicTableIndexes);

            return dicTableIndexes;
        }

        /// <summary>
        /// 获取表的主键字段索引
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetIndexeOfPrimaryKey(String tableName)
        {
            // Finds the name of the index backing a table's primary key, which TableDirect seeks
            // need. Null or "" throws. A name of only spaces passes the check, trims to "" and
            // yields string.Empty.
            if (string.IsNullOrEmpty(tableName))
            {
                throw new Exception("表名不能为空");
            }
            tableName = tableName.Trim().ToLower();

            string indexName = string.Empty;
            System.Collections.Hashtable dicTableIndex = GetIndexes();

            // The first entry flagged IsPrimaryKeyIndex wins. An unknown table, or one with no
            // primary-key index, returns string.Empty. The delete and update methods then throw
            // after opening their connection.
            if (dicTableIndex.ContainsKey(tableName))
            {
                IList<TableIndex> listTableIndex = dicTableIndex[tableName] as IList<TableIndex>;
                if (listTableIndex != null)
                {
                    for (int index = 0; index < listTableIndex.Count; index++)
                    {
                        if (listTableIndex[index].IsPrimaryKeyIndex)
                        {
                            indexName = listTableIndex[index].IndexName;
                            break;
                        }
                    }
                }
            }

            return indexName;
        }

        private IList<string> GetTables()
        {
            // Lists base tables only, excluding views, with names kept in the case the engine
            // returned. The list is cached per connection string on first use.
            if (SqlCeSchemeManager.ContainsTables(this.connString))
            {
                return SqlCeSchemeManager.GetTables(this.connString);
            }

            IList<string> tableList = new List<string>();

            string strsql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_TYPE = 'TABLE')";
            DataTable dtTables = this.GetDataTable(strsql);
            foreach (DataRow dr in dtTables.Rows)
            {
                tableList.Add(dr[0].ToString());
            }

            SqlCeSchemeManager.AddTables(this.connString, tableList);

            return tableList;
        }

        private IList<string> GetViews()
        {
            // Views come only from the schema cache. When it has none for this connection string,
            // an empty list is stored and returned, and later calls reuse it until ReloadDbSchema.
            if (SqlCeSchemeManager.ContainsViews(this.connString))
            {
                return SqlCeSchemeManager.GetViews(this.connString);
            }

            IList<string> viewList = new List<string>();

            SqlCeSchemeManager.AddViews(this.connString, viewList);

            return viewList;
        }

        /// <summary>
        /// 重新获取当前数据库连接对应的表结构
        /// </summary>
        public void ReloadDbSchema()
        {
            // Only this connection string's entries are cleared. The next schema lookup re-reads
            // INFORMATION_SCHEMA through GetDataTable.
            SqlCeSchemeManager.ClearDbSchema(this.connString);
        }

        /// <summary>
        /// 获取特定表的主键对应的列名列表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>IList<string></returns>
        public IList<string> GetPrimaryKeys(string tableName)
        {
            // Returns the lowercased key column names of a table, and an empty list for a blank or
            // nonexistent name. Results are computed per table on first request from the IsKey
            // flags in GetColumns. Example: a table whose key column is "Id" gives ["id"].
            IList<string> primaryKeyList = new List<string>();

            if (tableName == null || tableName.Trim().Length <= 0)
            {
                return primaryKeyList;
            }
            tableName = tableName.Trim().ToLower();

            //如果数据库不存在指定的表，则返回空
            if (!this.IfExistTable(tableName) && !this.IfExistView(tableName))
            {
                return primaryKeyList;
            }

            // The per-connection primary key dictionary is fetched from the cache, or created and
            // registered there before it is filled.
            System.Collections.Hashtable dicPrimaryKeys = null;
            if (SqlCeSchemeManager.ContainsTablePrimaryKeys(this.connString))
            {
                dicPrimaryKeys = SqlCeSchemeManager.GetTablePrimaryKeys(this.connString);
            }
            else
            {
                dicPrimaryKeys = new System.Collections.Hashtable();

                SqlCeSchemeManager.AddTablePrimaryKeys(this.connString, dicPrimaryKeys);
            }

            if (dicPrimaryKeys.ContainsKey(tableName))
            {
                // The list returned is the very instance held in the dictionary, not a copy like
                // GetFields returns. A change a caller makes to it shows up in later calls for the
                // same table.
                primaryKeyList = (List<string>)dicPrimaryKeys[tableName];
            }
            else
            {
                // The key list is derived from the IsKey flags set in GetColumnsIntenal, in field
                // order. It is stored under the lowercased name so the next call takes the branch
                // above.
                System.Collections.Hashtable tableInfo = GetColumns();
                IList<Field> fieldList = (IList<Field>)tableInfo[tableName];
                foreach (Field field in fieldList)
                {
                    if (field.IsKey)
                    {
                        primaryKeyList.Add(field.FieldName);
                    }
                }

                dicPrimaryKeys.Add(tableName, primaryKeyList);
            }

            return primaryKeyList;
        }
        #endregion
        /// <summary>
        /// 数据连接是否正忙
        /// </summary>
        public bool IsBusying
        {
            // Simply returns and sets the isBusying field. Callers can overwrite it, and the next
            // OpenConnection that obtains a new connection, or CloseConnection, resets it.
            get
            {
                return this.isBusying;
            }
            set
            {
                this.isBusying = value;
            }
        }

        #region 执行sql语句
        /// <summary>
        /// 执行SQL语句,返回整数,sql语句容许直接传参数如:select a from table where a = @a
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(String sql)
        {
            // The public overloads only fill in defaults: CommandType.Text, no parameters, and a
            // retry counter starting at 0.
            return this.ExecuteNonQuery(sql, CommandType.Text);
        }
        /// <summary>
        /// 执行SQL语句,返回整数,sql语句容许直接传参数如:select a from table where a = @a
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <returns></returns>
        public int ExecuteNonQuery(String sql, CommandType cmdType)
        {
            return this.ExecuteNonQuery(sql, cmdType, null);
        }
        /// <summary>
        ///  执行SQL语句,返回整数,sql语句容许直接传参数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="listParameter">参数列表(传递的参数名不能为@**和--)</param>
        /// <returns></returns>
        public int ExecuteNonQuery(String sql, IList<DbParameter> listParameter)
        {
            return this.ExecuteNonQuery(sql, CommandType.Text, listParameter);
        }
        /// <summary>
        /// 执行SQL语句,返回整数,sql语句容许直接传参数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数列表(传递的参数名不能为@**和--)</param>
        /// <returns></returns>
        public int ExecuteNonQuery(String sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            int tryCount = 0;

            return this.ExecuteNonQuery(sql, cmdType, listParameter, ref tryCount);
        }

        /// <summary>
        /// Retries on a lock timeout by calling itself after the finally block has closed the
        /// connection. With tryCount starting at 0, the command runs at most four times (tries 0,
        /// 1, 2 and 3). After the fourth timeout the exception is logged and an error is raised.
        /// </summary>
        private int ExecuteNonQuery(String sql, CommandType cmdType, IList<DbParameter> listParameter, ref int tryCount)
        {
            bool bRedo = false;

            int result = 0;

            SqlCeCommand oleCmd = null;
            try
            {
                // Outside a transaction each call opens its own connection here and the finally
                // block closes it. Inside one, oleConn was opened by BeginTransaction and stays
                // open across calls.
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                // The command is enlisted in the active transaction so its changes commit or roll
                // back together with the rest of that transaction.
                oleCmd = this.oleConn.CreateCommand(cmdType, sql);
                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                // Parameters are bound and the command prepared before it runs. OperateParameters
                // must follow the execution, because only then do output values exist.
                PrepareParameters(oleCmd, listParameter);

                result = oleCmd.ExecuteNonQuery();

                // Values of output, input-output and return-value parameters are copied back onto
                // the caller's own DbParameter objects, so callers read results from the list they
                // passed in.
                OperateParameters(oleCmd, listParameter);
            }
            catch (SqlCeLockTimeoutException lte)
            {
                // tryCount counts earlier attempts: 0, 1 and 2 schedule a retry. At 3 the timeout
                // is logged and replaced by a generic exception, and finally still runs and closes
                // the connection. Any other exception is rethrown without a retry.
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                // Closing before the retry means the next attempt opens a connection again. Inside
                // a transaction nothing is closed and the retry runs on the same connection and
                // transaction.
                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    // tryCount is passed by ref, so the nested call increments the same counter.
                    // The nested result becomes the value this call returns.
                    result = this.ExecuteNonQuery(sql, cmdType, listParameter, ref tryCount);
                }
            }

            return result;
        }
        #endregion
        #region 执行sql语句返回首行首列值

        /// <summary>
        /// 执行SQL语句，返回首行首列值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object ExecuteScalar(String sql)
        {
            return this.ExecuteScalar(sql, CommandType.Text);
        }
        /// <summary>
        /// 执行SQL语句，返回首行首列值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <returns></returns>
        public object ExecuteScalar(String sql, CommandType cmdType)
        {
            return this.ExecuteScalar(sql, cmdType, null);
        }
        /// <summary>
        /// 执行SQL语句，返回首行首列值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="listParameter">参数列表(传递的参数名不能为@**和--)</param>
        /// <returns></returns>
        public object ExecuteScalar(String sql, IList<DbParameter> listParameter)
        {
            return this.ExecuteScalar(sql, CommandType.Text, listParameter);
        }
        /// <summary>
        /// 执行SQL语句，返回首行首列值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数列表(传递的参数名不能为@**和--)</param>
        /// <returns></returns>
        public object ExecuteScalar(String sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            int tryCount = 0;

            return this.ExecuteScalar(sql, cmdType, listParameter, ref tryCount);
        }

        /// <summary>
        /// Same retry rule as ExecuteNonQuery. After four lock timeouts the timeout is logged and
        /// an error is raised.
        /// </summary>
        private object ExecuteScalar(String sql, CommandType cmdType, IList<DbParameter> listParameter, ref int tryCount)
        {
            object result = null;

            SqlCeCommand oleCmd = null;
            bool bRedo = false;
            try
            {
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(cmdType, sql);
                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }
                PrepareParameters(oleCmd, listParameter);

                // ExecuteScalar gives null when the query returns no rows. The method then returns
                // null, or whatever a retry produced.
                result = oleCmd.ExecuteScalar();

                OperateParameters(oleCmd, listParameter);
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                } 

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    // Same retry path as ExecuteNonQuery. The nested call's first-column value
                    // replaces result.
                    result = this.ExecuteScalar(sql, cmdType, listParameter, ref tryCount);
                }
            }

            return result;
        }
        #endregion
        #region 执行sql返回结果集
        /// <summary>
        /// 执行SQL语句,返回数据表,
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql)
        {
            return this.GetDataTable(sql, CommandType.Text);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, CommandType cmdType)
        {
            return this.GetDataTable(sql, cmdType, null);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="listParameter">参数名</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, IList<DbParameter> listParameter)
        {
            return this.GetDataTable(sql, CommandType.Text, listParameter);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数名</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, CommandType cmdType, IList<DbParameter> listParameter)
        {
            int tryCount = 0;
            // Unpaged reads use page 1 with Int32.MaxValue rows. That gives startRowIndex 0 and
            // endRowIndex 2147483646, so no row is skipped, and OperateQuerySql inserts TOP
            // (2147483647).
            return this.GetDataTable(sql, cmdType, listParameter, 1, Int32.MaxValue, ref tryCount);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, Int64 pageIndex, Int64 pageSize)
        {
            return this.GetDataTable(sql, CommandType.Text, pageIndex, pageSize);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, System.Data.CommandType cmdType, Int64 pageIndex, Int64 pageSize)
        {
            int tryCount = 0;
            return this.GetDataTable(sql, cmdType, null, pageIndex, pageSize, ref tryCount);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="listParameter">参数列表</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, IList<DbParameter> listParameter, Int64 pageIndex, Int64 pageSize)
        {
            int tryCount = 0;
            return this.GetDataTable(sql, CommandType.Text, listParameter, pageIndex, pageSize, ref tryCount);
        }
        /// <summary>
        /// 执行SQL语句,返回数据表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数列表</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTable(String sql, System.Data.CommandType cmdType, IList<DbParameter> listParameter, Int64 pageIndex, Int64 pageSize)
        {
            int tryCount = 0;
            return this.GetDataTable(sql, cmdType, listParameter, pageIndex, pageSize, ref tryCount);
        }

        /// <summary>
        /// Reads one page of a query by skipping rows on the client. OperateQuerySql caps the query
        /// with TOP. For example, pageIndex 3 and pageSize 10 give startRowIndex 20 and endRowIndex
        /// 29, so rows 21 to 30 are kept, and TOP is 30. pageIndex is 1-based. After four lock
        /// timeouts it logs and raises an error.
        /// </summary>
        private DataTable GetDataTable(String sql, CommandType cmdType, IList<DbParameter> listParameter, Int64 pageIndex, Int64 pageSize, ref int tryCount)
        {
            DataTable result = new DataTable();

            bool bRedo = false;

            Int64 startRowIndex = 0;
            Int64 endRowIndex = 0;
            Int64 rowIndex = 0;
            DataRow dr = null;

            SqlCeCommand oleCmd = null;

            try
            {
                // An empty query returns an empty table with no columns. Nothing was opened, so the
                // finally block closes no connection.
                if (null == sql || sql.Trim().Length <= 0)
                {
                    return result;
                }

                // sql is overwritten with the TOP-capped text. A retry from finally therefore
                // passes the rewritten statement, which OperateQuerySql leaves unchanged because
                // it now starts with "select top" or "select distinct top".
                sql = this.OperateQuerySql(sql, pageIndex, pageSize);

                // startRowIndex is how many leading rows are skipped and endRowIndex is the
                // zero-based index of the page's last row. Both are computed before the connection
                // opens.
                startRowIndex = pageSize * (pageIndex - 1);
                endRowIndex = startRowIndex + pageSize - 1;

                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(cmdType, sql);
                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }
                PrepareParameters(oleCmd, listParameter);

                IList<object[]> listResult = new List<object[]>();
                object[] arrayData = null;
                int count = 0;
                // Columns are created from the reader's names and field types before any row is
                // read. A query that returns no rows still yields a table with its full column
                // set.
                using (SqlCeDataReader oleDr = oleCmd.ExecuteReader())
                {
                    count = oleDr.FieldCount;

                    for (int i = 0; i < count; i++)
                    {
                        result.Columns.Add(oleDr.GetName(i), oleDr.GetFieldType(i));
                    }

                    // rowIndex counts every row read, skipped ones included. A row is kept once
                    // rowIndex passes startRowIndex, and the loop stops right after keeping row
                    // endRowIndex + 1, the last row of the page.
                    while (oleDr.Read())
                    {
                        rowIndex++;
                        if (rowIndex > startRowIndex)
                        {
                            arrayData = new object[count];
                            oleDr.GetValues(arrayData);
                            listResult.Add(arrayData);
                        }

                        if (rowIndex > endRowIndex)
                        {
                            break;
                        }
                    }

                    oleDr.Close();
                }

                // Buffered rows are copied into the DataTable only after the reader is closed, one
                // value per column by ordinal position.
                for (int i = 0; i < listResult.Count; i++)
                {
                    arrayData = listResult[i];

                    dr = result.NewRow();

                    for (int j = 0; j < count; j++)
                    {
                        dr[j] = arrayData[j];
                    }

                    result.Rows.Add(dr);
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans && this.oleConn != null)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;
                    // The retry keeps the same paging arguments and the shared counter. Its table
                    // replaces the empty or partial result of this attempt.
                    result = this.GetDataTable(sql, cmdType, listParameter, pageIndex, pageSize, ref tryCount);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 获取存储过程的输出参数值
        /// </summary>
        /// <param name="oleCmd">OleDbCommand</param>
        /// <param name="listParameter">列表参数</param>
        private void OperateParameters(SqlCeCommand oleCmd, IList<DbParameter> listParameter)
        {
            // Works only on parameters PrepareParameters added under the same names. It looks each
            // non-input parameter up by ParameterName on the command and copies its Value back.
            if (null == listParameter)
            {
                return;
            }

            foreach (DbParameter dbParameter in listParameter)
            {
                if (dbParameter.Direction != ParameterDirection.Input)
                {
                    dbParameter.Value = oleCmd.Parameters[dbParameter.ParameterName].Value;
                }
            }
        }

        /// <summary>
        /// 置入存储过程的传入参数
        /// </summary>
        /// <param name="oleCmd">OleDbCommand</param>
        /// <param name="listParameter">列表参数</param>
        private void PrepareParameters(SqlCeCommand oleCmd, IList<DbParameter> listParameter)
        {
            // Builds SqlCeParameter objects from the caller's DbParameter list and prepares the
            // command. A null command or list leaves the command unprepared.
            if (oleCmd == null || listParameter == null)
            {
                return;
            }

            SqlCeParameter sqlParam = null;
            foreach (DbParameter dbParameter in listParameter)
            {
                // Every command here is new, so Contains is true only when a name repeats within
                // listParameter. The later entry then only overwrites the Value of the parameter
                // already added.
                if (!oleCmd.Parameters.Contains(dbParameter.ParameterName))
                {
                    sqlParam = new SqlCeParameter();
                    sqlParam.DbType = dbParameter.DbType;
                    sqlParam.Direction = dbParameter.Direction;
                    sqlParam.IsNullable = true;
                    // SqlDbType is assigned after DbType from Converter's mapping of the DbType
                    // together with the caller's SourceColumn.
                    sqlParam.SqlDbType = Converter.GetSqlDbParameterType(dbParameter.DbType, dbParameter.SourceColumn);
                    if (sqlParam.SqlDbType == SqlDbType.NVarChar)
                    {
                        // NVarChar parameters get the largest possible size, so the parameter
                        // definition itself sets no length limit on string values.
                        sqlParam.Size = Int32.MaxValue;
                    }
                    sqlParam.ParameterName = dbParameter.ParameterName;
                    sqlParam.Value = this.OperateParamValue(dbParameter.Value);

                    oleCmd.Parameters.Add(sqlParam);
                }
                else
                {
                    sqlParam = oleCmd.Parameters[dbParameter.ParameterName];
                    sqlParam.Value = this.OperateParamValue(dbParameter.Value);
                }
            }

            // Prepare runs once, after every parameter has been added and given its value.
            oleCmd.Prepare();
        }

        /// <summary>
        /// 操作参数数据值
        /// </summary>
        /// <param name="paramValue"></param>
        /// <returns></returns>
        private object OperateParamValue(object paramValue)
        {
            // Normalizes values for parameters and result-set columns. null becomes DBNull.Value,
            // the ADO.NET marker for SQL NULL. Every other value except DateTime passes through
            // unchanged.
            if (null == paramValue)
            {
                return DBNull.Value;
            }

            if (paramValue.GetType().Equals(typeof(DateTime)))
            {
                // A DateTime is sent as text in 24-hour form with no fractional seconds. A time of
                // 13:05:07.250, for example, is written as 13:05:07.
                return ((DateTime)paramValue).ToString("yyyy-MM-dd HH:mm:ss");
            }

            return paramValue;
        }

        /// <summary>
        /// 操作分页查询的语句
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private string OperateQuerySql(string sql, Int64 pageIndex, Int64 pageSize)
        {
            // Caps a SELECT with TOP (pageIndex × pageSize), because rows after the requested page
            // are never needed. With page 3 and size 10, "SELECT name FROM t" becomes "select top
            // (30) name FROM t". Text not starting with select, such as a table name or procedure,
            // is only trimmed.
            Int64 size = pageSize * pageIndex;
            string sqlLessSelect = "";
            sql = sql.Trim();
            if (sql.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                sqlLessSelect = sql.Substring("select".Length).Trim();
                if (sqlLessSelect.IndexOf("distinct", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    sqlLessSelect = sqlLessSelect.Substring("distinct".Length).Trim();
                    // With DISTINCT the cap goes after it: "select distinct a from t" at page 2,
                    // size 5 becomes "select distinct top (10) a from t". A statement that already
                    // has TOP is left as written.
                    if (sqlLessSelect.IndexOf("top", StringComparison.CurrentCultureIgnoreCase) != 0)
                    {
                        sql = "select distinct top (" + size.ToString() + ") " + sqlLessSelect;
                    }
                }
                else if (sqlLessSelect.IndexOf("top", StringComparison.CurrentCultureIgnoreCase) != 0)
                {
                    // The TOP test is a prefix match. A first column named topic, as in "select
                    // topic from t", also leaves the statement unchanged, and paging then happens
                    // only on the client.
                    sql = "select top (" + size.ToString() + ") " + sqlLessSelect;
                }
            }
            return sql;
        }


        #region Trans (API控制事务操作)

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction()
        {
            // Uses ReadCommitted, which is one of the three levels the overload below accepts.
            this.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction(IsolationLevel level)
        {
            // Only ReadCommitted, Serializable and RepeatableRead pass. Any other level throws
            // before a connection is opened, so a failed call leaves no state behind.
            switch (level)
            {
                case IsolationLevel.ReadCommitted:
                case IsolationLevel.Serializable:
                case IsolationLevel.RepeatableRead:
                    break;
                default:
                    throw new Exception("SqlServerCe不支持事务级别：" + level.ToString());
            }

            try
            {
                this.OpenConnection();
                // Only the first call starts a real transaction. Later calls just raise beginNum,
                // so Begin, Begin, Begin leaves one transaction with beginNum 2, and each call
                // needs a matching Commit or Rollback.
                if (!this.useTrans)
                {
                    this.oleTrans = this.oleConn.BeginTransaction(level);
                    this.useTrans = true;
                }
                else
                {
                    this.beginNum++;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Commits only at the outermost level, when beginNum is 0. Example: Begin, Begin
            // (beginNum 1), Commit (beginNum back to 0, nothing committed), then Commit commits,
            // disposes oleTrans and closes the connection. With no transaction and no held
            // connection it does nothing.
            try
            {
                if (this.beginNum == 0 && this.oleConn != null && this.oleTrans != null)
                {
                    this.oleTrans.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs even when Commit throws. After a failed outermost commit the helper is
                // therefore already out of transaction mode with its connection closed, and later
                // calls open their own connections.
                if (this.beginNum == 0)
                {
                    if (this.oleConn != null)
                    {
                        this.useTrans = false;

                        isBusying = false;

                        if (this.oleTrans != null)
                        {
                            this.oleTrans.Dispose();
                        }

                        this.oleTrans = null;

                        CloseConnection();
                    }
                }
                else
                {
                    this.beginNum--;
                }
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            // Uses the same counting as Commit. An inner Rollback only lowers beginNum and undoes
            // nothing, so the outermost Commit or Rollback alone decides what happens to the whole
            // transaction.
            try
            {
                if (this.beginNum == 0 && this.oleConn != null && this.oleTrans != null)
                {
                    this.oleTrans.Rollback();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this.beginNum == 0)
                {
                    if (this.oleConn != null)
                    {
                        this.useTrans = false;

                        isBusying = false;

                        if (this.oleTrans != null)
                        {
                            this.oleTrans.Dispose();
                        }

                        this.oleTrans = null;

                        CloseConnection();
                    }
                }
                else
                {
                    this.beginNum--;
                }
            }
        }
        #endregion


        #endregion
        #region 操作表内容

        #region 获取数据库中表的名称

        /// <summary>
        /// 获取当前数据连接的数据库的表名称
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDBTables()
        {
            // Returns the cached base-table list from GetTables, names in engine case. The
            // instance may be shared with later callers.
            return GetTables();
        }
        #endregion
        #region 删除表内容

        /// <summary>
        /// 删除数据表中数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKeyValue">当存在主键时，要删除的数据对应的主键值</param>
        public void DeleteDataFromTable(string tableName, object primaryKeyValue)
        {
            int tryCount = 0;

            // The primary-key index is looked up once, before any retry. A null or empty table
            // name throws inside GetIndexeOfPrimaryKey before the private method's own check is
            // reached.
            string indexName = this.GetIndexeOfPrimaryKey(tableName);

            DeleteDataFromTable(tableName, indexName, primaryKeyValue, ref tryCount);
        }

        private void DeleteDataFromTable(string tableName, string indexName, object primaryKeyValue, ref int tryCount)
        {
            if (tableName == null || string.IsNullOrEmpty(tableName))
            {
                throw new Exception("需要指定删除数据的数据表名称");
            }
            tableName = tableName.Trim();

            // A one-element key for SetRange. With DbRangeOptions.Match, the range covers only
            // rows whose index key equals primaryKeyValue.
            object[] startData = { primaryKeyValue };

            bool bRedo = false;

            SqlCeCommand oleCmd = null;

            try
            {
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(CommandType.TableDirect, tableName);

                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                // This check runs after the connection is opened, so the thrown exception passes
                // through finally and the connection is closed again.
                if (string.IsNullOrEmpty(indexName))
                {
                    throw new Exception("删除表" + tableName + "的数据时，必须指定索引");
                }
                oleCmd.IndexName = indexName;
                oleCmd.SetRange(DbRangeOptions.Match, startData, null);

                // Every row in the matched range is deleted through the updatable result set. For
                // a single-column primary key that is at most one row, and no match deletes
                // nothing without error.
                using (SqlCeResultSet rs = oleCmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    while (rs.Read())
                    {
                        rs.Delete();
                    }
                    rs.Close();
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    DeleteDataFromTable(tableName, indexName, primaryKeyValue, ref tryCount);
                }
            }
        }
        #endregion
        #region 更新表内容

        /// <summary>
        /// 更新数据表中数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKeyValue">带主键表时，primaryKeyValue为要修改数据的主键值；不带主键表时，primaryKeyValue传NULL</param>
        /// <param name="fieldValueDic">数据列名称和值</param>
        public void UpdateDataToTable(string tableName, object primaryKeyValue, Dictionary<string, object> fieldValueDic)
        {
            int tryCount = 0;

            #region get index
            // The index name is resolved once here and reused unchanged by every retry of the
            // private method.
            string indexName = this.GetIndexeOfPrimaryKey(tableName);
            #endregion

            UpdateDataToTable(tableName, indexName, primaryKeyValue, fieldValueDic, ref tryCount);
        }

        private void UpdateDataToTable(string tableName, string indexName, object primaryKeyValue, Dictionary<string, object> fieldValueDic, ref int tryCount)
        {
            if (tableName == null || string.IsNullOrEmpty(tableName))
            {
                throw new Exception("需要指定更新数据的数据表名称");
            }
            tableName = tableName.Trim();

            // The key value selects the row through the primary-key index with
            // DbRangeOptions.Match, as in DeleteDataFromTable.
            object[] startData = { primaryKeyValue };

            bool bRedo = false;

            // Key columns are looked up so they are left out of the update. The key value that
            // located the row cannot be changed through this method. The lookup may run its own
            // query, which closes the connection, so it comes before the connection is opened.
            IList<string> listPrimaryKeys = this.GetPrimaryKeys(tableName);

            SqlCeCommand oleCmd = null;
            try
            {
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(CommandType.TableDirect, tableName);

                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                if (string.IsNullOrEmpty(indexName))
                {
                    throw new Exception("更新表" + tableName + "的数据时，必须指定索引");
                }
                oleCmd.IndexName = indexName;
                oleCmd.SetRange(DbRangeOptions.Match, startData, null);

                using (SqlCeResultSet rs = oleCmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    // Only the first matching row is changed. When no row matches, nothing is
                    // written and no error is raised.
                    if (rs.Read())
                    {
                        string fieldName = null;
                        int i = 0;
                        foreach (KeyValuePair<string, object> kv in fieldValueDic)
                        {
                            // Keys are lowercased to match the lowercased names in
                            // listPrimaryKeys, and the same lowercased name is passed to
                            // GetOrdinal. Each value passes through OperateParamValue, so null
                            // becomes DBNull.
                            fieldName = kv.Key.ToLower();

                            if (!listPrimaryKeys.Contains(fieldName))
                            {
                                i = rs.GetOrdinal(fieldName);
                                if (i >= 0)
                                {
                                    rs.SetValue(i, this.OperateParamValue(kv.Value));
                                }
                            }
                        }

                        // Update writes the row even when every dictionary entry named a key
                        // column and nothing was set.
                        rs.Update();
                    }

                    rs.Close();
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    UpdateDataToTable(tableName, indexName, primaryKeyValue, fieldValueDic, ref tryCount);
                }
            }
        }

        /// <summary>
        /// 插入或者更新数据表中数据,更新数据表数据库最好有主键字段
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKeyValue">带主键表时，primaryKeyValue为要修改数据的主键值；不带主键表时，primaryKeyValue传NULL</param>
        /// <param name="fieldValueDic">数据列名称和值</param>
        public void InsertOrUpdateDataToTable(string tableName, object primaryKeyValue, Dictionary<string, object> fieldValueDic)
        {
            int tryCount = 0;

            #region get index
            // Like UpdateDataToTable, except that a missing row is inserted instead of ignored.
            // The index name is resolved once for all retries.
            string indexName = this.GetIndexeOfPrimaryKey(tableName);
            #endregion

            InsertOrUpdateDataToTable(tableName, indexName, primaryKeyValue, fieldValueDic, ref tryCount);
        }

        private void InsertOrUpdateDataToTable(string tableName, string indexName, object primaryKeyValue, Dictionary<string, object> fieldValueDic, ref int tryCount)
        {
            if (tableName == null || string.IsNullOrEmpty(tableName))
            {
                throw new Exception("需要指定更新数据的数据表名称");
            }
            tableName = tableName.Trim();

            object[] startData = { primaryKeyValue };

            bool bRedo = false;

            // Read before the connection is opened: the lookup may run its own query, which closes it.
            IList<string> listPrimaryKeys = this.GetPrimaryKeys(tableName);

            SqlCeCommand oleCmd = null;

            try
            {
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(CommandType.TableDirect, tableName);

                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                if (string.IsNullOrEmpty(indexName))
                {
                    throw new Exception("更新表" + tableName + "的数据时，必须指定索引");
                }
                oleCmd.IndexName = indexName;
                oleCmd.SetRange(DbRangeOptions.Match, startData, null);

                using (SqlCeResultSet rs = oleCmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    if (rs.Read())
                    {
                        string fieldName = null;
                        int i = 0;
                        foreach (KeyValuePair<string, object> kv in fieldValueDic)
                        {
                            fieldName = kv.Key.ToLower();

                            if (!listPrimaryKeys.Contains(fieldName))
                            {
                                i = rs.GetOrdinal(fieldName);
                                if (i >= 0)
                                {
                                    rs.SetValue(i, this.OperateParamValue(kv.Value));
                                }
                            }
                        }

                        rs.Update();
                    }
                    else
                    {
                        // The new record receives every dictionary entry, key columns included,
                        // with keys used exactly as given. primaryKeyValue only drives the lookup,
                        // so the key column gets a value only if fieldValueDic holds it.
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        this.PrepareUpdateRecordValues(rec, fieldValueDic);

                        rs.Insert(rec);
                    }

                    rs.Close();
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    InsertOrUpdateDataToTable(tableName, indexName, primaryKeyValue, fieldValueDic, ref tryCount);
                }
            }
        }
        #endregion
        #region 添加表内容

        /// <summary>
        /// 添加数据到数据表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldValueDic">数据列名称和值</param>
        public void InsertDataToTable(string tableName, Dictionary<string, object> fieldValueDic)
        {
            int tryCount = 0;

            // No index lookup is needed. The insert opens the whole table, and the retry counter
            // starts at 0 as in the other write methods.
            InsertDataToTable(tableName, fieldValueDic, ref tryCount);
        }

        private void InsertDataToTable(string tableName, Dictionary<string, object> fieldValueDic, ref int tryCount)
        {
            if (tableName == null || string.IsNullOrEmpty(tableName))
            {
                throw new Exception("需要指定插入数据的数据库名称");
            }
            tableName = tableName.Trim();

            bool bRedo = false;

            SqlCeCommand oleCmd = null;

            try
            {
                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(CommandType.TableDirect, tableName);

                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                // The updatable result set over the whole table is used only to create and insert
                // one record. No row is read or changed.
                using (SqlCeResultSet rs = oleCmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    SqlCeUpdatableRecord rec = rs.CreateRecord();

                    this.PrepareUpdateRecordValues(rec, fieldValueDic);

                    rs.Insert(rec);

                    rs.Close();
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);
                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    InsertDataToTable(tableName, fieldValueDic, ref tryCount);
                }
            }
        }

        /// <summary>
        /// Copies each dictionary entry into the record by column name, as given. OperateParamValue
        /// turns null into DBNull and DateTime into text.
        /// </summary>
        private void PrepareUpdateRecordValues(SqlCeUpdatableRecord rec, Dictionary<string, object> fieldValueDic)
        {
            foreach (KeyValuePair<string, object> kv in fieldValueDic)
            {
                rec[kv.Key] = this.OperateParamValue(kv.Value);
            }
        }
        #endregion
        #region 查询数据表内容

        /// <summary>
        /// 根据主键值获取特定表对应该主键值得记录数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyValue">主键值</param>
        /// <returns></returns>
        public DataTable GetDataTableByKey(string tableName, object keyValue)
        {
            // Reads the row whose primary key equals keyValue, using the primary-key index and an
            // exact-match range.
            string indexName = this.GetIndexeOfPrimaryKey(tableName);

            object[] startData = { keyValue };

            // Page 0 with size 1 gives startRowIndex 1 × (0 − 1) = −1 and endRowIndex −1 + 1 − 1 =
            // −1. The first row read is kept and the loop stops at once, so at most one row
            // returns.
            return this.GetDataTableFromTable(tableName, indexName, DbRangeOptions.Match, startData, null, 0, 1);
        }

        /// <summary>
        /// 从表中获取数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="indexName">索引名称</param>
        /// <param name="startData">起始数据</param>
        /// <param name="endData">结束数据</param>
        /// <returns></returns>
        public DataTable GetDataTableFromTable(string tableName, string indexName, object[] startData, object[] endData)
        {
            int tryCount = 0;

            // The default range with page 1 and size Int32.MaxValue returns every row between
            // startData and endData.
            return this.GetDataTableFromTable(tableName, indexName, DbRangeOptions.Default, startData, endData, 1, Int32.MaxValue, ref tryCount);
        }

        /// <summary>
        /// 从表中获取信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="indexName">索引名</param>
        /// <param name="startData">起始数据</param>
        /// <param name="endData">截止数据</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTableFromTable(string tableName, string indexName, object[] startData, object[] endData, Int64 pageIndex, Int64 pageSize)
        {
            int tryCount = 0;

            return this.GetDataTableFromTable(tableName, indexName, DbRangeOptions.Default, startData, endData, pageIndex, pageSize, ref tryCount);
        }

        /// <summary>
        /// 从表中获取信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="indexName">索引名</param>
        /// <param name="dbRangeOptions">查询关系类型</param>
        /// <param name="startData">起始数据</param>
        /// <param name="endData">截止数据</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        public DataTable GetDataTableFromTable(string tableName, string indexName, DbRangeOptions dbRangeOptions, object[] startData, object[] endData, Int64 pageIndex, Int64 pageSize)
        {
            int tryCount = 0;

            return this.GetDataTableFromTable(tableName, indexName, dbRangeOptions, startData, endData, pageIndex, pageSize, ref tryCount);
        }

        /// <summary>
        /// 从表中获取信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="indexName">索引名</param>
        /// <param name="dbRangeOptions">查询关系类型</param>
        /// <param name="startData">起始数据</param>
        /// <param name="endData">截止数据</param>
        /// <param name="pageIndex">页号(从1开始编号)</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="tryCount">尝试次数</param>
        /// <returns></returns>
        private DataTable GetDataTableFromTable(string tableName, string indexName, DbRangeOptions dbRangeOptions, object[] startData, object[] endData, Int64 pageIndex, Int64 pageSize, ref int tryCount)
        {
            // Reads a table directly (CommandType.TableDirect), optionally narrowed to an index
            // range, and pages on the client exactly like GetDataTable: same row arithmetic, same
            // buffering, same four-attempt retry.
            if (tableName == null || string.IsNullOrEmpty(tableName))
            {
                throw new Exception("需要指定查询数据的数据库名称");
            }
            tableName = tableName.Trim();

            DataTable result = new DataTable();

            bool bRedo = false;

            Int64 startRowIndex = 0;
            Int64 endRowIndex = 0;
            Int64 rowIndex = 0;
            DataRow dr = null;

            SqlCeCommand oleCmd = null;

            try
            {
                // Same paging arithmetic as GetDataTable. For example, page 2 with size 50 skips
                // 50 rows and keeps rows 51 to 100.
                startRowIndex = pageSize * (pageIndex - 1);
                endRowIndex = startRowIndex + pageSize - 1;

                if (!this.useTrans)
                {
                    OpenConnection();
                }

                oleCmd = this.oleConn.CreateCommand(CommandType.TableDirect, tableName);

                if (this.useTrans)
                {
                    oleCmd.Transaction = this.oleTrans;
                }

                // Without an index name no range is set. dbRangeOptions, startData and endData are
                // then ignored and the whole table is read.
                if (!string.IsNullOrEmpty(indexName))
                {
                    oleCmd.IndexName = indexName;
                    oleCmd.SetRange(dbRangeOptions, startData, endData);
                }

                IList<object[]> listResult = new List<object[]>();
                object[] arrayData = null;
                int count = 0;
                using (SqlCeDataReader oleDr = oleCmd.ExecuteReader())
                {
                    count = oleDr.FieldCount;

                    for (int i = 0; i < count; i++)
                    {
                        result.Columns.Add(oleDr.GetName(i), oleDr.GetFieldType(i));
                    }

                    // With an index, rows are read only if the seek succeeds. Reading starts from
                    // the first row of the range, and if the seek fails the table comes back with
                    // columns and no rows.
                    if (string.IsNullOrEmpty(indexName) || oleDr.Seek(DbSeekOptions.FirstEqual))
                    {
                        while (oleDr.Read())
                        {
                            rowIndex++;
                            if (rowIndex > startRowIndex)
                            {
                                arrayData = new object[count];
                                oleDr.GetValues(arrayData);
                                listResult.Add(arrayData);
                            }

                            if (rowIndex > endRowIndex)
                            {
                                break;
                            }
                        }
                    }
                    oleDr.Close();
                }

                // As in GetDataTable, rows are copied into the DataTable only after the reader is
                // closed.
                for (int i = 0; i < listResult.Count; i++)
                {
                    arrayData = listResult[i];

                    dr = result.NewRow();

                    for (int j = 0; j < count; j++)
                    {
                        dr[j] = arrayData[j];
                    }

                    result.Rows.Add(dr);
                }
            }
            catch (SqlCeLockTimeoutException lte)
            {
                if (tryCount < 3)
                {
                    bRedo = true;
                }
                else
                {
                    bRedo = false;

                    Log.WriteLog(lte);

                    throw new Exception("操作数据库超时，请重试");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oleCmd != null)
                {
                    oleCmd = null;
                }

                if (!this.useTrans)
                {
                    CloseConnection();
                }

                if (bRedo)
                {
                    tryCount++;

                    // A retry reruns the read with identical range and paging arguments, and the
                    // shared counter decides when to stop.
                    result = this.GetDataTableFromTable(tableName, indexName, dbRangeOptions, startData, endData, pageIndex, pageSize, ref tryCount);
                }
            }

            return result;
        }
        #endregion
        #endregion
    }
}
