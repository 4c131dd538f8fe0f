// Stand-in for DevExpress XtraPrinting (not served): rendered pages, page lists, watermark and export options.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand
    {
        Print, ExportPdf, FileOpen, SavePageLayout, ScaleFactor, ShowParameterPanel, ScalePage, ClosePreview,
        ShowZoomTrackBar, ShowPrintStatusDialog, CancelPrint
    }

    public enum CommandVisibility { None, All }

    public class PdfDocumentOptions
    {
        public string Author { get; set; }
    }

    public class PdfExportOptions
    {
        public bool Compressed { get; set; }
        public PdfDocumentOptions DocumentOptions { get; } = new PdfDocumentOptions();
    }

    public class PrintingSystem : Component
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> visibility = new Dictionary<PrintingSystemCommand, CommandVisibility>();

        public PageList Pages { get; } = new PageList();

        /// <summary>True numbers the pages by their place in Pages, so appended documents count on.</summary>
        public bool ContinuousPageNumbering { get; set; }

        public void SetCommandVisibility(PrintingSystemCommand[] commands, CommandVisibility value)
        {
            foreach (PrintingSystemCommand c in commands)
                visibility[c] = value;
        }

        internal CommandVisibility GetCommandVisibility(PrintingSystemCommand command)
        {
            CommandVisibility v;
            return visibility.TryGetValue(command, out v) ? v : CommandVisibility.All;
        }

        internal void GetPageNumber(int index, out int number, out int count)
        {
            Page page = Pages[index];
            if (ContinuousPageNumbering || page.Document == null)
            {
                number = index + 1;
                count = Pages.Count;
            }
            else
            {
                number = page.Document.IndexOf(page) + 1;
                count = page.Document.Count;
            }
        }

        internal void DrawPage(PagePainter painter, int index)
        {
            int number, count;
            GetPageNumber(index, out number, out count);
            Pages[index].Draw(painter, number, count);
        }
    }

    public class PageList : IEnumerable<Page>
    {
        private readonly List<Page> pages = new List<Page>();

        public int Count { get { return pages.Count; } }
        public Page this[int index] { get { return pages[index]; } }

        internal void Add(Page page) { pages.Add(page); }
        public void AddRange(PageList other) { pages.AddRange(new List<Page>(other.pages)); }
        internal void Clear() { pages.Clear(); }

        public IEnumerator<Page> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>One laid out page, in points. It keeps the report that made it, whose watermark it carries.</summary>
    public class Page
    {
        internal readonly List<PageItem> Items = new List<PageItem>();
        internal List<Page> Document;

        internal Page(XtraReport owner, SizeF size)
        {
            Owner = owner;
            Size = size;
        }

        public XtraReport Owner { get; private set; }
        public SizeF Size { get; private set; }

        internal void Draw(PagePainter painter, int number, int count)
        {
            Watermark wm = Owner != null ? Owner.Watermark : null;
            bool hasWatermark = wm != null && !string.IsNullOrEmpty(wm.Text);
            if (hasWatermark && wm.ShowBehind)
                DrawWatermark(painter, wm);
            foreach (PageItem item in Items)
            {
                if (item.Border)
                    painter.DrawFrame(item.Bounds);
                string text = item.Text.Replace("[PageNumber]", number.ToString()).Replace("[PageCount]", count.ToString());
                if (text.Length > 0)
                    painter.DrawText(item.Bounds, text, item.FontSize, item.Bold, item.Align);
            }
            if (hasWatermark && !wm.ShowBehind)
                DrawWatermark(painter, wm);
        }

        private void DrawWatermark(PagePainter painter, Watermark wm)
        {
            double diagonal = Math.Atan2(Size.Height, Size.Width) * 180 / Math.PI;
            float angle;
            switch (wm.TextDirection)
            {
                case DirectionMode.ForwardDiagonal: angle = (float)-diagonal; break;
                case DirectionMode.BackwardDiagonal: angle = (float)diagonal; break;
                case DirectionMode.Vertical: angle = -90; break;
                default: angle = 0; break;
            }
            Color color = Color.FromArgb(255 - Math.Max(0, Math.Min(255, wm.TextTransparency)), wm.ForeColor);
            painter.DrawRotatedText(new PointF(Size.Width / 2, Size.Height / 2), angle, wm.Text, wm.Font.SizeInPoints, wm.Font.Bold, color);
        }
    }

    internal class PageItem
    {
        public RectangleF Bounds;
        public string Text;
        public float FontSize;
        public bool Bold;
        public HorizontalAlignment Align;
        public bool Border;
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    public enum DirectionMode { Horizontal, ForwardDiagonal, BackwardDiagonal, Vertical }

    public class Watermark
    {
        public string Text { get; set; }
        public DirectionMode TextDirection { get; set; } = DirectionMode.ForwardDiagonal;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 60f);
        public Color ForeColor { get; set; } = Color.Red;
        /// <summary>0 is opaque, 255 invisible.</summary>
        public int TextTransparency { get; set; } = 50;
        public bool ShowBehind { get; set; } = true;

        public void CopyFrom(Watermark source)
        {
            Text = source.Text;
            TextDirection = source.TextDirection;
            Font = source.Font;
            ForeColor = source.ForeColor;
            TextTransparency = source.TextTransparency;
            ShowBehind = source.ShowBehind;
        }
    }
}
