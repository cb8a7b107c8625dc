/*
 * Maps a subset of the sp_pddItem columns onto typed properties. The properties keep no fields of
 * their own: getters read the column value from the EntityCustom store and convert it with
 * DataConvert, and setters write the raw value back under the same column name.
 */
using System;
using Renrafen.CommonUtil;
namespace CyvoRix.DDSSJ.DbEntity
{
	public class Sp_pddItem: BaseEntity
	{
		/// <summary>
		/// Holds the column values keyed by column name; the base entity reaches it through the
		/// EntityCustom override.
		/// </summary>
		private EntityCustom entityCus;
		public Sp_pddItem()
	    {
		    // The name passed here binds the entity to the table that UpdateDbSql creates.
		    entityCus=new EntityCustom("sp_pddItem");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  String Goods_name
		{
			get{return DataConvert.ToString(entityCus["goods_name"]);}
			set{ entityCus["goods_name"]=value;}
		}
		public  Int32 ShopId
		{
			get{return DataConvert.ToInt(entityCus["shopid"]);}
			set{ entityCus["shopid"]=value;}
		}
		public  String commitId
		{
			get{return DataConvert.ToString(entityCus["commitId"]);}
			set{ entityCus["commitId"]=value;}
		}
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
		/// <summary>
		/// The presenter writes 1 after putting an item on sale, 0 after taking it off and 2 after
		/// deleting it on the remote side.
		/// </summary>
		public  Int32 Is_onsale
		{
			get{return DataConvert.ToInt(entityCus["is_onsale"]);}
			set{ entityCus["is_onsale"]=value;}
		}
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
		/// Filled by the presenter from the remote created_at timestamp.
		/// </summary>
		public  DateTime creatTime
		{
			get{return DataConvert.ToDateTime(entityCus["creatTime"]);}
			set{ entityCus["creatTime"]=value;}
		}
	}
}
