/*
 * Converts stored integer ids into CompareDataTypeEnum values, their member names and display
 * names for the type of data on both sides of a condition operator. The object overloads turn
 * their argument into an int through DataConvert.ToInt and then call the int overload, so every
 * path goes through the same enum scan and fallback.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 待比较数据类型是指条件比较运算符两边数据的类型
	/// </summary>
	public class CompareDataTypeGetter
	{
		/// <summary>
		/// 根据标识数据获取待比较数据类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static CompareDataTypeEnum GetCompareDataType(int typeId)
		{
			//遍历待比较数据类型的所有可能枚举值
			Array typeArr = Enum.GetValues(typeof(CompareDataTypeEnum));
			// Scans every defined member and returns the first whose integer value equals typeId.
			foreach (CompareDataTypeEnum item in typeArr)
			{
				if (typeId == (int)item)
				{
					return item;
				}
			}
			// An id that matches no member, such as a bad stored value, falls back to String
			// instead of failing.
			return CompareDataTypeEnum.String;
		}

		/// <summary>
		/// 根据数据获取待比较数据类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static CompareDataTypeEnum GetCompareDataType(object typeId)
		{
			int typeValue = Renrafen.CommonUtil.DataConvert.ToInt(typeId);
			return GetCompareDataType(typeValue);
		}

		/// <summary>
		/// 根据数据获取待比较数据类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetCompareDataTypeKey(object typeId)
		{
			// Returns the member name from ToString, e.g. "Numeric", not the display name from
			// GetCompareDataTypeNameByEnum.
			return GetCompareDataType(typeId).ToString();
		}
		/// <summary>
		/// 根据数据获取待比较数据类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetCompareDataTypeKey(int typeId)
		{
			return GetCompareDataType(typeId).ToString();
		}

		/// <summary>
		/// 根据待比较数据类型枚举值获取字符串名称
		/// </summary>
		/// <param name="compareType"></param>
		/// <returns></returns>
		public static string GetCompareDataTypeNameByEnum(CompareDataTypeEnum compareType)
		{
			switch (compareType)
			{
				case CompareDataTypeEnum.String:
					return "字符串";
				case CompareDataTypeEnum.Numeric:
					return "数值";
				case CompareDataTypeEnum.DateTime:
					return "日期时间";
				case CompareDataTypeEnum.File:
					return "文件";
				default:
					// Any value without a case here, for example an int cast to the enum that
					// matches no member, throws instead of returning a name.
					throw new Exception("未定义待比较数据类型" + compareType.ToString() + "的名称");
			}
		}

	}
}
