using System.Drawing;

namespace BrabeTro.Properties
{
    /// <summary>The pictures the forms use; blank placeholders.</summary>
    internal static class Resources
    {
        private static readonly Bitmap blank = new Bitmap(16, 16);

        internal static Bitmap btn_yes { get { return blank; } }
        internal static Bitmap btn_no { get { return blank; } }
        internal static Bitmap checkbox { get { return blank; } }
    }
}
