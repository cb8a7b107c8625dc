/*
 * Caches schema information per database in static dictionaries keyed by the connection string
 * lowered and trimmed, so strings differing only in case or surrounding spaces share one entry.
 * Six kinds are kept side by side: table names, view names, and Hashtables for primary keys,
 * columns, foreign keys and indexes. Each kind has the same three operations: Add inserts or
 * replaces the entry, Contains reports whether one exists, and Get returns the stored object or a
 * new empty one. ClearDbSchema drops all six for one database, after which every Contains method
 * reports false for it until entries are added again.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// Sql Ce 方案管理
    /// </summary>
    class SqlCeSchemeManager
    {
        /// <summary>
        /// 数据库中的表名
        /// </summary>
        static Dictionary<string, IList<string>> dicTables = new Dictionary<string, IList<string>>();

        /// <summary>
        /// 数据库中的视图名
        /// </summary>
        static Dictionary<string, IList<string>> dicViews = new Dictionary<string, IList<string>>();

        #region 数据库中的表定义信息


        /// <summary>
        /// 每个表的主键
        /// </summary>
        static Dictionary<string, System.Collections.Hashtable> dicTablePrimaryKeys = new Dictionary<string, System.Collections.Hashtable>();

        /// <summary>
        /// 每个表的列名
        /// </summary>
        static Dictionary<string, System.Collections.Hashtable> dicTableColumns = new Dictionary<string, System.Collections.Hashtable>();

        /// <summary>
        /// 每个表的列名相对应的表名
        /// </summary>
        static Dictionary<string, System.Collections.Hashtable> dicTableForeign_Keys = new Dictionary<string, System.Collections.Hashtable>();

        /// <summary>
        /// 每个表的索引名字
        /// </summary>
        static Dictionary<string, System.Collections.Hashtable> dicTableIndexs = new Dictionary<string, System.Collections.Hashtable>();
        #endregion

        #region 对外提供的操作方法


        /// <summary>
        /// 清除当前数据库对应的Sql Ce 数据库方案
        /// </summary>
        public static void ClearDbSchema(string connString)
        {
            // Nothing is ever stored under a null or empty string, so there is nothing to remove.
            if (string.IsNullOrEmpty(connString))
                return;

            // Normalised exactly as in every other method here so the keys match; for example "
            // Data Source=App.sdf" and "data source=app.sdf" both become "data source=app.sdf". A
            // string of only spaces passes the check above and becomes the empty key.
            connString = connString.ToLower().Trim();

            //数据库中的表名
            if (dicTables.ContainsKey(connString))
                dicTables.Remove(connString);

            //数据库中的视图名
            if (dicViews.ContainsKey(connString))
                dicViews.Remove(connString);


            //每个表的主键
            if (dicTablePrimaryKeys.ContainsKey(connString))
                dicTablePrimaryKeys.Remove(connString);

            //每个表的列名
            if (dicTableColumns.ContainsKey(connString))
                dicTableColumns.Remove(connString);

            //每个表的列名相对应的表名
            if (dicTableForeign_Keys.ContainsKey(connString))
                dicTableForeign_Keys.Remove(connString);

            //每个表的索引名字
            if (dicTableIndexs.ContainsKey(connString))
                dicTableIndexs.Remove(connString);
        }

        /// <summary>
        /// 添加数据库中的表名
        /// </summary>
        public static void AddTables(string connString, IList<string> tables)
        {
            // Null or empty connection strings are ignored, so no entry is ever created for them.
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            // Stores the caller's list itself, not a copy, so later changes to that list show up
            // in the cache; a second call for the same key replaces the first list.
            if (!dicTables.ContainsKey(connString))
                dicTables.Add(connString, tables);
            else
                dicTables[connString] = tables;
        }

        /// <summary>
        /// 是否包含数据库中的表名
        /// </summary>
        public static bool ContainsTables(string connString)
        {
            // This is the way to tell a missing entry from a stored empty list, since GetTables
            // returns an empty list in both cases.
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            return dicTables.ContainsKey(connString);
        }

        /// <summary>
        /// 获取数据库中的表名
        /// </summary>
        public static IList<string> GetTables(string connString)
        {
            // Without a usable connection string a fresh empty list comes back rather than null,
            // so the result can be enumerated without a check.
            if (string.IsNullOrEmpty(connString))
                return new List<string>();

            connString = connString.ToLower().Trim();

            // The cached list is returned by reference, so changes made through it alter the
            // cache. The empty list for a missing key is new on each call and is not stored, so
            // adding to it caches nothing.
            if (dicTables.ContainsKey(connString))
                return dicTables[connString];
            else
                return new List<string>();
        }


        /// <summary>
        /// 添加数据库中的视图名
        /// </summary>
        public static void AddViews(string connString, IList<string> views)
        {
            // A null views list is stored as is, after which ContainsViews returns true and
            // GetViews returns null.
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            if (!dicViews.ContainsKey(connString))
                dicViews.Add(connString, views);
            else
                dicViews[connString] = views;
        }

        /// <summary>
        /// 是否包含数据库中的视图名
        /// </summary>
        public static bool ContainsViews(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            // Only the key is checked; an entry holding a null or empty list still counts as
            // present.
            return dicViews.ContainsKey(connString);
        }

        /// <summary>
        /// 获取数据库中的视图名
        /// </summary>
        public static IList<string> GetViews(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return new List<string>();

            connString = connString.ToLower().Trim();

            // Returns the shared cached list; a missing key yields a new empty list that is not
            // cached.
            if (dicViews.ContainsKey(connString))
                return dicViews[connString];
            else
                return new List<string>();
        }

        /// <summary>
        /// 添加表的主键
        /// </summary>
        public static void AddTablePrimaryKeys(string connString, System.Collections.Hashtable tablePrimaryKeys)
        {
            // The Hashtable is stored by reference; its keys and values are whatever the caller
            // put in and are not checked here.
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            if (!dicTablePrimaryKeys.ContainsKey(connString))
                dicTablePrimaryKeys.Add(connString, tablePrimaryKeys);
            else
                dicTablePrimaryKeys[connString] = tablePrimaryKeys;
        }

        /// <summary>
        /// 是否包含表的主键
        /// </summary>
        public static bool ContainsTablePrimaryKeys(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            // True right after AddTablePrimaryKeys for the same normalised string, and false again
            // after ClearDbSchema for it.
            return dicTablePrimaryKeys.ContainsKey(connString);
        }

        /// <summary>
        /// 获取表的主键
        /// </summary>
        public static System.Collections.Hashtable GetTablePrimaryKeys(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return new System.Collections.Hashtable();

            connString = connString.ToLower().Trim();

            // A missing entry and a stored empty Hashtable both come back as an empty table here,
            // so ContainsTablePrimaryKeys is needed to tell them apart.
            if (dicTablePrimaryKeys.ContainsKey(connString))
                return dicTablePrimaryKeys[connString];
            else
                return new System.Collections.Hashtable();
        }

        /// <summary>
        /// 添加表的索引名字
        /// </summary>
        public static void AddTableIndexs(string connString, System.Collections.Hashtable tableIndexs)
        {
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            // A second call for the same database replaces the whole index table rather than
            // merging into it.
            if (!dicTableIndexs.ContainsKey(connString))
                dicTableIndexs.Add(connString, tableIndexs);
            else
                dicTableIndexs[connString] = tableIndexs;
        }

        /// <summary>
        /// 是否包含表的索引名字
        /// </summary>
        public static bool ContainsTableIndexs(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            // Reports presence of the entry, not whether its Hashtable has any items.
            return dicTableIndexs.ContainsKey(connString);
        }

        /// <summary>
        /// 获取表的索引名字
        /// </summary>
        public static System.Collections.Hashtable GetTableIndexs(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return new System.Collections.Hashtable();

            connString = connString.ToLower().Trim();

            // The stored Hashtable is shared with every caller; the one returned for a missing key
            // is thrown away after use.
            if (dicTableIndexs.ContainsKey(connString))
                return dicTableIndexs[connString];
            else
                return new System.Collections.Hashtable();
        }

        /// <summary>
        /// 添加表的列名
        /// </summary>
        public static void AddTableColumns(string connString, System.Collections.Hashtable tableColumns)
        {
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            // The key is normalised before storing, so a later GetTableColumns with different case
            // or padding finds this table.
            if (!dicTableColumns.ContainsKey(connString))
                dicTableColumns.Add(connString, tableColumns);
            else
                dicTableColumns[connString] = tableColumns;
        }

        /// <summary>
        /// 是否包含表的列名
        /// </summary>
        public static bool ContainsTableColumns(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            // Returns false for null or empty input as well as for a database never added.
            return dicTableColumns.ContainsKey(connString);
        }

        /// <summary>
        /// 获取表的列名
        /// </summary>
        public static System.Collections.Hashtable GetTableColumns(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return new System.Collections.Hashtable();

            connString = connString.ToLower().Trim();

            // Changing the returned Hashtable changes the cached column information for every
            // later caller.
            if (dicTableColumns.ContainsKey(connString))
                return dicTableColumns[connString];
            else
                return new System.Collections.Hashtable();
        }

        /// <summary>
        /// 添加表的列名相对应的表名
        /// </summary>
        public static void AddTableForeign_Keys(string connString, System.Collections.Hashtable tableForeign_Keys)
        {
            if (string.IsNullOrEmpty(connString))
                return;

            connString = connString.ToLower().Trim();

            // Insert or replace: after this call the entry holds exactly the Hashtable passed in,
            // even if it is null.
            if (!dicTableForeign_Keys.ContainsKey(connString))
                dicTableForeign_Keys.Add(connString, tableForeign_Keys);
            else
                dicTableForeign_Keys[connString] = tableForeign_Keys;
        }

        /// <summary>
        /// 是否包含表的列名相对应的表名
        /// </summary>
        public static bool ContainsTableForeign_Keys(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return false;

            connString = connString.ToLower().Trim();

            // Lets callers skip reloading foreign key information once an entry exists for this
            // connection string.
            return dicTableForeign_Keys.ContainsKey(connString);
        }

        /// <summary>
        /// 获取表的列名相对应的表名
        /// </summary>
        public static System.Collections.Hashtable GetTableForeign_Keys(string connString)
        {
            if (string.IsNullOrEmpty(connString))
                return new System.Collections.Hashtable();

            connString = connString.ToLower().Trim();

            // Falls back to a new empty Hashtable for a missing key, so the result is non-null
            // unless null itself was stored.
            if (dicTableForeign_Keys.ContainsKey(connString))
                return dicTableForeign_Keys[connString];
            else
                return new System.Collections.Hashtable();
        }
        #endregion
    }
}
