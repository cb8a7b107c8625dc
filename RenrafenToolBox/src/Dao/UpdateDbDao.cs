/*
 * Applies a batch of SQL statements inside one transaction, either on the inherited Session or on
 * a SQL Server session built from a supplied connection string. The public methods only choose the
 * session and hand off to one of two private workers. UpdateDb stops and rolls back on the first
 * failing statement unless that statement is tolerated. UpdateDbAllowAllSqlFail ignores every
 * execution error and skips data-changing statements. Both reload the session's schema after a
 * commit. On a rollback they log, rethrow and leave the schema unreloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Dao
{
    class UpdateDbDao : BaseDao, IUpdateDbDao
    {
        public void UpdateDb(IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            UpdateDb(Session, sqlList, dicSqlAllowError);
        }

        public void UpdateToolDb(string toolConnString, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            // A new session is built for each call, so these statements run against the given tool
            // database rather than the inherited Session.
            Session toolSession = new Session(DbTypeEnum.SQLSERVER, toolConnString);
            UpdateDb(toolSession, sqlList, dicSqlAllowError);
        }

        public void UpdateDbAllowAllSqlFail(IList<string> sqlList)
        {
            UpdateDbAllowAllSqlFail(Session, sqlList);
        }

        public void UpdateToolDbAllowAllSqlFail(string toolConnString, IList<string> sqlList)
        {
            Session toolSession = new Session(DbTypeEnum.SQLSERVER, toolConnString);
            UpdateDbAllowAllSqlFail(toolSession, sqlList);
        }

        private void UpdateDbAllowAllSqlFail(Session session, IList<string> sqlList)
        {
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }

            string sqlStr = null;
            try
            {
                session.BeginTransaction();
                int i = 0;
                Exception exEx;
                for (i = 0; i < sqlList.Count; i++)
                {
                    sqlStr = sqlList[i];

                    //因为该方法传入sql语句可以有深坑sql语句，不能执行
                    if (!string.IsNullOrEmpty(sqlStr) 
                        && (sqlStr.StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase)
                        || sqlStr.StartsWith("Insert", StringComparison.OrdinalIgnoreCase)
                        || sqlStr.StartsWith("Update", StringComparison.OrdinalIgnoreCase)))
                    {
                        // Statements starting with DELETE FROM, Insert or Update, in any letter
                        // case, are never executed here. For example "update t set x=1" is skipped
                        // while "ALTER TABLE ..." runs.
                        continue;
                    }

                    try
                    {
                        // Any execution error is swallowed, so the loop goes on and the batch
                        // still commits. Only a failure outside this inner try reaches the
                        // rollback below.
                        session.ExecuteNonQuery(sqlStr);
                    }
                    catch (Exception ex)
                    {
                        exEx = ex;
                    }
                }
                session.Commit();
            }
            catch (Exception exEx)
            {
                session.Rollback();
                // 写LOG
                Log.WriteLog(exEx);
                throw exEx;
            }
            session.ReloadDbSchema();
        }

        private void UpdateDb(Session session, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            // A null or empty list, or no session, does nothing: no transaction is opened and the
            // schema is not reloaded.
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }

            if (dicSqlAllowError == null)
            {
                // A missing dictionary is treated as empty, so any failing statement then aborts
                // the whole batch.
                dicSqlAllowError = new Dictionary<string, bool>();
            }

            string sqlStr = null;
            try
            {
                session.BeginTransaction();
                for (int i = 0; i < sqlList.Count; i++)
                {
                    sqlStr = sqlList[i];
                    try
                    {
                        session.ExecuteNonQuery(sqlStr);
                    }
                    catch (Exception ex)
                    {
                        //判断是否允许出错
                        if (!dicSqlAllowError.ContainsKey(sqlStr))
                        {
                            // Only the presence of the statement text as a key matters; the bool
                            // value is never read.
                            throw ex;
                        }
                    }
                }
                session.Commit();
            }
            catch (Exception exEx)
            {
                session.Rollback();
                // 写LOG
                if (string.IsNullOrEmpty(sqlStr))
                {
                    // sqlStr holds the last statement attempted, so it is still null only when the
                    // failure came before the loop reached any statement.
                    Log.WriteLog(exEx);
                }
                else
                {
                    Log.WriteLog("执行数据库语句" + sqlStr + "失败", exEx);
                }
                throw exEx;
            }
            // Reached only after a successful commit.
            session.ReloadDbSchema();
        }
    }
}
