/*
 * Keeps a per-thread pool of open SqlCeConnectionDecorate wrappers: OpenConnection gives the
 * calling thread one of its idle connections or opens a new one, and CloseConnection puts a
 * connection back in that thread's idle list or disposes it. dicConnectionPool holds idle
 * connections by owning thread, while connList records the connections opened or pooled here. A
 * timer runs RecycleConnection every second to close, dispose and forget the idle connections of
 * threads that have ended, so the two collections are changed under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Threading;
using System.Collections;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// Sql Ce 数据库连接池
    /// </summary>
    public static class SqlCeConnectionPool
    {
        /// <summary>
        /// Fires one second after the class is initialised and then every second; the
        /// AutoResetEvent is only the state object, which RecycleConnection ignores.
        /// </summary>
        static Timer timer = new Timer(
            new TimerCallback(RecycleConnection),//回调方法
            new AutoResetEvent(false),//以同步方式通知方法动作
            1000,//该间隔毫秒数为数据源管理器关闭连接的时间
            1000);

        /// <summary>
        /// 数据库连接池
        /// </summary>
        static Dictionary<Thread, IList<SqlCeConnectionDecorate>> dicConnectionPool = new Dictionary<Thread, IList<SqlCeConnectionDecorate>>();

        //存放所有打开的连接
        static IList<SqlCeConnectionDecorate> connList = new List<SqlCeConnectionDecorate>();

        // Guards dicConnectionPool and connList, which are shared with the timer thread.
        static readonly object syncRoot = new object();

        /// <summary>
        /// 回收已结束线程在连接池中的Sql Ce 连接
        /// </summary>
        /// <param name="stateInfo">回调状态对象</param>
        static void RecycleConnection(object stateInfo)
        {
            // A Dictionary cannot be changed while it is enumerated, so dead thread keys and their
            // connections are gathered first and acted on after the loop.
            IList<SqlCeConnectionDecorate> toClose = new List<SqlCeConnectionDecorate>();
            IList<SqlCeConnectionDecorate> toDispose = new List<SqlCeConnectionDecorate>();
            IList<SqlCeConnectionDecorate> toRemove = new List<SqlCeConnectionDecorate>();
            IList<Thread> toRemoveKey = new List<Thread>();
            // The lock spans the whole try/catch, and any exception is logged rather than escaping
            // the timer callback.
            lock (syncRoot)
            try
            {
                foreach (KeyValuePair<Thread, IList<SqlCeConnectionDecorate>> dic in dicConnectionPool)
                {
                    // A thread that has ended can no longer take back or return its idle
                    // connections, so they are released here.
                    if (!dic.Key.IsAlive)
                    {
                        foreach (SqlCeConnectionDecorate conn in dic.Value)
                        {
                            //加到移除列表中
                            try
                            {
                                //待关闭的连接
                                if (conn.State != ConnectionState.Closed)
                                    toClose.Add(conn);

                                if (connList.Contains(conn))
                                    toRemove.Add(conn);

                                toDispose.Add(conn);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one connection is logged and the rest of that
                                // thread's list is still processed.
                                Log.WriteLog(ex);
                            }
                        }

                        //清空列表
                        dic.Value.Clear();

                        //加入移除key队列
                        toRemoveKey.Add(dic.Key);
                    }
                }

                //关闭连接
                for (int i = 0; i < toClose.Count; i++)
                {
                    SqlCeConnectionDecorate conn = toClose[i];
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                }

                //释放资源
                for (int i = 0; i < toDispose.Count; i++)
                {
                    // Dispose nulls the inner connection, so any code still holding this wrapper
                    // gets an exception on its next use.
                    SqlCeConnectionDecorate conn = toDispose[i];
                    if (conn != null)
                        conn.Dispose();
                }

                //移除
                for (int i = 0; i < toRemove.Count; i++)
                {
                    SqlCeConnectionDecorate conn = toRemove[i];
                    if (connList.Contains(conn))
                        connList.Remove(conn);
                }

                //移除
                for (int i = 0; i < toRemoveKey.Count; i++)
                {
                    // Key removal happens only now, after enumeration of the dictionary has
                    // finished.
                    if (dicConnectionPool.ContainsKey(toRemoveKey[i]))
                        dicConnectionPool.Remove(toRemoveKey[i]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 关闭所有连接 
        /// </summary>
        public static void CloseAllConnection()
        {
            //关闭所有链接
            lock (syncRoot)
            for (int i = 0; i < connList.Count; i++)
            {
                // Connections are closed but neither disposed nor removed; they stay in connList
                // and in their threads' idle lists, and OpenConnection reopens one when handing it
                // out because it checks the state.
                if (connList[i].State != ConnectionState.Closed)
                    connList[i].Close();
            }
        }

        public static int ConnectionCount
        {
            get
            {
                // Includes idle pooled connections as well as ones in use.
                return connList.Count;
            }
        }

        /// <summary>
        /// 打开Sql Ce 数据库操作链接 
        /// </summary>
        /// <param name="conn">数据库连接</param>
        internal static void OpenConnection(SqlCeConnectionDecorate conn)
        {
            lock (syncRoot)
            {
                // Open is skipped only for Open or Executing; any other state, including Closed
                // after CloseAllConnection, triggers Open.
                if (conn.State != ConnectionState.Open && (conn.State != ConnectionState.Executing))
                    conn.Open();

                if (!connList.Contains(conn))
                    connList.Add(conn);
            }
        }

        internal static SqlCeConnectionDecorate OpenConnection(string connString)
        {
            lock (syncRoot)
            {
                SqlCeConnectionDecorate conn = null;
                // Threads are matched by ManagedThreadId rather than by the Thread key object.
                int c = Thread.CurrentThread.ManagedThreadId;
                foreach (KeyValuePair<Thread, IList<SqlCeConnectionDecorate>> connPool in dicConnectionPool)
                {
                    if (connPool.Key.ManagedThreadId == c)
                    {
                        foreach (SqlCeConnectionDecorate conn2 in connPool.Value)
                        {
                            conn = conn2;

                            if (!connList.Contains(conn))
                                connList.Add(conn);

                            // Only the first idle connection is taken; removing it inside the
                            // foreach is harmless because the method returns before the enumerator
                            // moves on.
                            if (connPool.Value.Contains(conn))
                                connPool.Value.Remove(conn);
                            if (conn.State != ConnectionState.Open && (conn.State != ConnectionState.Executing))
                                conn.Open();

                            return conn;
                        }
                    }
                }

                // Reached when the thread has no entry or an empty one. The pooled path never
                // compares connection strings, so connString shapes only connections created here.
                conn = new SqlCeConnectionDecorate(connString);
                conn.Open();
                if (!connList.Contains(conn))
                    connList.Add(conn);

                return conn;
            }
        }

        /// <summary>
        /// 向连接池中加入Sql Ce 数据库操作链接 
        /// </summary>
        /// <param name="conn">数据库连接</param>
        internal static void CloseConnection(SqlCeConnectionDecorate conn)
        {
            if (conn == null)
                return;

            lock (syncRoot)
            {
                int c = Thread.CurrentThread.ManagedThreadId;
                foreach (KeyValuePair<Thread, IList<SqlCeConnectionDecorate>> connPool in dicConnectionPool)
                {
                    if (connPool.Key.ManagedThreadId == c)
                    {
                        // Returning a connection already in the idle list does nothing, so a
                        // double return does not pool it twice.
                        if (connPool.Value.Contains(conn))
                            return;

                        // At most two idle connections are kept per thread. Example: three returns
                        // in a row create the entry with the first, add the second (count 1, not
                        // above 1), and close, unregister and dispose the third (count 2).
                        if (connPool.Value.Count > 1)
                        {
                            if(conn.State != ConnectionState.Closed)
                                conn.Close();

                            if (connList.Contains(conn))
                                connList.Remove(conn);

                            conn.Dispose();
                        }
                        else
                        {
                            // Pooled connections stay open, so OpenConnection can hand them out
                            // without reopening.
                            connPool.Value.Add(conn);

                            if (!connList.Contains(conn))
                                connList.Add(conn);
                        }

                        return;
                    }
                }

                // The first return from this thread creates its entry, keyed by the Thread object
                // so RecycleConnection can later test IsAlive.
                IList<SqlCeConnectionDecorate> list = new List<SqlCeConnectionDecorate>();
                list.Add(conn);
                if (!dicConnectionPool.ContainsKey(Thread.CurrentThread))
                    dicConnectionPool.Add(Thread.CurrentThread, list);

                if (!connList.Contains(conn))
                    connList.Add(conn);
            }
        }
    }
}
