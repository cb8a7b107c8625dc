/*
 * Holds one row of the sys_dataOpeType table as a typed object whose data sits in a single
 * EntityCustom store keyed by lowercase column name. Getters convert the stored values with
 * DataConvert, and setters store raw values under the same keys. TransDataTableToEntityList turns
 * each DataRow into an entity by copying its columns into a new store. Clone builds a copy on a
 * cloned store. ConnectValuesWithChar collects the stores of a list and lets ValuesConnectUtil
 * join one field across them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_dataOpeType
    /// </summary> 
    public class Sys_dataOpeType : BaseEntity
    { 
        /// <summary>
        /// The entity's single store; every property and helper goes through it.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_dataOpeType()
        {
            // Names the store "sys_dataOpeType" at construction.
            entityCus = new EntityCustom("sys_dataOpeType");
        }

        /// <summary>
        /// Exposes the store itself, not a copy, to callers and the static helpers.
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
 
		public int Contenttype
		{
            get { return DataConvert.ToInt(entityCus["contenttype"]); }
            set { entityCus["contenttype"] = value; }
		}
 
		public string Name
		{
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
		}
 
		/// <summary>
		/// Here the string "value" is the store key, while the bare value in the setter is the int
		/// being assigned. Setting Value = 4 stores 4 under the key "value".
		/// </summary>
		public int Value
		{
            get { return DataConvert.ToInt(entityCus["value"]); }
            // Stores the assigned int as is; the getter converts it back through
            // DataConvert.ToInt.
            set { entityCus["value"] = value; }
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
 
		public string Code
		{
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
		}
 
		public int Operatetype
		{
            get { return DataConvert.ToInt(entityCus["operatetype"]); }
            set { entityCus["operatetype"] = value; }
		}
        #endregion

        #region Clone
        public Sys_dataOpeType Clone()
        {
            Sys_dataOpeType newEntity = new Sys_dataOpeType();
            // Replaces the store made by the constructor with this.entityCus.Clone(), so the copy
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
        public static string ConnectValuesWithChar(IList<Sys_dataOpeType> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both return null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Extracts the store of each entity in order so the shared helper can read fields by
            // name.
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
        public static string ConnectValuesWithChar(IList<Sys_dataOpeType> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the connector and passes the other arguments through.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_dataOpeType> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_dataOpeType> entityList = new List<Sys_dataOpeType>();
            Sys_dataOpeType entity = null;
            // Zero rows give an empty list; a null table throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row keeps the stores separate.
                entity = new Sys_dataOpeType();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies each column by its ColumnName. Only names that equal a key above,
                    // such as "code" or "operatetype", come back through a property.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
