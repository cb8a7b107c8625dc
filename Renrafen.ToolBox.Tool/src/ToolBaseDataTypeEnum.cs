namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Tool数据类型枚举
    /// </summary>
    public enum ToolBaseDataTypeEnum
    {
        None = 0,
        /// <summary>
        /// 淘宝类目
        /// </summary>
        PrdSort = 1,

        /// <summary>
        /// 亚马逊分类
        /// </summary>
        AmazonBrowseNode = 2,
        ShipInfo =3,
        ProductSort = PrdSort,

        // 各工具需要更新的基础数据
        BsnShop = 4,
        GlobalConfig = 5,
        UserInfo = 6,
        Kuaidi = 7,
        基本小票模板 = 8,
        基本表情日历 = 9
    }
}
