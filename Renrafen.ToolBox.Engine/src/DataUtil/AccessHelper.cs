/*
 * Wraps an Access database reached through OLE DB so that callers can run SQL for row counts,
 * scalars, whole tables or one page of rows, and can read cached schema metadata. Outside a
 * transaction, each call opens a fresh connection from the stored connection string and closes it
 * again. Inside a transaction, calls share one open connection and its transaction until the
 * outermost Commit or Rollback. A static list allows only one transaction at a time across all
 * instances. Schema lists for tables, views, primary keys and columns live in static fields, so
 * every instance shares them; they load lazily on first use and ReloadDbSchema rebuilds them.
 */
namespace Renrafen.ToolBox.Engine.DataUtil {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Linq;
    using System.Threading;
    using Renrafen.CommonUtil;

    /// <summary>
    /// Each instance holds at most one connection and one transaction, and the fields that track
    /// them are not locked, so one instance should be used by one thread at a time.
    /// </summary>
    internal class AccessHelper : IDbHelper {
        /// <summary>
        /// Guards the static tables and views lists while they are checked and filled.
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// Set to null by CloseConnection and Rollback; OpenConnection then builds a new one from
        /// connString.
        /// </summary>
        private OleDbConnection oleConn = null;
        private OleDbTransaction oleTrans = null;
        private string connString = null;
        /// <summary>
        /// While true, every command reuses oleConn and oleTrans and leaves the connection open;
        /// Commit and Rollback set it back to false.
        /// </summary>
        private bool useTrans = false;
        private bool isBusying = false;
        /// <summary>
        /// Counts BeginTransaction calls made while a transaction is already open; each Commit or
        /// Rollback first uses up one of these before the real end.
        /// </summary>
        private int beginNum = 0;
        private bool disposed = false;
        /// <summary>
        /// Static, so these names are shared by every instance; an empty list means not yet loaded.
        /// </summary>
        private static IList<string> tables = new List<string>();
        private static IList<string> views = new List<string>();
        /// <summary>
        /// Maps a lower-case, trimmed table name to its list of lower-case primary key column
        /// names.
        /// </summary>
        private static Hashtable tablePrimaryKeys = new Hashtable();
        /// <summary>
        /// Maps a lower-case, trimmed table or view name to its list of Field objects; also used as
        /// the lock for column loading.
        /// </summary>
        private static Hashtable tableColumns = new Hashtable();
        private static Hashtable tableForeign_Keys = new Hashtable();
        /// <summary>
        /// Process-wide gate holding the transaction that is currently open; BeginTransaction waits
        /// until it is empty, so it holds at most one entry when used only through this class.
        /// </summary>
        private static IList<OleDbTransaction> oleTransList = new List<OleDbTransaction>();

        /// <summary>
        /// A null or blank string falls back to AppConfig.Access_Conn. The connection is created
        /// here but is not opened until the first command.
        /// </summary>
        public AccessHelper(string connString) {
            if (connString == null || connString.Trim().Length <= 0) {
                connString = AppConfig.Access_Conn;
            }
            oleConn = new OleDbConnection(connString);
            oleTrans = null;
            this.connString = connString;
            useTrans = false;
            isBusying = true;
            disposed = false;
        }

        /// <summary>
        /// Same as passing null to the other constructor: AppConfig.Access_Conn is used.
        /// </summary>
        public AccessHelper() {
            string connS = AppConfig.Access_Conn;
            oleConn = new OleDbConnection(connS);
            oleTrans = null;
            this.connString = connS;
            useTrans = false;
            isBusying = true;
            disposed = false;
        }

        public DbTypeEnum DataBaseType {
            get { return DbTypeEnum.Access; }
        }

        /// <summary>
        /// Reads the largest value in the column with MAX instead of an identity of the session, so
        /// the answer depends on what is in the table when the query runs.
        /// </summary>
        public int GetLastInsertId(string tableName, string idFieldName) {
            //Access不支持Scope_Identity()
            string safeField = idFieldName == null ? idFieldName : idFieldName.Replace("]", "]]");
            // The field name has each closing bracket doubled so that it stays inside one [ ]
            // identifier; the table name is bracketed as given.
            string sql = "select max([" + safeField + "]) from [" + tableName + "]";
            return DataConvert.ToInt(this.ExecuteScalar(sql));
        }

        /// <summary>
        /// Set to true on construction and when a new connection is opened, and to false when a
        /// connection is closed or a transaction ends; nothing else in this class reads it.
        /// </summary>
        public bool IsBusying {
            get { return isBusying; }
            set { isBusying = value; }
        }

