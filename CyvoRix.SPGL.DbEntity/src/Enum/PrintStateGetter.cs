/*
 * Turns a PrintStateEnum value into its Chinese display label through a fixed switch, including a
 * label for the All filter.
 */
using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 打印状态转换
    /// </summary>
    public class PrintStateGetter
    {
        /// <summary>
        /// 获得打印状态名称
        /// </summary>
        /// <param name="printState"></param>
        /// <returns></returns>
        public static String GetOrderStateByEnum(PrintStateEnum printState)
        {
            switch (printState)
            {
                case PrintStateEnum.All:
                    return "全部打印状态";
                case PrintStateEnum.WaitPrint:
                    return "未打印";
                case PrintStateEnum.HadPrinted:
                    return "已打印";
                // Any other value, such as an integer cast to PrintStateEnum, gives an empty
                // string.
                default:
                    return "";
            }
        }
    }
}
