/*
 * Holds one print settings record in a keyed value store. Typed properties read fixed lower-case
 * keys through DataConvert and write raw values back; they cover printer names, the default
 * logistics and invoice template ids, and two boolean switches. Static helpers load records from a
 * DataTable one per row and join one field across a list through ValuesConnectUtil. Clone copies a
 * record by cloning its store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
    public class Bill_printSet : BaseEntity
    {
         /// <summary>
         /// The record's only state, shared by every property, Clone and the EntityCustom override.
         /// </summary>
         private EntityCustom entityCus;

		public Bill_printSet()
		{
            entityCus = new EntityCustom("bill_printSet");
		}
		
		public override EntityCustom EntityCustom 
		{
			get
			{
				// Hands out the live store, so values set on it are what the properties then read.
				return entityCus;
			}
		}
		
		public  int Id {
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}
		
		public  bool Usemultiprinter {
			get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
			set { entityCus["usemultiprinter"] = value; }
		}
		
		public  DateTime Modifytime {
			get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set { entityCus["modifytime"] = value; }
		}
		
		public  string Logisticsprinters {
			get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
			set { entityCus["logisticsprinters"] = value; }
		}
		
		public  int Defaultlogisticsid {
			get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
			set { entityCus["defaultlogisticsid"] = value; }
		}
		
		public  int Defaultinvoicetmpid {
			get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
			set { entityCus["defaultinvoicetmpid"] = value; }
		}
		
		public  string Invoicetmpprinter {
			get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
			set { entityCus["invoicetmpprinter"] = value; }
		}
		
		public  bool Fixlogisticsprintertotmp {
			get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
			set { entityCus["fixlogisticsprintertotmp"] = value; }
		}

		
		public Bill_printSet Clone()
        {
            Bill_printSet en = new Bill_printSet();
            // The store made by the copy's constructor is replaced by the result of
            // entityCus.Clone.
            en.entityCus = entityCus.Clone();
            return en;
        }
		
		public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, char connectChar,WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string.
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
		
        public static string ConnectValuesWithChar(IList<Bill_printSet> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Shorthand for the full overload, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        
        public static IList<Bill_printSet> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_printSet> resultList = new List<Bill_printSet>();
            Bill_printSet entity = null;
            // Gives one record per row, with column names used as keys. Only columns named like
            // the property keys, such as "defaultlogisticsid", feed the typed properties. An empty
            // table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_printSet();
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
