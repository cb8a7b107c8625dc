/*
 * Holds one row of the sys_customProperty table as a typed object, with all values in one
 * EntityCustom store keyed by lowercase column name. Property getters read a key and convert it
 * through DataConvert; setters write the value back under that key unchanged.
 * TransDataTableToEntityList builds one entity per DataRow by copying each column into a new
 * store. Clone gives a second entity built on a cloned store. ConnectValuesWithChar gathers the
 * stores of a list so ValuesConnectUtil can join the values of one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_customProperty
    /// </summary> 
    public class Sys_customProperty : BaseEntity
    { 
        /// <summary>
        /// Backing store for every property below; replaced only by Clone on the new copy.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_customProperty()
        {
            // Sets the store's name to "sys_customProperty" when the entity is built.
            entityCus = new EntityCustom("sys_customProperty");
        }

        /// <summary>
        /// Returns the same store the properties use, so writes made through it are seen by the
        /// getters.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

		public int Sysid
		{
            // Reads the "sysid" key through DataConvert.ToInt; the key has to equal the column
            // name used when the row was loaded.
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
		}
 
		public int Syssortid
		{
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
		}
 
		public int Syspropertyid
		{
            get { return DataConvert.ToInt(entityCus["syspropertyid"]); }
            set { entityCus["syspropertyid"] = value; }
		}
 
		public int Syspropertyvalueid
		{
            get { return DataConvert.ToInt(entityCus["syspropertyvalueid"]); }
            set { entityCus["syspropertyvalueid"] = value; }
		}
 
		public string Propertyvalue
		{
            // Reads "propertyvalue" as a string through DataConvert.ToString, whatever type was
            // stored there by the setter or by SetValue.
            get { return DataConvert.ToString(entityCus["propertyvalue"]); }
            set { entityCus["propertyvalue"] = value; }
		}
 
		public string Customproperty
		{
            get { return DataConvert.ToString(entityCus["customproperty"]); }
            set { entityCus["customproperty"] = value; }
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

		public int Id
		{
            // Declared after the other properties, but the order has no effect: every property
            // reads its own key from the same store.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
		}
        #endregion

        #region Clone
        public Sys_customProperty Clone()
        {
            Sys_customProperty newEntity = new Sys_customProperty();
            // The new entity first gets its own store from the constructor; that store is then
            // replaced by this.entityCus.Clone().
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
        public static string ConnectValuesWithChar(IList<Sys_customProperty> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null and empty lists both produce null rather than an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Builds a list of stores in the same order as the entities, the form
            // ValuesConnectUtil.ConnectValuesWithChar accepts.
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
        public static string ConnectValuesWithChar(IList<Sys_customProperty> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Shortcut for the comma-separated case: forwards to the overload above with ',' as
            // the connector.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_customProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_customProperty> entityList = new List<Sys_customProperty>();
            Sys_customProperty entity = null;
            // Loops over rows by index. Zero rows give an empty list, and a null dt throws on
            // dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets a separate entity and store, so later edits to one list element do
                // not touch the others.
                entity = new Sys_customProperty();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied by name, whether or not a property reads that name.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
