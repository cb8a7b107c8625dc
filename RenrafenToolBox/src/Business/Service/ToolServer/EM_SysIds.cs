/*
 * Pins three platform codes to fixed integers, so casts from stored numbers match these names.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 类目转换中特别处理的平台编号
    /// </summary>
    enum EM_SysIds
    {
        VIP = 19,
        PDD = 26,
        SSZGMALL = 100
    }
}
