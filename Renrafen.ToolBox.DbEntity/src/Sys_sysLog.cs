/*
 * Wraps one row of the sys_sysLog table, which records user, address, method, affected order ids
 * and login outcome, as typed properties over one EntityCustom store. Getters convert the stored
 * value on every read and setters write back under the same key. The store is filled from
 * DataTable rows by TransDataTableToEntityList, copied by Clone, and handed in list order to
 * ValuesConnectUtil by ConnectValuesWithChar.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysLog。
    /// </summary>
    public class Sys_sysLog : BaseEntity
    {
        /// <summary>
        /// Holds every column value; the EntityCustom override returns this same reference, so
        /// edits through it show up in the properties.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_sysLog()
        {
            // The key "sys_sysLog" is set only here; Clone swaps in a cloned store instead.
            this.entityCus = new EntityCustom("sys_sysLog");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

		/// <summary>
		/// Reads the "id" key, so the table column has to be named to match for
		/// TransDataTableToEntityList to fill it.
		/// </summary>
		public Int32 Id
		{
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}  
		
   		/// <summary>
		/// 用户标识。
		/// </summary>
		public String Userid
		{
			get { return DataConvert.ToString(entityCus["userid"]); }
			set { entityCus["userid"] = value; }
		}  
		
   		/// <summary>
		/// 用户ip地址。
		/// </summary>
		public String Userip
		{
			get { return DataConvert.ToString(entityCus["userip"]); }
			set { entityCus["userip"] = value; }
		}  
		
   		/// <summary>
		/// 用户操作工号。
		/// </summary>
		public String Ati
		{
			get { return DataConvert.ToString(entityCus["ati"]); }
			set { entityCus["ati"] = value; }
		}  
		
   		/// <summary>
		/// 访问地址。
		/// </summary>
		public String Url
		{
			get { return DataConvert.ToString(entityCus["url"]); }
			set { entityCus["url"] = value; }
		}  
		
   		/// <summary>
		/// 子订单号集合。
		/// </summary>
		public String Tradeids
		{
			get { return DataConvert.ToString(entityCus["tradeids"]); }
			set { entityCus["tradeids"] = value; }
		}  
		
   		/// <summary>
		/// 方法名称。
		/// </summary>
		public String Method
		{
			get { return DataConvert.ToString(entityCus["method"]); }
			set { entityCus["method"] = value; }
		}  
		
   		/// <summary>
		/// 登录结果。
		/// </summary>
		public Int32 Loginresult
		{
			// Loginresult is kept as an integer, so callers compare it with numeric codes.
			get { return DataConvert.ToInt(entityCus["loginresult"]); }
			set { entityCus["loginresult"] = value; }
		}  
		
   		/// <summary>
		/// 登录信息。
		/// </summary>
		public String Loginmessage
		{
			get { return DataConvert.ToString(entityCus["loginmessage"]); }
			set { entityCus["loginmessage"] = value; }
		}  
		
   		/// <summary>
		/// 创建时间。
		/// </summary>
		public String Createtime
		{
			// Createtime is read and written as a String, unlike the DateTime Modifytime in the
			// sibling entities, so any date parsing is left to the caller.
			get { return DataConvert.ToString(entityCus["createtime"]); }
			set { entityCus["createtime"] = value; }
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
        public Sys_sysLog Clone()
        {
            // The store built by the constructor is replaced at once by the cloned store.
            Sys_sysLog cloneEnt = new Sys_sysLog();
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
            IList<Sys_sysLog> list,
            string fieldName,
            char connectChar,
            WrapCharType wrapCharType,
            bool trim)
        {
            // Null or empty input returns null and skips ValuesConnectUtil.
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
            IList<Sys_sysLog> list,
            string fieldName,
            WrapCharType wrapCharType,
            bool trim)
        {
            // Uses ',' as the connector and otherwise behaves as the five-argument overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable转换为Sys_sysLog集合
        /// </summary>
        /// <param name="dt">要转换的DataTable对象引用</param>
        /// <returns></returns>
        public static IList<Sys_sysLog> TransDataTableToEntityList(DataTable dt)
        {
			// Zero rows give an empty list; a null dt throws on dt.Rows.
			IList<Sys_sysLog> dataList = new List<Sys_sysLog>();
			Sys_sysLog ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
			{
                ent = new Sys_sysLog();
				foreach (DataColumn col in dt.Columns)
				{
					// Copies every column by name, including ones with no matching property;
					// values are converted only when a property getter reads them.
					ent.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
				}
                dataList.Add(ent);
			}
            return dataList;
        }
    }
}
