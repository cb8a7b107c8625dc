/*
 * Logistics carriers keyed by short codes, each pinned to an explicit integer rather than to
 * declaration order.
 */
using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    public enum LogisticsCompanyEnum
    {
        SF = 10,
        EMS = 1,
        EYB = 42,
        ZJS = 5,
        YTO = 3,
        ZTO = 4,
        HTKY = 7,
        UC = 33,
        STO = 2,
        TTKDEX = 6,
        QFKD = 38,
        FAST = 30,
        POSTB = 52,
        YUNDA = 12,
        DBKD = 66
    }
}
