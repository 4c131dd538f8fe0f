using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Dao;
using PelneNo.Dao.ReportObjects;
using PelneNo.ReportObjects;

namespace PelneNo.Components
{
    /// <summary>
    /// Edits the layout file of one report (the report stand-in's plain XML layout) with a preview
    /// on the data selected in the open file; OK writes the layout back.
    /// </summary>
    public class ReportDesigner : XtraForm
    {
        private readonly string tempPath;
        private Report report;
        private IList previewData;
        private TextBox textLayout;

        public ReportDesigner(string tempPath)
        {
            this.tempPath = tempPath;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            textLayout = new TextBox();
            textLayout.Multiline = true;
            textLayout.AcceptsTab = true;
            textLayout.ScrollBars = ScrollBars.Both;
            textLayout.WordWrap = false;
            textLayout.Font = new Font(FontFamily.GenericMonospace, 9f);
            textLayout.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Storno";
            btnCancel.DialogResult = DialogResult.Cancel;
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            SimpleButton btnPreview = new SimpleButton();
            btnPreview.Text = "Náhled";
            btnPreview.Click += new EventHandler(btnPreview_Click);
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnPreview });

            Controls.Add(textLayout);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            ClientSize = new Size(760, 560);
            StartPosition = FormStartPosition.CenterParent;
        }

        public void OpenReport(Report report)
        {
            this.report = report;
            Text = report.Name;
            textLayout.Text = File.ReadAllText(tempPath + report.FullPath);
        }

        public void LoadPreviewData(IList previewData)
        {
            this.previewData = previewData;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, textLayout.Text);
                RevizeReportList data = new RevizeReportList();
                if (previewData != null)
                {
                    foreach (object obj in previewData)
                        data.LoadData(obj);
                }
                RevizeReport preview = new RevizeReport();
                preview.LoadFromFile(file, data);
                preview.ShowPreviewDialog();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, RevizeResources.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            File.WriteAllText(tempPath + report.FullPath, textLayout.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
