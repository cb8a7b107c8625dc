/*
 * Holds one row of the sys_downloadPropertyInfo table as a typed object whose values sit in a
 * single EntityCustom store keyed by lowercase column name. Getters read a key and convert it with
 * DataConvert.ToInt or ToDateTime, and setters store the raw value under the same key.
 * TransDataTableToEntityList fills one entity per DataRow by copying each column into its store.
 * Clone creates a copy on a cloned store. ConnectValuesWithChar hands the stores of a list to
 * ValuesConnectUtil so one field can be joined across them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_downloadPropertyInfo
    /// </summary> 
    public class Sys_downloadPropertyInfo : BaseEntity
    { 
        /// <summary>
        /// The only state of this entity; every property reads and writes here.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_downloadPropertyInfo()
        {
            // Names the store "sys_downloadPropertyInfo" at construction.
            entityCus = new EntityCustom("sys_downloadPropertyInfo");
        }

        /// <summary>
        /// Returns the live store, so changes made through it show up in the property getters.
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
 
		public int Sortid
		{
            get { return DataConvert.ToInt(entityCus["sortid"]); }
            set { entityCus["sortid"] = value; }
		}
 
		public int Sorttype
		{
            get { return DataConvert.ToInt(entityCus["sorttype"]); }
            set { entityCus["sorttype"] = value; }
		}
 
		public int Downloadstate
		{
            // Stored as given and converted to int on each read through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["downloadstate"]); }
            set { entityCus["downloadstate"] = value; }
		}
 
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
		}
 
		public DateTime Latestupdatetime
		{
            // "latestupdatetime" and "modifytime" are separate keys; setting one leaves the other
            // unchanged.
            get { return DataConvert.ToDateTime(entityCus["latestupdatetime"]); }
            set { entityCus["latestupdatetime"] = value; }
		}
 
		public int Updatestate
		{
            get { return DataConvert.ToInt(entityCus["updatestate"]); }
            set { entityCus["updatestate"] = value; }
		}
        #endregion

        #region Clone
        public Sys_downloadPropertyInfo Clone()
        {
            Sys_downloadPropertyInfo newEntity = new Sys_downloadPropertyInfo();
            // The constructor's store is replaced by this.entityCus.Clone(), so the copy holds its
            // own store object.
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
        public static string ConnectValuesWithChar(IList<Sys_downloadPropertyInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both produce null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Builds the list of stores in entity order, the input type the shared joining helper
            // takes.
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
        public static string ConnectValuesWithChar(IList<Sys_downloadPropertyInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Calls the overload above with ',' as connectChar and the other arguments unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_downloadPropertyInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_downloadPropertyInfo> entityList = new List<Sys_downloadPropertyInfo>();
            Sys_downloadPropertyInfo entity = null;
            // Zero rows yield an empty list; a null table throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity for each row keeps every list element independent.
                entity = new Sys_downloadPropertyInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Hands each column to SetValue under its ColumnName, so a property is filled
                    // only when its key equals a column name.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
