/*
 * Names the two tool kinds by their stored values, 0 and 1.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具类型（tool_productsInfo.types）
    /// </summary>
    enum ToolType
    {
        客户端工具 = 0,
        自定义 = 1
    }
}
