/*
 * Holds one row of the sys_dataUpdateInfo table as a typed object backed by one EntityCustom store
 * keyed by lowercase column name. Getters convert stored values with DataConvert; setters write
 * raw values under the same key. TransDataTableToEntityList creates one entity per DataRow from a
 * DataTable, Clone copies an entity through its store, and ConnectValuesWithChar joins one field
 * across a list by way of ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_dataUpdateInfo
    /// </summary> 
    public class Sys_dataUpdateInfo : BaseEntity
    { 
        /// <summary>
        /// Holds every field of this entity; Clone sets it on the new copy.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_dataUpdateInfo()
        {
            // The store is named "sys_dataUpdateInfo" here.
            entityCus = new EntityCustom("sys_dataUpdateInfo");
        }

        /// <summary>
        /// Returns the live store shared with the properties below.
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
 
		public DateTime Updatetime
		{
            // Converts the "updatetime" entry on each read, so a value set as a DateTime and one
            // loaded from a table both pass through DataConvert.ToDateTime.
            get { return DataConvert.ToDateTime(entityCus["updatetime"]); }
            set { entityCus["updatetime"] = value; }
		}
 
		public int Datatype
		{
            get { return DataConvert.ToInt(entityCus["datatype"]); }
            set { entityCus["datatype"] = value; }
		}
 
		public string Tablename
		{
            // The property's key "tablename" is a column of this entity's own data; it is separate
            // from the store name given in the constructor.
            get { return DataConvert.ToString(entityCus["tablename"]); }
            set { entityCus["tablename"] = value; }
		}
        #endregion

        #region Clone
        public Sys_dataUpdateInfo Clone()
        {
            Sys_dataUpdateInfo newEntity = new Sys_dataUpdateInfo();
            // Swaps in this.entityCus.Clone() for the store the constructor created, so the copy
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
        public static string ConnectValuesWithChar(IList<Sys_dataUpdateInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, when the list is null or has no items.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Keeps list order when pulling out each entity's store for the helper.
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
        public static string ConnectValuesWithChar(IList<Sys_dataUpdateInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma form of the overload above, passing ',' as connectChar.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_dataUpdateInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_dataUpdateInfo> entityList = new List<Sys_dataUpdateInfo>();
            Sys_dataUpdateInfo entity = null;
            // An empty table yields an empty list; a null table throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Creates a separate entity for each row.
                entity = new Sys_dataUpdateInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its own name, including names no property reads.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
