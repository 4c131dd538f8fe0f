// Stand-in for DevExpress XtraPrinting (not served): the print preview window over the rendered pages.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Commands hidden with PrintingSystem.SetCommandVisibility are left out of the tool bar.</summary>
    internal class PreviewForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly XtraReport report;
        private readonly PagesView view;

        public PreviewForm(XtraReport report)
        {
            this.report = report;
            Text = "Náhled tisku";
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterScreen;
            view = new PagesView(report.PrintingSystem) { Dock = DockStyle.Fill };

            ToolStrip tools = new ToolStrip();
            Add(tools, PrintingSystemCommand.Print, new ToolStripButton("Tisk...", null, (s, e) => report.PrintDialog()));
            Add(tools, PrintingSystemCommand.ExportPdf, new ToolStripButton("Export do PDF...", null, (s, e) => ExportPdf()));
            ToolStripComboBox zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            zoom.Items.AddRange(new object[] { "50 %", "75 %", "100 %", "150 %", "200 %" });
            zoom.SelectedIndexChanged += (s, e) => view.Zoom = int.Parse(((string)zoom.SelectedItem).Split(' ')[0]) / 100f;
            Add(tools, PrintingSystemCommand.ShowZoomTrackBar, zoom);
            Add(tools, PrintingSystemCommand.ClosePreview, new ToolStripButton("Zavřít", null, (s, e) => Close()));
            tools.Items.Add(new ToolStripLabel(string.Format("Stran: {0}", report.Pages.Count)));

            Controls.Add(view);
            Controls.Add(tools);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            view.FitWidth();
        }

        private void Add(ToolStrip tools, PrintingSystemCommand command, ToolStripItem item)
        {
            if (report.PrintingSystem.GetCommandVisibility(command) != CommandVisibility.None)
                tools.Items.Add(item);
        }

        private void ExportPdf()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", DefaultExt = "pdf", AddExtension = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    report.ExportToPdf(dialog.FileName, new PdfExportOptions { Compressed = true });
        }
    }

    /// <summary>The pages one under another, scrolled and zoomed.</summary>
    internal class PagesView : ScrollableControl
    {
        private const int Gap = 12;
        private readonly PrintingSystem ps;
        private float zoom = 1;

        public PagesView(PrintingSystem ps)
        {
            this.ps = ps;
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = Color.DimGray;
            UpdateExtent();
        }

        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; UpdateExtent(); Invalidate(); }
        }

        private float PixelsPerPoint { get { return zoom * 96f / 72f; } }

        public void FitWidth()
        {
            float width = 0;
            foreach (Page p in ps.Pages) width = Math.Max(width, p.Size.Width);
            if (width > 0) Zoom = Math.Min(2f, (ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth) / (width * 96f / 72f));
        }

        private void UpdateExtent()
        {
            float width = 0, height = Gap;
            foreach (Page p in ps.Pages)
            {
                width = Math.Max(width, p.Size.Width * PixelsPerPoint);
                height += p.Size.Height * PixelsPerPoint + Gap;
            }
            AutoScrollMinSize = new Size((int)width + 2 * Gap, (int)height);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float top = Gap + AutoScrollPosition.Y;
            for (int i = 0; i < ps.Pages.Count; i++)
            {
                SizeF size = ps.Pages[i].Size;
                RectangleF r = new RectangleF(Gap + AutoScrollPosition.X, top, size.Width * PixelsPerPoint, size.Height * PixelsPerPoint);
                top += r.Height + Gap;
                if (!r.IntersectsWith(e.ClipRectangle)) continue;
                g.FillRectangle(Brushes.White, r);
                g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                System.Drawing.Drawing2D.GraphicsState state = g.Save();
                g.SetClip(r);
                g.TranslateTransform(r.X, r.Y);
                g.ScaleTransform(PixelsPerPoint, PixelsPerPoint);
                ps.DrawPage(new GdiPagePainter(g), i);
                g.Restore(state);
            }
        }
    }
}
