/*
 * Maps one database table or view to an editable record made of Field objects, held in a
 * Hashtable, and builds parameterized select, count, insert, update and delete statements from
 * that record. Setting a value through SetValue or the indexer fetches the column's Field metadata
 * from the IDbHelper the first time that column is used. Only columns that were assigned or loaded
 * from a query appear in the generated SQL. Queries go through FindDtIntenal, which builds and
 * runs the statement, and FindIntenal, which turns the rows into Entity objects. Writes by key
 * first require every primary key column to be loaded with a non-null value, and a
 * SqlServerCeHelper with at most one key uses that helper's table methods instead of SQL text.
 * Failures are logged locally and, when a sys_errInfo table exists, also inserted there as another
 * Entity before the exception is rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// 数据库表或视图的实体对象
    /// </summary>
    internal class Entity : IEnumerable
    {
        /// <summary>
        /// Every read and write goes through this helper. The constructors take it from the
        /// argument or from DbHelperFactory, and the DbHelper setter rejects null.
        /// </summary>
        private IDbHelper dbHelper;
        /// <summary>
        /// Concatenated directly into every generated statement. The one-argument constructor keeps
        /// it exactly as given, while the two-argument constructor lowercases and trims it.
        /// </summary>
        private string tableName;
        /// <summary>
        /// The first auto-increment column that GetAutoField finds at construction, or null if
        /// there is none. Insert writes the new identity back into it, and InsertOrUpdateByKey
        /// checks whether it has been loaded.
        /// </summary>
        private Field autoField;
        /// <summary>
        /// 表格中的所有字段
        /// </summary>
        private Hashtable fieldHt = new Hashtable();
        /// <summary>
        /// 关键字
        /// </summary>
        private IList<string> keys;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public Entity(string tableName)
        {
            // With no helper supplied, the factory provides the default one.
            this.dbHelper = DbHelperFactory.GetDbHelper();
            // The name is accepted if it names either a table or a view. Anything else stops
            // construction, so a constructed Entity always refers to an object the helper reports
            // as existing.
            if (this.dbHelper.IfExistTable(tableName) || this.dbHelper.IfExistView(tableName))
            {
                this.tableName = tableName;
            }
            else
            {
                throw new Exception("表或视图" + tableName +"不存在");
            }
            // Resolved once here. Insert, CheckNullable's sibling logic and InsertOrUpdateByKey
            // all rely on this cached value rather than asking the helper again.
            autoField = GetAutoField();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dbHelper">数据库操作助手类</param>
        public Entity(string tableName, IDbHelper dbHelper)
        {
            // A null helper falls back to the factory default instead of failing, unlike the
            // DbHelper setter, which throws on null.
            if (dbHelper != null)
            {
                this.dbHelper = dbHelper;
            }
            else
            {
                this.dbHelper = DbHelperFactory.GetDbHelper();
            }
            // The existence check uses the name exactly as passed; only the stored copy is
            // normalised.
            if (this.dbHelper.IfExistTable(tableName) || this.dbHelper.IfExistView(tableName))
            {
                // For example, " Users " is stored as "users", and that lowercase form is what
                // appears in every later statement.
                this.tableName = tableName.ToLower().Trim();
            }
            else
            {
                throw new Exception("表或视图" + tableName + "不存在");
            }
            autoField = GetAutoField();
        }
        /// <summary>
        /// When true (the default), the auto-increment column is left out of INSERT and its new
        /// value is read back afterwards. When false, CheckNullable requires a value for that
        /// column and GetInsertSql includes it in the statement.
        /// </summary>
        private bool allowAutoIncrease = true;
        /// <summary>
        /// 相关的表或视图是否允许有自动增加的字段
        /// </summary>
        public bool AllowAutoIncrease
        {
            get { return allowAutoIncrease; }
            set { allowAutoIncrease = value; }
        }
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public string TableName
        {
            get { return tableName; }
        }
        /// <summary>
        /// 数据库操作助手类
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public IDbHelper DbHelper
        {
            get { return dbHelper; }
            set 
            {
                // Unlike the two-argument constructor, assigning null here throws instead of
                // falling back to the factory helper.
                if (value == null)
                {
                    throw new Exception("数据库操作对象不能为空");
                }
                dbHelper = value;
            }
        }
        /// <summary>
        /// 表或视图中的所有字段
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public IList<Field> Fields
        {
            // Builds a new list from the Hashtable on every access. The order therefore follows
            // Hashtable enumeration rather than table column order, and loops that index Fields on
            // each pass rebuild the list each time.
            get 
            {
                IList<Field> fields = new List<Field>();
                foreach (DictionaryEntry de in fieldHt)
                {
                    fields.Add((Field)de.Value);
                }
                return fields;
            }
        }
        /// <summary>
        /// 得到指定的字段实体
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段实体</returns>
        public Field GetField(string fieldName)
        {
            // A null name returns null here, whereas GetValue and SetValue throw for null.
            if (fieldName == null)
            {
                return null ;
            }
            IList<Field> fields = Fields;
            for (int i = 0; i < fields.Count; i++)
            {
                // Compares lowercased, trimmed names, so this lookup ignores case. GetValue, by
                // contrast, probes the Hashtable by exact key. Only fields already loaded into
                // this instance can be found.
                if (fields[i].FieldName.ToLower().Trim() == fieldName.ToLower().Trim())
                {
                    return fields[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 表格或视图中的所有关键字段
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public IList<string> Keys
        {
            get 
            {
                // Fetched from the helper once and then cached. A null result is not cached, so
                // the helper is asked again on the next access.
                if (keys == null)
                {
                    keys = dbHelper.GetPrimaryKeys(tableName);
                }
                return keys; 
            }
        }
        #endregion
        #region 索引器
        /// <summary>
        /// 索引
        /// </summary>
        /// <param name="fieldName">字段名，不区分大小写</param>
        /// <returns></returns>
        public object this[string fieldName]
        {
            // Reading a column that was never loaded returns null without querying the database.
            // Writing goes through SetValue, which may fetch the column's metadata first.
            get
            {
                return GetValue(fieldName);
            }
            set
            {
                SetValue(fieldName, value);
            }
        }
        /// <summary>
        /// 得到指定字段的字符串格式值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字符串值</returns>
        public string GetString(string fieldName)
        {
            // A missing or null field gives an empty string. DateTime values are formatted as
            // yyyy-MM-dd HH:mm:ss, and all other values use their own ToString.
            object objValue = this[fieldName];
            if (objValue != null)
            {
                string strValue = "";
                if (objValue is DateTime)
                {
                    strValue = ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strValue = objValue.ToString();
                }
                return strValue;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 得到指定字段的字符串格式值，如果该字段为空，则返回null
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字符串值</returns>
        public string GetStringNull(string fieldName)
        {
            // Same formatting as GetString, but a missing or null field returns null instead of an
            // empty string.
            object objValue = this[fieldName];
            if (objValue != null)
            {
                string strValue = null;
                if (objValue is DateTime)
                {
                    strValue = ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strValue = objValue.ToString();
                }
                return strValue;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到指定字段的int格式值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>int格式值</returns>
        public int GetInt(string fieldName)
        {
            // An unloaded field reaches DataConvert as null, so the result for it is whatever
            // DataConvert.ToInt returns for null.
            return DataConvert.ToInt(this[fieldName]);
        }
        /// <summary>
        /// 得到指定字段的long格式值；如果为空，则以0返回
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>long格式值</returns>
        public long GetLong(string fieldName)
        {
            return DataConvert.ToLong(this[fieldName]);
        }
        /// <summary>
        /// 得到指定字段的double格式值；如果为空，则以0返回
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>double格式值</returns>
        public double GetDouble(string fieldName)
        {
            return DataConvert.ToDouble(this[fieldName]);
        }
        /// <summary>
        /// 得到指定字段的DateTime格式值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>DateTime格式值</returns>
        public DateTime GetDate(string fieldName)
        {
            return DataConvert.ToDateTime(this[fieldName]);
        }
        /// <summary>
        /// 得到指定字段按指定格式格式化后的日期字符串
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="format">日期格式，如"yyyy-MM-dd"</param>
        /// <returns>日期字符串</returns>
        public string GetDate(string fieldName, string format)
        {
            // The value is converted by DataConvert.ToDateTime first, then formatted with the
            // caller's pattern.
            return DataConvert.ToDateTime(this[fieldName]).ToString(format);
        }
        /// <summary>
        /// 得到指定字段的bool值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>bool值</returns>
        public bool GetBoolean(string fieldName)
        {
            return DataConvert.ToBoolean(this[fieldName]);
        }
        /// <summary>
        /// 得到指定字段的值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段值</returns>
        public object GetValue(string fieldName)
        {
            // A null or blank name is rejected, but a name that was never loaded simply yields
            // null.
            if (fieldName == null || fieldName.Trim().Length <= 0)
            {
                throw new Exception("未指定字段名");
            }
            // Normalised before the Hashtable probe. String keys compare case-sensitively, so the
            // probe hits only when the key stored by SetValue (the helper's FieldName) is itself
            // lowercase and trimmed.
            fieldName = fieldName.ToLower().Trim();
            if (!fieldHt.ContainsKey(fieldName))
            {
                return null;
            }
            Field field = (Field)fieldHt[fieldName];
            if (field == null)
            {
                return null ;
            }
            return field.FieldValue;
        }
        /// <summary>
        /// 为字段赋值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        public void SetValue(string fieldName, object fieldValue)
        {
            // Uses the ordinary FieldValue setter rather than the forcible path.
            SetValue(fieldName, fieldValue, false) ;
        }
        /// <summary>
        /// 为字段赋值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        /// <param name="forcible">是否强制赋值</param>
        public void SetValue(string fieldName, object fieldValue, bool forcible)
        {
            if (fieldName == null || fieldName.Trim().Length <= 0)
            {
                throw new Exception("未指定字段名");
            }
            // Normalised the same way as in GetValue so both methods probe the Hashtable with the
            // same key.
            fieldName = fieldName.ToLower().Trim();
            Field field = null;
            // A cache hit reuses the stored Field. Otherwise the helper is asked for the column's
            // metadata, which costs a database round trip the first time each column is set.
            if (fieldHt.ContainsKey(fieldName))
            {
                field = (Field)fieldHt[fieldName];
            }
            else
            {
                // 从表中得到字段信息
                field = dbHelper.GetField(tableName, fieldName);
                // Assigning to a column the table does not have fails immediately, so fieldHt only
                // ever holds real columns.
                if (field == null)
                {
                    throw new Exception("表" + tableName + "中不存在字段" + fieldName);
                }
                // Stored under the helper's FieldName, not the normalised fieldName. Later SQL
                // text and parameter names are built from this same FieldName.
                fieldHt.Add(field.FieldName, field);
            }
            // When forcible is true, the value goes through Field.ForcibleSetFieldValue instead of
            // the FieldValue setter.
            if (forcible)
            {
                field.ForcibleSetFieldValue(fieldValue);
            }
            else
            {
                field.FieldValue = fieldValue;
            }
        }
        #endregion
        #region 通用查询、添加、更新、删除实体对象的方法
        /// <summary>
        /// 获取指定where子句的记录个数
        /// </summary>
        /// <param name="where">where子句，如果想获取表或视图中的所有记录的个数，请传入null</param>
        /// <returns>记录个数</returns>
        public int GetCountByWhere(string where)
        {
            // With null parms, OperateSql leaves any {n} text in the clause unchanged.
            return GetCountByWhere(where, null);
        }
        /// <summary>
        /// 获取指定where子句的记录个数
        /// </summary>
        /// <param name="where">where子句，如果想获取表或视图中的所有记录的个数，请传入null</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <returns>记录个数</returns>
        public int GetCountByWhere(string where, object[] parms)
        {
            // Stays null when no where clause is given, and that null is passed on to
            // ExecuteScalar.
            IList<DbParameter> dbParameters = null;
            string sql = null;
            try
            {
                sql = "select count(*) from " + tableName;
                if (where != null && where.Trim().Length > 0)
                {
                    string retSql = null;
                    IList<DbParameter> pms = null;
                    // Rewrites each {n} as @NewDbParameter n and builds matching parameters. For
                    // example, "age>{0}" with [18] becomes "age>@NewDbParameter0" with one
                    // parameter whose value is 18.
                    OperateSql(where, parms, out retSql, out pms);
                    where = retSql;
                    dbParameters = pms;
                    // The clause may be given with or without its leading where. Both "age>{0}"
                    // and "where age>{0}" produce "select count(*) from t where
                    // age>@NewDbParameter0".
                    if (where.Trim().ToLower().StartsWith("where"))
                    {
                        sql += " " + where;
                    }
                    else
                    {
                        sql += " where " + where;
                    }
                }
                return DataConvert.ToInt(dbHelper.ExecuteScalar(sql,dbParameters));
            }
            catch (Exception ex)
            {
                // Logs the SQL and parameters as far as they had been built when the failure
                // happened, then rethrows.
                WriteLog(ex,"获取记录数量时出现异常", sql, dbParameters);
                throw ex;
            }
        }
        /// <summary>
        /// 根据记录中关键字段的值从数据库中查询该条记录并把记录中的所有字段信息添加到该类中（如果记录存在的话）；
        /// 如果表或视图中不存在关键字段，则本方法会抛出异常
        /// </summary>
        /// <returns>如果记录存在，则返回类本身；否则返回null</returns>
        public Entity FindByKey()
        {
            // Both checks throw: the table must have primary keys, and every key must be loaded
            // with a non-null value.
            IfHasPriKey();
            CheckPriKeySetValue();
            // With byPriKey true, FindIntenal copies the first matching row into this instance and
            // returns a list containing this, so on success the method returns the same object.
            IList<Entity> entities = FindIntenal(true,null,null,null,0,0);

            if (entities == null || entities.Count <= 0)
            {
                return null;
            }
            return entities[0];
        }
        /// <summary>
        /// 通过主键查找记录
        /// </summary>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        public Entity FindByKey(string[] fieldNames)
        {
            IfHasPriKey();
            CheckPriKeySetValue();
            // Returns this whether or not a row matched. When nothing matched, the fields keep
            // their previous values.
            FindIntenal(true, null, null, fieldNames, 0, 0);
            return this;
        }
        /// <summary>
        /// 在数据库中根据关键字段值查找记录并返回实体；
        /// 在调用本方法前，不需要给关键字段赋值，本方法会给相关的关键字段赋值
        /// </summary>
        /// <param name="priKeyValue">关键字段的值；本方法仅适用于仅有一个关键字段的数据库表</param>
        /// <returns>如果记录存在，则返回类本身；否则返回null</returns>
        public Entity FindByKey(object priKeyValue)
        {
            // Throws unless the table has exactly one primary key, then assigns the value to that
            // key before the usual key lookup runs.
            SetValueToPriKey(priKeyValue);
            return FindByKey();
        }
        /// <summary>
        /// 通过主键查找记录
        /// </summary>
        /// <param name="priKeyValue">关键字段的值</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        public Entity FindByKey(object priKeyValue, string[] fieldNames)
        {
            SetValueToPriKey(priKeyValue);
            return FindByKey(fieldNames);
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <returns></returns>
        public Entity GetFirstByWhere(string whereSql)
        {
            // Page 1 with a page size of 1 asks the helper for only the first matching row.
            return GetFirstByWhere(whereSql, 1, 1);
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        /// <returns></returns>
        private Entity GetFirstByWhere(string whereSql,
            int pageIndex, int pageSize)
        {
            // Goes through the paged FindByWhere, so each matching row still costs a new Entity
            // construction, here at most one.
            IList<Entity> entities = FindByWhere(whereSql, pageIndex, pageSize);
            if (entities.Count <= 0)
            {
                return null;
            }
            return entities[0];
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        public Entity GetFirstByWhere(string whereSql, string[] fieldNames)
        {
            // Passing a string[] binds to this overload rather than to the params object[] one.
            return GetFirstByWhere(whereSql, fieldNames, 1, 1);
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        private Entity GetFirstByWhere(string whereSql, string[] fieldNames,
            int pageIndex, int pageSize)
        {
            IList<Entity> entities = FindByWhere(whereSql, fieldNames, pageIndex, pageSize);
            if (entities.Count <= 0)
            {
                return null;
            }
            return entities[0];
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <returns></returns>
        public Entity GetFirstByWhere(string whereSql, params object[] parms)
        {
            // Because parms is a params array, a call such as GetFirstByWhere("name={0}", "a")
            // binds here with one argument. A call with only the clause binds to the single-string
            // overload instead.
            return GetFirstByWhere(whereSql, parms, 1, 1);
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        private Entity GetFirstByWhere(string whereSql, object[] parms,
            int pageIndex, int pageSize)
        {
            IList<Entity> entities = FindByWhere(whereSql, parms, pageIndex, pageSize);
            if (entities.Count <= 0)
            {
                return null;
            }
            return entities[0];
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        public Entity GetFirstByWhere(string whereSql, object[] parms, string[] fieldNames)
        {
            return GetFirstByWhere(whereSql, parms, fieldNames, 1, 1);
        }
        /// <summary>
        /// 根据SQL条件查找记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        private Entity GetFirstByWhere(string whereSql, object[] parms, string[] fieldNames,
            int pageIndex, int pageSize)
        {
            IList<Entity> entities = FindByWhere(whereSql, parms, fieldNames, pageIndex, pageSize);
            if (entities.Count <= 0)
            {
                return null;
            }
            return entities[0];
        }
        /// <summary>
        /// 获取表或视图中的所有记录
        /// </summary>
        public IList<Entity> GetAll()
        {
            // An empty clause adds no WHERE, and page 0 means no paging, so every row becomes an
            // Entity.
            return FindByWhere("");
        }
        /// <summary>
        /// 根据SQL条件查找符合条件的所有记录的ID（记录中存在ID字段）
        /// </summary>
        /// <param name="whereSql">where子句</param>
        public IList<int> FindIdsByWhere(string whereSql)
        {
            IList<int> ids = new List<int>();
            // Reads only the id column, page 1 of 10000 rows, so at most 10000 ids are returned.
            DataTable allDt = FindIdsDtByWhere(whereSql, 1, 10000);
            if (allDt.Rows.Count <= 0)
            {
                return ids;
            }
            int id = 0;
            for (int i = 0; i < allDt.Rows.Count; i++)
            {
                id = DataConvert.ToInt(allDt.Rows[i][0]);
                // Duplicate ids are skipped. Contains scans the list each time, so the cost grows
                // with the square of the row count.
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
            return ids;
        }
        /// <summary>
        /// 根据SQL条件查找符合条件的第一条记录的ID（记录中存在ID字段）
        /// </summary>
        /// <param name="whereSql">where子句</param>
        public int FindFirstIdByWhere(string whereSql)
        {
            // Returns 0 when no row matches, so a stored id of 0 cannot be told apart from no
            // match.
            DataTable dt = FindIdsDtByWhere(whereSql, 1, 1);
            if (dt.Rows.Count <= 0)
            {
                return 0;
            }
            return DataConvert.ToInt(dt.Rows[0][0]);
        }
        /// <summary>
        /// 获取符合条件的第pageIndex页记录的ID（记录中存在ID字段）
        /// </summary>
        private DataTable FindIdsDtByWhere(string whereSql, int pageIndex, int pageSize)
        {
            // The helper must resolve a column named id; otherwise both id methods throw before
            // any query runs.
            Field idField = dbHelper.GetField(tableName, "id");
            if (idField == null)
            {
                throw new Exception("表" + tableName + "中不存在ID字段");
            }
            // FindDtByWhere validates the page arguments, and the select list is limited to the id
            // column.
            DataTable allDt = FindDtByWhere(whereSql,new string[]{"id"},
                pageIndex, pageSize);
            return allDt;
        }
        /// <summary>
        /// 查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <returns></returns>
        public IList<Entity> FindByWhere(string whereSql)
        {
            // Page arguments of 0 and 0 mean no paging; only FindDtIntenal interprets them, and
            // unpaged overloads skip CheckPageInfo.
            return FindIntenal(false, whereSql, null, null, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public IList<Entity> FindByWhere(string whereSql, int pageIndex, int pageSize)
        {
            // The paged overloads reject page numbers or sizes below 1 before any SQL is built.
            CheckPageInfo(pageIndex, pageSize);
            return FindIntenal(false, whereSql, null, null, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <returns></returns>
        public IList<Entity> FindByWhere(string whereSql, string[] fieldNames)
        {
            return FindIntenal(false, whereSql, null, fieldNames, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public IList<Entity> FindByWhere(string whereSql, string[] fieldNames,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindIntenal(false, whereSql, null, fieldNames, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <returns></returns>
        public IList<Entity> FindByWhere(string whereSql, object[] parms)
        {
            return FindIntenal(false, whereSql, parms, null, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public IList<Entity> FindByWhere(string whereSql, object[] parms,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindIntenal(false, whereSql, parms, null, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <returns></returns>
        public IList<Entity> FindByWhere(string whereSql, object[] parms, string[] fieldNames)
        {
            return FindIntenal(false, whereSql, parms, fieldNames, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回实体列表
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public IList<Entity> FindByWhere(string whereSql, object[] parms, string[] fieldNames,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindIntenal(false, whereSql, parms, fieldNames, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <returns></returns>
        public DataTable FindDtByWhere(string whereSql)
        {
            // Returns the raw DataTable without creating an Entity per row, so it avoids the
            // per-row constructor queries that FindIntenal makes.
            return FindDtIntenal(false, whereSql, null, null, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public DataTable FindDtByWhere(string whereSql, int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindDtIntenal(false, whereSql, null, null, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <returns></returns>
        public DataTable FindDtByWhere(string whereSql, string[] fieldNames)
        {
            return FindDtIntenal(false, whereSql, null, fieldNames, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public DataTable FindDtByWhere(string whereSql, string[] fieldNames,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindDtIntenal(false, whereSql, null, fieldNames, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <returns></returns>
        public DataTable FindDtByWhere(string whereSql, object[] parms)
        {
            return FindDtIntenal(false, whereSql, parms, null, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public DataTable FindDtByWhere(string whereSql, object[] parms,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindDtIntenal(false, whereSql, parms, null, pageIndex, pageSize);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <returns></returns>
        public DataTable FindDtByWhere(string whereSql, object[] parms, string[] fieldNames)
        {
            return FindDtIntenal(false, whereSql, parms, fieldNames, 0, 0);
        }
        /// <summary>
        /// 用表或视图中记录的其中几个字段（或所有字段）查找符合条件的所有记录并返回DataTable
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="fieldNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,
        /// 字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        public DataTable FindDtByWhere(string whereSql, object[] parms, string[] fieldNames ,
            int pageIndex, int pageSize)
        {
            CheckPageInfo(pageIndex, pageSize);
            return FindDtIntenal(false, whereSql, parms, fieldNames, pageIndex, pageSize);
        }
        #region 插入与更新
        /// <summary>
        /// 根据记录中关键字段的值判断记录是否存在；
        /// 如果表或视图中不存在关键字段，则本方法会抛出异常
        /// </summary>
        /// <returns>如果记录存在则返回true，否则返回false</returns>
        public bool CheckIfExistInDBByKey()
        {
            // Same requirements as FindByKey: the table must have keys and every key must be
            // loaded with a value.
            IfHasPriKey();
            CheckPriKeySetValue();
            string sql = "select count(*) from " + tableName;
            // Uses the loaded fields flagged IsKey, not the Keys list, to build the WHERE clause
            // and its parameters.
            IList<Field> priKeyFields = GetPriKeyField();
            Field priKeyField = null;
            IList<DbParameter> dbParameters = new List<DbParameter>();
            DbParameter dbParameter = null;
            for (int i = 0; i < priKeyFields.Count; i++)
            {
                priKeyField = priKeyFields[i];
                if (i == 0)
                {
                    sql += " where ";
                }
                else
                {
                    sql += " and ";
                }
                // Column names go in brackets, while parameter names drop spaces. A column "order
                // no" becomes [order no]=@orderno, the same name GetDbParameter gives its
                // parameter. With keys id and code the statement reads "select count(*) from t
                // where [id]=@id and [code]=@code".
                sql += "[" + priKeyField.FieldName + "]=@" + priKeyField.FieldName.Replace(" ", "");
                dbParameter = GetDbParameter(priKeyField.FieldName);
                // GetDbParameter returns null only for names missing from fieldHt. These fields
                // come from fieldHt, so each key gets its parameter.
                if (dbParameter != null)
                {
                    dbParameters.Add(dbParameter);
                }
            }
            int count = DataConvert.ToInt(dbHelper.ExecuteScalar(sql, dbParameters));
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入记录
        /// </summary>
        public Entity Insert()
        {
            // Failures are logged before being rethrown.
            return Insert(true);
        }
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="writeLog">若操作失败，是否允许写入日志</param>
        public Entity Insert(bool writeLog)
        {
            // Runs before the transaction opens, so missing required values fail without touching
            // the database.
            CheckNullable();
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中插入数据"); }
            // Set only after Commit succeeds. The catch therefore rolls back any failure up to and
            // including the commit, but not a failure in the SetValue that follows it.
            bool ifTransaction = false;
            try
            {
                dbHelper.BeginTransaction();
                int autoIncValue = -1;
                // The single-key SqlServerCe path skips SQL text. Count 0, a table without a
                // primary key, also takes this path.
                if (dbHelper is SqlServerCeHelper && this.Keys.Count <= 1)
                {
                    object primaryKeyValue = null;
                    // The dictionary excludes the auto-increment column; the primary key value it
                    // reports is not needed for an insert.
                    Dictionary<string, object> fieldValues = this.GetFieldValueNoAutoFieldDic(out primaryKeyValue);
                    ((SqlServerCeHelper)dbHelper).InsertDataToTable(tableName, fieldValues);
                }
                else
                {
                    // The parameters cover every loaded field. The INSERT text references only the
                    // columns that GetInsertSql kept.
                    string sql = GetInsertSql();
                    IList<DbParameter> dbParameters = GetDbParameters();
                    dbHelper.ExecuteNonQuery(sql, CommandType.Text, dbParameters);
                }
                // The new identity is read before Commit, while the transaction is still open.
                if (autoField != null && AllowAutoIncrease)
                {
                    autoIncValue = GetLastInsertId(autoField.FieldName);
                }
                dbHelper.Commit();
                ifTransaction = true;
                // Only a value above the initial -1 is written back, so after a successful insert
                // the instance holds its new key.
                if (autoIncValue > -1)
                {
                    SetValue(autoField.FieldName, autoIncValue);
                }
            }
            catch (Exception ex)
            {
                if (!ifTransaction)
                {
                    dbHelper.Rollback();
                }
                if (writeLog)
                {
                    // The SQL is regenerated for the log even on the SqlServerCe path, where no
                    // SQL text was run.
                    WriteLog(ex,"插入数据时出现异常", GetInsertSql(), GetDbParameters());
                }
                throw ex;
            }
            return this;
        }
        /// <summary>
        /// 根据关键字段的值来插入或更新记录
        /// </summary>
        public Entity InsertOrUpdateByKey()
        {
            // Views are refused before any other check.
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中插入或更新数据"); }
            // If the table has an auto-increment column that has not been loaded, the record
            // counts as new and is inserted without querying the database. The check probes
            // fieldHt by the helper's FieldName.
            if (autoField != null && !fieldHt.ContainsKey(autoField.FieldName))
            {
                Insert();
            }
            else if (dbHelper is SqlServerCeHelper && this.Keys.Count <= 1)
            {
                object primaryKeyValue = null;
                Dictionary<string, object> fieldValues = this.GetFieldValueNoAutoFieldDic(out primaryKeyValue);
                // A null key value means a plain insert. Otherwise the helper's
                // InsertOrUpdateDataToTable decides between inserting and updating.
                if (primaryKeyValue == null)
                {
                    ((SqlServerCeHelper)dbHelper).InsertDataToTable(tableName, fieldValues);
                }
                else
                {
                    ((SqlServerCeHelper)dbHelper).InsertOrUpdateDataToTable(tableName, primaryKeyValue, fieldValues);
                }
            }
            else
            {
                // Costs one count query before the write. The existence check and the write are
                // separate statements, not one transaction.
                if (this.CheckIfExistInDBByKey())
                {
                    this.UpdateByKey();
                }
                else
                {
                    this.Insert();
                }
            }
            return this;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        public Entity UpdateByKey()
        {
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中更新数据"); }
            // The table must have keys and every key must be loaded with a value.
            IfHasPriKey();
            CheckPriKeySetValue();
            try
            {
                if (dbHelper is SqlServerCeHelper && this.Keys.Count <= 1)
                {
                    object primaryKeyValue = null;
                    Dictionary<string, object> fieldValues = this.GetFieldValueNoAutoFieldDic(out primaryKeyValue);
                    // The key value comes from the first loaded field flagged IsKey. When none is
                    // flagged it stays null and nothing is written.
                    if (primaryKeyValue != null)
                    {
                        ((SqlServerCeHelper)dbHelper).UpdateDataToTable(tableName, primaryKeyValue, fieldValues);
                    }
                }
                else
                {
                    // Parameters cover every loaded field, keys included, because the SET list
                    // uses the non-key fields and the WHERE clause uses the key fields.
                    IList<DbParameter> dbParams = this.GetDbParameters();
                    string sql = this.GetUpdateSql(true, null);
                    dbHelper.ExecuteNonQuery(sql, CommandType.Text, dbParams);
                }
            }
            catch (Exception ex)
            {
                // The logged SQL is rebuilt from the current fields, as in Insert.
                WriteLog(ex, "更新数据时出现异常", this.GetUpdateSql(true, null), this.GetDbParameters());
                throw ex;
            }
            return this;
        }
        /// <summary>
        /// 根据关键字段的值查询并更新记录
        /// </summary>
        /// <param name="priKeyValue">关键字段的值；本方法仅适用于仅有一个关键字段的数据库表</param>
        /// <returns></returns>
        public Entity UpdateByKey(object priKeyValue)
        {
            // Throws unless the table has exactly one primary key.
            this.SetValueToPriKey(priKeyValue);
            this.UpdateByKey();
            return this;
        }
        /// <summary>
        /// 根据SQL条件更新记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        public Entity UpdateByWhere(string whereSql)
        {
            return this.UpdateByWhere(whereSql, null);
        }
        /// <summary>
        /// 根据SQL条件更新记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        public Entity UpdateByWhere(string whereSql, object[] parms)
        {
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中更新数据"); }
            // Field parameters are created before the {n} parameters are appended to the same
            // list.
            IList<DbParameter> dbParams = this.GetDbParameters();
            // With a null whereSql the statement gets no WHERE, so every row is updated with the
            // loaded values.
            string sql = this.GetUpdateSql(false, whereSql);
            string retSql = null;
            IList<DbParameter> pms = null;
            // OperateSql runs over the whole statement, turning {0}, {1}... into @NewDbParameter0,
            // @NewDbParameter1..., names that sit beside the @FieldName parameters.
            this.OperateSql(sql, parms, out retSql, out pms);
            // Merged so that a single parameter list serves both the SET values and the WHERE
            // placeholders.
            foreach (DbParameter p in pms)
            {
                dbParams.Add(p);
            }
            try
            {
                dbHelper.ExecuteNonQuery(retSql, dbParams);
            }
            catch (Exception ex)
            {
                WriteLog(ex, "更新数据时出现异常", retSql, dbParams);
                throw ex;
            }
            return this;
        }
        #endregion
        #region 删除
        /// <summary>
        /// 根据记录中关键字段的值删除记录
        /// </summary>
        public void DeleteByKey()
        {
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中删除数据"); }
            // The table must have keys and every key must be loaded with a value.
            this.IfHasPriKey();
            this.CheckPriKeySetValue();
            try
            {
                if (dbHelper is SqlServerCeHelper && this.Keys.Count <= 1)
                {
                    // Deletes by the value of the first loaded field flagged IsKey. Nothing is
                    // deleted when no loaded field has that flag.
                    IList<Field> priKeyFields = this.GetPriKeyField();
                    if (priKeyFields.Count > 0)
                    {
                        ((SqlServerCeHelper)dbHelper).DeleteDataFromTable(tableName, priKeyFields[0].FieldValue);
                    }
                }
                else
                {
                    // Only key parameters are passed, matching the WHERE clause that GetDeleteSql
                    // builds from the same IsKey fields.
                    IList<DbParameter> dbParams = this.GetPriKeyParameters();
                    string sql = this.GetDeleteSql(true, null);
                    dbHelper.ExecuteNonQuery(sql, CommandType.Text, dbParams);
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex, "删除数据时出现异常", this.GetDeleteSql(true, null), this.GetPriKeyParameters());
                throw ex;
            }
        }
        /// <summary>
        /// 根据记录中关键字段的值删除记录
        /// </summary>
        /// <param name="priKeyValue">关键字段的值；本方法仅适用于仅有一个关键字段的数据库表</param>
        public void DeleteByKey(object priKeyValue)
        {
            this.SetValueToPriKey(priKeyValue);
            this.DeleteByKey();
        }
        /// <summary>
        /// 根据SQL条件删除记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        public void DeleteByWhere(string whereSql)
        {
            // With null parms any {n} text stays literal.
            DeleteByWhere(whereSql, null);
        }
        /// <summary>
        /// 根据SQL条件删除记录
        /// </summary>
        /// <param name="whereSql">where子句</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        public void DeleteByWhere(string whereSql, object[] parms)
        {
            if (dbHelper.IfExistView(this.TableName)) { throw new Exception("不能向视图中删除数据"); }
            // A null whereSql produces a bare "delete from t", which removes every row.
            string ifSql = this.GetDeleteSql(false, whereSql);
            string retSql = null;
            IList<DbParameter> dbParams = null;
            // dbParams comes back as an empty list when parms is null, never as null.
            this.OperateSql(ifSql, parms, out retSql, out dbParams);
            try
            {
                dbHelper.ExecuteNonQuery(retSql, dbParams);
            }
            catch (Exception ex)
            {
                WriteLog(ex, "删除数据时出现异常", retSql, dbParams);
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// 把Entity中的数据转为EntityCustom
        /// </summary>
        /// <returns></returns>
        public EntityCustom ToEntityCustom()
        {
            // Only loaded fields are copied, each one through EntityCustom.SetValue.
            EntityCustom entityCustom = new EntityCustom(TableName);
            IList<Field> fields = Fields ;
            foreach (Field f in fields)
            {
                entityCustom.SetValue(f.FieldName, f.FieldValue);
            }
            return entityCustom;
        }
        /// <summary>
        /// 克隆本身
        /// </summary>
        /// <param name="ifContainPriKey">是否允许包含关键字段</param>
        /// <returns>本身的副本</returns>
        public Entity Clone(bool ifContainPriKey)
        {
            // The copy uses the same helper. Its constructor checks again that the table exists
            // and looks up the auto field again.
            Entity returnEntity = new Entity(TableName, DbHelper);
            Field fd = null;
            // Fields builds a new list on each access, so this loop rebuilds it for both the bound
            // check and the indexing.
            for (int i = 0; i < Fields.Count; i++)
            {
                fd = Fields[i];
                if (ifContainPriKey)
                {
                    // Assignment goes through the indexer, so each field in the copy passes
                    // through SetValue's metadata lookup.
                    returnEntity[fd.FieldName] = fd.FieldValue;
                }
                else
                {
                    // IfPriKey lowercases the name and tests it against Keys. Loaded key columns
                    // are left out of the copy when ifContainPriKey is false.
                    if (!IfPriKey(fd.FieldName))
                    {
                        returnEntity[fd.FieldName] = fd.FieldValue;
                    }
                }
            }
            return returnEntity;
        }
        /// <summary>
        /// 克隆本身
        /// </summary>
        /// <returns>本身的副本</returns>
        public Entity Clone()
        {
            return Clone(true);
        }
        /// <summary>
        /// Both values must be at least 1. Unpaged callers pass 0 and 0 and never call this method.
        /// </summary>
        private void CheckPageInfo(int pageIndex, int pageSize)
        {
            if (pageIndex <= 0 || pageSize <= 0)
            {
                throw new Exception("页数和每页数据必须大于0");
            }
        }
        private void OperateSql(string whereSql, object[] parms, out string optResSql,
            out IList<DbParameter> listParms)
        {
            optResSql = whereSql;
            listParms = new List<DbParameter>();
            if (parms == null || whereSql == null)
            {
                return;
            }
            string oldParmString = null;
            string newParmString = null;
            DbParameter dbParameter = null;
            // Scans {0} upward and stops at the first number not present in the text. Placeholders
            // must therefore run consecutively from {0}, and any parms beyond the last placeholder
            // are ignored.
            for (int i = 0; i < 1000; i++)
            {
                oldParmString = "{" + i.ToString() + "}";
                if (optResSql.IndexOf(oldParmString) < 0)
                {
                    return;
                }
                // A placeholder with no matching array element throws, for example {1} when only
                // one value is given.
                if (parms.Length == i)
                {
                    throw new Exception("参数数组长度不够");
                }
                newParmString = "@NewDbParameter" + i.ToString();
                // Parameter creation for the name and value is left to DbParameterFactory.
                dbParameter = this.GetDbParameter(newParmString, parms[i]);
                listParms.Add(dbParameter);
                // Replaces every occurrence, so a repeated {0} uses the same parameter. {1} does
                // not match inside {10}, because the closing brace must come right after the
                // digit.
                optResSql = optResSql.Replace(oldParmString, newParmString);
            }
        }
        private void SetValueToPriKey(object priKeyValue)
        {
            // Asks the helper directly rather than using the cached Keys. A null list or any count
            // other than one is rejected.
            IList<string> priKeys = dbHelper.GetPrimaryKeys(tableName);
            if (priKeys == null || priKeys.Count != 1)
            {
                throw new Exception("本方法仅适用于仅有一个关键字段的数据库表");
            }
            this.SetValue(priKeys[0], priKeyValue);
        }
        private string GetParmsValue(IList<DbParameter> prams)
        {
            StringBuilder sb = new StringBuilder();
            if (prams != null)
            {
                for (int i = 0; i < prams.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append("|");
                    }
                    // A null entry adds nothing except the separator before it.
                    if (prams[i] != null)
                    {
                        sb.Append(prams[i].ParameterName + "_");
                        if (prams[i].Value != null)
                        {
                            sb.Append(prams[i].Value.ToString());
                        }
                    }
                }
            }
            return sb.ToString();
        }
        private void WriteLog(Exception ex, string errorHead, string sql,
            IList<DbParameter> prams)
        {
            // Adds a separator unless the heading already ends in a colon or comma, full-width or
            // ASCII. For example, "插入数据时出现异常" ends in 异常 and gets ",", while any other heading
            // gets ":".
            if (errorHead != null &&
                !errorHead.EndsWith(":") && !errorHead.EndsWith("：") &&
                !errorHead.EndsWith(",") && !errorHead.EndsWith("，"))
            {
                if (errorHead.EndsWith("失败") || errorHead.EndsWith("异常") || errorHead.EndsWith("错误"))
                {
                    errorHead += ",";
                }
                else
                {
                    errorHead += ":";
                }
            }
            // A null heading becomes just this suffix, because string concatenation treats null as
            // empty.
            errorHead += "相关脚本：" + sql + "；相关参数：" + GetParmsValue(prams);
            // The local log is written first, so it still records the error if the database
            // logging below fails.
            if (AppConfig.LogInLocal)
            {
                Log.ErrorHandler(errorHead, ex);
            }
            // Without an error table only the local log is written.
            if (!dbHelper.IfExistTable("sys_errInfo"))
            {
                return;
            }

            // The log row goes through the same helper as the failed operation.
            Entity e = new Entity("sys_errInfo",dbHelper) ;
            if (ex != null)
            {
                // The stack trace follows the message after a newline.
                e["errInfo"] = errorHead + ex.Message + "\n" + ex.StackTrace;
            }
            else
            {
                e["errInfo"] = errorHead;
            }
            e["errTime"] = DateTime.Now;
            e["errUser"] = "未知用户";
            Field fie = null;
            // The optional columns isUpload, uploadTime and status are filled only if the error
            // table has them.
            fie = this.dbHelper.GetField("sys_errInfo", "isUpload");
            if (fie != null)
            {
                e["isUpload"] = 0;
            }
            fie = null;
            fie = this.dbHelper.GetField("sys_errInfo", "uploadTime");
            if (fie != null)
            {
                e["uploadTime"] = DateTime.Now;
            }
            fie = null;
            fie = this.dbHelper.GetField("sys_errInfo", "status");
            if (fie != null)
            {
                e["status"] = 0;
            }
            // Passing false means a failed log insert does not call WriteLog again. Any exception
            // it throws still propagates to WriteLog's caller.
            e.Insert(false);
        }
        /// <summary>
        /// 根据SQL条件查询指定字段而返回DataTable的内部方法
        /// </summary>
        /// <param name="byPriKey">是否根据关键字段查找数据</param>
        /// <param name="where">where子句，如果想获取表或视图中的所有记录，请传入null</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="filedNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        /// <returns></returns>
        private DataTable FindDtIntenal(bool byPriKey, string where, object[] parms, string[] filedNames,
           int pageIndex, int pageSize)
        {
            // The shared query builder used by every FindByWhere, FindDtByWhere and FindByKey
            // overload.
            DataTable dt = null;
            string sql = "select ";
            // A null or empty list selects *. Otherwise each name is trimmed and bracketed and
            // blank names are skipped, so ["id", " name ", ""] gives "select  [id], [name]".
            if (filedNames == null || filedNames.Length <= 0)
            {
                sql += " * ";
            }
            else
            {
                for (int i = 0; i < filedNames.Length; i++)
                {
                    if (filedNames[i] != null && filedNames[i].Trim().Length > 0)
                    {
                        sql += " [" + filedNames[i].Trim() + "],";
                    }
                }
                sql = sql.TrimEnd(',');
            }
            sql += " from " + tableName;
            IList<DbParameter> dbParameters = new List<DbParameter>();
            // A key lookup ignores where and parms completely.
            if (byPriKey)
            {
                // The WHERE clause uses the loaded IsKey fields, built the same way as in
                // CheckIfExistInDBByKey.
                IList<Field> priKeyField = GetPriKeyField();
                Field field = null;
                DbParameter dbParameter = null;
                for (int i = 0; i < priKeyField.Count; i++)
                {
                    field = priKeyField[i];
                    if (i == 0)
                    {
                        sql += " where ";
                    }
                    else
                    {
                        sql += " and ";
                    }
                    sql += "[" + field.FieldName + "]=@" + field.FieldName.Replace(" ", "");
                    dbParameter = GetDbParameter(field.FieldName);
                    if (dbParameter != null)
                    {
                        dbParameters.Add(dbParameter);
                    }
                }
            }
            else if (where != null && where.Trim().Length > 0)
            {
                string retSql = null;
                IList<DbParameter> pms = null;
                // The placeholder rewrite and the optional leading where are handled as in
                // GetCountByWhere.
                OperateSql(where, parms, out retSql, out pms);
                where = retSql;
                dbParameters = pms;
                if (where.Trim().ToLower().StartsWith("where"))
                {
                    sql += " " + where;
                }
                else
                {
                    sql += " where " + where;
                }
            }

            CommandType cmdType = CommandType.Text;
            // Paging is used only when both values are positive. Unpaged overloads pass 0 and 0 to
            // reach the plain call.
            if (pageIndex > 0 && pageSize > 0)
            {
                dt = dbHelper.GetDataTable(sql, cmdType, dbParameters, pageIndex, pageSize);
            }
            else
            {
                dt = dbHelper.GetDataTable(sql, cmdType, dbParameters);
            }
            return dt;
        }
        /// <summary>
        /// 根据SQL条件查询指定字段而返回Entity的内部方法
        /// </summary>
        /// <param name="byPriKey">是否根据关键字段查找数据</param>
        /// <param name="where">where子句，如果想获取表或视图中的所有记录，请传入null</param>
        /// <param name="parms">where子句中的变量参数，变量格式为{0},{1}.......</param>
        /// <param name="filedNames">要获取的字段名称列表,如果为null或长度小于0则返回记录的所有字段,字段名不区分大小写</param>
        /// <param name="pageIndex">查找的页号</param>
        /// <param name="pageSize">每页查找的记录数量；</param>
        /// <returns></returns>
        private IList<Entity> FindIntenal(bool byPriKey, string where, object[] parms, string[] filedNames,
            int pageIndex, int pageSize)
        {
            IList<Entity> entities = new List<Entity>();
            DataTable dt = FindDtIntenal(byPriKey, where, parms, filedNames,
                pageIndex, pageSize);
            
            // No rows gives an empty list, never null, so callers can read Count directly.
            if (dt.Rows.Count <= 0)
            {
                return entities;
            }

            DataRow dr = null;
            if(byPriKey)
            {
                // A key lookup copies the first row's selected columns into this instance,
                // overwriting values already loaded there.
                dr = dt.Rows[0];
                foreach (DataColumn dc in dt.Columns)
                {
                    SetValue(dc.ColumnName, dr[dc]);
                }
                entities.Add(this);
            }
            else
            {
                Entity en = null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    // Each row gets a new Entity, and every construction checks that the table
                    // exists and looks up its fields through the helper.
                    en = new Entity(tableName, dbHelper);
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Every selected column goes through SetValue, so each new Entity also
                        // fetches column metadata for each column.
                        en.SetValue(dc.ColumnName, dr[dc]);
                    }
                    entities.Add(en);
                }
            }
            return entities;
        }
        /// <summary>
        /// 获取表或视图中的自增字段
        /// </summary>
        /// <returns>自增字段的Field,如果不存在自增字段则返回null</returns>
        public Field GetAutoField()
        {
            // Returns the first field the helper flags as AutoIncrease, or null if there is none.
            IList<Field> fields = this.dbHelper.GetFields(tableName);
            foreach (Field item in fields)
            {
                if (item.AutoIncrease)
                {
                    return item;
                }
            }
            return null;
        }
        private bool IfPriKey(string fieldName) 
        {
            if (fieldName == null)
            {
                return false;
            }
            fieldName = fieldName.ToLower().Trim();
            IList<string> keys = Keys;
            if (keys == null || keys.Count <= 0)
            {
                return false;
            }
            // Contains compares strings exactly, so the lowercased name matches only if Keys holds
            // it in lowercase.
            return keys.Contains(fieldName);
        }
        private void IfHasPriKey()
        {
            // Throws when the table has no primary key, so every key-based read, update and delete
            // fails early.
            IList<string> keys = Keys;
            if (keys == null || keys.Count <= 0)
            {
                throw new Exception("表" + tableName + "没有关键字段");
            }
        }
        private void CheckNullable()
        {
            // Checks the table's full schema against what has been loaded, not only against the
            // loaded fields.
            IList<Field> fields = this.dbHelper.GetFields(tableName);
            foreach (Field item in fields)
            {
                // A required column that is not auto-increment must be loaded and hold a non-null
                // value.
                if(!item.AutoIncrease && !item.Is_Nullable )
                {
                    if (!fieldHt.ContainsKey(item.FieldName))
                    {
                        throw new Exception("必须给非空字段" + item.FieldName + "赋值");
                    }
                    else if(((Field)fieldHt[item.FieldName]).FieldValue == null)
                    {
                        throw new Exception("必须给非空字段" + item.FieldName + "赋值");
                    }
                }
                else if (item.AutoIncrease && !this.AllowAutoIncrease)
                {
                    // When auto-increment is turned off, the auto column becomes mandatory as
                    // well.
                    if (!fieldHt.ContainsKey(item.FieldName))
                    {
                        throw new Exception("不允许自增字段自增时，必须给自增字段" + item.FieldName + "赋值");
                    }
                    else if (((Field)fieldHt[item.FieldName]).FieldValue == null)
                    {
                        throw new Exception("不允许自增字段自增时，必须给自增字段" + item.FieldName + "赋值");
                    }    
                }
            }
        }
        private int GetLastInsertId(string idFieldName)
        {
            // How the last id is read is decided entirely by the helper.
            return dbHelper.GetLastInsertId(tableName,idFieldName);
        }
        private string GetInsertSql()
        {
            // An empty record cannot be inserted.
            if (fieldHt.Count <= 0)
            {
                throw new Exception("未给实体的任何字段赋值");
            }
            string sql = "insert into " + tableName + "(";
            string parm = " values (";
            Field field = null;
            foreach (DictionaryEntry de in fieldHt)
            {
                field = (Field)de.Value;
                // The auto column is skipped only while AllowAutoIncrease is true.
                if (!(field.AutoIncrease && AllowAutoIncrease))
                {
                    sql += "[" + field.FieldName + "],";
                    parm += "@" + field.FieldName.Replace(" ", "") + ",";
                }
            }
            // Columns and parameters are added in the same loop, so they stay aligned. An auto id
            // plus "user name" gives "insert into t([user name]) values (@username)".
            return sql.TrimEnd(',') + ")" + parm.TrimEnd(',') + ")";
        }
        private bool IfPriKeySetValue()
        {
            IList<string> keys = this.Keys;
            if (keys == null || keys.Count <= 0)
            {
                // A table without keys counts as having all its keys set.
                return true;
            }
            foreach (string item in keys)
            {
                // Probes by the exact key string from Keys.
                if(!fieldHt.ContainsKey(item))
                {
                    return false;
                }
                else if (((Field)fieldHt[item]).FieldValue == null)
                {
                    return false;
                }
            }
            return true;
        }
        private void CheckPriKeySetValue()
        {
            IList<string> keys = this.Keys;
            // A null key list passes. An empty list also passes, because the loop does not run.
            if (keys == null)
            {
                return;
            }
            foreach (string item in keys)
            {
                // Each key must be present in fieldHt under the exact key string and hold a
                // non-null value.
                if (!fieldHt.ContainsKey(item))
                {
                    throw new Exception("关键字段" + item + "未赋值");
                }
                else if (((Field)fieldHt[item]).FieldValue == null)
                {
                    throw new Exception("关键字段" + item + "未赋值");
                }
            }
        }
        /// <summary>
        /// Returns only loaded fields flagged IsKey, in Hashtable order, which may differ from the
        /// Keys list.
        /// </summary>
        private List<Field> GetPriKeyField()
        {
            Field field = null;
            List<Field> fieldList = new List<Field>();
            if (fieldHt.Count <= 0)
            {
                return fieldList;
            }
            foreach (DictionaryEntry de in fieldHt)
            {
                field = (Field)de.Value;
                if (field.IsKey)
                {
                    fieldList.Add(field);
                }
            }
            return fieldList;
        }
        private string GetUpdateSql(bool byPriKey, string where)
        {
            // With nothing loaded there is no statement, and null is returned.
            if (fieldHt.Count <= 0)
            {
                return null;
            }
            string sql = "update " + tableName + " set ";
            Field field = null;
            foreach (DictionaryEntry de in fieldHt)
            {
                field = (Field)de.Value;
                // Key columns are never assigned, so an update cannot change a record's key.
                if (!field.IsKey)
                {
                    sql += "[" + field.FieldName + "] = @" + field.FieldName.Replace(" ", "") + ",";
                }
            }
            sql = sql.TrimEnd(',');

            if (byPriKey)
            {
                List<Field> priFieldList = this.GetPriKeyField();
                for (int i = 0; i < priFieldList.Count; i++)
                {
                    if (i == 0)
                    {
                        sql += " where ";
                    }
                    // Each key adds a clause ending in " and", and the last "and" is cut off. With
                    // keys a and b the result is " where  [a]= @a and [b]= @b ".
                    sql += " [" + priFieldList[i].FieldName + "]= @" + priFieldList[i].FieldName.Replace(" ", "") + " and";
                }
                if (sql.EndsWith("and"))
                {
                    sql = sql.Substring(0, sql.Length - 3);
                }
            }
            else if (where != null)
            {
                // As in the other builders, a leading where in the caller's clause is kept,
                // otherwise one is added.
                if (!where.Trim().ToLower().StartsWith("where"))
                {
                    sql += " where ";
                }
                else
                {
                    sql += " ";
                }
                sql += where;
            }
            return sql;
        }
        private string GetDeleteSql(bool byPriKey, string where)
        {
            string sql = "delete from " + tableName;
            if (byPriKey)
            {
                // A key delete with nothing loaded returns null.
                if (fieldHt.Count <= 0)
                {
                    return null;
                }
                List<Field> priFieldList = this.GetPriKeyField() ;
                for (int i = 0; i < priFieldList.Count; i++)
                {
                    if (i == 0)
                    {
                        sql += " where [" + priFieldList[i].FieldName + "]= @" + priFieldList[i].FieldName.Replace(" ", "");
                    }
                    else
                    {
                        sql += " and [" + priFieldList[i].FieldName + "]= @" + priFieldList[i].FieldName.Replace(" ", "");
                    }
                }
            }
            else if (where != null)
            {
                // A null clause adds no WHERE.
                if (!where.Trim().ToLower().StartsWith("where"))
                {
                    sql += " where ";
                }
                else
                {
                    sql += " ";
                }
                sql += where;
            }
            return sql;
        }
        private Dictionary<string, object> GetFieldValueNoAutoFieldDic(out object primaryKeyValue)
        {
            // Stays null when no loaded field is flagged IsKey.
            primaryKeyValue = null;
            Dictionary<string, object> fieldValues = new Dictionary<string, object>();
            Field field = null;
            foreach (DictionaryEntry de in this.fieldHt)
            {
                field = (Field)de.Value;
                fieldValues.Add(field.FieldName, field.FieldValue);
            }
            if (this.autoField != null)
            {
                // Removed by lowercased name, so the removal only happens when the stored key
                // matches that form.
                string autoFieldName = this.autoField.FieldName.ToLower();
                if (fieldValues.ContainsKey(autoFieldName))
                {
                    fieldValues.Remove(autoFieldName);
                }
            }
            IList<Field> priKeyFields = this.GetPriKeyField();
            if (priKeyFields.Count > 0)
            {
                // Uses the first key field in Hashtable order, which is meaningful only for
                // single-key tables, the only case the SqlServerCe paths use.
                primaryKeyValue = priKeyFields[0].FieldValue;
            }
            return fieldValues;
        }
        /// <summary>
        /// Builds one input parameter per loaded field, named @ plus the field name without spaces,
        /// to match the SQL builders.
        /// </summary>
        private IList<DbParameter> GetDbParameters()
        {
            IList<DbParameter> pms = new List<DbParameter>();
            Field field = null;
            DbParameter pm = null;
            foreach (DictionaryEntry de in fieldHt)
            {
                field = (Field)de.Value;
                pm = DbParameterFactory.GetDbParameter();
                pm.Direction = ParameterDirection.Input;
                pm.DbType = field.FieldType;
                pm.ParameterName = "@" + field.FieldName.Replace(" ", "");
                pm.Value = field.FieldValue;
                // SourceColumn carries the field's type string rather than a column name.
                pm.SourceColumn = field.FieldTypeString;
                pms.Add(pm);
            }
            return pms;
        }
        private DbParameter GetDbParameter(string fieldName)
        {
            // Returns null for an unloaded field, and callers skip adding it.
            if (!fieldHt.ContainsKey(fieldName))
            {
                return null;
            }
            Field field = (Field)fieldHt[fieldName];
            DbParameter pm = DbParameterFactory.GetDbParameter();
            pm.Direction = ParameterDirection.Input;
            pm.DbType = field.FieldType;
            pm.ParameterName = "@" + field.FieldName.Replace(" ", "");
            pm.Value = field.FieldValue;
            pm.SourceColumn = field.FieldTypeString;
            return pm;
        }
        private DbParameter GetDbParameter(string fieldName,object fieldValue)
        {
            return DbParameterFactory.GetDbParameter(fieldName, fieldValue);
        }
        /// <summary>
        /// Restricted to loaded IsKey fields, matching the WHERE clause from GetDeleteSql.
        /// </summary>
        private IList<DbParameter> GetPriKeyParameters()
        {
            IList<DbParameter> pms = new List<DbParameter>();
            Field field = null;
            DbParameter pm = null;
            foreach (DictionaryEntry de in fieldHt)
            {
                field = (Field)de.Value;
                if (field.IsKey)
                {
                    pm = DbParameterFactory.GetDbParameter();
                    pm.Direction = ParameterDirection.Input;
                    pm.DbType = field.FieldType;
                    pm.ParameterName = "@" + field.FieldName.Replace(" ", "");
                    pm.Value = field.FieldValue;
                    pm.SourceColumn = field.FieldTypeString;
                    pms.Add(pm);
                }
            }
            return pms;
        }
        #endregion
        #region IEnumerable 成员

        /// <summary>
        /// 得到迭代器
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Yields the loaded Field objects in Hashtable order, rebuilding the Fields list on
            // each step.
            for (int i = 0; i < Fields.Count;i++ )
            {
                yield return Fields[i];
            }
        }
        #endregion
    }
}
