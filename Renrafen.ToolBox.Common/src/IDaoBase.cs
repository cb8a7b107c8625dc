namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 数据访问层对象的标记接口，ObjectGetter 以此约束所取类型
    /// </summary>
    public interface IDaoBase
    {
    }
}
