/*
 * Maps a bill_itemShortName record, holding an item name, a short name, a code, an online key, a
 * shop id and a modify time, onto typed properties over a single EntityCustom container. Rows
 * become instances through TransDataTableToEntityList, which copies every DataTable column into a
 * new container per row. ConnectValuesWithChar turns a list into joined text for one field by
 * passing the containers to ValuesConnectUtil. Clone builds a copy around a clone of the
 * container.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_itemShortName
    /// </summary>
	public class Bill_itemShortName : BaseEntity
	{
        /// <summary>
        /// All seven properties read and write this container by key; getters convert and setters
        /// do not.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_itemShortName()
        {
            this.entityCus = new EntityCustom("bill_itemShortName");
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
		/// Gets or sets the Itemname.
		/// </summary>
		public string Itemname
		{
            get { return DataConvert.ToString(this.entityCus["itemname"]); }
            set { this.entityCus["itemname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Itemshortname.
		/// </summary>
		public string Itemshortname
		{
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
            set { this.entityCus["itemshortname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Code.
		/// </summary>
		public string Code
		{
            get { return DataConvert.ToString(this.entityCus["code"]); }
            set { this.entityCus["code"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Onlinekey.
		/// </summary>
		public string Onlinekey
		{
            get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
            set { this.entityCus["onlinekey"] = value; }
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
		/// Gets or sets the Shopid.
		/// </summary>
		public int Shopid
		{
            // Shopid comes after Modifytime here, but lookup is by the shopid key, so the order of
            // properties has no effect on storage.
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
		}

        public Bill_itemShortName Clone()
        {
            Bill_itemShortName entity = new Bill_itemShortName();
            // The copy's own empty container is swapped for the clone of this one, and the private
            // field can be set because the copy is the same class.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // Returns null, not an empty string, when the list is null or has no entries.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Forwards containers in list order; the helper looks up fieldName in each, so the
                // name must be a key such as itemshortname, not a property name.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Default separator ',' for callers that only need a comma-joined string.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_itemShortName> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();
            Bill_itemShortName entity = null;
            // The row loop never runs for an empty table, which returns an empty list; a null
            // table throws NullReferenceException.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_itemShortName();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Every column is written by its column name; a table with 2 rows and 7
                    // columns makes 2 entities and 14 SetValue calls.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
