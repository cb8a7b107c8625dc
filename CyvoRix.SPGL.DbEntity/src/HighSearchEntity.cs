using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 高级搜索实体，之前的订单列表过滤比较复杂，刷新时如果对条件值
    /// 做处理的话比较繁琐，现在增加高级搜索后，只需要在列表执行刷新
    /// 事件时对此实体的各个字段做判断then数据
    /// </summary>
    public class HighSearchEntity
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public String Province { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime PrintTime { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderState { get; set; }
    }
}
