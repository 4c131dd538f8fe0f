using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
    /// <summary>
    /// Formular zobrazujici informaci o aktualizaci revize.
    /// </summary>
    public partial class ExpiredRevisionInfoForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ExpiredRevisionInfoForm()
        {
            InitializeComponent();
            // Starts the marquee animation while the borderless, topmost window is shown.
            this.marqueeProgressBarControl1.Enabled = true;
        }
    }
}
