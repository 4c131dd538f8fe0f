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
    /// Edits the equipment numbering of the customer selected in the tree (format, start, current
    /// number, step). A customer without a sequence of its own numbers its equipment by the common
    /// one; an edit gives it its own, started from the common one's settings.
    /// </summary>
    public class SequencesEditControl : XtraUserControl, IPopupEditControl
    {
        private GridControl gridSequences;
        private GridView viewSequences;
        private IList sequences = new ArrayList();
        private bool changed;
        private bool isNew;

        public SequencesEditControl()
        {
            InitializeComponent();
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

        public void SetDataObject(object dataObject)
        {
            Customer customer = dataObject as Customer;
            RevizeSequenceRepository repository = RepositoryHelper.Repository.Sequences;
            RevizeSequence seq = repository.Get(RevizeSequenceType.Equipment, customer);
            isNew = seq == null;
            if (isNew)
            {
                RevizeSequence common = repository.Get(RevizeSequenceType.Equipment, null);
                seq = new RevizeSequence(RevizeSequenceType.Equipment, customer, common.FormatString, common.StartNumber, common.Increment);
            }
            sequences.Clear();
            sequences.Add(seq);
            gridSequences.RefreshDataSource();
        }

        public bool ObjectChanged
        {
            get { return changed; }
        }

        public bool OnOkClick()
        {
            viewSequences.CloseEditor();
            viewSequences.UpdateCurrentRow();
            RevizeSequence seq = (RevizeSequence)sequences[0];
            if (!isNew)
                BrabeTroDao<RevizeSequence>.UpdateAndFlush(seq);
            else if (changed)
            {
                RepositoryHelper.Repository.Sequences.Add(seq);
                NHibernateHelper.Session.Flush();
            }
            return true;
        }

        public bool OnStornoClick()
        {
            // An existing row is the cached sequence itself, so its stored state is read back.
            if (changed && !isNew)
                NHibernateHelper.Session.Refresh(sequences[0]);
            return true;
        }

        #endregion
    }
}
