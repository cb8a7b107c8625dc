// Stand-in for the enums of IfacesEnumsStructsClasses that the code names (values as in MSHTML).
namespace IfacesEnumsStructsClasses
{
    public enum tagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4
    }

    public enum DOCHOSTUIFLAG
    {
        NO3DBORDER = 0x4,
        FLAT_SCROLLBAR = 0x80,
        THEME = 0x40000
    }

    public enum DOCHOSTUIDBLCLK
    {
        DEFAULT = 0
    }

    public enum TextSizeWB
    {
        Medium = 2
    }
}
