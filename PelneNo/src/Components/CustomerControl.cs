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
    /// Detail editor of one or several customers: the edits go to one merged CustomerEdit and are
    /// written to every customer on OK.
    /// </summary>
    public class CustomerControl : DetailControl<Customer, Customer, CustomerEdit>
    {
        public CustomerControl()
            : base(global::PelneNo.Properties.Resources.iCustomer, 110F, DataSourceUpdateMode.OnValidation)
        {
            this.textEditId = addField("Id", "Číslo:", new TextEdit());
            addField("Firm", "Firma:", new TextEdit());
            addField("FirstName", "Jméno:", new TextEdit());
            addField("SecondName", "Příjmení:", new TextEdit());
            addField("ICO", "IČ:", new TextEdit());
            addField("DIC", "DIČ:", new TextEdit());
            addField("AddressStreet", "Ulice:", new TextEdit());
            addField("AddressCity", "Obec:", new TextEdit());
            addField("AddressPostcode", "PSČ:", new TextEdit());
            addField("ContactTelephone", "Telefon:", new TextEdit());
            addField("ContactFax", "Fax:", new TextEdit());
            addField("ContactEmail", "E-mail:", new TextEdit());
            addField("SortingKey", "Třídicí klíč:", new TextEdit());
            addField("Note", "Poznámka:", new MemoEdit()).Height = 60;
            this.userValuesControl1.Height = 200;
            addRow("Uživatelské údaje:", this.userValuesControl1);
            addRow("", AttachmentsButton());
            Compose(this.panelFields);
            this.Name = "CustomerControl";
            this.Size = new System.Drawing.Size(420, 520);
        }

        #region events
        public event CustomerUpdateEventHandler CustomerUpdate;
        public event CustomerSaveEventHandler CustomerSave;
        public event CustomerCancelEditEventHandler CustomerCancelEdit;

        protected virtual void OnChanged(CustomerControlEventArgs e)
        {
            // A new customer raises CustomerSave once and then counts as existing.
            if (isNew)
            {
                CustomerSave(this, e);
                isNew = false;
            }
            else
            {
                CustomerUpdate(this, e);
            }
        }

        protected override void RaiseChanged()
        {
            OnChanged(new CustomerControlEventArgs(objects, isNew));
        }

        protected override void RaiseCancelEdit()
        {
            CustomerCancelEdit(this, new CustomerControlEventArgs(objects, isNew));
        }
        #endregion

        protected override CustomerEdit CreateEdit(Customer first)
        {
            return new CustomerEdit(first);
        }

        protected override object EditId
        {
            get { return edit.Id; }
        }

        protected override Customer FindById(string id)
        {
            return CustomerDao.GetByIdText(id);
        }

        protected override IList EditAttachments
        {
            get { return edit.Attachments; }
            set { edit.Attachments = value; }
        }

        protected override void AttachmentsOpening(string directory)
        {
            edit.ownerDirectory = directory;
        }
    }
}
