/*
 * Numbers Windows releases from 1 to 11 in release order, with 0 for any system not recognised.
 */
namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作系统类型
    /// </summary>
    public enum OperateSystemInfoEnum
    {
        Unknown = 0,
        Windows95 = 1,
        Windows98 = 2,
        WindowsME = 3,
        WindwsNT351 = 4,
        WindowsNT4 = 5,
        Windows2000 = 6,
        WindowsXP = 7,
        WindowsServer2003 = 8,
        WindowsVista = 9,
        Windows2008 = 10,
        Windows7 = 11
    }
}
