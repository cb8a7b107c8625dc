/*
 * Maps one row of the sp_pddItem source, a product record, onto typed properties that all read and
 * write a single EntityCustom store keyed by column name. Values pass through DataConvert on each
 * read, so the declared property type decides how a stored value comes back: text, Int32, Boolean
 * or DateTime. TransDataTableToEntityList builds one instance per DataTable row by copying every
 * column into the store. Clone copies an instance through that store, and ConnectValuesWithChar
 * gathers the stores of a list so ValuesConnectUtil can join one field across all items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
namespace CyvoRix.RankingSearch.DbEntity
{
	public class Sp_pddItem: BaseEntity
	{
		/// <summary>
		/// Single backing store; no property keeps its own field, so the value under a key is the
		/// only state.
		/// </summary>
		private EntityCustom entityCus;
		public Sp_pddItem()
	    {
		    entityCus=new EntityCustom("sp_pddItem");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  Int32 Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);}
			set{ entityCus["id"]=value;}
		}
		public  String Ranking
		{
			get{return DataConvert.ToString(entityCus["ranking"]);}
			set{ entityCus["ranking"]=value;}
		}
		public  String Cat_id
		{
			get{return DataConvert.ToString(entityCus["cat_id"]);}
			set{ entityCus["cat_id"]=value;}
		}
		public  String Goods_type
		{
			get{return DataConvert.ToString(entityCus["goods_type"]);}
			set{ entityCus["goods_type"]=value;}
		}
		public  String Country
		{
			get{return DataConvert.ToString(entityCus["country"]);}
			set{ entityCus["country"]=value;}
		}
		public  String Country_id
		{
			get{return DataConvert.ToString(entityCus["country_id"]);}
			set{ entityCus["country_id"]=value;}
		}
		public  String Warehouse
		{
			get{return DataConvert.ToString(entityCus["warehouse"]);}
			set{ entityCus["warehouse"]=value;}
		}
		public  String Customs
		{
			get{return DataConvert.ToString(entityCus["customs"]);}
			set{ entityCus["customs"]=value;}
		}
		/// <summary>
		/// Is_customs is read as Int32, but the neighbouring flags Is_pre_sale and Is_refundable
		/// are kept as text, so comparing them needs different code.
		/// </summary>
		public  Int32 Is_customs
		{
			get{return DataConvert.ToInt(entityCus["is_customs"]);}
			set{ entityCus["is_customs"]=value;}
		}
		public  String Is_pre_sale
		{
			get{return DataConvert.ToString(entityCus["is_pre_sale"]);}
			set{ entityCus["is_pre_sale"]=value;}
		}
		public  String Pre_sale_time
		{
			get{return DataConvert.ToString(entityCus["pre_sale_time"]);}
			set{ entityCus["pre_sale_time"]=value;}
		}
		public  String Is_refundable
		{
			get{return DataConvert.ToString(entityCus["is_refundable"]);}
			set{ entityCus["is_refundable"]=value;}
		}
		public  String Shipment_limit_second
		{
			get{return DataConvert.ToString(entityCus["shipment_limit_second"]);}
			set{ entityCus["shipment_limit_second"]=value;}
		}
		public  String Goods_name
		{
			get{return DataConvert.ToString(entityCus["goods_name"]);}
			set{ entityCus["goods_name"]=value;}
		}
		/// <summary>
		/// Prices, counts and limits such as Market_price, Customer_num and Buy_limit are text
		/// here, so arithmetic needs the caller to parse them first.
		/// </summary>
		public  String Market_price
		{
			get{return DataConvert.ToString(entityCus["market_price"]);}
			set{ entityCus["market_price"]=value;}
		}
		public  String Share_desc
		{
			get{return DataConvert.ToString(entityCus["share_desc"]);}
			set{ entityCus["share_desc"]=value;}
		}
		public  String Goods_desc
		{
			get{return DataConvert.ToString(entityCus["goods_desc"]);}
			set{ entityCus["goods_desc"]=value;}
		}
		public  String Image_url
		{
			get{return DataConvert.ToString(entityCus["image_url"]);}
			set{ entityCus["image_url"]=value;}
		}
		public  String Thumb_url
		{
			get{return DataConvert.ToString(entityCus["thumb_url"]);}
			set{ entityCus["thumb_url"]=value;}
		}
		public  String Hd_thumb_url
		{
			get{return DataConvert.ToString(entityCus["hd_thumb_url"]);}
			set{ entityCus["hd_thumb_url"]=value;}
		}
		public  String Allowed_region
		{
			get{return DataConvert.ToString(entityCus["allowed_region"]);}
			set{ entityCus["allowed_region"]=value;}
		}
		public  String Customer_num
		{
			get{return DataConvert.ToString(entityCus["customer_num"]);}
			set{ entityCus["customer_num"]=value;}
		}
		public  String Buy_limit
		{
			get{return DataConvert.ToString(entityCus["buy_limit"]);}
			set{ entityCus["buy_limit"]=value;}
		}
		public  String Order_limit
		{
			get{return DataConvert.ToString(entityCus["order_limit"]);}
			set{ entityCus["order_limit"]=value;}
		}
		/// <summary>
		/// Uses the lowercase key shopid, the same key Pdd_template and Sys_ShopDefault use for
		/// their shop property.
		/// </summary>
		public  Int32 ShopId
		{
			get{return DataConvert.ToInt(entityCus["shopid"]);}
			set{ entityCus["shopid"]=value;}
		}
		public  Int32 Upload_state
		{
			get{return DataConvert.ToInt(entityCus["upload_state"]);}
			set{ entityCus["upload_state"]=value;}
		}
		public  String Category_name
		{
			get{return DataConvert.ToString(entityCus["category_name"]);}
			set{ entityCus["category_name"]=value;}
		}
		public  String Category_name2
		{
			get{return DataConvert.ToString(entityCus["category_name2"]);}
			set{ entityCus["category_name2"]=value;}
		}
		public  String Category_name3
		{
			get{return DataConvert.ToString(entityCus["category_name3"]);}
			set{ entityCus["category_name3"]=value;}
		}
		public  Int32 groupNum
		{
			get{return DataConvert.ToInt(entityCus["groupNum"]);}
			set{ entityCus["groupNum"]=value;}
		}
		public  String commitId
		{
			get{return DataConvert.ToString(entityCus["commitId"]);}
			set{ entityCus["commitId"]=value;}
		}
		/// <summary>
		/// The key errorMsg starts with a lowercase letter, unlike the property name; loaded
		/// columns must match that spelling.
		/// </summary>
		public  String ErrorMsg
		{
			get{return DataConvert.ToString(entityCus["errorMsg"]);}
			set{ entityCus["errorMsg"]=value;}
		}
		/// <summary>
		/// Read through DataConvert.ToBoolean, so the stored value may be any form that
		/// DataConvert.ToBoolean turns into a Boolean.
		/// </summary>
		public  Boolean IsNewLunbo
		{
			get{return DataConvert.ToBoolean(entityCus["isNewLunbo"]);}
			set{ entityCus["isNewLunbo"]=value;}
		}
		public  String CatchUrl
		{
			get{return DataConvert.ToString(entityCus["catchUrl"]);}
			set{ entityCus["catchUrl"]=value;}
		}
		public String out_goods_sn
		{
			get { return DataConvert.ToString(entityCus["out_goods_sn"]); }
			set { entityCus["out_goods_sn"] = value; }
		}
		public Int32 shelf_life
		{
			get { return DataConvert.ToInt(entityCus["shelf_life"]); }
			set { entityCus["shelf_life"] = value; }
		}
		public  String production_license
		{
			get{return DataConvert.ToString(entityCus["production_license"]);}
			set{ entityCus["production_license"]=value;}
		}
		public String production_standard_number
		{
			get { return DataConvert.ToString(entityCus["production_standard_number"]); }
			set { entityCus["production_standard_number"] = value; }
		}
		/// <summary>
		/// Production dates are read through DataConvert.ToDateTime, while Pre_sale_time above
		/// stays text.
		/// </summary>
		public DateTime start_production_date
		{
			get { return DataConvert.ToDateTime(entityCus["start_production_date"]); }
			set { entityCus["start_production_date"] = value; }
		}
		public DateTime end_production_date
		{
			get { return DataConvert.ToDateTime(entityCus["end_production_date"]); }
			set { entityCus["end_production_date"] = value; }
		}
		/// <summary>
		/// Read as Int32 from the templateid key, whereas Pdd_template exposes its own templateid
		/// key as a String.
		/// </summary>
		public Int32 templateid
		{
			get { return DataConvert.ToInt(entityCus["templateid"]); }
			set { entityCus["templateid"] = value; }
		}
		public  String weight
		{
			get{return DataConvert.ToString(entityCus["weight"]);}
			set{ entityCus["weight"]=value;}
		}
		public  String fabric
		{
			get{return DataConvert.ToString(entityCus["fabric"]);}
			set{ entityCus["fabric"]=value;}
		}
		public  String fabric_content
		{
			get{return DataConvert.ToString(entityCus["fabric_content"]);}
			set{ entityCus["fabric_content"]=value;}
		}
		/// <summary>
		/// The min and max single and team prices are separate text values; nothing here checks
		/// that a min is less than or equal to its max.
		/// </summary>
		public  String minSinglePrice
		{
			get{return DataConvert.ToString(entityCus["minSinglePrice"]);}
			set{ entityCus["minSinglePrice"]=value;}
		}
		public  String maxSinglePrice
		{
			get{return DataConvert.ToString(entityCus["maxSinglePrice"]);}
			set{ entityCus["maxSinglePrice"]=value;}
		}
		public  String minTeamPrice
		{
			get{return DataConvert.ToString(entityCus["minTeamPrice"]);}
			set{ entityCus["minTeamPrice"]=value;}
		}
		public  String maxTeamPrice
		{
			get{return DataConvert.ToString(entityCus["maxTeamPrice"]);}
			set{ entityCus["maxTeamPrice"]=value;}
		}
		public  String picPath
		{
			get{return DataConvert.ToString(entityCus["picPath"]);}
			set{ entityCus["picPath"]=value;}
		}
		public  Int32 Is_onsale
		{
			get{return DataConvert.ToInt(entityCus["is_onsale"]);}
			set{ entityCus["is_onsale"]=value;}
		}
		/// <summary>
		/// Sales is text here, while Sp_pddCategory reads its sales key as Int32.
		/// </summary>
		public  String Sales
		{
			get{return DataConvert.ToString(entityCus["sales"]);}
			set{ entityCus["sales"]=value;}
		}
		public  String avgGoodsVcr
		{
			get{return DataConvert.ToString(entityCus["avgGoodsVcr"]);}
			set{ entityCus["avgGoodsVcr"]=value;}
		}
		public  String goodsPv
		{
			get{return DataConvert.ToString(entityCus["goodsPv"]);}
			set{ entityCus["goodsPv"]=value;}
		}
		public  String goodsUv
		{
			get{return DataConvert.ToString(entityCus["goodsUv"]);}
			set{ entityCus["goodsUv"]=value;}
		}
		public  String goodsVcr
		{
			get{return DataConvert.ToString(entityCus["goodsVcr"]);}
			set{ entityCus["goodsVcr"]=value;}
		}
		public  String payOrdCnt
		{
			get{return DataConvert.ToString(entityCus["payOrdCnt"]);}
			set{ entityCus["payOrdCnt"]=value;}
		}
		/// <summary>
		/// The key is spelled creatTime, and a loaded column must use exactly that name for this
		/// property to see it.
		/// </summary>
		public  DateTime creatTime
		{
			get{return DataConvert.ToDateTime(entityCus["creatTime"]);}
			set{ entityCus["creatTime"]=value;}
		}
		
		#region entity clone method
		public  Sp_pddItem Clone()
		{
			// The constructor's fresh store is discarded and replaced by entityCus.Clone(), so the
			// copy carries every key, including keys that no property reads.
			Sp_pddItem ent=new Sp_pddItem();
			ent.entityCus=entityCus.Clone();
			return ent;
		}
		#endregion
		#region list method
		#region connect property
		//connect property with default char ",",you can specify any char.
		//trim parameter means that is to trim the prapery,if it is yes then delete spaces at head and tail. 
		public static string ConnectValuesWithChar(IList<Sp_pddItem> list,string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list returns null rather than an empty string.
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			IList<EntityCustom> entitys = new List<EntityCustom>();
			// The stores are collected in list order, which the joined result then follows.
			for (var i = 0; i < list.Count; i++)
			{
				entitys.Add(list[i].EntityCustom);
			}
			return ValuesConnectUtil.ConnectValuesWithChar(entitys, fieldName, connectChar, wrapCharType, trim);
		}
		public static string ConnectValuesWithChar(IList<Sp_pddItem> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}
		#endregion
		 #region transfer entity methods
		 //transfer datatable to list.
		 public static IList<Sp_pddItem> TransDataTableToEntityList(System.Data.DataTable dt)
		 {
			 IList<Sp_pddItem> list=new List<Sp_pddItem>();
			 Sp_pddItem entity=null;
			 // dt must not be null, since dt.Rows is read without a check; an empty table returns
			 // an empty list.
			 for (var i = 0; i < dt.Rows.Count; i++)
			 {
				  entity=new Sp_pddItem();  
				   foreach (DataColumn dataColumn in dt.Columns)
		                {
			                // Each column name becomes a store key as it stands, so a column whose
			                // name matches no key above is stored but not exposed by any property.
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
