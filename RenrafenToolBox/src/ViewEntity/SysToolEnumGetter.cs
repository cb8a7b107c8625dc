/*
 * Converts tool codes into SysToolEnum members by matching member names, and converts members into
 * display names.
 */
using System;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 系统工具枚举获取类
    /// </summary>
    class SysToolEnumGetter
    {
        public static SysToolEnum GetSysTool(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return SysToolEnum.None;
            }
            // Trimming and uppercasing both sides makes the match case-insensitive: " tool_shopset
            // " becomes "TOOL_SHOPSET" and matches Tool_ShopSet. A null, empty or unknown code
            // gives None.
            toolCode = toolCode.Trim().ToUpper();
            Array sysToolArray = Enum.GetValues(typeof(SysToolEnum));
            foreach (SysToolEnum sysTool in sysToolArray)
            {
                if (toolCode == sysTool.ToString().ToUpper())
                    return sysTool;
            }
            return SysToolEnum.None;
        }

        public static string GetSysToolNameByEnum(SysToolEnum sysToolEnum)
        {
            switch (sysToolEnum)
            {
                case SysToolEnum.None:
                    return "无效工具类型";
                case SysToolEnum.Tool_ShopSet:
                    return "配置网店";
                case SysToolEnum.Tool_DownOrUpgrade:
                    return "下载/升级工具";
                // Any member other than the three above gets an empty string.
                default:
                    return "";
            }
        }
    }
}
