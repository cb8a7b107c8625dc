/*
 * Caches every active row of sys_conditionMap as GatherCondition objects on first use and serves
 * them by content type or code. GetList and GetGatherConditionByCode return clones, so callers can
 * set ConditionValue without changing the shared cache. GetListBean returns only name and code
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
	public class GatherConditionGetter
	{
		/// <summary>
		/// Process-wide cache that is swapped for a fully built list instead of being filled in
		/// place.
		/// </summary>
		private static IList<GatherCondition> listGatherCondition = new List<GatherCondition>();

		private static void LoadGatherCondition()
		{
			if (listGatherCondition.Count>0)
			{
				return ;
			}

			Entity entity = new Entity("sys_conditionMap");

			// Runs before the lock, so first calls made at the same time may each query; the inner
			// check lets only one result be installed. Sorting by contentType sets the order of
			// GetList results.
			IList<Entity> listGatherConditionEntity = entity.FindByWhere("del=0 order by contentType asc");

			if (listGatherCondition.Count <= 0)
			{
				lock (listGatherCondition)
				{
					if (listGatherCondition.Count <= 0)
					{
						GatherCondition item = null;
						IList<GatherCondition> loaded = new List<GatherCondition>();
						for (int i = 0; i < listGatherConditionEntity.Count; i++)
						{
							// The dataType column becomes CompareDataType, and enumcode may be
							// null because it is read with GetStringNull.
							item = new GatherCondition(
								listGatherConditionEntity[i].GetInt("contentType")
								, listGatherConditionEntity[i].GetString("conditionCode")
								, listGatherConditionEntity[i].GetString("conditionName")
								, listGatherConditionEntity[i].GetInt("compareType")
                                , listGatherConditionEntity[i].GetInt("dataType")
                                , listGatherConditionEntity[i].GetStringNull("enumcode"));

							loaded.Add(item);
						}
						// An empty result leaves the cache empty, so the table is queried again on
						// the next call.
						listGatherCondition = loaded;
					}
				}
			}
		}

		public static IList<Bean> GetListBean(ContentTypeEnum contentType)
		{
			LoadGatherCondition();

			IList<Bean> list = new List<Bean>();
			for (int i = 0; i < listGatherCondition.Count; i++)
			{
				if (contentType == listGatherCondition[i].ContentType)
				{
					// Pairs each name with its code, the key that GatherConditionDictionary and
					// GetGatherConditionByCode look conditions up by.
					list.Add(new Bean(listGatherCondition[i].ConditionName, listGatherCondition[i].ConditionCode));
				}
			}
			return list;
		}
        /// <summary>
        /// 获取指定采集条件类型
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
		public static IList<GatherCondition> GetList(ContentTypeEnum contentType)
		{
			LoadGatherCondition();

			IList<GatherCondition> list = new List<GatherCondition>();
			for (int i = 0; i < listGatherCondition.Count; i++)
			{
				if (contentType == listGatherCondition[i].ContentType)
				{
					list.Add(listGatherCondition[i].Clone());
				}
			}
			return list;
		}

		/// <summary>
		/// 获取指定编码的采集条件
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public static GatherCondition GetGatherConditionByCode(string code)
		{
			LoadGatherCondition();

			for (int i = 0; i < listGatherCondition.Count; i++)
			{
				// Case and surrounding spaces are ignored on both sides; a null code throws
				// NullReferenceException, and the first match in load order wins.
				if (code.ToLower().Trim() == listGatherCondition[i].ConditionCode.ToLower().Trim())
				{
					return listGatherCondition[i].Clone();
				}
			}
			return null;
		}
	}
}
