/*
 * Holds one bill_appraiseTemplate record, with a level, content text, a default flag and a modify
 * time, in an EntityCustom container that all properties read and write by key.
 * TransDataTableToEntityList builds one instance per DataTable row, and ConnectValuesWithChar
 * hands the containers of a list to ValuesConnectUtil to join one field's values. Clone copies an
 * instance by cloning its container.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// bill_appraiseTemplate
    /// </summary>
	public class Bill_appraiseTemplate : BaseEntity
	{
        /// <summary>
        /// Every property reads and writes through this container, so two instances share values
        /// only if they share this object.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_appraiseTemplate()
        {
            this.entityCus = new EntityCustom("bill_appraiseTemplate");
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
		/// Gets or sets the Appraiselevel.
		/// </summary>
		public int Appraiselevel
		{
            get { return DataConvert.ToInt(this.entityCus["appraiselevel"]); }
            set { this.entityCus["appraiselevel"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Appraisecontent.
		/// </summary>
		public string Appraisecontent
		{
            get { return DataConvert.ToString(this.entityCus["appraisecontent"]); }
            set { this.entityCus["appraisecontent"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Isdefault.
		/// </summary>
		public bool IsDefault
		{
            // The property is named IsDefault but the key is all lowercase isdefault; the stored
            // value is converted with DataConvert.ToBoolean on each read.
            get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
            set { this.entityCus["isdefault"] = value; }
		}
		
		/// <summary>
		/// Gets or sets the Modifytime.
		/// </summary>
		public DateTime Modifytime
		{
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
		}

        public Bill_appraiseTemplate Clone()
        {
            Bill_appraiseTemplate bill_appraiseTemplate = new Bill_appraiseTemplate();
            // The copy's constructor already made an empty container, and this assignment swaps it
            // for the clone of this instance's container.
            bill_appraiseTemplate.entityCus = this.entityCus.Clone();
            return bill_appraiseTemplate;
        }

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType,bool trim)
        {
            // Null and empty lists both return null before ValuesConnectUtil is called.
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

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with a comma fixed as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
		/// DataTable转成List
		/// </summary>
		public static IList<Bill_appraiseTemplate> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_appraiseTemplate> list = new List<Bill_appraiseTemplate>();
            Bill_appraiseTemplate entity = null;
            // A new entity is created for each row, so rows never share a container even though
            // the variable is reused.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_appraiseTemplate();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Columns are copied by name, so a result column named appraiselevel feeds the
                    // Appraiselevel property; a null table throws at dt.Rows.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
