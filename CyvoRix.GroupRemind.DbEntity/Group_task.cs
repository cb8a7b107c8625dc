/*
 * Maps one row of the group_task table. Each property reads its column from the per-instance
 * EntityCustom store through DataConvert and writes the assigned value back under the same column
 * key, so that store is the entity's only state.
 */
using System;
using Renrafen.CommonUtil;
namespace CyvoRix.GroupRemind.DbEntity
{
	/// <summary>
	/// 拼团检测任务：检测线程写入 Add / Remove，界面线程读出后执行并删除
	/// </summary>
	public class Group_task: BaseEntity
	{
		private EntityCustom entityCus;
		public Group_task()
	    {
		    entityCus=new EntityCustom("group_task");
        }
		public override EntityCustom EntityCustom{get{return entityCus;}}
		public  Int32 Id
		{
			get{return DataConvert.ToInt(entityCus["id"]);}
			set{ entityCus["id"]=value;}
		}
		public  String Itemid
		{
			// The stored key is lowercase itemid, so renaming this property does not change the
			// column it maps to.
			get{return DataConvert.ToString(entityCus["itemid"]);}
			set{ entityCus["itemid"]=value;}
		}
		public  String ShopId
		{
			get{return DataConvert.ToString(entityCus["shopid"]);}
			set{ entityCus["shopid"]=value;}
		}
		public  String Task
		{
			get{return DataConvert.ToString(entityCus["task"]);}
			set{ entityCus["task"]=value;}
		}
	}
}
