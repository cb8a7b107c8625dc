/*
 * Maps the fields of bill_LogisticsNoCount onto typed properties, and each property reads or
 * writes a named key in one EntityCustom container owned by the instance. Rows come in through
 * TransDataTableToEntityList, which fills a new container for each DataTable row. Values go out as
 * joined text through ConnectValuesWithChar, which passes the containers to ValuesConnectUtil.
 * Clone builds a new instance whose container comes from EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_LogisticsNoCount
    /// </summary>
	public class Bill_LogisticsNoCount : BaseEntity
	{
        /// <summary>
        /// Single backing store for every property below: getters convert on read through
        /// DataConvert, while setters store the value unconverted.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_LogisticsNoCount()
        {
            this.entityCus = new EntityCustom("bill_LogisticsNoCount");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		public int Id
		{
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the ShopId.
		/// </summary>
		public int ShopId
		{
            // Getter and setter share the key string shopId, so renaming it in only one accessor
            // would make the getter read a key the setter never writes.
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the ShopName.
		/// </summary>
		public string ShopName
		{
            get { return DataConvert.ToString(this.entityCus["shopName"]); }
            set { this.entityCus["shopName"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the OrderCode.
		/// </summary>
		public string OrderCode
		{
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the LogisticsNo.
		/// </summary>
		public string LogisticsNo
		{
            get { return DataConvert.ToString(this.entityCus["logisticsNo"]); }
            set { this.entityCus["logisticsNo"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}

        public Bill_LogisticsNoCount Clone()
        {
            Bill_LogisticsNoCount entity = new Bill_LogisticsNoCount();
            // The container made by the constructor is replaced here, so the copy's values come
            // only from this.entityCus.Clone(); the private field is reachable because the copy is
            // the same class.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // A null or empty list returns null rather than an empty string, so callers have to
            // check for null before using the result.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            // Containers are gathered in list order, so three entities give the helper three
            // containers in that same order.
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            // An empty table returns an empty list rather than null, while a null table throws
            // NullReferenceException at dt.Rows.
            IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
            Bill_LogisticsNoCount entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_LogisticsNoCount();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Every column goes to SetValue under its column name, whether or not a
                    // property uses it; a table with 2 rows and 4 columns makes 2 entities and 8
                    // SetValue calls.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
