using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace PelneNo.Components
{
    /// <summary>
    /// Tells that a newer program version is out and links to the site it can be downloaded from.
    /// </summary>
    public class UpdateProgramForm : InfoForm
    {
        public UpdateProgramForm(string version, string site)
            : base("BrabeTro", string.Format("Je k dispozici nová verze programu: {0}\r\nStáhnout ji můžete na:", version.Trim()))
        {
            LinkLabel linkSite = new LinkLabel();
            linkSite.AutoSize = true;
            linkSite.Location = new Point(20, 70);
            linkSite.Text = site;
            linkSite.LinkClicked += delegate { Process.Start("http://" + site); };
            this.Controls.Add(linkSite);
        }
    }
}
