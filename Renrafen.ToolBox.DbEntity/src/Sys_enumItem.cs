/*
 * Holds one sys_enumItem row as typed properties over a single EntityCustom store keyed by
 * lower-case column name. Values are converted through DataConvert when read and stored as the
 * typed value when written. An item is tied to its enum type only through the string Enumtypecode
 * column; nothing here loads or checks the matching Sys_enumType. Lists of items are built from a
 * DataTable by TransDataTableToEntityList, and one column of a list can be joined into a string by
 * ConnectValuesWithChar. The comma overload of that method forwards to the full one. Clone returns
 * a new entity carrying a copy of the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_enumItem
    /// </summary>
    /// <remarks>枚举子项</remarks>
    public class Sys_enumItem : BaseEntity
    {
        /// <summary>
        /// Every property reads and writes this object. EntityCustom exposes the same instance, so
        /// writes by column name there and typed writes here are interchangeable.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// This binds a fresh store to the sys_enumItem table name before any value is set.
        /// </summary>
        public Sys_enumItem()
        {            entityCus = new EntityCustom(@"sys_enumItem");        }
        public override EntityCustom EntityCustom 
        {            get { return entityCus; }        }
        /// <summary>
        /// id
        /// </summary>
        /// <remarks>主键</remarks>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus[@"id"]); }
            set { entityCus[@"id"] = value; }
        }
        /// <summary>
        /// enumtypecode
        /// </summary>
        /// <remarks>枚举项类型</remarks>
        public string Enumtypecode
        {
            // The code is a plain string with no lookup. A code that matches no Sys_enumType row
            // is stored and returned unchanged.
            get { return DataConvert.ToString(entityCus[@"enumtypecode"]); }
            set { entityCus[@"enumtypecode"] = value; }
        }
        /// <summary>
        /// enumitemname
        /// </summary>
        /// <remarks>枚举项名称</remarks>
        public string Enumitemname
        {
            get { return DataConvert.ToString(entityCus[@"enumitemname"]); }
            set { entityCus[@"enumitemname"] = value; }
        }
        /// <summary>
        /// value
        /// </summary>
        /// <remarks>枚举值</remarks>
        public string Value
        {
            // The value is kept as a string even when the enum value is numeric, so comparing it
            // with an int needs a conversion by the caller. For example, a stored "3" equals the
            // string "3" but not the int 3.
            get { return DataConvert.ToString(entityCus[@"value"]); }
            set { entityCus[@"value"] = value; }
        }
        /// <summary>
        /// sequence
        /// </summary>
        /// <remarks>显示序号</remarks>
        public int Sequence
        {
            // The value is read as an int each time. Nothing in this class orders items or breaks
            // ties between equal sequence numbers.
            get { return DataConvert.ToInt(entityCus[@"sequence"]); }
            set { entityCus[@"sequence"] = value; }
        }
        /// <summary>
        /// remark
        /// </summary>
        /// <remarks>备注</remarks>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus[@"remark"]); }
            set { entityCus[@"remark"] = value; }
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
        /// issys
        /// </summary>
        /// <remarks>是否是系统适应</remarks>
        public bool Issys
        {
            // The value is read through DataConvert.ToBoolean, so the column may hold any form
            // that method accepts. The setter always writes a bool.
            get { return DataConvert.ToBoolean(entityCus[@"issys"]); }
            set { entityCus[@"issys"] = value; }
        }
        /// <summary>
        /// del
        /// </summary>
        /// <remarks>逻辑删除</remarks>
        public int Del
        {
            // Del is an int rather than a bool, unlike Issys. This class gives no meaning to
            // particular values.
            get { return DataConvert.ToInt(entityCus[@"del"]); }
            set { entityCus[@"del"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_enumItem Clone()
        {
            // The copy differs from this entity only in its store. The store the constructor made
            // is discarded.
            Sys_enumItem entity = new Sys_enumItem();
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
        public static string ConnectValuesWithChar(IList<Sys_enumItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null before ValuesConnectUtil is reached. A null element
            // later in the list would throw NullReferenceException in the loop.
            if (list == null || list.Count <= 0)
                return null;
            // The entities are reduced to their stores in list order, because the joining helper
            // reads fieldName from EntityCustom rows.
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
        public static string ConnectValuesWithChar(IList<Sys_enumItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This overload only supplies ',' as the separator. All other behaviour, including
            // null for an empty list, comes from the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_enumItem> TransDataTableToEntityList(DataTable dt)
        {
            // The result is never null: a table with no rows gives an empty list. A null DataTable
            // throws at dt.Rows.
            IList<Sys_enumItem> list = new List<Sys_enumItem>();
            Sys_enumItem entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row gives each list item its own store.
                entity = new Sys_enumItem();
                // Each cell goes into the store as the raw object, so DBNull.Value is kept as is
                // and converted only when a property reads it. Columns with no matching property
                // are stored too.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
