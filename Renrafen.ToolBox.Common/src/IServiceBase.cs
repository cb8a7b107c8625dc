namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 服务层对象的标记接口，ObjectGetter 以此约束所取类型
    /// </summary>
    public interface IServiceBase
    {
    }
}
