/*
 * Converts integer or loosely typed values to GatherPosEnum, falling back to InnerText when no
 * member matches; GetGatherPosKey returns that member's name.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 采集位置枚举值获取类
	/// </summary>
	public class GatherPosGetter
	{
		/// <summary>
		/// 根据枚举值获取采集位置
		/// </summary>
		/// <param name="posValue"></param>
		/// <returns></returns>
		public static GatherPosEnum GetGatherPos(int posValue)
		{
			//遍历采集位置的所有可能枚举值
			Array gatherPosArr = Enum.GetValues(typeof(GatherPosEnum));
			foreach (GatherPosEnum item in gatherPosArr)
			{
				if (posValue == (int)item)
				{
					return item;
				}
			}
			// Unknown values default to InnerText instead of failing.
			return GatherPosEnum.InnerText ;
		}

		public static GatherPosEnum GetGatherPos(object posValue)
		{
			int posValue1 = Renrafen.CommonUtil.DataConvert.ToInt(posValue);
			return GetGatherPos(posValue1);
		}

		public static string GetGatherPosKey(object posValue)
		{
			return GetGatherPos(posValue).ToString();
		}
	}
}
