using System.Drawing;

namespace PelneNo.Components
{
    /// <summary>
    /// Glyphs of the report and template editors' ribbon buttons; blank placeholders (16 px small,
    /// 32 px large).
    /// </summary>
    internal static class XRDesignRibbonControllerResources
    {
        static Bitmap Small { get { return new Bitmap(16, 16); } }
        static Bitmap Large { get { return new Bitmap(32, 32); } }

        internal static Bitmap RibbonUserDesigner_OpenFile { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_OpenFileLarge { get { return Large; } }
        internal static Bitmap RibbonUserDesigner_SaveFile { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_SaveFileLarge { get { return Large; } }
        internal static Bitmap RibbonUserDesigner_SaveFileAs { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_SaveFileAsLarge { get { return Large; } }
        internal static Bitmap RibbonUserDesigner_HtmlStop { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_HtmlStopLarge { get { return Large; } }
        internal static Bitmap RibbonUserDesigner_Report { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_Edit { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_Copy { get { return Small; } }
        internal static Bitmap RibbonUserDesigner_CopyLarge { get { return Large; } }
    }
}
