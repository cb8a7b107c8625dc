namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 内容类型枚举类型
    /// </summary>
    public enum ContentTypeEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 商品
        /// </summary>
        Product = 1,

        /// <summary>
        /// 交易订单
        /// </summary>
        Order = 2,

        /// <summary>
        /// 店铺内部分类
        /// </summary>
        DataSort = 3,

        /// <summary>
        /// 分类属性
        /// </summary>
        SortProperty = 4,

        /// <summary>
        /// 基础数据
        /// </summary>
        BaseData = 5,

        /// <summary>
        /// 店铺目录下载
        /// </summary>
        ShopSortDownload = 6,

        /// <summary>
        /// 指定商品
        /// </summary>
        SpecificPrd = 7,

        /// <summary>
        /// 授权码
        /// </summary>
        AutCode = 8,

        /// <summary>
        /// 店铺管理首页
        /// </summary>
        ShopManageIndexPage = 9,

        /// <summary>
        /// 配送模板
        /// </summary>
        ShipTemplate = 10,

        /// <summary>
        /// 商品消息
        /// </summary>
        ProductMessage = 11,

        /// <summary>
        /// 店铺前台首页
        /// </summary>
        ShopSortView = 12,

        /// <summary>
        /// 发货地址
        /// </summary>
        DeliveryAddress = 13,

        /// <summary>
        /// 市县数据
        /// </summary>
        BaseData_District = 14,

        /// <summary>
        /// 登录baseStep的sys系列
        /// </summary>
        LoginSys = 15,

        /// <summary>
        /// 投诉
        /// </summary>
        Complain = 16,

        /// <summary>
        /// 评论
        /// </summary>
        Apprise = 17,

        /// <summary>
        /// 地址薄
        /// </summary>
        AddressManager = 18,

        /// <summary>
        /// 店铺消息
        /// </summary>
        ShopMessage = 19,

        /// <summary>
        /// 注销
        /// </summary>
        Logoff = 20,

        /// <summary>
        /// 历史商品
        /// </summary>
        HistoryPrd = 21,

        /// <summary>
        /// 商品状态
        /// </summary>
        ProductState = 22,

        // 工具部件(030)使用的名称
        UploadLogin = LoginSys,
        LoginApi = 23,
        Api = 24
    }
}
