/*
 * Maps integer ids to CompareTypeEnum operators, their member names and display names for
 * condition operators. GatherCondition's constructor uses GetCompareType to turn a stored
 * compareType column into an operator. The object overloads convert with DataConvert.ToInt first
 * and then share the int path.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 比较类型枚举值获取类
	/// </summary>
	public class CompareTypeGetter
	{
		/// <summary>
		/// 根据标识数据获取采集条件比较运算符枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static CompareTypeEnum GetCompareType(int typeId)
		{
			//遍历采集条件比较运算符的所有可能枚举值
			Array typeArr = Enum.GetValues(typeof(CompareTypeEnum));
			// Linear scan over all defined members; the first member whose value equals typeId
			// wins.
			foreach (CompareTypeEnum item in typeArr)
			{
				if (typeId == (int)item)
				{
					return item;
				}
			}
			// Unmatched ids become None, which GatherCondition.IfAccordWithCondition treats as no
			// condition, so a bad id makes that condition pass every value.
			return CompareTypeEnum.None;
		}

		/// <summary>
		/// 根据数据获取采集条件比较运算符枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static CompareTypeEnum GetCompareType(object typeId)
		{
			int typeValue = Renrafen.CommonUtil.DataConvert.ToInt(typeId);
			return GetCompareType(typeValue);
		}

		/// <summary>
		/// 根据数据获取采集条件比较运算符枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetCompareTypeKey(object typeId)
		{
			// Returns the enum member's name, e.g. "Equal", not the display name from
			// GetCompareTypeNameByEnum.
			return GetCompareType(typeId).ToString();
		}
		/// <summary>
		/// 根据数据获取采集条件比较运算符枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetCompareTypeKey(int typeId)
		{
			return GetCompareType(typeId).ToString();
		}

		/// <summary>
		/// 根据采集条件比较运算符枚举值获取字符串名称
		/// </summary>
		/// <param name="compareType"></param>
		/// <returns></returns>
		public static string GetCompareTypeNameByEnum(CompareTypeEnum compareType)
		{
			switch (compareType)
			{
				case CompareTypeEnum.None:
					return "未设置";

				case CompareTypeEnum.Equal:
					return "等于";

				case CompareTypeEnum.MoreThan:
					return "大于";
				case CompareTypeEnum.MoreEqualThan:
					return "大于等于";

				case CompareTypeEnum.LessThan:
					return "小于";
				case CompareTypeEnum.LessEqualThan:
					return "小于等于";

				case CompareTypeEnum.Contain:
					return "包含指定值";
				case CompareTypeEnum.NotContain:
					return "不包含指定值";

				case CompareTypeEnum.StartWith:
					return "以指定值开头";
				case CompareTypeEnum.EndWith:
					return "以指定值结尾";

				default:
					// Values with no case here throw, so a member added to the enum also needs a
					// case here before its name can be shown.
					throw new Exception("未定义比较运算符" + compareType.ToString() + "的名称");
			}
		}
	}
}
