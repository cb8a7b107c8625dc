/*
 * Maps one row of the Sp_pddCategory source onto typed properties, all backed by a single
 * EntityCustom store keyed by column name. Several properties share keys, so they act as aliases
 * of one value. TransDataTableToEntityList fills new instances column by column from a DataTable,
 * Clone copies an instance through its store, and ConnectValuesWithChar hands the stores of a list
 * to ValuesConnectUtil to join one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
namespace CyvoRix.RankingSearch.DbEntity
{
	public class Sp_pddCategory: BaseEntity
	{
		/// <summary>
		/// The key strings used by the properties below must match the loaded column names exactly
		/// for data to appear, for example groupPrice and outPrice with their capital letters.
		/// </summary>
		private EntityCustom entityCus;
		public Sp_pddCategory()
	    {
		    entityCus=new EntityCustom("Sp_pddCategory");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  Int32 Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);}
			set{ entityCus["id"]=value;}
		}
		/// <summary>
		/// Reads and writes the productName key, the same slot as the productName property, so
		/// setting goodsName to "A" makes productName return "A" as well.
		/// </summary>
		public  String goodsName
		{
			get{return DataConvert.ToString(entityCus["productName"]);}
			set{ entityCus["productName"]=value;}
		}
		public  String thumb_url
		{
			get{return DataConvert.ToString(entityCus["thumb_url"]);}
			set{ entityCus["thumb_url"]=value;}
		}
		
		public  String ranking
		{
			get{return DataConvert.ToString(entityCus["ranking"]);}
			set{ entityCus["ranking"]=value;}
		}
		/// <summary>
		/// Shares the rankingSort key with the rankingsort property further down, so both always
		/// return the same number.
		/// </summary>
		public  Int32 rankingSort
		{
			get{return DataConvert.ToInt(entityCus["rankingSort"]);}
			set{ entityCus["rankingSort"]=value;}
		}
		public  Int32 productId
		{
			get{return DataConvert.ToInt(entityCus["productId"]);}
			set{ entityCus["productId"]=value;}
		}
		public  String productName
		{
			get{return DataConvert.ToString(entityCus["productName"]);}
			set{ entityCus["productName"]=value;}
		}
		/// <summary>
		/// Prices are stored and returned as text through DataConvert.ToString, so any arithmetic
		/// needs the caller to parse them first.
		/// </summary>
		public  String price
		{
			get{return DataConvert.ToString(entityCus["price"]);}
			set{ entityCus["price"]=value;}
		}
		public  String groupprice
		{
			get{return DataConvert.ToString(entityCus["groupPrice"]);}
			set{ entityCus["groupPrice"]=value;}
		}
		public  Int32 sales
		{
			get{return DataConvert.ToInt(entityCus["sales"]);}
			set{ entityCus["sales"]=value;}
		}
		public  Int32 rankingsort
		{
			get{return DataConvert.ToInt(entityCus["rankingSort"]);}
			set{ entityCus["rankingSort"]=value;}
		}
		public  String outprice
		{
			get{return DataConvert.ToString(entityCus["outPrice"]);}
			set{ entityCus["outPrice"]=value;}
		}
		public  String product
		{
			get{return DataConvert.ToString(entityCus["product"]);}
			set{ entityCus["product"]=value;}
		}
		public  Int32 shopId
		{
			get{return DataConvert.ToInt(entityCus["shopId"]);}
			set{ entityCus["shopId"]=value;}
		}
		
		#region entity clone method
		public  Sp_pddCategory Clone()
		{
			Sp_pddCategory ent=new Sp_pddCategory();
			// The constructor's fresh store is replaced by the result of entityCus.Clone(), so the
			// copy does not reuse this instance's store reference.
			ent.entityCus=entityCus.Clone();
			return ent;
		}
		#endregion
		#region list method
		#region connect property
		//connect property with default char ",",you can specify any char.
		//trim parameter means that is to trim the prapery,if it is yes then delete spaces at head and tail. 
		public static string ConnectValuesWithChar(IList<Sp_pddCategory> list,string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list returns null; otherwise the stores are passed on in list order.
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
		public static string ConnectValuesWithChar(IList<Sp_pddCategory> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}
		#endregion
		 #region transfer entity methods
		 //transfer datatable to list.
		 public static IList<Sp_pddCategory> TransDataTableToEntityList(System.Data.DataTable dt)
		 {
			 IList<Sp_pddCategory> list=new List<Sp_pddCategory>();
			 Sp_pddCategory entity=null;
			 // dt must not be null because dt.Rows is read without a check; each row becomes its
			 // own new instance, and every column is copied, including columns that no property
			 // reads.
			 for (var i = 0; i < dt.Rows.Count; i++)
			 {
				  entity=new Sp_pddCategory();  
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
