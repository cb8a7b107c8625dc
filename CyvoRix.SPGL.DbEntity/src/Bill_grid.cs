/*
 * Stores a bill_grid record, with a grid name, a grid code and a modify time, in an EntityCustom
 * container that the typed properties read and write by key. TransDataTableToEntityList turns each
 * DataTable row into one instance, ConnectValuesWithChar joins one field across a list through
 * ValuesConnectUtil, and Clone copies an instance through its container.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_grid
    /// </summary>
	public class Bill_grid : BaseEntity
	{
        /// <summary>
        /// All property values live in this container, keyed by names such as gridname and
        /// gridcode.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_grid()
        {
            this.entityCus = new EntityCustom("bill_grid");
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
		/// Gets or sets the Gridname.
		/// </summary>
		public string Gridname
		{
            get { return DataConvert.ToString(this.entityCus["gridname"]); }
            set { this.entityCus["gridname"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Gridcode.
		/// </summary>
		public string Gridcode
		{
            // The getter converts with DataConvert.ToString, while the setter stores the given
            // string under gridcode as it is.
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
            set { this.entityCus["gridcode"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}

        public Bill_grid Clone()
        {
            Bill_grid entity = new Bill_grid();
            // Replaces the container the constructor just made with a clone of this instance's
            // container.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // A null or empty list short-circuits to null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Builds a list of containers in the same order, since the helper takes
                // containers, not Bill_grid objects.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form of the overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_grid> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_grid> list = new List<Bill_grid>();
            Bill_grid entity = null;
            // An empty table returns an empty list; a null one throws at dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_grid();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Copies each column by name; a table with 3 rows and 4 columns gives 3
                    // entities and 12 SetValue calls.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
