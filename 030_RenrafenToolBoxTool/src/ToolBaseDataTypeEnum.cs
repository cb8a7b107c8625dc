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
        ShipInfo =3
    }
}
