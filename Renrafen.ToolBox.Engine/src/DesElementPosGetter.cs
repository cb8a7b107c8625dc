/*
 * Converts integer or loosely typed values to DesElementPosEnum and to their member names. The
 * object overloads go through DataConvert.ToInt and then the int overload.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 描述元素位置
	/// </summary>
	public class DesElementPosGetter
	{
		/// <summary>
		/// 根据枚举值获取描述元素位置
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		public static DesElementPosEnum GetDesElementPos(int pos)
		{
			//遍历描述元素位置的所有可能枚举值
			Array gatherPosArr = Enum.GetValues(typeof(DesElementPosEnum));
			foreach (DesElementPosEnum item in gatherPosArr)
			{
				if (pos == (int)item)
				{
					return item;
				}
			}
			// Values that match no member fall back to All.
			return DesElementPosEnum.All;
		}

		public static DesElementPosEnum GetDesElementPos(object pos)
		{
			int posValue = Renrafen.CommonUtil.DataConvert.ToInt(pos);
			return GetDesElementPos(posValue);
		}

		public static string GetDesElementPosKey(object pos)
		{
			return GetDesElementPos(pos).ToString();
		}
		public static string GetDesElementPosKey(int pos)
		{
			return GetDesElementPos(pos).ToString();
		}
	}
}
