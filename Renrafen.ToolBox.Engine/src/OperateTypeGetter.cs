using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// Maps stored numbers to OperateTypeEnum.
	/// </summary>
	public class OperateTypeGetter
	{
		/// <summary>
		/// 根据标识数据获取操作类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static OperateTypeEnum GetOperateType(int typeId)
		{
			//遍历操作类型的所有可能枚举值
			Array typeArr = Enum.GetValues(typeof(OperateTypeEnum));
			// Only declared members match.
			foreach (OperateTypeEnum item in typeArr)
			{
				if (typeId == (int)item)
				{
					return item;
				}
			}
			// Unknown numbers default to Click, so a bad stored value still runs as a click
			// operation.
			return OperateTypeEnum.Click;
		}

		/// <summary>
		/// 根据数据获取操作类型枚举值
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static OperateTypeEnum GetOperateType(object typeId)
		{
			// Converted with DataConvert.ToInt before the lookup.
			int typeValue = Renrafen.CommonUtil.DataConvert.ToInt(typeId);
			return GetOperateType(typeValue);
		}

		/// <summary>
		/// 根据数据获取操作类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetOperateTypeKey(object typeId)
		{
			return GetOperateType(typeId).ToString();
		}

		/// <summary>
		/// 根据数据获取操作类型枚举值对应字符串名称
		/// </summary>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public static string GetOperateTypeKey(int typeId)
		{
			return GetOperateType(typeId).ToString();
		}
	}
}
