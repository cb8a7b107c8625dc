/*
 * Holds gather conditions keyed by ConditionCode, with lookups that return null instead of
 * throwing for unknown codes. Keys use the default case-sensitive string comparer, unlike
 * GatherConditionGetter.GetGatherConditionByCode, which ignores case and surrounding spaces.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
	public class GatherConditionDictionary
	{
		private Dictionary<string, GatherCondition> dir;
		public GatherConditionDictionary()
		{
			dir = new Dictionary<string, GatherCondition>();
		}

		/// <summary>
		/// 采集条件数量
		/// </summary>
        public int Count { get { return this.dir.Count; } }

		/// <summary>
		/// 添加一项采集条件
		/// </summary>
		/// <param name="condition"></param>
		public void Add(GatherCondition condition)
		{
			// A null ConditionCode makes the dictionary calls below throw ArgumentNullException.
			string key = condition.ConditionCode;
			if (dir.ContainsKey(key))
			{
				// A second condition with the same code replaces the first, so the last one added
				// wins.
				dir[key] = condition;
				return;
			}
			dir.Add(key, condition);
		}

		/// <summary>
		/// 清空所有已经添加的采集条件
		/// </summary>
		public void Clear()
		{
			dir.Clear();
		}

		/// <summary>
		/// 采集条件是否存在(就算采集条件的编码名称不一样，只要是同一个采集条件，也认为是存在)
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool ContainsValue(GatherCondition condition)
		{
			// Uses GatherCondition's default equality, which that class does not override, so this
			// finds the same instance, not an equal copy such as one made by Clone.
			return dir.ContainsValue(condition);
		}

		/// <summary>
		/// 是否包含指定编码的采集条件
		/// </summary>
		/// <param name="conditionCode"></param>
		/// <returns></returns>
		public bool ContainsKey(string conditionCode)
		{
			return dir.ContainsKey(conditionCode);
		}

		public GatherCondition this[string conditionCode]
		{
			get
			{
				if (dir.ContainsKey(conditionCode))
				{
					return dir[conditionCode];
				}
				// Unknown codes return null; a null code throws ArgumentNullException from
				// ContainsKey.
				return null;
			}
		}

		public void Remove(string conditionCode)
		{
			if (dir.ContainsKey(conditionCode))
			{
				dir.Remove(conditionCode);
			}
		}

		/// <summary>
		/// 获取指定采集条件的值
		/// </summary>
		/// <param name="conditionCode"></param>
		/// <returns></returns>
		public string GetConditionValue(string conditionCode)
		{
			if (dir.ContainsKey(conditionCode))
			{
				return dir[conditionCode].ConditionValue;
			}
			// Returns null both for an unknown code and for a known condition whose value was
			// never set.
			return null;
		}
	}
}
