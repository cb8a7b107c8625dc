/*
 * Maps a FunToolEnum value to a display name through a switch.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Api;

namespace Renrafen.ToolBox.Tool
{
    public static class FunToolGetter
    {
        public static string GetFunToolName(FunToolEnum funtool)
        {
            switch (funtool)
            { 
                case FunToolEnum.ORDERPRINT:
                    return "淘宝/天猫订单";
                case FunToolEnum.ALIBABAORDER:
                    return "阿里巴巴订单";
                case FunToolEnum.PDDZHULIITEM:
                    return "商品管理";
                // DDKF4 through DDKCZS, and any out-of-range value cast to the enum, all get this
                // same fallback text.
                default:
                    return "未定义名称";
            }
        }
    }
}
