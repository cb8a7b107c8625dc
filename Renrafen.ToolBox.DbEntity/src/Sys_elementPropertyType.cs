/*
 * Maps one row of the sys_elementPropertyType table onto typed properties, keeping every column
 * value in one EntityCustom store keyed by lower-case column name. Each property converts the
 * stored object through DataConvert on every read and writes the typed value back on set.
 * TransDataTableToEntityList builds entities from a DataTable by copying each cell into a new
 * entity's store. The ConnectValuesWithChar helpers hand the stores of a list to ValuesConnectUtil
 * to join one column. Clone gives a new entity that carries a copy of the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_elementPropertyType
    /// </summary>
    /// <remarks>元素属性类型，如：innerHTML、classname等</remarks>
    public class Sys_elementPropertyType : BaseEntity
    {
        /// <summary>
        /// This is the only backing store for the five properties. The EntityCustom override
        /// returns this same instance, so a value written there by column name is what the typed
        /// property reads next.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Every new entity gets its own store bound to the table name. Clone and
        /// TransDataTableToEntityList both start from this constructor before they replace or fill
        /// that store.
        /// </summary>
        public Sys_elementPropertyType()
        {            entityCus = new EntityCustom(@"sys_elementPropertyType");        }
        public override EntityCustom EntityCustom 
        {            get { return entityCus; }        }
        /// <summary>
        /// id
        /// </summary>
        /// <remarks>主键</remarks>
        public int Id
        {
            // The value is converted on every read. A column that was never set, or that holds
            // DBNull, yields whatever DataConvert.ToInt returns for it.
            get { return DataConvert.ToInt(entityCus[@"id"]); }
            set { entityCus[@"id"] = value; }
        }
        /// <summary>
        /// name
        /// </summary>
        /// <remarks>名称</remarks>
        public string Name
        {
            get { return DataConvert.ToString(entityCus[@"name"]); }
            set { entityCus[@"name"] = value; }
        }
        /// <summary>
        /// code
        /// </summary>
        /// <remarks>编码</remarks>
        public string Code
        {
            get { return DataConvert.ToString(entityCus[@"code"]); }
            set { entityCus[@"code"] = value; }
        }
        /// <summary>
        /// modifytime
        /// </summary>
        /// <remarks>修改时间</remarks>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus[@"modifytime"]); }
            set { entityCus[@"modifytime"] = value; }
        }
        /// <summary>
        /// types
        /// </summary>
        /// <remarks>类型，比如：有些属性是helem独有的，只有网页类型才有</remarks>
        public int Types
        {
            // The value is stored and returned as a plain int. This class defines no codes for it
            // and checks no range.
            get { return DataConvert.ToInt(entityCus[@"types"]); }
            set { entityCus[@"types"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_elementPropertyType Clone()
        {
            // The store made by the constructor is dropped at once and replaced by a copy of this
            // one. The private field of the new instance is reachable here because it is the same
            // class. How far the two entities stay independent depends on EntityCustom.Clone.
            Sys_elementPropertyType entity = new Sys_elementPropertyType();
            entity.entityCus = entityCus.Clone();
            return entity;
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_elementPropertyType> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both return null, not an empty string. A null element
            // in a non-empty list throws NullReferenceException in the loop below.
            if (list == null || list.Count <= 0)
                return null;
            // Each entity is unwrapped to its store, in list order, because the shared helper
            // works on EntityCustom rows and reads fieldName from each one.
            IList<EntityCustom> lstEntity = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
                lstEntity.Add(list[i].EntityCustom);
            return ValuesConnectUtil.ConnectValuesWithChar(lstEntity, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列，连接字符为 ','
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_elementPropertyType> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This only fixes the separator to ','. The null-for-empty rule of the full overload
            // still applies.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_elementPropertyType> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list, not null, unlike ConnectValuesWithChar. A null
            // table throws at dt.Rows.
            IList<Sys_elementPropertyType> list = new List<Sys_elementPropertyType>();
            Sys_elementPropertyType entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is made for each row, so no two list items share a store even
                // though the variable is declared outside the loop.
                entity = new Sys_elementPropertyType();
                // Every column is copied, including columns with no matching property. The raw
                // cell object is passed in, so null cells are stored as DBNull.Value and converted
                // only when a property reads them.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
