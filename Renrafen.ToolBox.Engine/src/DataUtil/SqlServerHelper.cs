/*
 * Runs SQL Server commands and queries for the IDbHelper contract and caches the database schema.
 * Each command first chooses its connection. Outside a transaction, OpenConnection opens or
 * recreates the single SqlConnection and the finally block closes and nulls it afterwards. Inside
 * a transaction, every command reuses the open connection and the SqlTransaction until Commit or
 * Rollback releases them. Caller DbParameters are copied into new SqlParameters before execution,
 * and output values are copied back afterwards. Table, view, column and primary-key metadata live
 * in static collections that every instance shares; they are filled on first use and rebuilt by
 * ReloadDbSchema.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// 类离：SQLServer数据库操作助手类
    /// 功能：SQLServer数据库的各种常用操作的实现
    /// </summary>
    internal class SqlServerHelper : IDbHelper
    {
        //数据库连接对象
        private SqlConnection oleConn;
        //数据库事务对象
        private SqlTransaction oleTrans;
        //数据库连接字符串对象
        private string connString;
        //是否已释放资源的标识
        private bool disposed;
        //是否被占用的标识
        private bool isBusying;
        //用于判断是否通过事务操作的标识
        private bool useTrans;
        //判断开启事务的计数
        private int beginNum;
        /// <summary>
        /// 数据库类型：SQLSERVER
        /// </summary>
        public DbTypeEnum DataBaseType
        {
            // Returned unchanged whatever connection string the instance was built with.
            get { return DbTypeEnum.SqlServer; }
        }

        #region 构造函数

        /// <summary>
        /// 无参数的构造函数
        /// </summary>
        public SqlServerHelper()
        {
            // Reads the connection string from AppConfig.SqlServer_Conn; the SqlConnection is only
            // constructed here, and the first command opens it through OpenConnection.
            string strConn = AppConfig.SqlServer_Conn;
            this.oleConn = new SqlConnection(strConn);
            this.oleTrans = null;
            this.connString = strConn;
            this.useTrans = false;
            // The helper reports itself busy from construction until a non-transactional command,
            // Commit or Rollback releases the connection.
            this.isBusying = true;
            this.disposed = false;
        }

        /// <summary>
        /// 构造函数：需要传入连接字符串 
        /// </summary>
        /// <param name="connString">数据连接串</param>
        public SqlServerHelper(string connString)
        {
            // A null, empty or whitespace-only argument falls back to AppConfig.SqlServer_Conn, so
            // a blank string behaves like the parameterless constructor.
            if (connString == null || connString.Trim().Length <= 0)
            {
                connString = AppConfig.SqlServer_Conn;
            }
            this.oleConn = new SqlConnection(connString);
            this.oleTrans = null;
            // The string is kept because CloseConnection nulls oleConn and OpenConnection later
            // rebuilds the connection from it.
            this.connString = connString;
            this.useTrans = false;
            this.isBusying = true;
            this.disposed = false;
        }

        /// <summary>
        /// Ensures oleConn is open before a command runs. An existing connection object is opened
        /// only if its state is not Open. A null one, left by CloseConnection, Commit, Rollback or
        /// Dispose, is rebuilt from connString, opened, and marks the helper busy again.
        /// </summary>
        private void OpenConnection()
        {
            //打开连接对象
            if (this.oleConn != null)
            {
                if (!this.oleConn.State.Equals(System.Data.ConnectionState.Open))
                {
                    this.oleConn.Open();
                }
            }
            else
            {
                this.oleConn = new SqlConnection(this.connString);
                this.oleConn.Open();
                this.isBusying = true;
            }
        }

        /// <summary>
        /// Ends a non-transactional command by closing, disposing and nulling the connection, so
        /// the next command goes through the rebuild branch of OpenConnection. Callers check
        /// useTrans before calling it, because it would tear down the connection an open
        /// transaction runs on.
        /// </summary>
        private void CloseConnection()
        {
            this.oleConn.Close();
            this.oleConn.Dispose();
            this.isBusying = false;
            this.oleConn = null;
        }

        /// <summary>
        /// Passing true lets Dispose(bool) release the connection and drop the transaction
        /// reference.
        /// </summary>
        public void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收机制（GC）不再调用终结器（Finalize方法）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases state only when disposing is true and the object is not yet disposed; the
        /// transaction is dereferenced here, not disposed. The disposed flag is set afterwards in
        /// every case, so later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                //如果disposing为true 说明 程序显示的调用了Dispose（）方法
                //那么托管和非托管资源都会被释放
                if (disposing)
                {
                    if (this.oleConn != null)
                    {
                        this.oleConn.Dispose();
                        this.oleConn = null;
                    }
                    this.oleTrans = null;
                }
            }
            this.disposed = true;
        }

        #endregion

        #region IDbHelper 成员

        public int GetLastInsertId(string tableName, string idFieldName)
        {
            object objId = this.ExecuteScalar("SELECT @@IDENTITY");
            return DataConvert.ToInt(objId);
        }

        private System.Data.DataTable GetColumnsDescription()
        {
            DataTable dtResult = new DataTable();
            try
            {
                //判断数据库版本
                string strVersion = DataConvert.ToString(ExecuteScalar("select @@version"));
                string strSql = null;
                // Anything other than the two matched version strings takes the last branch.
                if (strVersion.IndexOf("Microsoft SQL Server  2000") >= 0)
                {
                    strSql = @"select object_name(c.[id]) as tablename,c.[name] as columnname,d.[value] as columndesc
                            from syscolumns c  left join sysproperties d  
                            on (c.id = d.id and c.colid = d.smallid)   
                            where d.[value] is not null";
                    dtResult = this.GetDataTable(strSql);
                }
                else if (strVersion.IndexOf("Microsoft SQL Server 2005") >= 0)
                {
                    strSql = @"select object_name(c.[id]) as tablename,c.[name] as columnname,e.[value] as columndesc from syscolumns c 
                            left join sys.extended_properties e on c.id=e.major_id and c.colid=e.minor_id
                            where e.[value] is not null";
                    dtResult = this.GetDataTable(strSql);
                }
                else
                {
                    //默认按照SQL SERVER 2005以上版本来处理
                    strSql = @"select object_name(c.[id]) as tablename,c.[name] as columnname,e.[value] as columndesc from syscolumns c 
                            left join sys.extended_properties e on c.id=e.major_id and c.colid=e.minor_id
                            where e.[value] is not null";
                    dtResult = this.GetDataTable(strSql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return dtResult;
        }

        /// <summary>
        /// Builds one row per column of every user table (xtype U) and view (xtype V), ordered by
        /// table name. Each row carries the type name, length, nullability, identity flag and
        /// default text. ispk is 1 when an object of xtype PK is named after one of the table's
        /// indexes whose keys include this column, and 0 otherwise; GetColumnsIntenal turns these
        /// 0/1 values into booleans.
        /// </summary>
        private string GetColumnsSql()
        {
            return @"select object_name(c.[id]) as tablename,
                    c.[name] as columnname,t.[name] as typename,c.[length],c.[isnullable],
                    COLUMNPROPERTY(c.id,c.name,'IsIdentity') as isIdentity,
                    (case when (
	                    SELECT count(*)
	                    FROM sysobjects
	                    WHERE (name in
		                    (SELECT name
			                    FROM sysindexes
			                    WHERE (id = c.id) AND (indid in
				                    (SELECT indid
					                    FROM sysindexkeys
					                    WHERE (id = c.id) AND (colid in
						                    (SELECT colid
							                    FROM syscolumns a
							                    WHERE (id = c.id) AND (name = a.name) and a.name=c.name )))))) AND (xtype = 'PK'))>0
                    then 1 else 0 end) as ispk,
                    e.[text] as defaultValue
                    from syscolumns c 
                    inner join systypes t on c.xusertype=t.xusertype 
                    inner join sysobjects o on c.[id]=o.[id]
                    left join syscomments e on c.[cdefault]=e.[id]
                    where o.xtype='U' or o.xtype='V' order by tablename asc";
        }

        /// <summary>
        /// Fills the shared tableColumns cache from GetColumnsSql. Each row becomes a Field
        /// appended to the list stored under the trimmed, lower-case table name, and a new list is
        /// created on a table's first column. GetColumns calls this under the tableColumns lock,
        /// and only while the cache is empty.
        /// </summary>
        private void GetColumnsIntenal()
        {
            string strSql = this.GetColumnsSql();
            DataTable dtTabCols = this.GetDataTable(strSql);
            // An empty column result ends here and leaves the cache empty, so a later GetColumns
            // call queries again.
            if (dtTabCols == null || dtTabCols.Rows.Count <= 0) return;
            // Descriptions are fetched once as a whole table and searched per column below, rather
            // than queried column by column.
            DataTable dtColDesc = this.GetColumnsDescription();
            string strTableName = null;
            IList<Field> listField = null;
            Field queryField = null;
            DataRow[] arrDrs = null;

            foreach (DataRow dr in dtTabCols.Rows)
            {

                //获取表名称
                strTableName = dr["tablename"].ToString().Trim().ToLower();
                // A table's list is found by key, so the grouping does not depend on rows arriving
                // in table order.
                if (tableColumns.ContainsKey(strTableName))
                {
                    listField = (IList<Field>)tableColumns[strTableName];
                }
                else
                {
                    listField = new List<Field>();
                    tableColumns.Add(strTableName, listField);
                }

                queryField = new Field();
                //判断字段是否自动增加
                queryField.AutoIncrease = DataConvert.StrToBool(dr["isIdentity"].ToString());
                //字段名称
                queryField.FieldName = dr["columnname"].ToString().ToLower().Trim();
                //字段类型
                queryField.FieldType = this.GetDataType(dr["typename"].ToString());
                // The raw type name is kept beside the mapped DbType because several names, such
                // as money, numeric and decimal, map to the same DbType.
                queryField.FieldTypeString = dr["typename"].ToString();
                //字段默认值
                queryField.DefaultValue = this.GetDefaultValue(dr["defaultValue"]);
                // HasDefault follows GetDefaultValue: a column without a default in syscomments
                // yields null and therefore false.
                if (queryField.DefaultValue == null)
                {
                    queryField.HasDefault = false;
                }
                else
                {
                    queryField.HasDefault = true;
                }
                //字段是否为主键
                queryField.IsKey = DataConvert.StrToBool(dr["ispk"].ToString());
                //字段是否可为空
                queryField.Is_Nullable = DataConvert.StrToBool(dr["isnullable"].ToString());

                // With no descriptions at all, including when GetColumnsDescription failed, every
                // field gets an empty description and the per-column filter is skipped.
                if (dtColDesc.Rows.Count <= 0)
                {
                    queryField.FieldDesc = "";
                }
                else
                {
                    //字段描述
                    arrDrs = dtColDesc.Select("tablename='" + strTableName + "' and columnname='" + queryField.FieldName + "'");
                    // The filter matches on table and column name. Only the first matching row
                    // supplies the description, and no match gives an empty string.
                    if (arrDrs.Length <= 0)
                    {
                        queryField.FieldDesc = "";
                    }
                    else
                    {
                        queryField.FieldDesc = DataConvert.ToString(arrDrs[0]["columndesc"]);
                    }
                }
                listField.Add(queryField);
            }
        }

        /// <summary>
        /// Strips the parentheses SQL Server stores around default definitions. "((0))" becomes "0"
        /// by dropping two characters at each end. "(N'abc')" becomes "abc" by dropping three
        /// characters at the start and two at the end. "(getdate())" becomes the current DateTime,
        /// and any other text is returned unchanged. Null or DBNull means no default and returns
        /// null.
        /// </summary>
        private object GetDefaultValue(object defaultVal)
        {
            if (defaultVal == null || defaultVal.Equals(DBNull.Value)) return null;
            string strDef = defaultVal.ToString();
            if (strDef.StartsWith("((") && strDef.EndsWith("))"))
            {
                return strDef.Substring(2, strDef.Length - 4);
            }
            if (strDef.StartsWith("(N'") && strDef.EndsWith("')"))
            {
                return strDef.Substring(3, strDef.Length - 5);
            }
            // getdate() is evaluated here, once, when the schema cache is built, so the stored
            // default is that moment rather than the insert time.
            if (strDef == "(getdate())") return DateTime.Now;
            return strDef;
        }

        /// <summary>
        /// Maps a systypes name to DbType by exact, case-sensitive match. Every unlisted name, such
        /// as varchar, nvarchar, char or text, falls to DbType.String.
        /// </summary>
        private DbType GetDataType(string dataType)
        {
            switch (dataType)
            {
                case "bigint": return DbType.Int64;
                case "binary": return DbType.Binary;
                case "bit": return DbType.Boolean;
                case "datetime": return DbType.DateTime;
                case "decimal": return DbType.Decimal;
                case "float": return DbType.Double;
                case "image": return DbType.Binary;
                case "int": return DbType.Int32;
                case "money": return DbType.Decimal;
                case "numeric": return DbType.Decimal;
                case "real": return DbType.Single;
                case "smalldatetime": return DbType.DateTime;
                case "smallint": return DbType.Int16;
                case "smallmoney": return DbType.Decimal;
                case "sql_variant": return DbType.Object;
                case "timestamp": return DbType.Binary;
                case "tinyint": return DbType.Byte;
                case "varbinary": return DbType.Binary;
                default: return DbType.String;
            }
        }

        /// <summary>
        /// Loads column metadata while tableColumns is empty. Locking on the Hashtable itself makes
        /// concurrent first callers wait for one load instead of each running the query.
        /// </summary>
        private void GetColumns()
        {
            lock (tableColumns)
            {
                if (tableColumns.Count <= 0)
                {
                    this.GetColumnsIntenal();
                }
            }
        }

        /// <summary>
        /// Returns the Clone() of each cached Field for the table or view, in query order, rather
        /// than the cached instances. Gives null for a blank name or a name not in the cache; the
        /// name is matched after trimming and lower-casing.
        /// </summary>
        public IList<Field> GetFields(string tableName)
        {
            if (tableName == null || tableName.Trim().Length <= 0) return null;
            this.GetColumns();
            tableName = tableName.Trim().ToLower();
            if (!tableColumns.ContainsKey(tableName)) return null;
            IList<Field> listFields = new List<Field>();
            IList<Field> listColumns = (IList<Field>)tableColumns[tableName];
            foreach (Field fc in listColumns)
            {
                listFields.Add(fc.Clone());
            }
            return listFields;
        }

        /// <summary>
        /// Finds one column by trimmed, lower-cased table and column names and returns its Clone().
        /// Gives null when either name is blank, the table is not cached, or no field matches.
        /// </summary>
        public Field GetField(string tableName, string columnName)
        {
            if (tableName == null || tableName.Trim().Length <= 0 || columnName == null || columnName.Trim().Length <= 0)
            {
                return null;
            }
            this.GetColumns();
            tableName = tableName.Trim().ToLower();
            if (!tableColumns.ContainsKey(tableName)) return null;
            columnName = columnName.ToLower().Trim();
            IList<Field> listColumns = (IList<Field>)tableColumns[tableName];
            foreach (Field fc in listColumns)
            {
                if (fc.FieldName == columnName) return fc.Clone();
            }
            return null;
        }

        /// <summary>
        /// Compares against the cached user-table names after trimming and lower-casing both sides;
        /// views are not considered. A blank name returns false without loading the cache.
        /// </summary>
        public bool IfExistTable(string tableName)
        {
            if (tableName == null || tableName.Trim().Length <= 0) return false;
            this.GetTablesAndViews();
            foreach (string item in tables)
            {
                if (item.ToLower().Trim() == tableName.ToLower().Trim()) return true;
            }
            return false;
        }

        /// <summary>
        /// Same lookup as IfExistTable, but over the cached view names only.
        /// </summary>
        public bool IfExistView(string viewName)
        {
            if (viewName == null || viewName.Trim().Length <= 0) return false;
            this.GetTablesAndViews();
            foreach (string item in views)
            {
                if (item.ToLower().Trim() == viewName.ToLower().Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the shared tables and views lists from sysobjects the first time either is needed,
        /// then loads column metadata while still holding lockObj. A database with no tables and no
        /// views leaves both lists empty, so every later call queries sysobjects again.
        /// </summary>
        private void GetTablesAndViews()
        {
            // The first check is also made under the lock, so it never sees lists that another
            // thread is still filling; the check repeated inside the second lock stops two threads
            // from both filling the lists.
            lock (SqlServerHelper.lockObj)
            {
                if (views.Count > 0 || tables.Count > 0) return;
            }

            lock (SqlServerHelper.lockObj)
            {
                if (views.Count > 0 || tables.Count > 0) return;
                string sql = "select [name],[xtype] from sysobjects where xtype='U' or xtype='V' order by name asc";
                DataTable dtTable = this.GetDataTable(sql);
                foreach (DataRow dr in dtTable.Rows)
                {
                    if (dr["xtype"].ToString().ToUpper().Trim() == "V")
                    {
                        views.Add(dr["name"].ToString());
                    }
                    else if (dr["xtype"].ToString().ToUpper().Trim() == "U")
                    {
                        tables.Add(dr["name"].ToString());
                    }
                }
                // Columns are loaded in the same pass, so a first IfExistTable or IfExistView call
                // also fills the cache that GetFields and GetField read.
                this.GetColumns();
            }
        }

        /// <summary>
        /// Clears every shared schema cache and reloads tables, views and columns. The caches are
        /// static, so the reload affects every SqlServerHelper instance. The primary-key cache
        /// refills lazily on the next GetPrimaryKeys call.
        /// </summary>
        public void ReloadDbSchema()
        {
            tables.Clear();
            views.Clear();
            tableColumns.Clear();
            tablePrimaryKeys.Clear();
            tableForeign_Keys.Clear();
            this.GetTablesAndViews();
            // GetTablesAndViews already loads columns, so this call queries again only if that
            // pass left tableColumns empty.
            this.GetColumns();
        }

        /// <summary>
        /// Returns the lower-case names of a table's or view's key columns, taken from the cached
        /// Field.IsKey flags and cached per table in tablePrimaryKeys. A blank or unknown name
        /// gives a new empty list. Otherwise the cached list instance itself is returned, unlike
        /// GetFields, which returns Clone() results.
        /// </summary>
        public System.Collections.Generic.IList<string> GetPrimaryKeys(string tableName)
        {
            IList<string> listPrimaryKey = new List<string>();
            if (tableName == null || tableName.Trim().Length <= 0) return listPrimaryKey;
            tableName = tableName.Trim().ToLower();
            // The existence check loads tables, views and columns, so tableColumns holds the name
            // before it is read below.
            if (!this.IfExistTable(tableName) && !this.IfExistView(tableName)) return listPrimaryKey;
            if (tablePrimaryKeys.ContainsKey(tableName))
            {
                listPrimaryKey = (IList<string>)tablePrimaryKeys[tableName];
            }
            else
            {
                // The key is checked again under the lock so that two callers racing on the same
                // table add its list only once; Hashtable.Add would throw on a duplicate key.
                lock (tablePrimaryKeys)
                {
                    if (!tablePrimaryKeys.ContainsKey(tableName))
                    {
                        this.GetColumns();
                        IList<Field> listFields = (IList<Field>)tableColumns[tableName];
                        foreach (Field fc in listFields)
                        {
                            if (fc.IsKey)
                            {
                                listPrimaryKey.Add(fc.FieldName);
                            }
                        }
                        tablePrimaryKeys.Add(tableName, listPrimaryKey);
                    }
                }
            }
            return listPrimaryKey;
        }

        /// <summary>
        /// True after construction and whenever OpenConnection rebuilds the connection; false after
        /// CloseConnection, Commit or Rollback releases it. Callers may also set it directly.
        /// </summary>
        public bool IsBusying
        {
            get
            {
                return this.isBusying;
            }
            set
            {
                this.isBusying = value;
            }
        }

        /// <summary>
        /// The shorter ExecuteNonQuery, ExecuteScalar and GetDataTable overloads fill in
        /// CommandType.Text and a null parameter list, so each family has one full implementation.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            return this.ExecuteNonQuery(sql, System.Data.CommandType.Text);
        }

        public int ExecuteNonQuery(string sql, System.Data.CommandType cmdType)
        {
            return this.ExecuteNonQuery(sql, cmdType, null);
        }

        public int ExecuteNonQuery(string sql, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            return this.ExecuteNonQuery(sql, System.Data.CommandType.Text, listParameter);
        }

        /// <summary>
        /// Runs a non-query and returns the affected-row count SqlCommand reports. Outside a
        /// transaction, the connection is opened for this call and closed and nulled in finally,
        /// even on failure. Inside one, the shared connection and SqlTransaction are attached and
        /// left open. Output values reach the caller's parameters only after a successful
        /// execution.
        /// </summary>
        public int ExecuteNonQuery(string sql, System.Data.CommandType cmdType, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            int rowsEffect = 0;
            SqlCommand oleCmd = null;
            try
            {
                oleCmd = new SqlCommand();
                if (this.useTrans == false)
                {
                    this.OpenConnection();
                    oleCmd.Connection = this.oleConn;
                }
                else
                {
                    oleCmd.Connection = this.oleConn;
                    oleCmd.Transaction = this.oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                //设置超时时间为2分钟
                oleCmd.CommandTimeout = 120;

                // Parameters are added after CommandText and CommandType are set;
                // OperateParameters must run after execution to read the output values.
                this.PrepareParameters(oleCmd, listParameter);
                rowsEffect = oleCmd.ExecuteNonQuery();
                this.OperateParameters(oleCmd, listParameter);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only a non-transactional call closes the connection, because inside a
                // transaction the connection belongs to Commit or Rollback.
                if (this.useTrans == false)
                {
                    this.CloseConnection();
                }
                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                    oleCmd = null;
                }
            }
            return rowsEffect;
        }

        public object ExecuteScalar(string sql)
        {
            return this.ExecuteScalar(sql, System.Data.CommandType.Text);
        }

        public object ExecuteScalar(string sql, System.Data.CommandType cmdType)
        {
            return this.ExecuteScalar(sql, cmdType, null);
        }

        public object ExecuteScalar(string sql, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            return this.ExecuteScalar(sql, System.Data.CommandType.Text, listParameter);
        }

        /// <summary>
        /// Same connection handling as ExecuteNonQuery. Returns the first column of the first row,
        /// or null when the query returns no rows.
        /// </summary>
        public object ExecuteScalar(string sql, System.Data.CommandType cmdType, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            object result = null;
            SqlCommand oleCmd = null;
            try
            {
                oleCmd = new SqlCommand();
                if (this.useTrans == false)
                {
                    this.OpenConnection();
                    oleCmd.Connection = this.oleConn;
                }
                else
                {
                    oleCmd.Connection = this.oleConn;
                    oleCmd.Transaction = this.oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                //设置超时时间为2分钟
                oleCmd.CommandTimeout = 120;

                this.PrepareParameters(oleCmd, listParameter);
                result = oleCmd.ExecuteScalar();
                this.OperateParameters(oleCmd, listParameter);
            }
            catch (System.InvalidOperationException ex)
            {
                throw ex;
            }
            catch (NullReferenceException ex)
            {
                throw ex;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this.useTrans == false)
                {
                    this.CloseConnection();
                }
                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                    oleCmd = null;
                }
            }
            return result;
        }

        public System.Data.DataTable GetDataTable(string sql)
        {
            return this.GetDataTable(sql, System.Data.CommandType.Text);
        }

        public System.Data.DataTable GetDataTable(string sql, System.Data.CommandType cmdType)
        {
            return this.GetDataTable(sql, cmdType, null);
        }

        public System.Data.DataTable GetDataTable(string sql, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            return this.GetDataTable(sql, System.Data.CommandType.Text, listParameter);
        }

        /// <summary>
        /// Fills a new DataTable with the whole result through SqlDataAdapter. No CommandTimeout is
        /// set here, so SqlCommand's default applies instead of the 120 seconds used by the other
        /// methods.
        /// </summary>
        public System.Data.DataTable GetDataTable(string sql, System.Data.CommandType cmdType, System.Collections.Generic.IList<DbParameter> listParameter)
        {
            DataTable dtResult = new DataTable();
            SqlDataAdapter oleAda = null;
            SqlCommand oleCmd = null;
            try
            {
                oleCmd = new SqlCommand();
                if (this.useTrans == false)
                {
                    this.OpenConnection();
                    oleCmd.Connection = this.oleConn;
                }
                else
                {
                    oleCmd.Connection = this.oleConn;
                    oleCmd.Transaction = this.oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                this.PrepareParameters(oleCmd, listParameter);
                oleAda = new SqlDataAdapter();
                oleAda.SelectCommand = oleCmd;
                // The connection is already open, so Fill leaves it open and the finally block
                // decides whether to close it.
                oleAda.Fill(dtResult);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this.useTrans == false)
                {
                    this.CloseConnection();
                }
                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                    oleCmd = null;
                }
                if (oleAda != null)
                {
                    oleAda.Dispose();
                    oleAda = null;
                }
            }
            return dtResult;
        }

        public System.Data.DataTable GetDataTable(string sql, long pageIndex, long pageSize)
        {
            return this.GetDataTable(sql, System.Data.CommandType.Text, pageIndex, pageSize);
        }

        public System.Data.DataTable GetDataTable(string sql, System.Data.CommandType cmdType, long pageIndex, long pageSize)
        {
            return this.GetDataTable(sql, cmdType, null, pageIndex, pageSize);
        }

        public System.Data.DataTable GetDataTable(string sql, System.Collections.Generic.IList<DbParameter> listParameter, long pageIndex, long pageSize)
        {
            return this.GetDataTable(sql, System.Data.CommandType.Text, listParameter, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns one page of rows, with pages numbered from 1. OperateQuerySql first caps the SQL
        /// with TOP pageSize*pageIndex; rows are then read through a SqlDataReader, and only those
        /// after the first pageSize*(pageIndex-1) are copied. For pageIndex 3 and pageSize 10, this
        /// gives TOP 30, curStart 20 and curEnd 29: rows 21 to 30 are copied and the loop breaks
        /// after row 30.
        /// </summary>
        public System.Data.DataTable GetDataTable(string sql, System.Data.CommandType cmdType, System.Collections.Generic.IList<DbParameter> listParameter, long pageIndex, long pageSize)
        {
            //需要返回的table
            DataTable dtTable = new DataTable();
            //当前页显示的开始记录号和结束记录号
            long curStart, curEnd;
            long rowCount = 0;
            long i = 0;
            DataRow dataRow = null;
            SqlDataReader oleTable = null;
            SqlCommand oleCmd = null;
            try
            {
                // A null or blank query returns the empty table without running a command, but the
                // finally block still runs and closes any connection held outside a transaction.
                if (sql == null || sql.Trim().Length <= 0) return dtTable;
                sql = this.OperateQuerySql(sql, pageIndex, pageSize);
                //获取开始记录号
                curStart = pageSize * (pageIndex - 1);
                //获取结束记录号
                curEnd = curStart + pageSize - 1;

                oleCmd = new SqlCommand();
                if (this.useTrans == false)
                {
                    this.OpenConnection();
                    oleCmd.Connection = this.oleConn;
                }
                else
                {
                    oleCmd.Connection = this.oleConn;
                    oleCmd.Transaction = this.oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                //设置超时时间为2分钟
                oleCmd.CommandTimeout = 120;

                this.PrepareParameters(oleCmd, listParameter);
                oleTable = oleCmd.ExecuteReader();
                // Columns come from the reader's names and field types before any row is read, so
                // a page past the end still returns a table with the right columns and no rows.
                for (i = 0; i < oleTable.FieldCount; i++)
                {
                    dtTable.Columns.Add(oleTable.GetName((int)i), oleTable.GetFieldType((int)i));
                }
                while (oleTable.Read())
                {
                    rowCount++;
                    // Rows up to curStart are read and discarded.
                    if (rowCount > curStart)
                    {
                        dataRow = dtTable.NewRow();
                        for (i = 0; i < dtTable.Columns.Count; i++)
                        {
                            dataRow[(int)i] = oleTable.GetValue((int)i);
                        }
                        dtTable.Rows.Add(dataRow);
                    }
                    if (rowCount > curEnd)
                    {
                        break;
                    }
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader is closed before CloseConnection disposes the connection it reads
                // from.
                if (oleTable != null)
                {
                    oleTable.Close();
                    oleTable.Dispose();
                    oleTable = null;
                }
                // The null check matters when a blank query returned early after an earlier
                // command had already nulled the connection, since CloseConnection calls Close on
                // oleConn directly.
                if (this.useTrans == false && this.oleConn != null)
                {
                    this.CloseConnection();
                }
                if (oleCmd != null)
                {
                    oleCmd.Dispose();
                    oleCmd = null;
                }
            }
            return dtTable;
        }

        /// <summary>
        /// Copies output, input-output and return values back into the caller's DbParameter
        /// objects, matched by ParameterName. This is needed because PrepareParameters sends new
        /// SqlParameter objects, so the command never fills the caller's objects.
        /// </summary>
        private void OperateParameters(SqlCommand oleCmd, IList<DbParameter> listParameter)
        {
            if (listParameter == null) return;
            foreach (DbParameter item in listParameter)
            {
                if (item.Direction != ParameterDirection.Input)
                {
                    item.Value = oleCmd.Parameters[item.ParameterName].Value;
                }
            }
        }

        /// <summary>
        /// Builds a SqlParameter for each caller DbParameter, copying name, direction and value.
        /// The SqlDbType comes from Converter.GetSqlDbParameterType given DbType and SourceColumn,
        /// and because it is assigned after DbType, it decides the type sent. Every parameter is
        /// marked nullable.
        /// </summary>
        private void PrepareParameters(SqlCommand oleCmd, IList<DbParameter> listParameter)
        {
            if (oleCmd == null || listParameter == null) return;
            SqlParameter sqlParam = null;
            foreach (DbParameter item in listParameter)
            {
                sqlParam = new SqlParameter();
                sqlParam.DbType = item.DbType;
                sqlParam.Direction = item.Direction;
                sqlParam.IsNullable = true;
                sqlParam.SqlDbType = Converter.GetSqlDbParameterType(item.DbType, item.SourceColumn);
                sqlParam.ParameterName = item.ParameterName;

                sqlParam.Value = this.OperateParamValue(item.Value);
                oleCmd.Parameters.Add(sqlParam);
            }
        }

        /// <summary>
        /// Turns null into DBNull.Value, which ADO.NET needs to send SQL NULL. A DateTime becomes a
        /// yyyy-MM-dd HH:mm:ss string, which drops fractional seconds; any other value passes
        /// through unchanged.
        /// </summary>
        private object OperateParamValue(object paramValue)
        {
            if (paramValue == null) return DBNull.Value;
            if (paramValue.GetType().Equals(typeof(System.DateTime)))
            {
                return ((DateTime)paramValue).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return paramValue;
        }

        /// <summary>
        /// Inserts TOP pageSize*pageIndex after SELECT or SELECT DISTINCT, compared
        /// case-insensitively on the trimmed text. A query that already has TOP after those
        /// keywords, or that does not begin with SELECT, is returned unchanged apart from trimming.
        /// For example, "SELECT DISTINCT name FROM t" with pageIndex 2 and pageSize 5 becomes
        /// "select distinct top 10 name FROM t".
        /// </summary>
        private string OperateQuerySql(string sql, long pageIndex, long pageSize)
        {
            long curEnd = pageSize * pageIndex;
            string remainSql = "";
            sql = sql.Trim();
            if (sql.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                remainSql = sql.Substring("select".Length).Trim();
                if (remainSql.IndexOf("distinct", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    remainSql = remainSql.Substring("distinct".Length).Trim();
                    if (remainSql.IndexOf("top", StringComparison.CurrentCultureIgnoreCase) != 0)
                    {
                        sql = "select distinct top " + curEnd.ToString() + " " + remainSql;
                    }
                }
                else if (remainSql.IndexOf("top", StringComparison.CurrentCultureIgnoreCase) != 0)
                {
                    sql = "select top " + curEnd.ToString() + " " + remainSql;
                }
            }
            return sql;
        }

        /// <summary>
        /// Begins with IsolationLevel.ReadUncommitted.
        /// </summary>
        public void BeginTransaction()
        {
            this.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
        }

        /// <summary>
        /// Only the outermost call opens the SqlTransaction and moves commands onto it; each nested
        /// call made while useTrans is true just increments beginNum. OpenConnection runs on every
        /// call and leaves an already open connection as it is.
        /// </summary>
        public void BeginTransaction(System.Data.IsolationLevel level)
        {
            try
            {
                this.OpenConnection();
                if (this.useTrans == false)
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
        /// Pairs with BeginTransaction by count: while beginNum is above zero, Commit only
        /// decrements it. The call that finds beginNum at zero commits, then disposes the
        /// transaction and connection and clears useTrans and the busy flag. For example, two
        /// BeginTransaction calls leave beginNum at 1; the first Commit lowers it to 0 without
        /// committing, and the second commits.
        /// </summary>
        public void Commit()
        {
            try
            {
                if (this.beginNum == 0)
                {
                    if (this.oleConn != null && this.oleTrans != null)
                    {
                        this.oleTrans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The release happens in finally, so the transaction and connection are dropped
                // even when Commit throws, and the exception is still rethrown.
                if (this.beginNum <= 0)
                {
                    if (this.oleConn != null)
                    {
                        this.useTrans = false;
                        this.isBusying = false;
                        if (this.oleTrans != null)
                        {
                            this.oleTrans.Dispose();
                        }
                        this.oleTrans = null;
                        this.oleConn.Dispose();
                        this.oleConn = null;
                    }
                }
                else
                {
                    this.beginNum--;
                }
            }
        }

        /// <summary>
        /// Uses the same counting as Commit: while beginNum is above zero, Rollback only decrements
        /// it and rolls nothing back. The outermost call performs the rollback and then releases
        /// the transaction and connection.
        /// </summary>
        public void Rollback()
        {
            try
            {
                if (this.beginNum == 0)
                {
                    if (this.oleConn != null && this.oleTrans != null)
                    {
                        this.oleTrans.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (this.beginNum <= 0)
                {
                    if (this.oleConn != null)
                    {
                        this.useTrans = false;
                        this.isBusying = false;
                        if (this.oleTrans != null)
                        {
                            this.oleTrans.Dispose();
                        }
                        this.oleTrans = null;
                        this.oleConn.Dispose();
                        this.oleConn = null;
                    }
                }
                else
                {
                    this.beginNum--;
                }
            }
        }

        #endregion

        #region 基本属性
        /// <summary>
        /// Guards the first fill of the tables and views lists across all instances.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// The schema caches are static, so every instance, whatever its connection string, sees
        /// the schema of the database that filled them first.
        /// </summary>
        private static IList<string> tables = new List<string>();
        private static System.Collections.Generic.IList<string> views = new System.Collections.Generic.List<string>();
        /// <summary>
        /// tableColumns and tablePrimaryKeys are keyed by trimmed, lower-case table name, while
        /// tables and views hold names as sysobjects returns them.
        /// </summary>
        private static Hashtable tablePrimaryKeys = new Hashtable();
        private static Hashtable tableColumns = new Hashtable();
        private static Hashtable tableForeign_Keys = new Hashtable();

        /// <summary>
        /// Returns the shared tables list itself after making sure it is loaded: user tables only,
        /// without views, in name order.
        /// </summary>
        public System.Collections.Generic.IList<string> GetDBTables()
        {
            this.GetTablesAndViews();
            return SqlServerHelper.tables;
        }
        #endregion
    }

    /// <summary>
    /// Holds a table name, an index name and whether that index is the table's primary-key index.
    /// </summary>
    internal class TableIndex
    {
        public string TableName { get; set; }

        public string IndexName { get; set; }

        public bool IsPrimaryKeyIndex { get; set; }
    }
}
