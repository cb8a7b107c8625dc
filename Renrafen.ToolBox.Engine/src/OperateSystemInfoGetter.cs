/*
 * Maps integer ids to OperateSystemInfoEnum members and turns members into readable Windows
 * release names. Unmatched ids become Unknown, and the name lookup returns a generic label for
 * unlisted members instead of throwing as the content, compare and compare-data getters do.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
	/// <summary>
	/// 操作系统类型的枚举
	/// </summary>
	public class OperateSystemInfoGetter
	{
		public static OperateSystemInfoEnum GetOperateSystemInfo(int opeSystemValue)
		{
			//遍历操作系统类型的所有可能枚举值
			Array typeArr = Enum.GetValues(typeof(OperateSystemInfoEnum));
			// The first member whose value equals opeSystemValue wins.
			foreach (OperateSystemInfoEnum item in typeArr)
			{
				if (opeSystemValue == (int)item)
				{
					return item;
				}
			}
			// Fallback for ids that match no member.
			return OperateSystemInfoEnum.Unknown;
		}

		public static OperateSystemInfoEnum GetOperateSystemInfo(object opeSystemValue)
		{
			int typeValue = Renrafen.CommonUtil.DataConvert.ToInt(opeSystemValue);
			return GetOperateSystemInfo(typeValue);
		}

		/// <summary>
		/// 获取操作系统的字符串标示
		/// </summary>
		/// <param name="opeSystemValue"></param>
		/// <returns></returns>
		public static string GetOperateSystemKey(object opeSystemValue)
		{
			// Member name from ToString, e.g. "WindowsXP", not the spaced display name.
			return GetOperateSystemInfo(opeSystemValue).ToString();
		}
		/// <summary>
		/// 获取操作系统的字符串标示
		/// </summary>
		/// <param name="opeSystemValue"></param>
		/// <returns></returns>
		public static string GetOperateSystemKey(int opeSystemValue)
		{
			return GetOperateSystemInfo(opeSystemValue).ToString();
		}

		/// <summary>
		/// 根据操作系统枚举值获取操作系统名称
		/// </summary>
		/// <param name="operateSystemEnum"></param>
		/// <returns></returns>
		public static string GetOperateSystemNameByEnum(OperateSystemInfoEnum operateSystemEnum)
		{
			switch (operateSystemEnum)
			{
				case OperateSystemInfoEnum.Windows2000:
					return "Windows 2000";
				case OperateSystemInfoEnum.Windows2008:
					return "Windows 2008";
				case OperateSystemInfoEnum.Windows7:
					return "Windows 7";
				case OperateSystemInfoEnum.Windows95:
					return "Windows 95";
				case OperateSystemInfoEnum.Windows98:
					return "Windows 98";
				case OperateSystemInfoEnum.WindowsME:
					return "Windows ME";
				case OperateSystemInfoEnum.WindowsNT4:
					return "Windows NT 4";
				case OperateSystemInfoEnum.WindowsServer2003:
					return "Windows Server 2003";
				case OperateSystemInfoEnum.WindowsVista:
					return "Windows Vista";
				case OperateSystemInfoEnum.WindowsXP:
					return "Windows XP";
				case OperateSystemInfoEnum.WindwsNT351:
					return "Windows NT 3.51";
				default:
					// Unknown and any other member without a case get the generic unknown label.
					return "未知";
			}
		}
	}
}
