/*
 * Holds one template record in a keyed value store. Typed properties for the id, template id and
 * name, shop id and type read fixed lower-case keys through DataConvert and write raw values back.
 * Static helpers load records from a DataTable one per row and join one field across a list
 * through ValuesConnectUtil. Clone copies a record by cloning its store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    public class Pdd_template : BaseEntity
    {
         /// <summary>
         /// The record's only state, shared by every property, Clone and the EntityCustom override.
         /// </summary>
         private EntityCustom entityCus;

		public Pdd_template()
		{
            entityCus = new EntityCustom("pdd_template");
		}
		
		public override EntityCustom EntityCustom 
		{
			get
			{
				return entityCus;
			}
		}
		
		public  int Id {
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}
		
		/// <summary>
		/// Templateid is a string separate from the integer Id; the two are stored under different
		/// keys.
		/// </summary>
		public  string Templateid {
			get { return DataConvert.ToString(entityCus["templateid"]); }
			set { entityCus["templateid"] = value; }
		}
		
		public  string Templatename {
			get { return DataConvert.ToString(entityCus["templatename"]); }
			set { entityCus["templatename"] = value; }
		}
		
		public  int Shopid {
			get { return DataConvert.ToInt(entityCus["shopid"]); }
			set { entityCus["shopid"] = value; }
		}
		
		public  int Type {
			get { return DataConvert.ToInt(entityCus["type"]); }
			set { entityCus["type"] = value; }
		}

		
		public Pdd_template Clone()
        {
            Pdd_template en = new Pdd_template();
            en.entityCus = entityCus.Clone();
            return en;
        }
		
		public static string ConnectValuesWithChar(IList<Pdd_template> list, string fieldName, char connectChar,WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCustomList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCustomList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCustomList, fieldName, connectChar, wrapCharType, trim);
        }
		
        public static string ConnectValuesWithChar(IList<Pdd_template> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        
        public static IList<Pdd_template> TransDataTableToEntityList(DataTable dt)
        {
            IList<Pdd_template> resultList = new List<Pdd_template>();
            Pdd_template entity = null;
            // Gives one record per row, with each column stored under its own name; an empty table
            // yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Pdd_template();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                resultList.Add(entity);
            }
            return resultList;
        }
		
		
    }
}
