/*
 * Maps one row of the sp_pddItem table that holds a downloaded item. Name, shop and goods ID are
 * read through DataConvert from an EntityCustom column store and written back under the same key.
 */
using System;
using Renrafen.CommonUtil;
namespace CyvoRix.GroupRemind.DbEntity
{
	public class Sp_pddItem: BaseEntity
	{
		private EntityCustom entityCus;
		public Sp_pddItem()
	    {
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
		/// <summary>
		/// The key keeps the mixed-case commitId spelling, unlike the lowercase keys of the other
		/// columns.
		/// </summary>
		public  String commitId
		{
			get{return DataConvert.ToString(entityCus["commitId"]);}
			set{ entityCus["commitId"]=value;}
		}
	}
}
