namespace PelneNo.Components
{
    /// <summary>
    /// Shows the name, serial number and version the connected device reported.
    /// </summary>
    public class AboutDevice : InfoForm
    {
        public AboutDevice(string name, string serial, string version)
            : base(RevizeResources.GetString("ComunicationAboutTitle"),
                string.Format("Přístroj: {0}\r\n\r\nVýrobní číslo: {1}\r\n\r\nVerze: {2}", name, serial, version))
        {
        }
    }
}
