/*
 * Maps a logistics type integer to its Chinese label: 1 gives the in-store pickup label, while 0
 * and every other value give the express label.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 物流方式名称
    /// </summary>
    public class LogisticsTypeGetter
    {
        public static String GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0:
                    return "快递";
                case 1:
                    return "到店自提";
                default:
                    return "快递";
            }
        }
    }


}
