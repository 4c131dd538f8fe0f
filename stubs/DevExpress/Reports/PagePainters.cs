// Stand-in for DevExpress XtraPrinting (not served): draws rendered pages on GDI+ (preview, printer) and on PDFsharp (PDF export).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting
{
    /// <summary>Draws in points, from the page's top left corner.</summary>
    internal abstract class PagePainter
    {
        public const float Padding = 1.5f;
        public abstract void DrawText(RectangleF bounds, string text, float size, bool bold, HorizontalAlignment align);
        public abstract void DrawFrame(RectangleF bounds);
        public abstract void DrawRotatedText(PointF center, float angle, string text, float size, bool bold, Color color);
    }

    internal class GdiPagePainter : PagePainter
    {
        private readonly Graphics g;
        private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        /// <summary>The graphics' world unit must be the point; fonts are sized in world units.</summary>
        public GdiPagePainter(Graphics g) { this.g = g; }

        private Font GetFont(float size, bool bold)
        {
            string key = size + (bold ? "b" : "");
            Font font;
            if (!fonts.TryGetValue(key, out font))
                fonts[key] = font = new Font(FontFamily.GenericSansSerif, size, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World);
            return font;
        }

        public override void DrawText(RectangleF bounds, string text, float size, bool bold, HorizontalAlignment align)
        {
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = align == HorizontalAlignment.Center ? StringAlignment.Center : align == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                format.Trimming = StringTrimming.Character;
                format.FormatFlags = StringFormatFlags.LineLimit;
                RectangleF r = RectangleF.Inflate(bounds, -Padding, -Padding / 2);
                g.DrawString(text, GetFont(size, bold), Brushes.Black, r, format);
            }
        }

        public override void DrawFrame(RectangleF bounds)
        {
            using (Pen pen = new Pen(Color.Black, 0.5f))
                g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        public override void DrawRotatedText(PointF center, float angle, string text, float size, bool bold, Color color)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform(angle);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush brush = new SolidBrush(color))
                g.DrawString(text, GetFont(size, bold), brush, 0, 0, format);
            g.Restore(state);
        }
    }

    internal class PdfPagePainter : PagePainter
    {
        private readonly XGraphics g;

        public PdfPagePainter(XGraphics g) { this.g = g; }

        private static XFont GetFont(float size, bool bold)
        {
            DejaVuFontResolver.Install();
            return new XFont("DejaVu Sans", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
        }

        public override void DrawText(RectangleF bounds, string text, float size, bool bold, HorizontalAlignment align)
        {
            XTextFormatter formatter = new XTextFormatter(g);
            formatter.Alignment = align == HorizontalAlignment.Center ? XParagraphAlignment.Center : align == HorizontalAlignment.Right ? XParagraphAlignment.Right : XParagraphAlignment.Left;
            RectangleF r = RectangleF.Inflate(bounds, -Padding, -Padding / 2);
            g.Save();
            g.IntersectClip(new XRect(r.X, r.Y, r.Width, r.Height));
            formatter.DrawString(text, GetFont(size, bold), XBrushes.Black, new XRect(r.X, r.Y, r.Width, r.Height), XStringFormats.TopLeft);
            g.Restore();
        }

        public override void DrawFrame(RectangleF bounds)
        {
            g.DrawRectangle(new XPen(XColors.Black, 0.5), bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        public override void DrawRotatedText(PointF center, float angle, string text, float size, bool bold, Color color)
        {
            g.Save();
            g.RotateAtTransform(angle, new XPoint(center.X, center.Y));
            g.DrawString(text, GetFont(size, bold), new XSolidBrush(XColor.FromArgb(color.A, color.R, color.G, color.B)),
                new XPoint(center.X, center.Y), XStringFormats.Center);
            g.Restore();
        }

        public static void Export(PrintingSystem ps, string path, PdfExportOptions options)
        {
            PdfDocument doc = new PdfDocument();
            doc.Options.CompressContentStreams = options.Compressed;
            doc.Options.NoCompression = !options.Compressed;
            if (options.DocumentOptions.Author != null) doc.Info.Author = options.DocumentOptions.Author;
            for (int i = 0; i < ps.Pages.Count; i++)
            {
                PdfPage page = doc.AddPage();
                page.Width = XUnit.FromPoint(ps.Pages[i].Size.Width);
                page.Height = XUnit.FromPoint(ps.Pages[i].Size.Height);
                using (XGraphics g = XGraphics.FromPdfPage(page))
                    ps.DrawPage(new PdfPagePainter(g), i);
            }
            if (doc.PageCount == 0)
                doc.AddPage();
            doc.Save(path);
        }
    }

    /// <summary>PDFsharp needs the font files themselves: DejaVu Sans from Debian's fonts-dejavu-core, Arial on Windows.</summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private static readonly string[] Folders = {
            "/usr/share/fonts/truetype/dejavu/",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts") + Path.DirectorySeparatorChar };

        public static void Install()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "bold" : "regular");
        }

        public byte[] GetFont(string faceName)
        {
            string[] files = faceName == "bold" ? new[] { "DejaVuSans-Bold.ttf", "arialbd.ttf" } : new[] { "DejaVuSans.ttf", "arial.ttf" };
            foreach (string folder in Folders)
                foreach (string file in files)
                    if (File.Exists(folder + file))
                        return File.ReadAllBytes(folder + file);
            throw new FileNotFoundException("No DejaVu Sans font (Debian package fonts-dejavu-core) for the PDF export.");
        }
    }
}
