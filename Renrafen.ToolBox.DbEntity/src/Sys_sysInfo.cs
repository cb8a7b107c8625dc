/*
 * Wraps one row of the sys_sysInfo table as typed properties over a single EntityCustom value
 * store, which the constructor creates and the EntityCustom override hands out. Each property
 * reads its column by key and converts it on every read, and writes the typed value back under the
 * same key, so property access and direct EntityCustom access see the same data.
 * TransDataTableToEntityList fills new instances column by column from a DataTable. Clone builds a
 * copy through EntityCustom.Clone. ConnectValuesWithChar gathers the stores of a list, in order,
 * and passes them to ValuesConnectUtil to join one field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysInfo。
    /// </summary>
    public class Sys_sysInfo : BaseEntity
    {
        /// <summary>
        /// Single store for every column value of this entity; only the constructor and Clone
        /// assign it, and the EntityCustom property returns this same reference.
        /// </summary>
        private EntityCustom entityCus;

        public Sys_sysInfo()
        {
            // The key "sys_sysInfo" is given to the store once, here; Clone replaces the whole
            // store, so a clone carries whatever the source's cloned store carries.
            this.entityCus = new EntityCustom("sys_sysInfo");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

   		/// <summary>
		/// id。
		/// </summary>
		public Int32 Id
		{
			// A property only sees a value stored under its own key, so these keys have to match
			// the column names that TransDataTableToEntityList passes to SetValue.
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}  
		
   		/// <summary>
		/// 系统编码。
		/// </summary>
		public String Code
		{
			get { return DataConvert.ToString(entityCus["code"]); }
			set { entityCus["code"] = value; }
		}  
		
   		/// <summary>
		/// 系统名称。
		/// </summary>
		public String Name
		{
			get { return DataConvert.ToString(entityCus["name"]); }
			set { entityCus["name"] = value; }
		}  
		
   		/// <summary>
		/// 系统域名。
		/// </summary>
		public String Url
		{
			get { return DataConvert.ToString(entityCus["url"]); }
			set { entityCus["url"] = value; }
		}  
		
   		/// <summary>
		/// 系统备注。
		/// </summary>
		public String Remark
		{
			get { return DataConvert.ToString(entityCus["remark"]); }
			set { entityCus["remark"] = value; }
		}  
		
   		/// <summary>
		/// 系统修改时间。
		/// </summary>
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set { entityCus["modifytime"] = value; }
		}  
		
   		/// <summary>
		/// 是否系统内置。
		/// </summary>
		public Boolean Issys
		{
			// Issys is converted to Boolean while Del below is read as Int32, so callers compare
			// Del with a number and Issys with true or false.
			get { return DataConvert.ToBoolean(entityCus["issys"]); }
			set { entityCus["issys"] = value; }
		}  
		
   		/// <summary>
		/// 系统登录地址。
		/// </summary>
		public String Loginurl
		{
			get { return DataConvert.ToString(entityCus["loginurl"]); }
			set { entityCus["loginurl"] = value; }
		}  
		
   		/// <summary>
		/// 系统错误登录地址。
		/// </summary>
		public String Errloginurl
		{
			get { return DataConvert.ToString(entityCus["errloginurl"]); }
			set { entityCus["errloginurl"] = value; }
		}  
		
   		/// <summary>
		/// 系统登录URL关联。
		/// </summary>
		public String Loginurlkey
		{
			get { return DataConvert.ToString(entityCus["loginurlkey"]); }
			set { entityCus["loginurlkey"] = value; }
		}  
		
   		/// <summary>
		/// 系统管理后台地址。
		/// </summary>
		public String Manageurl
		{
			get { return DataConvert.ToString(entityCus["manageurl"]); }
			set { entityCus["manageurl"] = value; }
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
		/// 系统产品详情地址。
		/// </summary>
		public String Prdurl
		{
			get { return DataConvert.ToString(entityCus["prdurl"]); }
			set { entityCus["prdurl"] = value; }
		}  
		
   		/// <summary>
		/// 系统订单详情地址。
		/// </summary>
		public String Orderurl
		{
			get { return DataConvert.ToString(entityCus["orderurl"]); }
			set { entityCus["orderurl"] = value; }
		}  
		
   		/// <summary>
		/// 登录成功地址。
		/// </summary>
		public String Sucloginurl
		{
			get { return DataConvert.ToString(entityCus["sucloginurl"]); }
			set { entityCus["sucloginurl"] = value; }
		}  
		
   		/// <summary>
		/// 已收投诉订单地址。
		/// </summary>
		public String Complainurlreceived
		{
			get { return DataConvert.ToString(entityCus["complainurlreceived"]); }
			set { entityCus["complainurlreceived"] = value; }
		}  
		
   		/// <summary>
		/// 已发投诉订单地址。
		/// </summary>
		public String Complainurlposted
		{
			get { return DataConvert.ToString(entityCus["complainurlposted"]); }
			set { entityCus["complainurlposted"] = value; }
		}  
		
   		/// <summary>
		/// 系统商品订单详情地址。
		/// </summary>
		public String Orderproducturl
		{
			get { return DataConvert.ToString(entityCus["orderproducturl"]); }
			set { entityCus["orderproducturl"] = value; }
		}  
		
        
        /// <summary>
        /// 克隆自身。
        /// </summary>
        /// <returns></returns>
        public Sys_sysInfo Clone()
        {
            // The store made by this constructor call is replaced on the next line, so the clone
            // reads from the result of EntityCustom.Clone and not from a fresh empty store.
            Sys_sysInfo cloneEnt = new Sys_sysInfo();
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
            IList<Sys_sysInfo> list,
            string fieldName,
            char connectChar,
            WrapCharType wrapCharType,
            bool trim)
        {
            // A null or empty list returns null rather than an empty string, and ValuesConnectUtil
            // is not called; callers must handle null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Only the stores are forwarded, in list order, so fieldName is matched against store
            // keys and not against this class's property names; two entities give a two-item list.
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
            IList<Sys_sysInfo> list,
            string fieldName,
            WrapCharType wrapCharType,
            bool trim)
        {
            // Fixes the connector to ','; everything else, including null for an empty list, comes
            // from the five-argument overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable转换为Sys_sysInfo集合
        /// </summary>
        /// <param name="dt">要转换的DataTable对象引用</param>
        /// <returns></returns>
        public static IList<Sys_sysInfo> TransDataTableToEntityList(DataTable dt)
        {
			// An empty table yields an empty list, not null; a null dt throws
			// NullReferenceException when dt.Rows is read.
			IList<Sys_sysInfo> dataList = new List<Sys_sysInfo>();
			Sys_sysInfo ent = null;
            for (int i = 0; i < dt.Rows.Count; i++)
			{
                // A new entity per row keeps rows from sharing a store.
                ent = new Sys_sysInfo();
				foreach (DataColumn col in dt.Columns)
				{
					// Every column is stored under its own name, including columns no property
					// reads; conversion to the property type happens later, in the getters.
					ent.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
				}
                dataList.Add(ent);
			}
            return dataList;
        }
    }
}
