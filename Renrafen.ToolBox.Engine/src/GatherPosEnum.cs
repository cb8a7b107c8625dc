namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 收集数据的位置
    /// </summary>
    public enum GatherPosEnum
    {
        /// <summary>
        /// 从元素的InnerText中提取
        /// </summary>
        InnerText = 0,

        /// <summary>
        /// 从元素的属性中提取
        /// </summary>
        Property = 1,

        /// <summary>
        /// 从元素的链接中提取的URL参数
        /// </summary>
        UrlParm = 2,

        /// <summary>
        /// 从元素的InnerHTML中提取
        /// </summary>
        InnerHTML = 3,

        /// <summary>
        /// 从链接中提取
        /// </summary>
        Url = 4
    }
}
