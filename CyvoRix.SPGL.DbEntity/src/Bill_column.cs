/*
 * Wraps a bill_column record, holding a width, a column name and code and a modify time, in an
 * EntityCustom container, with typed properties converting the stored values on read. A DataTable
 * turns into a list of these through TransDataTableToEntityList, a list of them turns into joined
 * text for one field through ConnectValuesWithChar, and Clone duplicates one through its
 * container.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_column
    /// </summary>
	public class Bill_column : BaseEntity
	{
        /// <summary>
        /// Holds every field value by key and is exposed to BaseEntity through the EntityCustom
        /// override.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_column()
        {
            this.entityCus = new EntityCustom("bill_column");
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
		/// Gets or sets the Width.
		/// </summary>
		public int Width
		{
            // Width is read with DataConvert.ToInt, so whatever sits under width is converted on
            // each read rather than once when it is stored.
            get { return DataConvert.ToInt(this.entityCus["width"]); }
            set { this.entityCus["width"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Columnname.
		/// </summary>
		public string Columnname
		{
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
            set { this.entityCus["columnname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Columncode.
		/// </summary>
		public string Columncode
		{
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
            set { this.entityCus["columncode"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}

        public Bill_column Clone()
        {
            Bill_column entity = new Bill_column();
            // This replaces the container from the constructor, so nothing set by the constructor
            // survives in the copy except what EntityCustom.Clone carries over.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // An empty list is treated like a null one and returns null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the containers are forwarded, so the field is looked up by the fieldName
                // string in each one, not through the typed properties.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator; with two entities the full overload is called once with
            // the same list.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_column> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_column> list = new List<Bill_column>();
            Bill_column entity = null;
            // Zero rows leave the loop unentered and return an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_column();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // All columns are stored, including columns no property reads.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
