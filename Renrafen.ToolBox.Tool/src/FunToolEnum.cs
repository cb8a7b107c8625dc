/*
 * Numbers the function tools; FunToolGetter gives display names to only the first three.
 */
namespace Renrafen.ToolBox.Tool
{
    public enum FunToolEnum
    {
        ORDERPRINT = 0,
        ALIBABAORDER = 1,
        PDDZHULIITEM = 2,
        DDKF4 =  3,
        DDKTTX = 4,
        DDPMCX = 5,
        DDSXJ = 6,
        DDLMPMCX = 7,
        DDSPGL = 8,
        DDKCZS = 9
    }
}