        /// <summary>
        /// Reopens an existing closed connection, or builds a new one after CloseConnection or
        /// Rollback has dropped the old one.
        /// </summary>
        private void OpenConnection() {
            if (oleConn != null) {
                if (!oleConn.State.Equals(ConnectionState.Open)) {
                    oleConn.Open();
                }
            }
            else {
                oleConn = new OleDbConnection(connString);
                oleConn.Open();
                isBusying = true;
            }
        }

        /// <summary>
        /// Drops the connection object, not just closing it, so the next non-transaction call works
        /// on a newly built connection.
        /// </summary>
        private void CloseConnection() {
            oleConn.Close();
            isBusying = false;
            oleConn = null;
        }

        public int ExecuteNonQuery(string sql) {
            return ExecuteNonQuery(sql, CommandType.Text);
        }

        public int ExecuteNonQuery(string sql, CommandType cmdType) {
            return ExecuteNonQuery(sql, cmdType, null);
        }

        public int ExecuteNonQuery(string sql, IList<DbParameter> listParameter) {
            return ExecuteNonQuery(sql, CommandType.Text, listParameter);
        }

        /// <summary>
        /// retValue is passed by reference as the retry counter, so it starts at zero.
        /// </summary>
        public int ExecuteNonQuery(string sql, CommandType cmdType, IList<DbParameter> listParameter) {
            int retValue = 0;
            return ExecuteNonQuery(sql, cmdType, listParameter, ref retValue);
        }

