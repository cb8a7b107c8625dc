/*
 * Holds one row of the sys_districtRel table as a typed object backed by one EntityCustom store
 * keyed by lowercase column name. Unlike the other entities here, it has no Id property; its two
 * int properties read the keys "sys_sysdistrict_id" and "sys_district_id". Getters convert stored
 * values with DataConvert, and setters write raw values under the same key.
 * TransDataTableToEntityList, Clone and ConnectValuesWithChar all work on the store directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_districtRel
    /// </summary> 
    public class Sys_districtRel : BaseEntity
    { 
        /// <summary>
        /// Store of all this entity's values; Clone replaces it on the new copy.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_districtRel()
        {
            // Names the store "sys_districtRel" when the entity is built.
            entityCus = new EntityCustom("sys_districtRel");
        }

        /// <summary>
        /// Gives the helpers and BaseEntity the same store the properties use.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

		public int Sys_sysdistrict_id
		{
            // The key includes the "sys_" prefix and underscores, and it must match the loaded
            // column name exactly for this getter to find a value.
            get { return DataConvert.ToInt(entityCus["sys_sysdistrict_id"]); }
            set { entityCus["sys_sysdistrict_id"] = value; }
		}
 
		public int Sys_district_id
		{
            get { return DataConvert.ToInt(entityCus["sys_district_id"]); }
            set { entityCus["sys_district_id"] = value; }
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
        public Sys_districtRel Clone()
        {
            Sys_districtRel newEntity = new Sys_districtRel();
            // The store built in the constructor is replaced by this.entityCus.Clone(), so the two
            // entities do not share one store object.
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
        public static string ConnectValuesWithChar(IList<Sys_districtRel> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Both a null list and an empty list return null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Collects stores in list order for ValuesConnectUtil.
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
        public static string ConnectValuesWithChar(IList<Sys_districtRel> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixed-comma form of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_districtRel> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_districtRel> entityList = new List<Sys_districtRel>();
            Sys_districtRel entity = null;
            // An empty table gives an empty list; a null dt throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Separate entity for each row.
                entity = new Sys_districtRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by name; only the four keys above are reachable through
                    // properties.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
