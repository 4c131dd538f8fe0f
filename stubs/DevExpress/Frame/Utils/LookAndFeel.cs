// Stand-in for DevExpress LookAndFeel and Skins (not served): settings are kept; the look stays plain Windows Forms.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        LookAndFeelStyle? style;

        // A control's look follows the default one until a style is set on it.
        public LookAndFeelStyle Style { get => style ?? (this == Default ? LookAndFeelStyle.Skin : Default.Style); set => style = value; }
        public string SkinName { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)Enum.Parse(typeof(ActiveLookAndFeelStyle), Style.ToString());
    }

    public static class LookAndFeelHelper
    {
        // Nothing to repaint: the controls keep the plain Windows Forms look.
        public static void ForceDefaultLookAndFeelChanged() { }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        public static void EnableFormSkinsIfNotVista() => AllowFormSkins = Environment.OSVersion.Version.Major < 6;
    }
}
