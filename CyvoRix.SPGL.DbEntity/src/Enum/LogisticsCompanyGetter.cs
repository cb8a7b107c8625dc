/*
 * Maps an integer logistics company id to a short code string through a fixed switch. The codes
 * are returned exactly as written, and the ids are not in numeric order.
 */
using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 物流公司名称
    /// </summary>
    public class LogisticsCompanyGetter
    {
        public static String GetLogisticsCompany(int companyId)
        {
            switch (companyId)
            {
                case 1:
                    return "EMS";
                case 10:
                    return "SF";
                case 42:
                    return "EYB";
                case 5:
                    return "ZJS";
                case 3:
                    return "YTO";
                case 4:
                    return "ZTO";
                case 7:
                    return "HTKY";
                case 33:
                    return "UC";
                case 2:
                    return "STO";
                case 6:
                    return "TTKDEX";
                case 38:
                    return "QFKD";
                case 30:
                    return "FAST";
                case 12:
                    return "YUNDA";
                case 52:
                    return "POSTB";
                case 66:
                    return "DBKD";
                case 54:
                    return "GTO";
                // Any unlisted id, such as 0 or 11, falls back to "SF", the same code as id 10.
                // The result is therefore never empty, and an unknown id can't be told apart from
                // 10.
                default:
                    return "SF";
            }
        }
    }


}
