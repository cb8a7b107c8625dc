using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
  public  enum RefundStateEnum
    {
        NO_RREFUND = -1,//无退款
      /// <summary>
        /// 买家已经申请退款，等待卖家同意
      /// </summary>
        退款审核中 = 0,
        /// <summary>
        /// 卖家已经同意退款，等待买家退货
        /// </summary>
        退款处理中 = 2,
        /// <summary>
        /// 退款关闭
        /// </summary>
        退款关闭 = 3,
        /// <summary>
        /// 退款成功
        /// </summary>
        退款成功 = 4,
        /// <summary>
        /// 退款取消
        /// </summary>
        退款取消 = 5,
        /// <summary>
        /// 卖家拒绝退款
        /// </summary>
        已拒绝退款 = 6
      }
}
