/*
 * Wraps XtraReport to load layouts from files, append the pages of further sub-reports into one
 * continuously numbered document, apply a demo watermark with restricted preview commands, and
 * then show a preview or print dialog. For demo output, InitDemoMode must run before
 * AddSubReportFromFile, because each sub-report copies the watermark only when demoMode is already
 * set.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing;

namespace PelneNo.ReportObjects
{
    public class RevizeReport : XtraReport
    {
        private bool demoMode = false;
       
        public RevizeReport()
        {
        }

        public void LoadFromFile(string fileName, object dataSource)
        {
            LoadLayout(fileName);
            DataSource = dataSource;
        }

        /// <summary>
        /// Builds this report's own pages first, so that AddSubReportFromFile appends after them
        /// with continuous numbering.
        /// </summary>
        public void InitMultipleReport()
        {
            PrintingSystem.ContinuousPageNumbering = true;
            CreateDocument();
        }

        public void AddSubReportFromFile(string fileName, object dataSource)
        {
            XtraReport subReport = new XtraReport();
            subReport.LoadLayout(fileName);
            subReport.DataSource = dataSource;
            if (demoMode)
            {
                subReport.Watermark.CopyFrom(Watermark);
            }
            subReport.CreateDocument();
            // Only the rendered pages are moved into this report; the subReport object is not
            // kept.
            Pages.AddRange(subReport.Pages);
        }

        private void InitWatermark(string text)
        {
            Watermark.CopyFrom(CreateWatermark(text));
        }

        public static Watermark CreateWatermark(string text)
        {

            Watermark watermark = new Watermark();
            watermark.Text = text;
            watermark.TextDirection = DirectionMode.ForwardDiagonal;
            watermark.Font = new Font(watermark.Font.FontFamily,
                40, FontStyle.Bold);
            watermark.ForeColor = Color.Gray;
            // A TextTransparency of 150 on the 0–255 scale keeps the text partly see-through, and
            // ShowBehind false draws it over the content.
            watermark.TextTransparency = 150;
            watermark.ShowBehind = false;
            return watermark;
        }

        public void InitDemoMode(string text)
        {
            demoMode = true;
            InitWatermark(text);
            // Hides the listed preview commands, among them opening files, saving the page layout
            // and scaling.
            PrintingSystem.SetCommandVisibility(new PrintingSystemCommand[]
            {
                PrintingSystemCommand.FileOpen,
                PrintingSystemCommand.SavePageLayout,
                PrintingSystemCommand.ScaleFactor,
                PrintingSystemCommand.ShowParameterPanel,
                PrintingSystemCommand.ScalePage,
                PrintingSystemCommand.ClosePreview,
                PrintingSystemCommand.ShowZoomTrackBar,
                PrintingSystemCommand.ShowPrintStatusDialog,
                PrintingSystemCommand.CancelPrint
            }, CommandVisibility.None);
        }

        public void Show(bool showPreview)
        {
            if (showPreview)
            {
                ShowPreviewDialog();
            }
            else
            {
                PrintDialog();
            }
        }
    }
}
