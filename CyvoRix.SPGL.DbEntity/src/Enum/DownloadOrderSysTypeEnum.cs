using System;

namespace CyvoRix.SPGL.DbEntity.Enum
{
    /// <summary>
    /// 下载订单系统类型
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        /// <summary>
        /// 淘宝单个地址订单明细读取服务
        /// </summary>
        DownloadOfLGOrderDetailService = 0
    }
    /// <summary>
    /// 订单下载方式
    /// </summary>
    public enum DownloadTypeEnum
    {
        /// <summary>
        /// 创建订单
        /// </summary>
        Create = 0,
        /// <summary>
        ///更新订单
        /// </summary>
        Update = 1
    }
}
