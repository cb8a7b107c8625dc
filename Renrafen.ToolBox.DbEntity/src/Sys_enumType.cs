/*
 * Wraps one sys_enumType row, which groups enum items under a type code, as typed properties
 * backed by one EntityCustom store keyed by lower-case column name. Each getter runs the stored
 * object through DataConvert, and each setter writes the typed value back. Items point at a type
 * through the matching string Enumtypecode column, but this class neither loads nor counts them.
 * TransDataTableToEntityList fills a list of entities from a DataTable. ConnectValuesWithChar
 * joins one column of such a list through ValuesConnectUtil, and Clone yields an entity with a
 * copied store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_enumType
    /// </summary>
    /// <remarks>枚举类型，如属性名、窗口名等</remarks>
    public class Sys_enumType : BaseEntity
    {
        /// <summary>
        /// All properties go through this one store. The EntityCustom override returns it directly
        /// rather than a copy.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// The table name given here binds the store to sys_enumType. Clone later swaps this store
        /// out.
        /// </summary>
        public Sys_enumType()
        {            entityCus = new EntityCustom(@"sys_enumType");        }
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
        /// <remarks>类型编码</remarks>
        public string Enumtypecode
        {
            // This is a plain string that Sys_enumItem rows repeat in their own Enumtypecode
            // column. Changing it here does not update those rows.
            get { return DataConvert.ToString(entityCus[@"enumtypecode"]); }
            set { entityCus[@"enumtypecode"] = value; }
        }
        /// <summary>
        /// enumtypename
        /// </summary>
        /// <remarks>枚举名称</remarks>
        public string Enumtypename
        {
            get { return DataConvert.ToString(entityCus[@"enumtypename"]); }
            set { entityCus[@"enumtypename"] = value; }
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
        /// <remarks>是否是系统枚举类型</remarks>
        public bool Issys
        {
            // The value is converted by DataConvert.ToBoolean on read and stored as a bool on
            // write.
            get { return DataConvert.ToBoolean(entityCus[@"issys"]); }
            set { entityCus[@"issys"] = value; }
        }
        /// <summary>
        /// needrel
        /// </summary>
        /// <remarks>是否需要关系枚举项</remarks>
        public bool Needrel
        {
            // The value only holds the flag. Nothing here creates or checks Sys_enumitemRel rows
            // when it is true.
            get { return DataConvert.ToBoolean(entityCus[@"needrel"]); }
            set { entityCus[@"needrel"] = value; }
        }
        /// <summary>
        /// del
        /// </summary>
        /// <remarks>逻辑删除</remarks>
        public int Del
        {
            // The logical-delete column is an int, not a bool. This class does not interpret its
            // values.
            get { return DataConvert.ToInt(entityCus[@"del"]); }
            set { entityCus[@"del"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_enumType Clone()
        {
            // The new entity's constructor-built store is replaced by a copy of this one. Whether
            // the two can later diverge depends on EntityCustom.Clone.
            Sys_enumType entity = new Sys_enumType();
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
        public static string ConnectValuesWithChar(IList<Sys_enumType> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Both a null list and an empty list return null. A null element in a non-empty list
            // throws in the loop below.
            if (list == null || list.Count <= 0)
                return null;
            // The stores are collected in list order for ValuesConnectUtil, which reads fieldName
            // from each one.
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
        public static string ConnectValuesWithChar(IList<Sys_enumType> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // The separator is fixed to ','. All other behaviour, including null for an empty
            // list, comes from the full overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_enumType> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list rather than null. A null table throws at dt.Rows.
            IList<Sys_enumType> list = new List<Sys_enumType>();
            Sys_enumType entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets its own entity, so no two list items share a store.
                entity = new Sys_enumType();
                // Every column of the table is copied under its own name, with DBNull cells kept
                // as DBNull.Value until a property converts them.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
