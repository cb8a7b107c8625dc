// Stands in for DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.UserSkins: skins are not drawn,
// the chosen skin name is only kept so the program can read it back.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
        public static void DisableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }

    public static class OfficeSkins
    {
        public static void Register() { }
    }
}
