/*
 * Plain holder for one logistics detail entry, with three public string fields.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 物流详情
    /// </summary>
    public class DeliveryDetails
    {
        public String time;

        public String context;

        public String ftime;
    }
}
