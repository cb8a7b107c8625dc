/*
 * Holds one row of the sys_district table as a typed object, with all values kept in one
 * EntityCustom store keyed by lowercase column name. Each getter reads a key and converts it with
 * DataConvert, and each setter stores the raw value under that key. Rows are loaded by
 * TransDataTableToEntityList, one entity per DataRow, with every column copied into the store.
 * Clone makes a copy from a cloned store. ConnectValuesWithChar passes the stores of a list to
 * ValuesConnectUtil to join the values of one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_district
    /// </summary> 
    public class Sys_district : BaseEntity
    { 
        /// <summary>
        /// Single store of this entity's values, shared by all properties.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_district()
        {
            // Gives the store the name "sys_district" on construction.
            entityCus = new EntityCustom("sys_district");
        }

        /// <summary>
        /// Returns the live store that the properties read, not a copy.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

		public int Id
		{
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
		}
 
		public int Parentid
		{
            // "parentid" is read as an int while "parent" below is read as a string; they are
            // separate keys and setting one does not change the other.
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
		}
 
		public string Parent
		{
            get { return DataConvert.ToString(entityCus["parent"]); }
            set { entityCus["parent"] = value; }
		}
 
		public string Districtcode
		{
            get { return DataConvert.ToString(entityCus["districtcode"]); }
            set { entityCus["districtcode"] = value; }
		}
 
		public string District
		{
            get { return DataConvert.ToString(entityCus["district"]); }
            set { entityCus["district"] = value; }
		}
 
		public int Levels
		{
            // The getter reads the key "levels" and the one below reads "orders"; the data must be
            // loaded under these exact names for the properties to see it.
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
		}
 
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
		}
 
		public int Orders
		{
            get { return DataConvert.ToInt(entityCus["orders"]); }
            set { entityCus["orders"] = value; }
		}
 
		public int Del
		{
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
		}
        #endregion

        #region Clone
        public Sys_district Clone()
        {
            Sys_district newEntity = new Sys_district();
            // Replaces the constructor's store with this.entityCus.Clone(), so the new entity
            // holds its own store object.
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
        public static string ConnectValuesWithChar(IList<Sys_district> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null instead of an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Gathers each entity's store in list order for the joining helper.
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
        public static string ConnectValuesWithChar(IList<Sys_district> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Passes ',' as the separator and forwards everything else.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_district> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_district> entityList = new List<Sys_district>();
            Sys_district entity = null;
            // Zero rows return an empty list; a null dt throws when its Rows are read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // One new entity for each row, so no two list items share a store.
                entity = new Sys_district();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied by ColumnName, so any column whose name matches a key
                    // above fills the corresponding property.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
