/*
 * Holds one bill_gridColumn record, which pairs a grid name and code with a column name and code,
 * a sort index and a modify time, in an EntityCustom container. Properties read the container with
 * DataConvert conversions and write to it unconverted. TransDataTableToEntityList fills one
 * instance per DataTable row, ConnectValuesWithChar forwards the containers of a list to
 * ValuesConnectUtil to join one field, and Clone wraps a cloned container in a new instance.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_gridColumn
    /// </summary>
	public class Bill_gridColumn : BaseEntity
	{
        /// <summary>
        /// Single store behind all seven properties, reached from outside through the EntityCustom
        /// override.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_gridColumn()
        {
            this.entityCus = new EntityCustom("bill_gridColumn");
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
            // The grid keys here are gridname and gridcode, and the column keys are columnname and
            // columncode; each getter and setter pair must use the same key string.
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
            set { this.entityCus["gridcode"] = value; }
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
		/// Gets or sets the Sortindex.
		/// </summary>
		public int Sortindex
		{
            // Sortindex is converted with DataConvert.ToInt on every read.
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

        public Bill_gridColumn Clone()
        {
            Bill_gridColumn entity = new Bill_gridColumn();
            // Overwrites the container built by the constructor, so the copy holds only what
            // EntityCustom.Clone returns.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // Null and empty input both give null; a list with one entity still reaches
            // ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity adds its own container in list order, so a list of four gives four
                // containers.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Calls the full overload with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_gridColumn> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();
            Bill_gridColumn entity = null;
            // A new entity is built for every row; with zero rows the result is an empty list
            // rather than null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_gridColumn();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Columns are matched to keys by column name only, so a result column named
                    // columncode fills Columncode, and columns no property uses are stored as
                    // well.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
