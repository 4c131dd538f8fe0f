// Stand-in for DevExpress XtraReports (not served): a report of bands and labels bound to data, rendered into pages.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports
{
    /// <summary>Names the property that a binding without a property name sets.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class DefaultBindablePropertyAttribute : Attribute
    {
        public DefaultBindablePropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
}

namespace DevExpress.XtraReports.Localization
{
    public enum ReportStringId { CatBehavior }

    public class SRCategoryAttribute : CategoryAttribute
    {
        public SRCategoryAttribute(ReportStringId id) : base(id == ReportStringId.CatBehavior ? "Behavior" : id.ToString()) { }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>Sets a control's property from a member path of the current data row.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; set; }
        /// <summary>Null binds to the current row of the report or detail band.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : Collection<XRBinding> { }

    /// <summary>Position and size are in points, relative to the band.</summary>
    [DefaultBindableProperty("Text")]
    public class XRControl : Component
    {
        private XtraReport report;

        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; } = 100;
        public float Height { get; set; } = 16;
        public virtual string Text { get; set; } = "";
        public float FontSize { get; set; } = 9;
        public bool Bold { get; set; }
        public HorizontalAlignment Align { get; set; }
        public bool Borders { get; set; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        public XtraReport Report
        {
            get { return report; }
            internal set
            {
                report = value;
                Band band = this as Band;
                if (band != null)
                    band.SetReport(value);
            }
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly Band owner;

        internal XRControlCollection(Band owner) { this.owner = owner; }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Report = owner.Report;
            base.InsertItem(index, item);
        }
    }

    public class XRFieldEmbeddableControl : XRControl { }

    /// <summary>Text may embed data fields as [Member.Path]; [PageNumber] and [PageCount] are filled in per page.</summary>
    public class XRLabel : XRFieldEmbeddableControl { }

    public class Band : XRControl
    {
        public Band() { Controls = new XRControlCollection(this); }

        public XRControlCollection Controls { get; private set; }

        internal virtual void SetReport(XtraReport value)
        {
            foreach (XRControl c in Controls) c.Report = value;
        }
    }

    public class ReportHeaderBand : Band { }
    public class PageHeaderBand : Band { }
    public class DetailBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageFooterBand : Band { }

    public class BandCollection : Collection<Band>
    {
        private readonly XtraReportBase owner;

        internal BandCollection(XtraReportBase owner) { this.owner = owner; }

        protected override void InsertItem(int index, Band item)
        {
            item.Report = owner is XtraReport ? (XtraReport)owner : owner.Report;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Its detail band is repeated once per row of DataMember.</summary>
    public class XtraReportBase : Band
    {
        public XtraReportBase() { Bands = new BandCollection(this); }

        public BandCollection Bands { get; private set; }
        public string DataMember { get; set; } = "";

        internal override void SetReport(XtraReport value)
        {
            base.SetReport(value);
            foreach (Band b in Bands) b.Report = value;
        }

        internal T GetBand<T>() where T : Band
        {
            foreach (Band b in Bands)
                if (b.GetType() == typeof(T)) return (T)b;
            return null;
        }
    }

    /// <summary>Repeats its bands for each row of DataMember, a member path of the enclosing row.</summary>
    public class DetailReportBand : XtraReportBase { }

    public class XtraReport : XtraReportBase
    {
        private bool documentCreated;

        public XtraReport()
        {
            Report = this;
            PrintingSystem = new PrintingSystem();
        }

        public object DataSource { get; set; }
        public float PageWidth { get; set; } = 595;
        public float PageHeight { get; set; } = 842;
        public float Margin { get; set; } = 36;
        public Watermark Watermark { get; } = new Watermark();
        public PrintingSystem PrintingSystem { get; private set; }
        public PageList Pages { get { return PrintingSystem.Pages; } }

        public void LoadLayout(string fileName)
        {
            ReportLayout.Load(this, fileName);
        }

        public void CreateDocument()
        {
            Pages.Clear();
            foreach (Page page in new DocumentBuilder(this).Build())
                Pages.Add(page);
            documentCreated = true;
        }

        public void CreateDocument(bool buildPagesInBackground)
        {
            CreateDocument();
        }

        private void EnsureDocument()
        {
            if (!documentCreated) CreateDocument();
        }

        public void ShowPreviewDialog()
        {
            EnsureDocument();
            using (PreviewForm form = new PreviewForm(this))
                form.ShowDialog();
        }

        public DialogResult PrintDialog()
        {
            EnsureDocument();
            using (PrintDocument document = CreatePrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true, AllowSomePages = true })
            {
                dialog.PrinterSettings.MinimumPage = dialog.PrinterSettings.FromPage = 1;
                dialog.PrinterSettings.MaximumPage = dialog.PrinterSettings.ToPage = Math.Max(1, Pages.Count);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                    document.Print();
                return result;
            }
        }

        /// <summary>Prints the pages, or the range the printer settings name, one page per sheet.</summary>
        internal PrintDocument CreatePrintDocument()
        {
            PrintDocument document = new PrintDocument { DocumentName = Name ?? "Report" };
            document.DefaultPageSettings.Landscape = PageWidth > PageHeight;
            int index = 0, last = 0;
            document.BeginPrint += (s, e) =>
            {
                bool range = document.PrinterSettings.PrintRange == PrintRange.SomePages;
                index = range ? Math.Max(0, document.PrinterSettings.FromPage - 1) : 0;
                last = range ? Math.Min(Pages.Count, document.PrinterSettings.ToPage) - 1 : Pages.Count - 1;
            };
            document.PrintPage += (s, e) =>
            {
                if (index <= last)
                {
                    e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
                    PrintingSystem.DrawPage(new GdiPagePainter(e.Graphics), index);
                }
                index++;
                e.HasMorePages = index <= last;
            };
            return document;
        }

        public void ExportToPdf(string path, PdfExportOptions options)
        {
            EnsureDocument();
            PdfPagePainter.Export(PrintingSystem, path, options ?? new PdfExportOptions());
        }
    }
}
