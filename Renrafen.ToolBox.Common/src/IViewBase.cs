namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 视图对象的标记接口，ObjectGetter 以此约束所取类型
    /// </summary>
    public interface IViewBase
    {
    }
}
