/*
 * Represents a bill_exportField record holding a field name and code, an export flag, a sort index
 * and a modify time, all stored by key in one EntityCustom container per instance.
 * TransDataTableToEntityList creates one instance per DataTable row and copies every column into
 * its container. ConnectValuesWithChar collects the containers of a list and leaves the joining of
 * one field to ValuesConnectUtil. Clone builds a copy around a cloned container.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_exportField
    /// </summary>
	public class Bill_exportField : BaseEntity
	{
        /// <summary>
        /// Backing store for every property; setters put values in unchanged and getters convert
        /// them with DataConvert.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_exportField()
        {
            this.entityCus = new EntityCustom("bill_exportField");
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
		/// Gets or sets the Fieldname.
		/// </summary>
		public string Fieldname
		{
            get { return DataConvert.ToString(this.entityCus["fieldname"]); }
            set { this.entityCus["fieldname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Fieldcode.
		/// </summary>
		public string Fieldcode
		{
            get { return DataConvert.ToString(this.entityCus["fieldcode"]); }
            set { this.entityCus["fieldcode"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Canexport.
		/// </summary>
		public bool Canexport
		{
            // Canexport is read through DataConvert.ToBoolean, so the flag is converted from
            // whatever the canexport key holds at read time.
            get { return DataConvert.ToBoolean(this.entityCus["canexport"]); }
            set { this.entityCus["canexport"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Sortindex.
		/// </summary>
		public int Sortindex
		{
            // Sortindex is read with DataConvert.ToInt from the sortindex key on each access.
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
            set { this.entityCus["sortindex"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}

        public Bill_exportField Clone()
        {
            Bill_exportField entity = new Bill_exportField();
            // The fresh container from the copy's constructor is overwritten, so the copy's state
            // comes from this.entityCus.Clone().
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // Returns null for both a null list and a list with no items, before ValuesConnectUtil
            // runs.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Keeps the list order, so the order of the joined values follows the order of the
                // list passed in.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator at ','; the other three arguments pass through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_exportField> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_exportField> list = new List<Bill_exportField>();
            Bill_exportField entity = null;
            // One entity per row: an empty table returns an empty list, and a null table throws
            // NullReferenceException.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_exportField();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Every column is stored under its column name, so a column named sortindex
                    // becomes readable through Sortindex.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
