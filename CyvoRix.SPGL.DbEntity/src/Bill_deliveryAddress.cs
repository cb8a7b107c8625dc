using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_deliveryAddress
    /// </summary>
	public class Bill_deliveryAddress : BaseEntity
	{
        private EntityCustom entityCus;

        public Bill_deliveryAddress()
        {
            this.entityCus = new EntityCustom("bill_deliveryAddress");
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
		/// Gets or sets the Shopid.
		/// </summary>
		public int Shopid
		{
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Contact.
		/// </summary>
		public string Contact
		{
            get { return DataConvert.ToString(this.entityCus["contact"]); }
            set { this.entityCus["contact"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Province.
		/// </summary>
		public string Province
		{
            get { return DataConvert.ToString(this.entityCus["province"]); }
            set { this.entityCus["province"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the City.
		/// </summary>
		public string City
		{
            get { return DataConvert.ToString(this.entityCus["city"]); }
            set { this.entityCus["city"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the District.
		/// </summary>
		public string District
		{
            get { return DataConvert.ToString(this.entityCus["district"]); }
            set { this.entityCus["district"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Streetaddress.
		/// </summary>
		public string Streetaddress
		{
            get { return DataConvert.ToString(this.entityCus["streetaddress"]); }
            set { this.entityCus["streetaddress"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Zip.
		/// </summary>
		public string Zip
		{
            get { return DataConvert.ToString(this.entityCus["zip"]); }
            set { this.entityCus["zip"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Telephone.
		/// </summary>
		public string Telephone
		{
            get { return DataConvert.ToString(this.entityCus["telephone"]); }
            set { this.entityCus["telephone"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Mobile.
		/// </summary>
		public string Mobile
		{
            get { return DataConvert.ToString(this.entityCus["mobile"]); }
            set { this.entityCus["mobile"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Companyname.
		/// </summary>
		public string Companyname
		{
            get { return DataConvert.ToString(this.entityCus["companyname"]); }
            set { this.entityCus["companyname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Isdefault.
		/// </summary>
		public bool Isdefault
		{
            get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
            set { this.entityCus["isdefault"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Remark.
		/// </summary>
		public string Remark
		{
            get { return DataConvert.ToString(this.entityCus["remark"]); }
            set { this.entityCus["remark"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Addressonlinekey.
		/// </summary>
		public string Addressonlinekey
		{
            get { return DataConvert.ToString(this.entityCus["addressonlinekey"]); }
            set { this.entityCus["addressonlinekey"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Deliveryname.
		/// </summary>
		public string Deliveryname
		{
            get { return DataConvert.ToString(this.entityCus["deliveryname"]); }
            set { this.entityCus["deliveryname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Custom1.
		/// </summary>
		public string Custom1
		{
            get { return DataConvert.ToString(this.entityCus["custom1"]); }
            set { this.entityCus["custom1"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Custom2.
		/// </summary>
		public string Custom2
		{
            get { return DataConvert.ToString(this.entityCus["custom2"]); }
            set { this.entityCus["custom2"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Custom3.
		/// </summary>
		public string Custom3
		{
            get { return DataConvert.ToString(this.entityCus["custom3"]); }
            set { this.entityCus["custom3"] = value; }
		}

        public Bill_deliveryAddress Clone()
        {
            Bill_deliveryAddress entity = new Bill_deliveryAddress();
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_deliveryAddress> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_deliveryAddress> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_deliveryAddress> list = new List<Bill_deliveryAddress>();
            Bill_deliveryAddress entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_deliveryAddress();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
