/*
 * Converts order states between three forms: an OrderStateEnum value to a display label, an
 * integer state code to a display label, and a platform status string such as WAIT_BUYER_PAY to an
 * integer code. The string-to-int method can feed the int-to-label method, so a status string is
 * shown by chaining the two. For example, TRADE_CLOSED becomes 4 and then 交易关闭. All three methods
 * are static and hold no state. Each returns a fallback for unknown input instead of throwing: an
 * empty string or -1.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 订单状态转换
    /// </summary>
    public class OrderStateGetter
    {
        /// <summary>
        /// 获得订单状态名称
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static String GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            // Each enum member maps to a fixed label. 等待确认收货 is shown with the shipped label 已发货
            // rather than its own name.
            switch (orderState)
            {
                case OrderStateEnum.等待付款:
                    return "待付款";
                case OrderStateEnum.等待发货:
                    return "待发货";
                case OrderStateEnum.等待确认收货:
                    return "已发货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "退款中";
                default:
                    // An enum value not listed here, including one cast from an arbitrary int,
                    // yields an empty label.
                    return "";
            }
        }

        /// <summary>
        /// 根据int获得订单状态
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static String GetGetOrderStateByState(int orderState)
        {
            // Codes 0 to 5 are the values GetOrderStateByState returns. Code 2 (已收货) is never
            // produced by that method, so it only arrives from other sources.
            switch (orderState)
            {
                case 0:
                    return "配货中";
                case 1:
                    return "已发货";
                case 2:
                    return "已收货";
                case 3:
                    return "交易成功";
                case 4:
                    return "交易关闭";
                case 5:
                    return "退款中";
                default:
                    // Out-of-range codes give an empty label, and that includes the 6 and -1 that
                    // GetOrderStateByState can return.
                    return "";
            }
        }

        /// <summary>
        /// 根据状态字符串返回订单状态值
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static int GetOrderStateByState(String orderState)
        {
            // Matching is exact and case-sensitive against the platform status strings.
            switch (orderState)
            {
                //订单刚创建，没有付款
                case "TRADE_NO_CREATE_PAY":
                    // All three not-yet-paid statuses collapse to 6, which has no label in
                    // GetGetOrderStateByState.
                    return 6;

                case "WAIT_BUYER_PAY":
                    return 6;

                case "WAIT_PAY_RETURN":
                    return 6;

                //买家已付款，等待卖家发货
                case "WAIT_SELLER_SEND_GOODS":
                    return 0;

                //卖家已发货，等待买家确认
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return 1;

                case "TRADE_BUYER_SIGNED":
                    return 3;

                case "TRADE_CLOSED":
                    return 4;

                case "TRADE_CLOSED_BY_USER":
                    return 4;

                case "InRefund":
                    return 5;
                default:
                    // Unrecognised strings return -1, and so does null, because a null string
                    // matches no case and falls through to default.
                    return -1;
            }
        }


    }
}
