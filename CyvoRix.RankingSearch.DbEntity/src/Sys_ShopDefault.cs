/*
 * Maps one row of the sys_ShopDefault table, the stored defaults for a shop, onto typed
 * properties, all backed by one EntityCustom store keyed by column name.
 * TransDataTableToEntityList builds instances from DataTable rows, Clone copies an instance
 * through its store, and ConnectValuesWithChar passes the stores of a list to ValuesConnectUtil to
 * join one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
namespace CyvoRix.RankingSearch.DbEntity
{
	public class Sys_ShopDefault: BaseEntity
	{
		/// <summary>
		/// Only state of the entity; each property is a typed view of one key in this store.
		/// </summary>
		private EntityCustom entityCus;
		public Sys_ShopDefault()
	    {
		    entityCus=new EntityCustom("sys_ShopDefault");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  Int32 Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);}
			set{ entityCus["id"]=value;}
		}
		public  Int32 Shopid
		{
			get{return DataConvert.ToInt(entityCus["shopid"]);}
			set{ entityCus["shopid"]=value;}
		}
		public  String Shopname
		{
			get{return DataConvert.ToString(entityCus["shopname"]);}
			set{ entityCus["shopname"]=value;}
		}
		/// <summary>
		/// The key deliveryAddressId is mixed case, unlike the lowercase keys around it, and loaded
		/// columns must match that spelling.
		/// </summary>
		public  Int32 deliveryAddressId
		{
			get{return DataConvert.ToInt(entityCus["deliveryAddressId"]);}
			set{ entityCus["deliveryAddressId"]=value;}
		}
		public  String Peopleinfo
		{
			get{return DataConvert.ToString(entityCus["peopleinfo"]);}
			set{ entityCus["peopleinfo"]=value;}
		}
		public  String Remark
		{
			get{return DataConvert.ToString(entityCus["remark"]);}
			set{ entityCus["remark"]=value;}
		}
		/// <summary>
		/// Read through DataConvert.ToDateTime, so the stored value may be any form that
		/// DataConvert.ToDateTime accepts.
		/// </summary>
		public  DateTime Modifytime
		{
			get{return DataConvert.ToDateTime(entityCus["modifytime"]);}
			set{ entityCus["modifytime"]=value;}
		}
		
		#region entity clone method
		public  Sys_ShopDefault Clone()
		{
			// The constructor's own store is replaced by entityCus.Clone(), so the copy does not
			// reuse this instance's store reference.
			Sys_ShopDefault ent=new Sys_ShopDefault();
			ent.entityCus=entityCus.Clone();
			return ent;
		}
		#endregion
		#region list method
		#region connect property
		//connect property with default char ",",you can specify any char.
		//trim parameter means that is to trim the prapery,if it is yes then delete spaces at head and tail. 
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list,string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list gives null rather than an empty string, so callers must check
			// the result.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}
		#endregion
		 #region transfer entity methods
		 //transfer datatable to list.
		 public static IList<Sys_ShopDefault> TransDataTableToEntityList(System.Data.DataTable dt)
		 {
			 IList<Sys_ShopDefault> list=new List<Sys_ShopDefault>();
			 Sys_ShopDefault entity=null;
			 // dt must not be null because dt.Rows is read without a check; each row yields a new
			 // entity holding every column, and an empty table gives an empty list.
			 for (var i = 0; i < dt.Rows.Count; i++)
			 {
				  entity=new Sys_ShopDefault();  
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
