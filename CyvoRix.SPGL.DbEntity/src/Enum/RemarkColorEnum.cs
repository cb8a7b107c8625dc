using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 订单备注颜色
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = -1,
        /// <summary>
        /// 灰色
        /// </summary>
        Gray = 0,
        /// <summary>
        /// 红色
        /// </summary>
        Red = 1,
        /// <summary>
        /// 黄色
        /// </summary>
        Yellow = 2,
        /// <summary>
        /// 绿色
        /// </summary>
        Green = 3,
        /// <summary>
        /// 蓝色
        /// </summary>
        Blue = 4,
        /// <summary>
        /// 紫色
        /// </summary>
        Purple = 5
    }
}
