using System.Drawing;

namespace PelneNo.Dao
{
    /// <summary>
    /// Icon of a file type. The shell's icon per extension exists only on Windows; here every
    /// file type gets the same plain system icon, in the size asked for.
    /// </summary>
    public static class Icons
    {
        public enum SystemIconSize
        {
            Large = 0,
            Small = 1
        }

        public static Icon IconFromExtensionShell(string extension, SystemIconSize size)
        {
            int pixels = size == SystemIconSize.Small ? 16 : 32;
            return new Icon(SystemIcons.WinLogo, pixels, pixels);
        }
    }
}
