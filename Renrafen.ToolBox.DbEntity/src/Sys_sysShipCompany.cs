/*
 * Wraps one row of the sys_sysShipCompany table as typed properties over one EntityCustom store,
 * whose keys match the table's column names. Rows become entities through
 * TransDataTableToEntityList. Clone copies the store, and ConnectValuesWithChar forwards a list's
 * stores to ValuesConnectUtil to join one field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysShipCompany。
    /// </summary>
    public class Sys_sysShipCompany : BaseEntity
    {
        /// <summary>
        /// Sole value store; the EntityCustom override exposes this same reference.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_sysShipCompany()
        {
            // The key "sys_sysShipCompany" is set once per new instance and replaced wholesale by
            // Clone.
            this.entityCus = new EntityCustom("sys_sysShipCompany");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

		public Int32 Id
		{
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}  
		
   		/// <summary>
		/// 名称。
		/// </summary>
		public String Name
		{
			get { return DataConvert.ToString(entityCus["name"]); }
			set { entityCus["name"] = value; }
		}  
		
   		/// <summary>
		/// 系统配置id。
		/// </summary>
		public Int32 Sysid
		{
			// Sysid is stored as an integer, so it can be compared directly with Sys_sysInfo.Id
			// values read the same way.
			get { return DataConvert.ToInt(entityCus["sysid"]); }
			set { entityCus["sysid"] = value; }
		}  
		
   		/// <summary>
		/// 更新时间。
		/// </summary>
		public DateTime Modifytime
		{
			// Converted to DateTime on each read, so a changed store value shows up on the next
			// read.
			get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set { entityCus["modifytime"] = value; }
		}  
		
   		/// <summary>
		/// 值。
		/// </summary>
		public String Value
		{
			get { return DataConvert.ToString(entityCus["value"]); }
			set { entityCus["value"] = value; }
		}  
		
   		/// <summary>
		/// 是否删除。
		/// </summary>
		public Int32 Del
		{
			get { return DataConvert.ToInt(entityCus["del"]); }
			set { entityCus["del"] = value; }
		}  
		
        
        /// <summary>
        /// 克隆自身。
        /// </summary>
        /// <returns></returns>
        public Sys_sysShipCompany Clone()
        {
            // The constructor's fresh store is overwritten by the cloned one.
            Sys_sysShipCompany cloneEnt = new Sys_sysShipCompany();
            cloneEnt.entityCus = this.entityCus.Clone(); //克隆自定义实体。
            return cloneEnt;
        }

        /// <summary>
        /// 将实体集合中的某个属性值按拆分符号连接起来
        /// </summary>
        /// <param name="list">实体集合</param>
        /// <param name="fieldName">指定属性名称</param>
        /// <param name="connectChar">连接符号</param>
        /// <param name="wrapCharType">值包裹符号样式</param>
        /// <param name="trim">是否截取空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(
            IList<Sys_sysShipCompany> list,
            string fieldName,
            char connectChar,
            WrapCharType wrapCharType,
            bool trim)
        {
            // Null or empty input returns null, not an empty string, and the util is never
            // reached.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> dataList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                dataList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(dataList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将实体集合中的某个属性值按拆分符号连接起来
        /// </summary>
        /// <param name="list">实体集合</param>
        /// <param name="fieldName">指定属性名称</param>
        /// <param name="wrapCharType">值包裹符号样式</param>
        /// <param name="trim">是否截取空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(
            IList<Sys_sysShipCompany> list,
            string fieldName,
            WrapCharType wrapCharType,
            bool trim)
        {
            // Delegates with ',' as the connector.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable转换为Sys_sysShipCompany集合
        /// </summary>
        /// <param name="dt">要转换的DataTable对象引用</param>
        /// <returns></returns>
        public static IList<Sys_sysShipCompany> TransDataTableToEntityList(DataTable dt)
        {
			// An empty table returns an empty list; a null dt throws on dt.Rows.
			IList<Sys_sysShipCompany> dataList = new List<Sys_sysShipCompany>();
			Sys_sysShipCompany ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
			{
                ent = new Sys_sysShipCompany();
				foreach (DataColumn col in dt.Columns)
				{
					// Stores every column under its own name, so extra columns ride along unread.
					ent.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
				}
                dataList.Add(ent);
			}
            return dataList;
        }
    }
}
