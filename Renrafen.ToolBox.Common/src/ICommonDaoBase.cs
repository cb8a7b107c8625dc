namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 工具箱公共数据访问对象基类
    /// </summary>
    public interface ICommonDaoBase : IDaoBase
    {
        /// <summary>
        /// 工具箱工具代码
        /// </summary>
        string ToolCode { get; set; }
    }
}
