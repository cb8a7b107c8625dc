using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 订单产品明细流程状态
    /// </summary>
    public enum OrderProductStatusEnum
    {
        None = -1,
        /// <summary>
        /// 等待客户付款
        /// </summary>
        WaitPayMoney = 0,
        /// <summary>
        /// 等待运营审核通过
        /// </summary>
        WaitSendGoods = 1,
        /// <summary>
        /// 已分配库房
        /// </summary>
        Alocatecargo = 2,
        /// <summary>
        /// 出库
        /// </summary>
        Stockout = 3,
        /// <summary>
        /// 已派送
        /// </summary>
        Delivered = 4,
        /// <summary>
        /// 已完成
        /// </summary>
        Finished = 5,
        /// <summary>
        ///申请退款
        /// </summary>
        InRefundment = 6,
        /// <summary>
        /// 退款成功
        /// </summary>
        RefundmentSuccess = 7,
        /// <summary>
        /// 已取消
        /// </summary>
        Canceled = 8
    }
}
