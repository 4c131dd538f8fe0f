using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;

namespace PelneNo.Components
{
    /// <summary>
    /// Detail editor of one or several equipment items, as EquipmentTemplateControl is for
    /// templates: the edits go to one merged EquipmentEdit and are written to every item on OK.
    /// </summary>
    public class EquipmentControl : DetailControl<Equipment, EquipmentBase, EquipmentEdit>
    {
        private LookUpEdit lookUpReport;
        private MeasuredValuesControl measuredValuesControl1;
        private readonly List<ComboBoxEdit> propertyCombos = new List<ComboBoxEdit>();

        public EquipmentControl()
            : base(global::PelneNo.Properties.Resources.iEquipmentOk, 120F, DataSourceUpdateMode.OnPropertyChanged)
        {
            this.textEditId = addField("Id", "Ev. číslo:", new TextEdit());
            addField("Name", "Název:", new TextEdit());
            addField("SerialNumber", "Výrobní číslo:", new TextEdit());
            addField("InvertoryNumber", "Inventární číslo:", new TextEdit());
            addField("Year", "Rok výroby:", new TextEdit());
            propertyCombos.Add(addField("Category", "Kategorie:", new ComboBoxEdit()));
            propertyCombos.Add(addField("EquipmentClass", "Třída:", new ComboBoxEdit()));
            propertyCombos.Add(addField("ProtectionClass", "Vnější vlivy:", new ComboBoxEdit()));
            propertyCombos.Add(addField("Group", "Skupina:", new ComboBoxEdit()));
            propertyCombos.Add(addField("ConnectionMethod", "Způsob připojení:", new ComboBoxEdit()));
            addField("CordLength", "Délka přívodu:", new TextEdit());
            addField("RevisionInterval", "Lhůta revize:", new TextEdit());
            addField("SortingKey", "Třídicí klíč:", new TextEdit());
            addField("TakenIntoEvidence", "V evidenci od:", new DateEdit());
            this.lookUpReport = addField("Report", "Formulář:", new LookUpEdit());
            this.lookUpReport.Properties.ValueMember = "uid";
            this.lookUpReport.Properties.DisplayMember = "Text";
            CheckEdit checkArchive = addField("Archive", "Archivováno:", new CheckEdit());
            // Archive holds 2 for archived, 1 for not and 0 when merged items differ.
            checkArchive.Properties.ValueChecked = 2;
            checkArchive.Properties.ValueUnchecked = 1;
            checkArchive.Properties.ValueGrayed = 0;
            checkArchive.EditValueChanged += new EventHandler(this.edit_Changed);
            addField("Note", "Poznámka:", new MemoEdit()).Height = 60;
            foreach (ComboBoxEdit combo in propertyCombos)
                combo.EditValueChanged += new EventHandler(this.edit_Changed);
            this.lookUpReport.EditValueChanged += new EventHandler(this.edit_Changed);

            this.measuredValuesControl1 = new MeasuredValuesControl();
            this.measuredValuesControl1.Dock = DockStyle.Fill;
            this.measuredValuesControl1.ValuesChanged += new EventHandler(this.edit_Changed);

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add("Základní údaje");
            tabs.TabPages.Add("Uživatelské údaje");
            tabs.TabPages.Add("Měřené veličiny");
            tabs.TabPages[0].Controls.Add(this.panelFields);
            tabs.TabPages[1].Controls.Add(this.userValuesControl1);
            tabs.TabPages[2].Controls.Add(this.measuredValuesControl1);
            Compose(tabs, AttachmentsButton());
            this.Name = "EquipmentControl";
            this.Size = new System.Drawing.Size(440, 560);
        }

        #region events
        public event EquipmentUpdateEventHandler EquipmentUpdate;
        public event EquipmentSaveEventHandler EquipmentSave;
        public event EquipmentCancelEditEventHandler EquipmentCancelEdit;

        protected virtual void OnChanged(EquipmentControlEventArgs e)
        {
            // A new item raises EquipmentSave once and then counts as existing.
            if (isNew)
            {
                EquipmentSave(this, e);
                isNew = false;
            }
            else
            {
                EquipmentUpdate(this, e);
            }
        }

        protected override void RaiseChanged()
        {
            OnChanged(new EquipmentControlEventArgs(objects, isNew));
        }

        protected override void RaiseCancelEdit()
        {
            EquipmentCancelEdit(this, new EquipmentControlEventArgs(objects, isNew));
        }
        #endregion

        protected override EquipmentEdit CreateEdit(Equipment first)
        {
            return new EquipmentEdit(first);
        }

        // The Equipment overloads write the Id, note, status, dates, archive flag and attachments too.
        protected override void Merge(Equipment equip) { edit.Merge(equip); }
        protected override void Save(Equipment equip) { edit.Save(equip); }

        protected override void LoadParts()
        {
            string[][] lists = new string[][] {
                RepositoryHelper.Repository.Categories, RepositoryHelper.Repository.EquipmentClasses,
                RepositoryHelper.Repository.ProtectionClasses, RepositoryHelper.Repository.Groups,
                RepositoryHelper.Repository.ConnectionMethods };
            for (int i = 0; i < propertyCombos.Count; i++)
            {
                propertyCombos[i].Properties.Items.Clear();
                propertyCombos[i].Properties.Items.AddRange(lists[i]);
            }
            lookUpReport.Properties.DataSource = ReportDao.FindAllPublic();
            measuredValuesControl1.SetDataObject(edit.MeasuredValues);
        }

        protected override void SaveParts()
        {
            edit.MeasuredValues = (IList)measuredValuesControl1.GetDataObject();
        }

        protected override object EditId
        {
            get { return edit.Id; }
        }

        protected override Equipment FindById(string id)
        {
            return EquipmentDao.GetByIdText(id);
        }

        protected override IList EditAttachments
        {
            get { return edit.Attachments; }
            set { edit.Attachments = value; }
        }
    }
}
