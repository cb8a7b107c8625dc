/*
 * Print states of a waybill: 0 waiting, 1 printed, and -1 for All.
 */
using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 面单打印状态
    /// </summary>
    public enum PrintStateEnum
    {
        All = -1,
        WaitPrint= 0,
        HadPrinted = 1
    }
}
