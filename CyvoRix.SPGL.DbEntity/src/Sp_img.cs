/*
 * Holds one image record in a keyed value store. Typed properties for the item id, url, width,
 * height, type, id and priority read fixed lower-case keys through DataConvert and write raw
 * values back. Static helpers turn each DataTable row into a record and join one field across a
 * list into a delimited string through ValuesConnectUtil. Clone copies a record by cloning its
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    public class Sp_img : BaseEntity
    {
         /// <summary>
         /// The record's only state; every property and helper goes through it.
         /// </summary>
         private EntityCustom entityCus;

		public Sp_img()
		{
            entityCus = new EntityCustom("sp_img");
		}
		
		public override EntityCustom EntityCustom 
		{
			get
			{
				return entityCus;
			}
		}
		
		/// <summary>
		/// Itemid and Id are separate keys, so setting one leaves the other unchanged.
		/// </summary>
		public  int Itemid {
			get { return DataConvert.ToInt(entityCus["itemid"]); }
			set { entityCus["itemid"] = value; }
		}
		
		public  string Url {
			get { return DataConvert.ToString(entityCus["url"]); }
			set { entityCus["url"] = value; }
		}
		
		public  int Width {
			get { return DataConvert.ToInt(entityCus["width"]); }
			set { entityCus["width"] = value; }
		}
		
		public  int Height {
			get { return DataConvert.ToInt(entityCus["height"]); }
			set { entityCus["height"] = value; }
		}
		
		public  string Type {
			get { return DataConvert.ToString(entityCus["type"]); }
			set { entityCus["type"] = value; }
		}
		
		public  int Id {
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}
		
		/// <summary>
		/// Priority is only stored here; nothing in this class sorts or compares records by it.
		/// </summary>
		public  int Priority {
			get { return DataConvert.ToInt(entityCus["priority"]); }
			set { entityCus["priority"] = value; }
		}

		
		public Sp_img Clone()
        {
            Sp_img en = new Sp_img();
            en.entityCus = entityCus.Clone();
            return en;
        }
		
		public static string ConnectValuesWithChar(IList<Sp_img> list, string fieldName, char connectChar,WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Stores are gathered in list order before ValuesConnectUtil joins the field's values.
            IList<EntityCustom> entityCustomList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCustomList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCustomList, fieldName, connectChar, wrapCharType, trim);
        }
		
        public static string ConnectValuesWithChar(IList<Sp_img> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        
        public static IList<Sp_img> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_img> resultList = new List<Sp_img>();
            Sp_img entity = null;
            // Each row becomes a new record, with every column copied under its column name; an
            // empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sp_img();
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
