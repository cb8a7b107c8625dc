namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作类型枚举类型。上传或下载
    /// </summary>
    public enum OpeTypeEnum
    {
        /// <summary>
        /// 下载
        /// </summary>
        Download = 0,

        /// <summary>
        /// 上传
        /// </summary>
        Upload = 1,

        // 工具部件(030)使用的名称
        Gather = Download
    }
}
