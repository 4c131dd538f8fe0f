using System;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Localization;

namespace PelneNo.ReportObjects
{
    /// <summary>
    /// A label with one property - Item to determine wich value of label should be displayed.
    /// </summary>
    [DefaultBindableProperty("Data"), ToolboxBitmap(typeof(XRIndexedLabel)), ToolboxItem(true)]
    public class XRIndexedLabel : XRLabel
    {
        /// <summary>
        /// Index of switchLabel, on which messages will swaps.
        /// </summary>
        private int index;

        private System.Windows.Forms.BindingSource bs;

        /// <summary>
        /// Initializes a new instance of the <see cref="XRIndexedLabel"/> class.
        /// </summary>
        public XRIndexedLabel()
        {
            // The binding source is created early so DataMember and Text never see a null bs.
            bs = new System.Windows.Forms.BindingSource();
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        [SRCategory(ReportStringId.CatBehavior), Bindable(false), DefaultValue(0)]
        public virtual Object Item
        {
            get { return index; }
            set { index = Convert.ToInt32(value); }
        }

        [DefaultValue(null), Editor("DevExpress.XtraReports.Design.DataMemberListEditor", typeof(System.Drawing.Design.UITypeEditor)), RefreshProperties(RefreshProperties.Repaint), SRCategory(ReportStringId.CatBehavior), TypeConverter("DevExpress.XtraReports.Design.DataMemberTypeConverter,DevExpress.XtraReports.v9.3"), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public virtual string DataMember
        {
            get { return bs.DataMember; }
            set
            {
                bs.DataMember = value;
                // The report's data source is read at the moment DataMember is assigned; a later
                // change to the report source is not picked up, and Report must already be set.
                bs.DataSource = Report.DataSource;
            }
        }

        /// <summary>
        /// Gets value of label.
        /// </summary>
        /// <value>The text.</value>
        [Bindable(false), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override string Text
        {
            get
            {
                // Empty text when no source is bound or the index is past the last row; a negative
                // index is not guarded.
                if (bs.DataSource == null || index >= bs.Count)
                    return "";

                return bs[index].ToString();
            }
        }
    }
}
