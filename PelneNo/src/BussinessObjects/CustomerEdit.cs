using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;
using Attachment = PelneNo.Dao.Attachment;

namespace PelneNo.BussinessObjects
{
    /// <summary>
    /// Edit wrapper for one or several customers, as PlaceEdit is for places. After Merge a field
    /// the customers disagree on is null, and Save leaves it as it is on each customer.
    /// </summary>
    public class CustomerEdit : BaseEdit<Customer>
    {
        /// <summary>
        /// The folder of the open file; a multiple save needs it to take over attachment changes.
        /// </summary>
        public String ownerDirectory = "";
        public object Id { get; set; }
        public object SortingKey { get; set; }
        public object Firm { get; set; }
        public object FirstName { get; set; }
        public object SecondName { get; set; }
        public object ICO { get; set; }
        public object DIC { get; set; }
        public object AddressStreet { get; set; }
        public object AddressCity { get; set; }
        public object AddressPostcode { get; set; }
        public object ContactTelephone { get; set; }
        public object ContactFax { get; set; }
        public object ContactEmail { get; set; }
        public object Note { get; set; }
        public IList UserValues { get; set; }
        public IList Attachments { get; set; }

        public CustomerEdit(Customer customer) : base(customer)
        {
        }

        public override void Load(Customer customer)
        {
            Id = customer.Id;
            SortingKey = customer.SortingKey;
            Firm = customer.Firm;
            FirstName = customer.FirstName;
            SecondName = customer.SecondName;
            ICO = customer.ICO;
            DIC = customer.DIC;
            AddressStreet = customer.Address.Street;
            AddressCity = customer.Address.City;
            AddressPostcode = customer.Address.Postcode;
            ContactTelephone = customer.Contact.Telephone;
            ContactFax = customer.Contact.Fax;
            ContactEmail = customer.Contact.Email;
            Note = customer.Note;
            UserValues = new ArrayList();
            foreach (UserValue value in customer.UserValues)
            {
                UserValues.Add(new UserValue(value.Name, value.Value));
            }
            Attachments = new ArrayList();
            foreach (Attachment att in customer.Attachments)
            {
                att.OwnerId = customer.Id;
                Attachments.Add(att);
            }
            count = 1;
        }

        public override void Merge(Customer customer)
        {
            count++;
            // Ids are unique, so a multiple edit never writes one.
            Id = null;
            SortingKey = same(SortingKey, customer.SortingKey);
            Firm = same(Firm, customer.Firm);
            FirstName = same(FirstName, customer.FirstName);
            SecondName = same(SecondName, customer.SecondName);
            ICO = same(ICO, customer.ICO);
            DIC = same(DIC, customer.DIC);
            AddressStreet = same(AddressStreet, customer.Address.Street);
            AddressCity = same(AddressCity, customer.Address.City);
            AddressPostcode = same(AddressPostcode, customer.Address.Postcode);
            ContactTelephone = same(ContactTelephone, customer.Contact.Telephone);
            ContactFax = same(ContactFax, customer.Contact.Fax);
            ContactEmail = same(ContactEmail, customer.Contact.Email);
            Note = same(Note, customer.Note);
            for (int n = 0; n < UserValues.Count; ++n)
            {
                ((UserValue)UserValues[n]).Merge((UserValue)customer.UserValues[n]);
            }
            foreach (Attachment att in customer.Attachments)
            {
                att.OwnerId = customer.Id;
                Attachments.Add(att);
            }
        }

        private static object same(object value, object other)
        {
            return value != null && value.Equals(other) ? value : null;
        }

        public override void Save(Customer customer)
        {
            if (Id != null) customer.Id = Id.ToString();
            if (SortingKey != null) customer.SortingKey = SortingKey.ToString();
            if (Firm != null) customer.Firm = Firm.ToString();
            if (FirstName != null) customer.FirstName = FirstName.ToString();
            if (SecondName != null) customer.SecondName = SecondName.ToString();
            if (ICO != null) customer.ICO = ICO.ToString();
            if (DIC != null) customer.DIC = DIC.ToString();
            if (AddressStreet != null) customer.Address.Street = AddressStreet.ToString();
            if (AddressCity != null) customer.Address.City = AddressCity.ToString();
            if (AddressPostcode != null) customer.Address.Postcode = AddressPostcode.ToString();
            if (ContactTelephone != null) customer.Contact.Telephone = ContactTelephone.ToString();
            if (ContactFax != null) customer.Contact.Fax = ContactFax.ToString();
            if (ContactEmail != null) customer.Contact.Email = ContactEmail.ToString();
            if (Note != null) customer.Note = Note.ToString();
            for (int n = 0; n < UserValues.Count; ++n)
            {
                ((UserValue)customer.UserValues[n]).Update((UserValue)UserValues[n], IsMultiple);
            }
            if (!IsMultiple)
            {
                customer.Attachments.Clear();
                foreach (Attachment att in Attachments)
                {
                    customer.Attachments.Add(att);
                }
                return;
            }
            if (ownerDirectory == "")
            {
                return;
            }
            // Several customers: edited files are matched by name and extension, new ones are
            // cloned onto each customer, and files no longer listed are removed.
            foreach (Attachment att in Attachments)
            {
                if (!att.IsEdited)
                {
                    continue;
                }
                Attachment own = find(customer.Attachments, att);
                if (own != null)
                {
                    own.FilePath = att.FilePath;
                    own.FileSize = att.FileSize;
                    own.ModifiedDate = att.ModifiedDate;
                }
                else
                {
                    customer.Attachments.Add(AttachmentDao.Clone(att));
                }
            }
            foreach (Attachment own in new ArrayList(customer.Attachments))
            {
                if (find(Attachments, own) == null)
                {
                    customer.Attachments.Remove(own);
                }
            }
        }

        private static Attachment find(IList attachments, Attachment att)
        {
            foreach (Attachment a in attachments)
            {
                if (a.FileName.Equals(att.FileName) && a.Extension.Equals(att.Extension))
                    return a;
            }
            return null;
        }

        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            // The Id is required only for a single customer; in a multiple edit it is null.
            if (!IsMultiple && propertyName == "Id")
            {
                Validator.NotEmpty(propertyName, value, info);
                Validator.StringNotEmpty(propertyName, value, info);
            }
            if (propertyName == "ICO" || propertyName == "DIC")
            {
                Validator.MaxLength(propertyName, value, 15, info);
            }
            else if (propertyName == "AddressPostcode")
            {
                Validator.MaxLength(propertyName, value, 7, info);
            }
            else if (propertyName == "Note")
            {
                Validator.MaxLength(propertyName, value, 4000, info);
            }
            else
            {
                Validator.MaxLength(propertyName, value, 50, info);
            }
        }

        public override Bitmap Icon
        {
            get { return IsMultiple ? Properties.Resources.iCustomerMultiple : Properties.Resources.iCustomer; }
        }

        public override string Text
        {
            get { return IsMultiple ? "" : String.Format("{0} - {1}", Id, Firm); }
        }
    }
}
