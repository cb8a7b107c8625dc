using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 订单项的发送状态实体
    /// </summary>
    public class SendItemStateEntity
    {
        /// <summary>
        /// 标识订单的ID
        /// </summary>
        public Int32 orderId { get; set; }
        /// <summary>
        /// 是否请求成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 错误信息描述
        /// </summary>
        public String Errors { get; set; }

    }
    /// <summary>
    /// 评价的发送状态实体
    /// </summary>
    public class TradeRateStateEntity
    {
        /// <summary>
        /// 标识订单的ID
        /// </summary>
        public Int32 orderId { get; set; }

        /// <summary>
        /// 是否请求成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 评价状态
        /// </summary>
        public int AppraiseState { get; set; }
        /// <summary>
        /// 错误信息描述
        /// </summary>
        public String Errors { get; set; }

    }


    /// <summary>
    /// 淘宝的订单状态
    /// </summary>
    public enum OrderStateEnum
    {        
        等待付款 = 6,
        等待发货 = 0,
        等待确认收货 = 1,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5
    }

    /// <summary>
    /// 评价星级枚举(1 --- 5星级)
    /// </summary>
    public enum AppraiseLevelEnum
    {
        five = 5,
        four = 4,
        three = 3,
        two = 2,
        one = 1
    }

    /// <summary>
    /// 评价状态(RATE_UNBUYER_UNSELLER:买家未评，卖家未评；RATE_BUYER:买家已评，卖家未评；RATE_SELLER:买家未评，卖家已评；RATE_BUYER_SELLER:买家已评，卖家已评)
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }
}
