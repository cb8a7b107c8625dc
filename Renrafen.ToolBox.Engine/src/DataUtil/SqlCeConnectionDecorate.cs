/*
 * Wraps one SqlCeConnection, forwarding open, close, transaction and property calls to it, and
 * keeps a most-recently-used cache of command objects keyed by command type and text. Every member
 * reaches the connection through SqlConn, which throws once Dispose has nulled the field, so a
 * disposed wrapper cannot be reused. The wrapper owns the cached commands: Close and Dispose both
 * dispose them and empty the cache, so commands handed out by CreateCommand stop being usable
 * after either call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Renrafen.CommonUtil;
using System.Collections;
using System.Data.SqlServerCe;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// sql ce 数据库连接
    /// </summary>
    internal class SqlCeConnectionDecorate : IDisposable
    {
        #region 声明变量成员属性

        /// <summary>
        /// Sql Ce 数据库连接
        /// </summary>
        private SqlCeConnection sqlConn = null;

        /// <summary>
        /// Upper bound on cached commands; when a new command would exceed it, the least recently
        /// used one is disposed first.
        /// </summary>
        const int MAX_COUNT = 20;

        /// <summary>
        /// SqlCommand 命令集合
        /// </summary>
        IList<SqlCeCommand> listSqlCmd;

        /// <summary>
        /// Sql Ce 数据库连接
        /// </summary>
        internal SqlCeConnection SqlConn
        {
            get
            {
                // sqlConn is set to null only in Dispose, so this check turns any later use of the
                // wrapper into an exception.
                if (sqlConn == null)
                    throw new Exception("连接已销毁，无法再使用");

                return sqlConn;
            }
        }

        #endregion
        /// <summary>
        /// 构造
        /// </summary>
        public SqlCeConnectionDecorate()
        {
            // The field starts null, so this branch runs on every construction and both the
            // connection and the command cache are always created.
            if (sqlConn == null)
            {
                sqlConn = new SqlCeConnection();
                listSqlCmd = new List<SqlCeCommand>();
            }
        }

        /// <summary>
        /// Same as the parameterless constructor, but the connection string goes straight to the
        /// new SqlCeConnection.
        /// </summary>
        public SqlCeConnectionDecorate(string connString)
        {
            if (sqlConn == null)
            {
                sqlConn = new SqlCeConnection(connString);
                listSqlCmd = new List<SqlCeCommand>();
            }
        }
        /// <summary>
        /// Sql Ce 开始事务
        /// </summary>
        /// <param name="isolationLevel">指定事务的隔离级别</param>
        /// <returns></returns>
        public SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return SqlConn.BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// Sql Ce 切换数据库
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        public void ChangeDatabase(string databaseName)
        {
            SqlConn.ChangeDatabase(databaseName);
        }

        /// <summary>
        /// Sql Ce 关闭
        /// </summary>
        public void Close()
        {
            // Cached commands are disposed and the cache emptied before closing, so a later
            // CreateCommand with the same text builds a new command instead of returning a
            // disposed one.
            foreach (SqlCeCommand c in listSqlCmd)
                c.Dispose();
            listSqlCmd.Clear();

            SqlConn.Close();
        }

        /// <summary>
        /// Sql Ce 连接字符串
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return SqlConn.ConnectionString;
            }
            set
            {
                SqlConn.ConnectionString = value;
            }
        }

        /// <summary>
        /// 获取命令对象
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">命令</param>
        /// <returns></returns>
        private SqlCeCommand GetCommand(CommandType commandType, string commandText)
        {
            SqlCeCommand cmd = null;
            SqlCeCommand c = null;
            // Scans from the end of the list, where the most recently used commands sit, and stops
            // at the first one whose type and text both match; the text comparison is exact and
            // case-sensitive.
            for (int i = listSqlCmd.Count - 1; i >= 0; i--)
            {
                c = listSqlCmd[i];
                if (c.CommandType == commandType && c.CommandText == commandText)
                {
                    cmd = c;
                    break;
                }
            }

            if (cmd == null)
            {
                cmd = SqlConn.CreateCommand();
                cmd.CommandType = commandType;
                cmd.CommandText = commandText;

                //只保留最新的20条命令对象
                if (listSqlCmd.Count >= MAX_COUNT)//如果大于20，顺序移除
                {
                    // Index 0 is the least recently used entry; with 20 commands cached, a 21st
                    // distinct command disposes and drops it, so the list stays at 20.
                    listSqlCmd[0].Dispose();
                    listSqlCmd.RemoveAt(0);
                }

                listSqlCmd.Add(cmd);
            }
            else
            {
                // On a hit the command moves to the end, marking it most recently used; asking
                // twice for the same type and text returns the same instance.
                listSqlCmd.Remove(cmd);
                listSqlCmd.Add(cmd);
            }

            return cmd;
        }

        /// <summary>
        /// Sql Ce 创建Command对象
        /// </summary>
        /// <returns></returns>
        public SqlCeCommand CreateCommand(CommandType commandType, string commandText)
        {
            // Disposing the returned command would leave a disposed object in the cache that a
            // later request for the same text would hand back.
            return GetCommand(commandType, commandText);
        }

        /// <summary>
        /// Sql Ce 数据库的服务器名称
        /// </summary>
        public string DataSource
        {
            get
            {
                return SqlConn.DataSource;
            }
        }

        /// <summary>
        /// Sql Ce 当前数据库的名称
        /// </summary>
        public string Database
        {
            get
            {
                return SqlConn.Database;
            }
        }

        /// <summary>
        /// Sql Ce 打开
        /// </summary>
        public void Open()
        {
            SqlConn.Open();
        }

        /// <summary>
        /// Sql Ce 数据库服务器版本
        /// </summary>
        public string ServerVersion
        {
            get
            {
                return SqlConn.ServerVersion;
            }
        }

        /// <summary>
        /// Sql Ce 连接状态
        /// </summary>
        public ConnectionState State
        {
            get
            {
                return SqlConn.State;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// A second call finds an empty cache and a null field and does nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (SqlCeCommand c in listSqlCmd)
                c.Dispose();
            listSqlCmd.Clear();

            if (sqlConn != null)
            {
                // The connection is closed only from one of these active states, then disposed and
                // the field nulled.
                if (SqlConn.State == ConnectionState.Connecting || SqlConn.State == ConnectionState.Open ||
                    SqlConn.State == ConnectionState.Executing || SqlConn.State == ConnectionState.Fetching)
                    SqlConn.Close();
            }

            if (sqlConn != null)
            {
                SqlConn.Dispose();
                sqlConn = null;
            }
        }

        #endregion
    }
}
