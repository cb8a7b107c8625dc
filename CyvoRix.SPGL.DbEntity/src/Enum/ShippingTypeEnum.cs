using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 运送方式
    /// </summary>
    public  enum ShippingTypeEnum
    {
        /// <summary>
        /// 无需实体物流
        /// </summary>
        DoNotTransport=0,
        /// <summary>
        /// 卖家包邮
        /// </summary>
        SellerBear = 1,
        /// <summary>
        /// 平邮
        /// </summary>
        Surface = 2,
        /// <summary>
        /// 快递
        /// </summary>
        Express = 3,
        /// <summary>
        /// EMS
        /// </summary>
        EMS = 4


    }
}
