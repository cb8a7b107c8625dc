/*
 * Declares WrapCharType, the choice of how field names are wrapped, and IDbHelper, the contract
 * that database helpers implement. Through IDbHelper, callers read the schema (tables, views,
 * fields, primary keys), run SQL as non-queries, scalars or DataTables, and group calls in a
 * transaction. Each execute method comes as a family of overloads that differ only in whether a
 * CommandType and a DbParameter list are passed, and GetDataTable adds paged forms that take a
 * page index and a page size. Parameters are typed as the System.Data.Common base class
 * DbParameter, so the contract itself is not tied to one database provider.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// 包裹字段名字符类型
    /// </summary>
    internal enum WrapCharType
    {
        /// <summary>
        /// As the value 0, None is what an unassigned WrapCharType field or default(WrapCharType)
        /// holds, which leaves field names unwrapped.
        /// </summary>
        None = 0,

        /// <summary>
        /// 用单引号包裹
        /// </summary>
        InvertedComma = 1,

        /// <summary>
        /// 用双引号包裹
        /// </summary>
        DoubleQuotationMarks = 2
    }

    #region 数据库连接接口
    /// <summary>
    /// The transaction methods take and return nothing, so the open transaction is state held by
    /// the implementing helper, and BeginTransaction must come before Commit or Rollback on the
    /// same instance. Dispose is declared here directly rather than by inheriting IDisposable, so a
    /// variable typed as IDbHelper cannot be used in a using statement and Dispose has to be called
    /// explicitly. GetLastInsertId needs both the table name and the ID column name, so callers
    /// must know which column the database fills in.
    /// </summary>
    internal interface IDbHelper
    {
        /// <summary>
        /// 获取所有数据库表名。
        /// </summary>
        /// <returns>存储数据库表名的IList</returns>
        IList<string> GetDBTables();

        /// <summary>
        /// 返回数据库连接类型
        /// </summary>
        Renrafen.CommonUtil.DbTypeEnum DataBaseType
        {
            // Read-only, so the database type is fixed by the implementation and cannot be
            // switched through this interface.
            get;
        }

        /// <summary>
        /// 判断数据库是否正忙。
        /// </summary>
        bool IsBusying
        {
            // Only a flag is exposed, and the interface offers no way to wait until the database
            // is free, so callers have to check it themselves before issuing work.
            get;
        }

        /// <summary>
        /// 获取最后插入的资料的ID
        /// </summary>
        /// <param name="tableName">表的名称</param>
        /// <param name="idFieldName">最后插入的资料的自动增长或GUID的行名</param>
        /// <returns></returns>
        int GetLastInsertId(string tableName, string idFieldName);

        /// <summary>
        /// 获取表的字段集合
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        IList<Field> GetFields(string tableName);

        /// <summary>
        /// 获取表的字段信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        Field GetField(string tableName, string columnName);

        /// <summary>
        /// 获取表的主键集合
        /// </summary>
        IList<string> GetPrimaryKeys(string tableName);

        /// <summary>
        /// 判断是否有一个特定名称的表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool IfExistTable(string tableName);

        /// <summary>
        /// 判断是否有一个特定名称的视图
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>
        bool IfExistView(string viewName);

        #region 执行Sql
        //------------------------------------------------执行Sql-------------------------------------

        /// <summary>
        /// 执行一个 insert、update or delete 命令
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <returns>影响的行数</returns>
        int ExecuteNonQuery(string sql);
    
        /// <summary>
        /// 执行一个 insert、update or delete 命令
        /// </summary>
        /// <param name="sql"> 要执行的sql</param>
        /// <param name="cmdType">命令类型</param>
        /// <returns>影响的行数</returns>
        int ExecuteNonQuery(string sql, CommandType cmdType);

        /// <summary>
        /// 执行一个 insert、update or delete 命令
        /// </summary>
        /// <param name="sql"> 要执行的sql</param>
        /// <param name="listParameter">参数集合</param>
        /// <returns>影响的行数</returns>
        int ExecuteNonQuery(string sql, IList<DbParameter> listParameter);

        /// <summary>
        /// 执行一个 insert、update or delete 命令
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数集合</param>
        /// <returns>影响的行数</returns>
        int ExecuteNonQuery(string sql, CommandType cmdType, IList<DbParameter> listParameter);

        /// <summary>
        /// 执行一个 insert、update or delete 命令，并返回第一行第一列的值
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <returns>被影响的行的第一列</returns>
        object ExecuteScalar(string sql);

        /// <summary>
        /// 执行一个 insert、update or delete 命令，并返回第一行第一列的值
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <param name="cmdType">命令类型</param>
        /// <returns>被影响的行的第一列</returns>
        object ExecuteScalar(string sql, CommandType cmdType);

        /// <summary>
        /// 执行一个 insert、update or delete 命令，并返回第一行第一列的值
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <param name="listParameter">参数集合</param>
        /// <returns>被影响的行的第一列</returns>
        object ExecuteScalar(string sql, IList<DbParameter> listParameter);

        /// <summary>
        /// 执行一个 insert、update or delete 命令，并返回第一行第一列的值
        /// </summary>
        /// <param name="sql">要执行的sql</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="listParameter">参数集合</param>
        /// <returns>被影响的行的第一列</returns>
        object ExecuteScalar(string sql, CommandType cmdType, IList<DbParameter> listParameter);
        #endregion

        #region 得到DataSet
        //------------------------------------------------得到DataSet---------------------------------

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="cmdType">命令类型.</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, CommandType cmdType);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="listParameter">参数列表</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, IList<DbParameter> listParameter);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="cmdType">命令类型.</param>
        /// <param name="listParameter">参数列表</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的记录数</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, long pageIndex, long pageSize);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="cmdType">命令类型.</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的记录数</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, CommandType cmdType, long pageIndex, long pageSize);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="listParameter">参数列表</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的记录数</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, IList<DbParameter> listParameter, long pageIndex, long pageSize);

        /// <summary>
        /// 执行一个SQL命令，并返回结果表（DataTable）。
        /// </summary>
        /// <param name="sql">要执行的SQL命令字符串.</param>
        /// <param name="cmdType">命令类型.</param>
        /// <param name="listParameter">参数列表</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的记录数</param>
        /// <returns>结果表（DataTable）。</returns>
        DataTable GetDataTable(string sql, CommandType cmdType, IList<DbParameter> listParameter, long pageIndex, long pageSize);

        #endregion

        #region 事务支持
        //-------------------------------------事务支持-------------------------------------

        /// <summary>
        /// 以默认的事务等级开始一个事务
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// 以IsolationLevel指定的事务等级开始一个事务
        /// </summary>
        /// <param name="level">IsolationLevel指定的事务等级</param>
        void BeginTransaction(IsolationLevel level);

        /// <summary>
        /// 提交事务
        /// </summary>
        void Commit();

        /// <summary>
        /// 回滚事务
        /// </summary>
        void Rollback();
        #endregion

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        void Dispose();

        /// <summary>
        /// 重新加载数据库结构，并清空缓存
        /// </summary>
        void ReloadDbSchema();

    }
    #endregion
}
