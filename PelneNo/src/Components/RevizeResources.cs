/*
 * Looks up localized message strings through one shared ResourceManager, which Init must create
 * before GetString can find anything.
 */
using System.Text;
using System.Resources;

namespace PelneNo.Components
{
    public class RevizeResources
    {
        static ResourceManager resMan;

        public static void Init()
        {
            resMan = new ResourceManager(typeof(PelneNo.Resources.MessagesAndLogsStrings));
        }

        public static string GetString(string name)
        {
            try
            {
                return resMan.GetString(name);
            }
            catch
            {
                // Any exception, including a null manager before Init, returns the key itself; a
                // missing key returns null from ResourceManager instead.
                return name;
            }
        }
    }
}
