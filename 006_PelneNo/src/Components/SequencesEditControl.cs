using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PelneNo.Dao;
using PelneNo.Interfaces;

namespace PelneNo.Components
{
    /// <summary>
    /// Edits the numbering sequences of the open file (format, start, current number, step), as
    /// the sequences tab of the settings does; OK writes the edited rows.
    /// </summary>
    public class SequencesEditControl : XtraUserControl, IPopupEditControl
    {
        private GridControl gridSequences;
        private GridView viewSequences;
        private IList sequences;
        private bool changed;

        public SequencesEditControl()
        {
            InitializeComponent();
            sequences = RepositoryHelper.Repository.Sequences.Values;
            gridSequences.DataSource = sequences;
        }

        private void InitializeComponent()
        {
            gridSequences = new GridControl();
            viewSequences = new GridView();
            gridSequences.Dock = DockStyle.Fill;
            gridSequences.MainView = viewSequences;
            gridSequences.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSequences });
            viewSequences.GridControl = gridSequences;
            viewSequences.OptionsView.ShowGroupPanel = false;
            viewSequences.Columns.AddRange(new GridColumn[] {
                column("Type", "Typ", false),
                column("Customer", "Zákazník", false),
                column("FormatString", "Formát", true),
                column("StartNumber", "Počáteční číslo", true),
                column("CurrentNumber", "Aktuální číslo", true),
                column("Increment", "Krok", true) });
            viewSequences.CellValueChanged += delegate { changed = true; };
            Controls.Add(gridSequences);
            Name = "SequencesEditControl";
            Size = new System.Drawing.Size(560, 220);
        }

        private static GridColumn column(string field, string caption, bool editable)
        {
            GridColumn col = new GridColumn();
            col.FieldName = field;
            col.Caption = caption;
            col.Visible = true;
            col.OptionsColumn.AllowEdit = editable;
            return col;
        }

        #region IPopupEditControl

        public object GetDataObject()
        {
            return sequences;
        }

        /// <summary>
        /// The selected object of the tree; the sequences shown are those of the whole file.
        /// </summary>
        public void SetDataObject(object dataObject)
        {
        }

        public bool ObjectChanged
        {
            get { return changed; }
        }

        public bool OnOkClick()
        {
            viewSequences.CloseEditor();
            viewSequences.UpdateCurrentRow();
            foreach (RevizeSequence seq in sequences)
            {
                BrabeTroDao<RevizeSequence>.UpdateAndFlush(seq);
            }
            return true;
        }

        public bool OnStornoClick()
        {
            // The rows are the cached sequences themselves, so their stored state is read back.
            if (changed)
            {
                foreach (RevizeSequence seq in sequences)
                    NHibernateHelper.Session.Refresh(seq);
            }
            return true;
        }

        #endregion
    }
}
