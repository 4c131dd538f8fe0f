using System;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Localization;

namespace PelneNo.ReportObjects
{
    /// <summary>
    /// Label with switch value from boolean Value. i.e. True=>"Ok", False=>"False"
    /// </summary>
    [DefaultBindableProperty("Value"), ToolboxBitmap(typeof(XRSwitchLabel)), ToolboxItem(true)]
    public class XRSwitchLabel : XRLabel
    {
        /// <summary>
        /// Container for messages values.
        /// </summary>
        private string[] messages = new string[] { "False", "Ok" };
        /// <summary>
        /// Gets or sets the messages.
        /// </summary>
        /// <value>The messages.</value>
        [SRCategory(ReportStringId.CatBehavior), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(""), Bindable(false), Browsable(true)]
        public virtual string[] Messages
        {
            get { return messages; }
            set { messages = value; }
        }

        /// <summary>
        /// Index of switchLabel, on which messages will swaps.
        /// </summary>
        private int index;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [SRCategory(ReportStringId.CatBehavior), Bindable(true), DefaultValue(false)]
        public virtual Object Value
        {
            get { return index; }
            // Any value Convert.ToInt32 accepts is taken: false maps to 0 ("False"), true to 1
            // ("Ok"); a null value maps to 0.
            set { index = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Gets value of label.
        /// </summary>
        /// <value>The text.</value>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Bindable(false)]
        public override string Text
        {
            get
            {
                // An index past the end gives an empty label; a negative index is not guarded and
                // throws.
                if (index >= messages.Length)
                    return "";

                return messages[index];
            }
        }
    }
}
