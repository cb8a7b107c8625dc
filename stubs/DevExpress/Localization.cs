// Stands in for the DevExpress localizers and their Chinese translations (DevExpress.LocalizationCHS):
// the texts stay those of the WinForms controls; the active localizer is only kept.
namespace DevExpress.XtraEditors.Controls
{
    public class Localizer
    {
        public static Localizer Active { get; set; }
    }
}

namespace DevExpress.XtraBars.Localization
{
    public class BarLocalizer
    {
        public static BarLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraLayout.Localization
{
    public class LayoutLocalizer
    {
        public static LayoutLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarLocalizer
    {
        public static NavBarLocalizer Active { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    public class TreeListLocalizer
    {
        public static TreeListLocalizer Active { get; set; }
    }
}

namespace DevExpress.LocalizationCHS
{
    public class XtraEditorsLocalizer : DevExpress.XtraEditors.Controls.Localizer { }
    public class XtraBarsLocalizer : DevExpress.XtraBars.Localization.BarLocalizer { }
    public class XtraGridLocalizer : DevExpress.XtraGrid.Localization.GridLocalizer { }
    public class XtraLayoutLocalizer : DevExpress.XtraLayout.Localization.LayoutLocalizer { }
    public class XtraNavBarLocalizer : DevExpress.XtraNavBar.NavBarLocalizer { }
    public class XtraTreeListLocalizer : DevExpress.XtraTreeList.Localization.TreeListLocalizer { }
}
