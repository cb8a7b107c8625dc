using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 支付类型枚举
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// 微信 
        /// </summary>
        WEIXIN = 1,
        /// <summary>
        /// 支付宝
        /// </summary>
        ALIPAY = 2,
        /// <summary>
        /// 银行卡
        /// </summary>
        BANKCARDPAY = 3,
        /// <summary>
        /// 余额
        /// </summary>
        PEERPAY = 4,
        /// <summary>
        /// 货到付款
        /// </summary>
        CODPAY = 5,
        /// <summary>
        /// 百度钱包
        /// </summary>
        BAIDUPAY = 6,
        /// <summary>
        /// 赠送
        /// </summary>
        PRESENTTAKE = 7,
        /// <summary>
        /// 优惠券
        /// </summary>
        COUPONPAY = 8,
        /// <summary>
        ///标购
        /// </summary>
        BULKPURCHASE = 9
    }
}
