namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作类型枚举类型
    /// </summary>
    public enum OperateTypeEnum
    {
        /// <summary>
        /// 在浏览器页面上执行点击操作
        /// </summary>
        Click = 1,

        /// <summary>
        /// 上传数据操作
        /// </summary>
        UploadData = 2,

        /// <summary>
        /// 遍历操作列表操作
        /// </summary>
        OperateList = 3,

        /// <summary>
        /// 转入指定页
        /// </summary>
        TransferPage = 4,

        /// <summary>
        /// 判断数据
        /// </summary>
        Judge = 5,

        /// <summary>
        /// 网页跳转操作
        /// </summary>
        Navigate = 6,

        /// <summary>
        /// 保存数据操作
        /// </summary>
        Save = 7,

        /// <summary>
        /// 手动操作
        /// </summary>
        ManualOpe = 8,

        /// <summary>
        /// 条件执行
        /// </summary>
        Condition = 9,

        /// <summary>
        /// 分类上传
        /// </summary>
        SelectSort = 10,

        /// <summary>
        /// 采集数据
        /// </summary>
        GatherData = 11,

        /// <summary>
        /// 销售方式采集
        /// </summary>
        SelectSellType = 12,

        /// <summary>
        /// 循环
        /// </summary>
        Circle = 13,

        /// <summary>
        /// 采集验证码
        /// </summary>
        GatherVeryCode = 14,

        /// <summary>
        /// 输入验证码
        /// </summary>
        InputVeryCode = 15,

        /// <summary>
        /// 手动输入条件
        /// </summary>
        InputCondition = 16,

        /// <summary>
        /// 刷新
        /// </summary>
        Refresh = 17,

        /// <summary>
        /// 什么都不做
        /// </summary>
        DoNothing = -1,

        // 工具部件(030)使用的名称
        Input = UploadData,
        SaveGather = Save,
        Gather = GatherData,
        PrdSort = SelectSort,
        GatherValidCode = GatherVeryCode,
        InputValidCode = InputVeryCode,
        Unknown = 18,
        Upload = 19,
        SpecialOperate = 20,
        SellClassify = 21,
        GatherSort = 22,
        Example = 23
    }
}
