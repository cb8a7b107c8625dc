/*
 * Holds one row of the sys_conditionMap table as a typed object backed by a single EntityCustom
 * store keyed by lowercase column name. Getters convert the stored value with DataConvert.ToInt,
 * ToString or ToDateTime, and setters put the raw value back under the same key. Rows come in
 * through TransDataTableToEntityList, which creates one entity per DataRow and copies each column
 * into its store. Clone duplicates an entity by cloning that store. ConnectValuesWithChar passes
 * the stores of a list to ValuesConnectUtil, which joins the values of one named field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_conditionMap
    /// </summary> 
    public class Sys_conditionMap : BaseEntity
    { 
        /// <summary>
        /// The one place this entity keeps its data. Clone assigns it on the copy, so it is not
        /// readonly.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_conditionMap()
        {
            // Names the store "sys_conditionMap"; the name is set once here and not changed by any
            // shown code.
            entityCus = new EntityCustom("sys_conditionMap");
        }

        /// <summary>
        /// Lets the static helpers and BaseEntity reach the raw store without going through the
        /// typed properties.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

		public int Id
		{
            // The literal "id" is both the lookup key and the column name expected from a loaded
            // DataTable; renaming one without the other leaves this property reading an absent
            // key.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
		}
 
		public int Contenttype
		{
            get { return DataConvert.ToInt(entityCus["contenttype"]); }
            set { entityCus["contenttype"] = value; }
		}
 
		public string Conditionname
		{
            get { return DataConvert.ToString(entityCus["conditionname"]); }
            set { entityCus["conditionname"] = value; }
		}
 
		public string Conditioncode
		{
            get { return DataConvert.ToString(entityCus["conditioncode"]); }
            set { entityCus["conditioncode"] = value; }
		}
 
		public int Datatype
		{
            get { return DataConvert.ToInt(entityCus["datatype"]); }
            set { entityCus["datatype"] = value; }
		}
 
		public string Enumcode
		{
            get { return DataConvert.ToString(entityCus["enumcode"]); }
            set { entityCus["enumcode"] = value; }
		}
 
		public int Comparetype
		{
            // Stored as whatever the setter or SetValue received, and turned into an int only on
            // read through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["comparetype"]); }
            set { entityCus["comparetype"] = value; }
		}
 
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
		}
 
		public int Del
		{
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
		}
        #endregion

        #region Clone
        public Sys_conditionMap Clone()
        {
            Sys_conditionMap newEntity = new Sys_conditionMap();
            // The constructor's fresh store is thrown away here and replaced with
            // this.entityCus.Clone(), so the two entities do not share one store reference.
            newEntity.entityCus = this.entityCus.Clone();

            return newEntity;
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将实体链表的指定字段使用连接符号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_conditionMap> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null list and for a list of zero items alike. The helper is never
            // called with an empty list.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Copies out each entity's store in order, because the joining helper works on
            // EntityCustom items.
            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityValuesList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将实体链表的指定字段使用逗号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_conditionMap> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Supplies ',' as connectChar and otherwise forwards every argument unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_conditionMap> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_conditionMap> entityList = new List<Sys_conditionMap>();
            Sys_conditionMap entity = null;
            // Walks rows by index. A table with no rows returns an empty list, and a null table
            // throws when dt.Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row gives each list element its own store.
                entity = new Sys_conditionMap();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies each column under dc.ColumnName. A column appears through a property
                    // only when its name equals one of the keys above.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
