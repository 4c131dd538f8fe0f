/*
 * Settings dialog that binds its tabs to data: the supplier, inspector and instrument editors, the
 * default-report grid, the sequence grid, the measured-value types control and a property list
 * with a text editor. Edits to default reports and sequences are saved row by row as they are
 * made, and each sets a flag. On closing, the flags decide which of the shared repository's report
 * and sequence sub-repositories are rebuilt. The measured-values sub-repository is rebuilt every
 * time. The dialog result is OK only when something changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Dao;
using DevExpress.XtraBars;
using Report=PelneNo.Dao.Report;

namespace PelneNo.Components
{
    public partial class ObjectsManagerForm : XtraForm
    {
        /// <summary>
        /// Shared instance from RepositoryHelper; the closing handler assigns fresh
        /// sub-repositories onto it.
        /// </summary>
        private readonly BrabeTroRepository repository;
        private bool globalMode;
        /// <summary>
        /// Set by btn_ItemClick and gridView2_RowUpdated, read only in the closing handler.
        /// </summary>
        private bool defaultReportsChanged;
        private bool sequencesChanged;

        public ObjectsManagerForm(bool globalMode)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes GlobalMode onto the editor
            // controls created there.
            SetMode(globalMode);

            repository = RepositoryHelper.Repository;
            InitBindings();
        }

        private void SetMode(bool isGlobal)
        {
            globalMode = isGlobal;
            suppliersEdit.GlobalMode = globalMode;
            inspectorsEdit.GlobalMode = globalMode;
            instrumentsEdit.GlobalMode = globalMode;
            Text = globalMode ? RevizeResources.GetString("SettingsGlobalTitle") : RevizeResources.GetString("SettingsTitle");
        }

        private void InitBindings()
        {
            suppliersEdit.DataSource = SupplierDao.FindAllPublic();
            inspectorsEdit.DataSource = EngineeringInspectorDao.FindAllPublic();
            instrumentsEdit.DataSource = MeasuringInstrumentDao.FindAllPublic();
            reportBindingSource.DataSource = ReportDao.FindAllPublic();
            defaultReportBindingSource.DataSource = repository.Reports.DefaultValues;
            revizeSequenceBindingSource.DataSource = repository.Sequences.Values;
            measuredValueTypesControl1.SetDataObject(null);

            // The list shows every RevizeProperty name except the first one.
            ArrayList items = new ArrayList(Enum.GetNames(typeof(RevizeProperty)));
            items.RemoveAt(0);
            listBoxProperties.Items.AddRange((string[])items.ToArray(typeof(string)));
            // Selecting index 0 raises listBoxProperties_SelectedIndexChanged, so the memo is
            // filled with the first listed property's values when the form opens.
            listBoxProperties.SelectedIndex = 0;

            gridDefaultReports.RefreshDataSource();
        }

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The result is OK if any child editor reports Changed or either flag is set;
            // otherwise it is Cancel.
            bool changed = false;
            changed |= suppliersEdit.Changed;
            changed |= inspectorsEdit.Changed;
            changed |= instrumentsEdit.Changed;
            if (defaultReportsChanged)
            {
                repository.Reports = new ReportRepository();
                changed = true;
            }

            if (sequencesChanged)
            {
                repository.Sequences = new RevizeSequenceRepository();
                changed = true;
            }

            // Called before the measured-values repository is rebuilt on the next line.
            measuredValueTypesControl1.GetDataObject(); 

            repository.MeasuredValues = new MeasuredValuesRepository();
            
            DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// Builds one menu item per public report, with its ToString as caption. The report is kept
        /// in Tag so that btn_ItemClick can read it back.
        /// </summary>
        private void showReportPopup(Point location)
        {
            IList reports = ReportDao.FindAllPublic();
            PopupMenu menu = new PopupMenu(barManager1);

            foreach (Report report in reports)
            {
                BarButtonItem btn = new BarButtonItem();
                btn.Caption = report.ToString();
                btn.Tag = report;
                btn.ItemClick += new ItemClickEventHandler(btn_ItemClick);
                menu.AddItem(btn);
            }
            menu.ShowPopup(location);
        }

        /// <summary>
        /// Puts the chosen report into the focused row's Report cell, then saves that row at once
        /// and marks the default reports as changed.
        /// </summary>
        void btn_ItemClick(object sender, ItemClickEventArgs e)
        {
            Report report = (Report) e.Item.Tag;
            gridView1.SetFocusedRowCellValue("Report", report);
            DefaultReport defReport = (DefaultReport)gridView1.GetRow(gridView1.FocusedRowHandle);
            BrabeTroDao<DefaultReport>.UpdateAndFlush(defReport);
            defaultReportsChanged = true;
        }

        /// <summary>
        /// Both the column and its button editor are read-only with the text hidden, so this button
        /// is the only way to change a row's report. The popup opens at the screen position of the
        /// focused row's Report cell.
        /// </summary>
        private void buttonEditReport_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo info = 
                (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)gridView1.GetViewInfo();

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = info.GetGridCellInfo(gridView1.FocusedRowHandle, colReport.AbsoluteIndex);
            
            showReportPopup(gridDefaultReports.PointToScreen(cellInfo.Bounds.Location));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridView2_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // Saves the focused row, not e.Row, after each committed row edit.
            RevizeSequence seq = (RevizeSequence)gridView2.GetRow(gridView2.FocusedRowHandle);
            BrabeTroDao<RevizeSequence>.UpdateAndFlush(seq);
            sequencesChanged = true;
        }

        private void listBoxProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds enum names as strings, so the selected one is parsed back to the
            // enum.
            RevizeProperty property = (RevizeProperty) Enum.Parse(typeof (RevizeProperty),
                                                                  listBoxProperties.SelectedValue.ToString());

            memoEditValues.Lines = BrabeTroRepository.GetProperties(property);
        }

        private void btnSaveProperties_Click(object sender, EventArgs e)
        {
            RevizeProperty property = (RevizeProperty)Enum.Parse(typeof(RevizeProperty),
                                                                  listBoxProperties.SelectedValue.ToString());

            // Writes the memo's lines back for the selected property, and the session flush saves
            // them straight away, not at closing.
            BrabeTroRepository.SetProperties(property, memoEditValues.Lines);
            NHibernateHelper.Session.Flush();
        }
    }
}
