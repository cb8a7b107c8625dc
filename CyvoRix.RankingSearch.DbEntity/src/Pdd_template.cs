/*
 * Maps one row of the pdd_template table onto typed properties, all backed by a single
 * EntityCustom store keyed by column name. TransDataTableToEntityList builds instances from a
 * DataTable, Clone copies one instance through its store, and ConnectValuesWithChar collects the
 * stores of a list so ValuesConnectUtil can join one field across them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
namespace CyvoRix.RankingSearch.DbEntity
{
	public class Pdd_template: BaseEntity
	{
		/// <summary>
		/// Every property reads and writes this store under a fixed key, so the keys must match the
		/// DataTable column names that TransDataTableToEntityList copies in for loaded data to show
		/// up.
		/// </summary>
		private EntityCustom entityCus;
		public Pdd_template()
	    {
		    entityCus=new EntityCustom("pdd_template");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  Int32 Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);}
			set{ entityCus["id"]=value;}
		}
		public  String Templateid
		{
			get{return DataConvert.ToString(entityCus["templateid"]);}
			set{ entityCus["templateid"]=value;}
		}
		public  String Templatename
		{
			get{return DataConvert.ToString(entityCus["templatename"]);}
			set{ entityCus["templatename"]=value;}
		}
		public  Int32 Shopid
		{
			get{return DataConvert.ToInt(entityCus["shopid"]);}
			set{ entityCus["shopid"]=value;}
		}
		public  Int32 Type
		{
			get{return DataConvert.ToInt(entityCus["type"]);}
			set{ entityCus["type"]=value;}
		}
		
		#region entity clone method
		public  Pdd_template Clone()
		{
			// The store created by this constructor is thrown away at once and replaced by
			// whatever entityCus.Clone() returns.
			Pdd_template ent=new Pdd_template();
			ent.entityCus=entityCus.Clone();
			return ent;
		}
		#endregion
		#region list method
		#region connect property
		//connect property with default char ",",you can specify any char.
		//trim parameter means that is to trim the prapery,if it is yes then delete spaces at head and tail. 
		public static string ConnectValuesWithChar(IList<Pdd_template> list,string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list gives null, not an empty string, so callers must check the
			// result before using it.
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			IList<EntityCustom> entitys = new List<EntityCustom>();
			for (var i = 0; i < list.Count; i++)
			{
				entitys.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(entitys, fieldName, connectChar, wrapCharType, trim);
		}
		public static string ConnectValuesWithChar(IList<Pdd_template> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}
		#endregion
		 #region transfer entity methods
		 //transfer datatable to list.
		 public static IList<Pdd_template> TransDataTableToEntityList(System.Data.DataTable dt)
		 {
			 IList<Pdd_template> list=new List<Pdd_template>();
			 Pdd_template entity=null;
			 // The table must not be null because dt.Rows is read unchecked; a table with no rows
			 // gives an empty list, not null.
			 for (var i = 0; i < dt.Rows.Count; i++)
			 {
				  entity=new Pdd_template();  
				   foreach (DataColumn dataColumn in dt.Columns)
		                {
			                entity.EntityCustom.SetValue(dataColumn.ColumnName, dt.Rows[i][dataColumn]);
		                }
				   list.Add(entity);
			 }
			 return list;
		}
		#endregion
		#endregion
	}
}
