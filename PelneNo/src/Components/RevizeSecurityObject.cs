namespace PelneNo.Components
{
    /// <summary>
    /// The licence data RevizeSecurity writes to and reads from licence.dat as XML.
    /// </summary>
    public class RevizeSecurityObject
    {
        public RevizeSecurityObject()
            : this("", "", "")
        {
        }

        public RevizeSecurityObject(string firm, string text1, string text2)
        {
            Firm = firm;
            Text1 = text1;
            Text2 = text2;
            VolumeSN = "";
            DIG = "";
        }

        public string Firm { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string VolumeSN { get; set; }
        public string DIG { get; set; }

        public void Clear()
        {
            Firm = Text1 = Text2 = VolumeSN = DIG = "";
        }
    }
}