        /// <summary>
        /// Runs the command and retries it when Access reports a lock. Outside a transaction the
        /// connection is opened here and closed in the finally block; inside one, the open
        /// transaction connection is used and left open.
        /// </summary>
        private int ExecuteNonQuery(string sql, CommandType cmdType, IList<DbParameter> listParameter, ref int tryCount) {
            int retValue = 0;
            OleDbCommand oleCmd = null;
            bool reTry = false;
            try {
                oleCmd = new OleDbCommand();
                // In a transaction OpenConnection is skipped because BeginTransaction already
                // opened oleConn and oleTrans is bound to it.
                if (!useTrans) {
                    OpenConnection();
                    oleCmd.Connection = oleConn;
                }
                else {
                    oleCmd.Connection = oleConn;
                    oleCmd.Transaction = oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                // Must come after CommandText is set, because PrepareParameters reads the text and
                // writes back a version with numeric values put inline.
                PrepareParameters(oleCmd, listParameter);
                retValue = oleCmd.ExecuteNonQuery();
            }
            catch (OleDbException oleEx) {
                // Only an OleDbException whose message contains 锁定 is retried. The counter goes 0
                // to 9 on retries, so a statement runs at most 11 times; once the count reaches
                // 10, the exception is thrown.
                if (oleEx.Message != null && oleEx.Message.IndexOf("锁定") >= 0 && tryCount < 10) {
                    reTry = true;
                }
                else {
                    throw oleEx;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // On a retry the nested call does the work and its own cleanup; the connection
                // stays open between attempts because OpenConnection keeps a connection that is
                // already open.
                if (reTry) {
                    tryCount++;
                    retValue = ExecuteNonQuery(sql, cmdType, listParameter, ref tryCount);
                }
                else {
                    if (!useTrans) {
                        CloseConnection();
                    }
                    if (oleCmd != null) {
                        oleCmd.Dispose();
                        oleCmd = null;
                    }
                }
            }
            return retValue;
        }

        #region prepare parameters 参数准备相关函数
        /// <summary>
        /// Only the six integer DbTypes count; decimal, floating and other types go through normal
        /// OLE DB parameters.
        /// </summary>
        private bool IsNumType(DbType dbType) {
            if (dbType == DbType.Int16 || dbType == DbType.Int32 || dbType == DbType.Int64 || dbType == DbType.UInt16
                    || dbType == DbType.UInt32 || dbType == DbType.UInt64) {
                return true;
            }
            return false;
        }

        private void RepalceSql(ref string sql, DbParameter param) {
            if (sql == null) {
                return;
            }
            sql = sql.Trim();
            string val = "";
            // A null or DBNull value is written as the word null with spaces around it, so it
            // cannot join the text next to it.
            if (param.Value == null || param.Value == DBNull.Value) {
                val = " null ";
            }
            else {
                // A value that cannot be converted to a whole number, or one outside Int64 range,
                // throws here. A UInt64 value is written out over its own full range.
                if (param.Value is ulong) {
                    val = Convert.ToUInt64(param.Value).ToString();
                }
                else {
                    val = Convert.ToInt64(param.Value).ToString();
                }
            }

            string tempStr = "|thisIsMyTempStr|"; //这个字符串一定要跟SQL关键字不一样且应该跟SQL中的任何字符串都不一样
            int index = sql.IndexOf(param.ParameterName);

            string afterStr = null;
            // Each pass either replaces one match or hides it behind the marker, so IndexOf always
            // finds the next one that has not been handled and the loop ends.
            while (index >= 0) {
                // When the name ends the whole string, every remaining match is replaced at once
                // with String.Replace.
                if (index + param.ParameterName.Length == sql.Length) {//替换
                    sql = sql.Replace(param.ParameterName, val);
                }
                else {
                    afterStr = sql.Substring(index + param.ParameterName.Length, 1);
                    // A match counts as the whole parameter name only when a space, comma or
                    // closing bracket follows it.
                    if (afterStr == " " || afterStr == "," || afterStr == ")") {//替换
                        if (index > 0) {
                            sql = sql.Substring(0, index) + val + sql.Substring(index + param.ParameterName.Length);
                        }
                        else {
                            sql = val + sql.Substring(index + param.ParameterName.Length);
                        }
                    }
                    else {
                        // Any other following character means a longer name that merely starts
                        // with this one, so that match is hidden and restored after the loop.
                        if (index > 0) {
                            sql = sql.Substring(0, index) + tempStr + sql.Substring(index + param.ParameterName.Length);
                        }
                        else {
                            sql = tempStr + sql.Substring(index + param.ParameterName.Length);
                        }
                    }
                }
                index = sql.IndexOf(param.ParameterName);
            }
            // Puts back the parameter name wherever a longer name was hidden.
            sql = sql.Replace(tempStr, param.ParameterName);
        }

        /// <summary>
        /// Splits the parameters: integer ones are written into the SQL text, the rest become
        /// OleDbParameters. A null list leaves the command unchanged.
        /// </summary>
        private void PrepareParameters(OleDbCommand oleCmd, IList<DbParameter> listParameter) {
            if (oleCmd == null || listParameter == null) {
                return;
            }
            string sql = oleCmd.CommandText;
            OleDbParameter oleParam = null;
            foreach (DbParameter param in listParameter) {
                // Integer values take no OleDbParameter, so the text-command placeholders that OLE
                // DB binds by position are only those of the non-integer parameters, and the list
                // must keep those in the order they appear in the SQL.
                if (IsNumType(param.DbType)) {
                    RepalceSql(ref sql, param);
                }
                else {
                    oleParam = new OleDbParameter();
                    oleParam.DbType = param.DbType;
                    oleParam.Direction = param.Direction;
                    oleParam.IsNullable = true;
                    // Converter chooses the OleDbType from the DbType; both are set, and the
                    // OleDbType is set last.
                    oleParam.OleDbType = Converter.GetOleDbParameterType(param.DbType);
                    oleParam.ParameterName = param.ParameterName;
                    oleParam.Value = OperateParamValue(param.Value);
                    oleCmd.Parameters.Add(oleParam);
                }
            }
            oleCmd.CommandText = sql;
        }

        /// <summary>
        /// Turns null into DBNull.Value and a DateTime into a fixed text form; other values pass
        /// through unchanged.
        /// </summary>
        private object OperateParamValue(object paramValue) {
            if (paramValue == null) {
                return DBNull.Value;
            }
            else if (paramValue.GetType().Equals(typeof(DateTime))) {
                // The format keeps whole seconds, so any fraction of a second is dropped before
                // the value reaches Access.
                return ((DateTime)paramValue).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else {
                return paramValue;
            }
        }
        #endregion

        public object ExecuteScalar(string sql) {
            return ExecuteScalar(sql, CommandType.Text);
        }

        public object ExecuteScalar(string sql, CommandType cmdType) {
            return ExecuteScalar(sql, cmdType, null);
        }

        public object ExecuteScalar(string sql, IList<DbParameter> listParmaeter) {
            return ExecuteScalar(sql, CommandType.Text, listParmaeter);
        }

        /// <summary>
        /// Starts the lock-retry counter at zero; the retry and connection rules are the same as
        /// for ExecuteNonQuery.
        /// </summary>
        public object ExecuteScalar(string sql, CommandType cmdType, IList<DbParameter> listParmaeter) {
            int tryCount = 0;
            return ExecuteScalar(sql, cmdType, listParmaeter, ref tryCount);
        }

        /// <summary>
        /// Returns whatever OleDbCommand.ExecuteScalar returns for the first column of the first
        /// row; retries and connection handling follow ExecuteNonQuery.
        /// </summary>
        private object ExecuteScalar(string sql, CommandType cmdType, IList<DbParameter> listParmaeter, ref int tryCount) {
            object retObj = null;
            OleDbCommand oleCmd = null;
            bool reTry = false;
            try {
                oleCmd = new OleDbCommand();
                if (!useTrans) {
                    OpenConnection();
                    oleCmd.Connection = oleConn;
                }
                else {
                    oleCmd.Connection = oleConn;
                    oleCmd.Transaction = oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                PrepareParameters(oleCmd, listParmaeter);
                retObj = oleCmd.ExecuteScalar();
            }
            catch (OleDbException oleEx) {
                if (oleEx.Message != null && oleEx.Message.IndexOf("锁定") >= 0 && tryCount < 10) {
                    reTry = true;
                }
                else {
                    throw oleEx;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                if (reTry) {
                    tryCount++;
                    retObj = ExecuteScalar(sql, cmdType, listParmaeter, ref tryCount);
                }
                else {
                    if (!useTrans) {
                        CloseConnection();
                    }
                    if (oleCmd != null) {
                        oleCmd.Dispose();
                        oleCmd = null;
                    }
                }
            }
            return retObj;
        }

        public DataTable GetDataTable(string sql) {
            return GetDataTable(sql, CommandType.Text);
        }

        public DataTable GetDataTable(string sql, CommandType cmdType) {
            return GetDataTable(sql, cmdType, null);
        }

        public DataTable GetDataTable(string sql, IList<DbParameter> listParameter) {
            return GetDataTable(sql, CommandType.Text, listParameter);
        }

        public DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter) {
            int tryCount = 0;
            return GetDataTable(sql, cmdType, listParameter, ref tryCount);
        }

        /// <summary>
        /// Fills a new DataTable through an adapter over the prepared command. Retries and
        /// connection handling follow ExecuteNonQuery.
        /// </summary>
        private DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, ref int tryCount) {
            DataTable retTable = new DataTable();
            OleDbDataAdapter oleAdp = null;
            OleDbCommand oleCmd = null;
            bool reTry = false;
            try {
                oleCmd = new OleDbCommand();
                if (!useTrans) {
                    OpenConnection();
                    oleCmd.Connection = oleConn;
                }
                else {
                    oleCmd.Connection = oleConn;
                    oleCmd.Transaction = oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                PrepareParameters(oleCmd, listParameter);
                // The command is already bound to the open connection, so Fill runs on it and this
                // method still closes the connection itself.
                oleAdp = new OleDbDataAdapter();
                oleAdp.SelectCommand = oleCmd;
                oleAdp.Fill(retTable);
            }
            catch (OleDbException oleEx) {
                if (oleEx.Message != null && oleEx.Message.IndexOf("锁定") >= 0 && tryCount < 10) {
                    reTry = true;
                }
                else {
                    throw oleEx;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // A retry replaces the table with the result of the nested call and leaves cleanup
                // to that call.
                if (reTry) {
                    tryCount++;
                    retTable = GetDataTable(sql, cmdType, listParameter, ref tryCount);
                }
                else {
                    if (!useTrans) {
                        CloseConnection();
                    }
                    if (oleCmd != null) {
                        oleCmd.Dispose();
                        oleCmd = null;
                    }
                    if (oleAdp != null) {
                        oleAdp.Dispose();
                        oleAdp = null;
                    }
                }
            }
            return retTable;
        }

        public DataTable GetDataTable(string sql, long pageIndex, long pageSize) {
            return GetDataTable(sql, CommandType.Text, pageIndex, pageSize);
        }

        public DataTable GetDataTable(string sql, CommandType cmdType, long pageIndex, long pageSize) {
            return GetDataTable(sql, cmdType, null, pageIndex, pageSize);
        }

        public DataTable GetDataTable(string sql, IList<DbParameter> listParameter, long pageIndex, long pageSize) {
            return GetDataTable(sql, CommandType.Text, listParameter, pageIndex, pageSize);
        }

        public DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize) {
            int tryCount = 0;
            return GetDataTable(sql, cmdType, listParameter, pageIndex, pageSize, ref tryCount);
        }

        /// <summary>
        /// Pages on the client side: the full query runs, rows before the page are read and
        /// skipped, and reading stops after the page. Page numbers start at 1.
        /// </summary>
        private DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize, ref int tryCount) {
            DataTable retTable = new DataTable();
            long startRecord = 0;
            long endRecord = 0;
            long currentRow = 0;
            DataRow newRow = null;
            OleDbDataReader reader = null;
            OleDbCommand oleCmd = null;
            bool reTry = false;
            try {
                // Example: pageIndex 3, pageSize 10 gives startRecord 20 and endRecord 29, so rows
                // 21 to 30 are kept. pageIndex 0 gives -10 and -1, and pageSize 0 gives 0 and -1,
                // so either case returns only the first row.
                startRecord = pageSize * (pageIndex - 1);
                endRecord = startRecord + pageSize - 1;
                oleCmd = new OleDbCommand();
                if (!useTrans) {
                    OpenConnection();
                    oleCmd.Connection = oleConn;
                }
                else {
                    oleCmd.Connection = oleConn;
                    oleCmd.Transaction = oleTrans;
                }
                oleCmd.CommandText = sql;
                oleCmd.CommandType = cmdType;
                PrepareParameters(oleCmd, listParameter);
                reader = oleCmd.ExecuteReader();
                // Columns take names and CLR types from the reader, so the table has the same
                // shape even when the page is empty.
                for (int i = 0; i < reader.FieldCount; i++) {
                    retTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                while (reader.Read()) {
                    currentRow++;
                    // currentRow counts from 1, so the row is kept once it passes startRecord.
                    if (currentRow > startRecord) {
                        newRow = retTable.NewRow();
                        for (int j = 0; j < retTable.Columns.Count; j++) {
                            newRow[j] = reader.GetValue(j);
                        }
                        retTable.Rows.Add(newRow);
                    }
                    // The check comes after the add, so the row numbered endRecord + 1 is the last
                    // one kept, which makes exactly pageSize rows.
                    if (currentRow > endRecord) {
                        break;
                    }
                }
            }
            catch (OleDbException oleEx) {
                if (oleEx.Message != null && oleEx.Message.IndexOf("锁定") >= 0 && tryCount < 10) {
                    reTry = true;
                }
                else {
                    throw oleEx;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // Unlike the other retry paths, the open reader is closed here before the nested
                // call, because the nested call runs a new reader on the same connection.
                if (reTry) {
                    if (reader != null) {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                    if (oleCmd != null) {
                        oleCmd.Dispose();
                        oleCmd = null;
                    }
                    tryCount++;
                    retTable = GetDataTable(sql, cmdType, listParameter, pageIndex, pageSize, ref tryCount);
                }
                else {
                    if (reader != null) {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                    if (!useTrans) {
                        CloseConnection();
                    }
                    if (oleCmd != null) {
                        oleCmd.Dispose();
                        oleCmd = null;
                    }
                }
            }
            return retTable;
        }

        public void BeginTransaction() {
            BeginTransaction(IsolationLevel.ReadUncommitted);
        }

        /// <summary>
        /// The first call opens the connection and starts a real transaction; a call while one is
        /// already open only adds to beginNum, and the level passed to that call is ignored.
        /// </summary>
        public void BeginTransaction(IsolationLevel level) {
            try {
                // Runs before the useTrans check, so a nested call also reopens the connection if
                // it was closed.
                OpenConnection();
                if (!useTrans) {
                    while (true) {
                        // Only the instance whose transaction is in the static list may proceed;
                        // any other instance, in any thread, polls every 50 ms until Commit,
                        // Rollback or Dispose removes it.
                        lock (oleTransList) {
                            if (oleTransList.Count == 0) {
                                oleTrans = oleConn.BeginTransaction(level);
                                oleTransList.Add(oleTrans);
                                break;
                            }
                        }
                        // The lock is released before sleeping so the owner of the transaction can
                        // take it to remove its entry.
                        Thread.Sleep(50);
                    }
                    useTrans = true;
                }
                else {
                    beginNum++;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// With beginNum above zero this only takes one from it. At zero it commits, takes the
        /// transaction out of the shared list, disposes it and closes the connection, even if the
        /// commit threw.
        /// </summary>
        public void Commit() {
            try {
                if (beginNum == 0) {
                    if (oleConn != null) {
                        if (oleTrans != null) {
                            oleTrans.Commit();
                            lock (oleTransList) {
                                oleTransList.Remove(oleTrans);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // useTrans is reset here, so commands after the outermost Commit open and close
                // their own connections again.
                if (beginNum == 0) {
                    if (oleConn != null) {
                        useTrans = false;
                        isBusying = false;
                        if (oleTrans != null) {
                            lock (oleTransList) {
                                oleTransList.Remove(oleTrans);
                            }
                            oleTrans.Dispose();
                        }
                        oleTrans = null;
                        CloseConnection();
                    }
                }
                else {
                    beginNum--;
                }
            }
        }

        /// <summary>
        /// Matches Commit in how it counts nesting, but at the end it disposes the connection
        /// instead of closing it; the next call builds a new one from connString.
        /// </summary>
        public void Rollback() {
            try {
                if (beginNum == 0) {
                    if (oleConn != null) {
                        if (oleTrans != null) {
                            oleTrans.Rollback();
                            lock (oleTransList) {
                                oleTransList.Remove(oleTrans);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                if (beginNum == 0) {
                    if (oleConn != null) {
                        useTrans = false;
                        isBusying = false;
                        if (oleTrans != null) {
                            lock (oleTransList) {
                                oleTransList.Remove(oleTrans);
                            }
                            oleTrans.Dispose();
                        }
                        oleTrans = null;
                        oleConn.Dispose();
                        oleConn = null;
                    }
                }
                else {
                    beginNum--;
                }
            }
        }

        /// <summary>
        /// Disposes only once; the disposed flag makes later calls do nothing.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the connection is disposed here. The transaction is taken out of the shared list
        /// and its reference dropped.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    if (oleConn != null) {
                        oleConn.Dispose();
                        oleConn = null;
                    }
                    if (oleTrans != null) {
                        lock (oleTransList) {
                            oleTransList.Remove(oleTrans);
                        }
                    }
                    oleTrans = null;
                }
            }
            disposed = true;
        }

        #region 加载数据库档案相关

        /// <summary>
        /// Only the column cache is cleared under its lock. The three loaders then run in order, so
        /// primary keys exist before the columns read them through IsPK.
        /// </summary>
        public void ReloadDbSchema() {
            tables.Clear();
            views.Clear();
            lock (tableColumns) {
                tableColumns.Clear();
            }
            tablePrimaryKeys.Clear();
            tableForeign_Keys.Clear();
            GetTablesAndViews();
            GetPrimary_Keys();
            GetColumns();
        }

        /// <summary>
        /// Table names are matched after trimming and lower-casing. The result holds clones, so
        /// changes a caller makes do not reach the shared cache; null comes back for a blank or
        /// unknown name.
        /// </summary>
        public IList<Field> GetFields(string tableName) {//注意：大小写
            if (tableName == null || tableName.Trim().Length <= 0) {
                return null;
            }
            GetColumns();
            tableName = tableName.Trim().ToLower();
            lock (tableColumns) {
                if (!tableColumns.ContainsKey(tableName)) {
                    return null;
                }
                IList<Field> retList = new List<Field>();
                // The cached list was stored under the lower-case name, which is why tableName is
                // lower-cased above.
                IList<Field> tList = (IList<Field>)tableColumns[tableName];
                foreach (Field field in tList) {
                    retList.Add(field.Clone());
                }
                return retList;
            }
        }

        /// <summary>
        /// Both names are compared in lower case, because cached field names were lower-cased when
        /// loaded. A clone is returned, or null when either name is blank or not found.
        /// </summary>
        public Field GetField(string tableName, string columnName) {
            if (tableName == null || tableName.Trim().Length <= 0 || columnName == null || columnName.Trim().Length <= 0) {
                return null;
            }
            GetColumns();
            tableName = tableName.Trim().ToLower();
            lock (tableColumns) {
                if (!tableColumns.ContainsKey(tableName)) {
                    return null;
                }
                columnName = columnName.ToLower().Trim();
                IList<Field> tList = (IList<Field>)tableColumns[tableName];
                foreach (Field field in tList) {
                    if (field.FieldName == columnName) {
                        return field.Clone();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Compares trimmed, lower-case names, so a match does not depend on letter case.
        /// </summary>
        public bool IfExistTable(string tableName) {
            if (tableName == null || tableName.Trim().Length <= 0) {
                return false;
            }
            GetTablesAndViews();
            foreach (string item in tables) {
                if (item.ToLower().Trim() == tableName.ToLower().Trim()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The same check as IfExistTable, run against the view list.
        /// </summary>
        public bool IfExistView(string viewName) {
            if (viewName == null || viewName.Trim().Length <= 0) {
                return false;
            }
            GetTablesAndViews();
            foreach (string item in views) {
                if (item.ToLower().Trim() == viewName.ToLower().Trim()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The check is repeated under the lock. Two threads can both fetch the schema, but only
        /// the first one fills the lists. The first check is also made under the lock, so it never
        /// sees lists that another thread is still filling.
        /// </summary>
        private void GetTablesAndViews() {
            lock (lockObj) {
                if (views.Count > 0 || tables.Count > 0) {
                    return;
                }
            }
            // The schema is fetched outside the lock, so a slow database call does not block other
            // threads that only read the lists.
            DataTable schemaTable = GetSchemaTable(OleDbSchemaGuid.Tables, null);
            lock (lockObj) {
                if (views.Count > 0 || tables.Count > 0) {
                    return;
                }
                foreach (DataRow row in schemaTable.Rows) {
                    // Rows whose TABLE_TYPE is neither VIEW nor TABLE are skipped.
                    if (row["TABLE_TYPE"].ToString().ToUpper() == "VIEW") {
                        //If it is a view
                        views.Add(row["TABLE_NAME"].ToString());
                    }
                    else if (row["TABLE_TYPE"].ToString().ToUpper() == "TABLE") {
                        tables.Add(row["TABLE_NAME"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Looks tableName up exactly as given, so callers pass the lower-case, trimmed form that
        /// GetPrimary_Keys stored.
        /// </summary>
        private bool IsPK(string tableName, string fieldName) {
            if (fieldName == null || tableName == null) {
                return false;
            }
            GetPrimary_Keys();
            if (!tablePrimaryKeys.ContainsKey(tableName)) {
                return false;
            }
            IList<string> pkList = (IList<string>)tablePrimaryKeys[tableName];
            foreach (string item in pkList) {
                if (fieldName.ToLower().Trim() == item.ToLower().Trim()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads primary keys once, grouping the rows by table name. A database with no primary
        /// keys leaves the map empty, so it is queried again on every call.
        /// </summary>
        private void GetPrimary_Keys() {
            if (tablePrimaryKeys.Count > 0) {
                return;
            }
            DataTable schemaTable = GetSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
            int count = schemaTable.Rows.Count;
            lock (tablePrimaryKeys) {
                // Checked again under the lock so that a second thread, which also fetched the
                // schema, does not add the same rows twice.
                if (count > 0 && tablePrimaryKeys.Count <= 0) {
                    string tName = null;
                    IList<string> list = null;
                    for (int i = 0; i < count; i++) {
                        tName = schemaTable.Rows[i]["TABLE_NAME"].ToString().Trim().ToLower();
                        if (!tablePrimaryKeys.ContainsKey(tName)) {
                            list = new List<string>();
                            list.Add(schemaTable.Rows[i]["COLUMN_NAME"].ToString().ToLower().Trim());
                            tablePrimaryKeys.Add(tName, list);
                        }
                        else {
                            list = (IList<string>)tablePrimaryKeys[tName];
                            list.Add(schemaTable.Rows[i]["COLUMN_NAME"].ToString().ToLower().Trim());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A blank or unknown name gives a new empty list; a known name gives the cached list
        /// object itself, not a copy.
        /// </summary>
        public IList<string> GetPrimaryKeys(string tableName) {
            IList<string> retList = new List<string>();
            if (tableName == null || tableName.Trim().Length <= 0) {
                return retList;
            }
            GetPrimary_Keys();
            tableName = tableName.Trim().ToLower();
            if (!tablePrimaryKeys.ContainsKey(tableName)) {
                return retList;
            }
            retList = (IList<string>)tablePrimaryKeys[tableName];
            return retList;
        }

        /// <summary>
        /// Maps the numeric DATA_TYPE value from the Columns schema to a DbType; any code not
        /// listed becomes String.
        /// </summary>
        private DbType GetDataType(int dataType) {
            switch (dataType) {
                case 2:
                    return DbType.Int16;
                case 3:
                    return DbType.Int32;
                case 4:
                    return DbType.Single;
                case 5:
                    return DbType.Double;
                case 6:
                    return DbType.Decimal;
                case 7:
                    return DbType.DateTime;
                case 11:
                    return DbType.Boolean;
                case 17:
                    return DbType.Byte;
                case 128:
                    return DbType.Object;
                case 130:
                    return DbType.String;
                default:
                    return DbType.String;
            }
        }

        /// <summary>
        /// Reads an OLE DB schema rowset. Outside a transaction it opens and closes its own
        /// connection; inside one it uses the open transaction connection.
        /// </summary>
        private DataTable GetSchemaTable(Guid oleDbSchemaGuid, object[] restrictions) {
            DataTable retTable = new DataTable();
            try {
                if (!useTrans) {
                    OpenConnection();
                }
                retTable = oleConn.GetOleDbSchemaTable(oleDbSchemaGuid, restrictions);
            }
            catch (OleDbException ex) {
                throw ex;
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                if (!useTrans) {
                    CloseConnection();
                }
            }
            return retTable;
        }

        /// <summary>
        /// This runs SELECT * with KeyInfo only to read the column metadata. The table name is put
        /// into the SQL in square brackets.
        /// </summary>
        private DataTable GetSchemaTable(string tableName) {
            OleDbCommand oleCmd = new OleDbCommand();
            DataTable retTable = null;
            OleDbDataReader reader = null;
            try {
                if (!useTrans) {
                    OpenConnection();
                }
                else {
                    oleCmd.Transaction = oleTrans;
                }
                oleCmd.Connection = oleConn;
                oleCmd.CommandText = "SELECT * FROM [" + tableName + "]";
                // KeyInfo makes the schema table carry IsAutoIncrement and AllowDBNull, which the
                // Columns rowset read earlier does not give.
                reader = oleCmd.ExecuteReader(CommandBehavior.KeyInfo);
                retTable = reader.GetSchemaTable();
            }
            catch (OleDbException ex) {
                throw ex;
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                if (reader != null) {
                    reader.Close();
                }
                if (!useTrans) {
                    CloseConnection();
                }
                oleCmd.Dispose();
            }
            return retTable;
        }

        /// <summary>
        /// Builds the Field list for one table or view in two passes: the Columns rowset gives
        /// name, type, default, nullability and description, and a KeyInfo reader then adds
        /// auto-increment and overrides nullability.
        /// </summary>
        private void GetColumnsIntenal(string tableName) {
            tableName = tableName.ToLower().Trim();
            // The OLE DB Columns rowset takes catalog, schema, table and column restrictions in
            // that order, so only the third, the table name, is filtered.
            object[] restrictions = new object[] { null, null, tableName, null };
            DataTable schemaTable = GetSchemaTable(OleDbSchemaGuid.Columns, restrictions);
            IList<Field> list = new List<Field>();
            // The list is stored before it is filled, and Hashtable.Add throws if the name is
            // already present.
            tableColumns.Add(tableName, list);
            string fieldName = null;
            DbType fieldType = DbType.String;
            object defaultValue = null;
            bool hasDefault = false;
            bool isNullable = true;
            string description = null;
            Field field = null;
            foreach (DataRow row in schemaTable.Rows) {
                fieldName = row["COLUMN_NAME"].ToString().ToLower().Trim();
                // The raw DATA_TYPE text is kept as FieldTypeString alongside the mapped DbType.
                fieldType = GetDataType(DataConvert.ToInt(row["DATA_TYPE"]));
                hasDefault = DataConvert.ToBoolean(row["COLUMN_HASDEFAULT"]);
                if (hasDefault) { 
                    defaultValue = row["COLUMN_DEFAULT"]; 
                }
                else {
                    defaultValue = null;
                }
                isNullable = DataConvert.ToBoolean(row["IS_NULLABLE"]);
                description = row["DESCRIPTION"].ToString();
                field = new Field();
                field.FieldDesc = description;
                field.FieldName = fieldName;
                field.FieldType = fieldType;
                field.FieldTypeString = row["DATA_TYPE"].ToString();
                field.DefaultValue = defaultValue;
                field.HasDefault = hasDefault;
                // Uses the primary key cache, which is loaded here if it is still empty.
                field.IsKey = IsPK(tableName, field.FieldName);
                field.Is_Nullable = isNullable;
                list.Add(field);
            }

            bool autoIncrease = false;
            schemaTable = GetSchemaTable(tableName);
            foreach (DataRow row in schemaTable.Rows) {
                fieldName = row["ColumnName"].ToString().ToLower().Trim();
                autoIncrease = DataConvert.ToBoolean(row["IsAutoIncrement"]);
                isNullable = DataConvert.ToBoolean(row["AllowDBNull"]);
                for (int i = 0; i < list.Count; i++) {
                    if(fieldName == list[i].FieldName){
                        list[i].AutoIncrease = autoIncrease;
                        // A nullability value found here replaces the one from the Columns rowset;
                        // reader columns whose names match no field are ignored.
                        list[i].Is_Nullable = isNullable;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads columns for every table and then every view, inside a transaction so that all the
        /// schema reads share one open connection instead of opening one per call.
        /// </summary>
        private void GetColumnsIntenal() {
            try {
                // Also makes this load wait for, and block, transactions in other instances
                // through the shared transaction list.
                BeginTransaction();
                lock (tableColumns) {
                    // Checked again under the lock because GetColumns tests Count without it; a
                    // second thread finds the cache full and adds nothing.
                    if (tableColumns.Count == 0) {
                        GetTablesAndViews();
                        string tableName = null;
                        for (int i = 0; i < tables.Count; i++) {
                            tableName = tables[i];
                            GetColumnsIntenal(tableName);
                        }
                        for (int i = 0; i < views.Count; i++) {
                            tableName = views[i];
                            GetColumnsIntenal(tableName);
                        }
                    }
                }
                // Ends the transaction, or only lowers beginNum when this load ran inside a
                // transaction the caller had already opened.
                Commit();
            }
            catch (Exception ex) {
                // Rolls back, which ends the transaction and drops the connection, then throws the
                // original exception again.
                Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Count is read without a lock as a fast path; the real check runs again inside
        /// GetColumnsIntenal.
        /// </summary>
        private void GetColumns() {//所有列信息，包括视图和表
            if (tableColumns.Count > 0) {
                return;
            }
            GetColumnsIntenal();
        }

        /// <summary>
        /// Returns the shared static list itself, so what the caller sees changes if ReloadDbSchema
        /// runs.
        /// </summary>
        public IList<string> GetDBTables() {
            GetTablesAndViews();
            return tables;
        }
        #endregion
    }
}
