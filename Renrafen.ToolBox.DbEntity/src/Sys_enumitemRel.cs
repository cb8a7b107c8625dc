/*
 * Represents one sys_enumitemRel row, which links two enum items by their integer ids, over one
 * EntityCustom store keyed by lower-case column name. It exposes no Id property, so a row is
 * described by its Enumitemid and Sysenumitemid pair. Getters convert through DataConvert and
 * setters store typed values. Lists come from a DataTable through TransDataTableToEntityList and
 * can be joined on one column with ConnectValuesWithChar. Clone copies the store into a new
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_enumitemRel
    /// </summary>
    /// <remarks>枚举项关系，即软件枚举项与系统枚举项之间的关系</remarks>
    public class Sys_enumitemRel : BaseEntity
    {
        /// <summary>
        /// This is the single store behind the four properties. The EntityCustom override returns
        /// this same object.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Binds a new store to the sys_enumitemRel table name.
        /// </summary>
        public Sys_enumitemRel()
        {            entityCus = new EntityCustom(@"sys_enumitemRel");        }
        public override EntityCustom EntityCustom 
        {            get { return entityCus; }        }
        /// <summary>
        /// enumitemid
        /// </summary>
        /// <remarks>枚举项Id</remarks>
        public int Enumitemid
        {
            // This holds an item id as an int. Nothing here checks that a Sys_enumItem with that
            // Id exists.
            get { return DataConvert.ToInt(entityCus[@"enumitemid"]); }
            set { entityCus[@"enumitemid"] = value; }
        }
        /// <summary>
        /// sysenumitemid
        /// </summary>
        /// <remarks>系统枚举项类型</remarks>
        public int Sysenumitemid
        {
            // This is the other end of the link, also an int id. The entity does not check that
            // the two ids differ or that the pair is unique.
            get { return DataConvert.ToInt(entityCus[@"sysenumitemid"]); }
            set { entityCus[@"sysenumitemid"] = value; }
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
        /// del
        /// </summary>
        /// <remarks>逻辑删除</remarks>
        public int Del
        {
            // The logical-delete flag is an int whose values this class does not define.
            get { return DataConvert.ToInt(entityCus[@"del"]); }
            set { entityCus[@"del"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_enumitemRel Clone()
        {
            // The constructor's store is thrown away and replaced with a copy of this entity's
            // store.
            Sys_enumitemRel entity = new Sys_enumitemRel();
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
        public static string ConnectValuesWithChar(IList<Sys_enumitemRel> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null. A null element in the list throws
            // NullReferenceException in the loop.
            if (list == null || list.Count <= 0)
                return null;
            // The stores are gathered in list order for the shared joining helper.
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
        public static string ConnectValuesWithChar(IList<Sys_enumitemRel> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This fixes the separator to ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_enumitemRel> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list. A null table throws at dt.Rows.
            IList<Sys_enumitemRel> list = new List<Sys_enumitemRel>();
            Sys_enumitemRel entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity for each row keeps the stores separate.
                entity = new Sys_enumitemRel();
                // All columns are copied raw, so DBNull cells are stored unchanged and converted
                // only on property reads.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
