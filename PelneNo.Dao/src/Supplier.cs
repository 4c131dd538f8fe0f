using System;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    /// <summary>
    /// Supplier = the firm that carried out the measurement.
    /// </summary>
    public class Supplier : IVersionedObject
    {
        protected int id;
        protected Address address;
        protected Contact contact;
        protected DateTime createdDate;
        protected DateTime modifiedDate;

        public Supplier()
        {
            address = Address.Czech("", "", "");
            contact = new Contact("", "", "");
            createdDate = modifiedDate = DateTime.Now;
        }

        public virtual int uid
        {
            get { return id; }
        }

        public virtual string Firm { get; set; } = "";
        public virtual string FirstName { get; set; } = "";
        public virtual string SecondName { get; set; } = "";
        public virtual string ICO { get; set; }
        public virtual string DIC { get; set; }
        public virtual bool IsPrivate { get; set; }

        public virtual Address Address
        {
            get { return address; }
            set { address = value; }
        }

        public virtual Contact Contact
        {
            get { return contact; }
            set { contact = value; }
        }

        /// <summary>
        /// The firm, or the names when no firm is given.
        /// </summary>
        public virtual string Text
        {
            get
            {
                if (!string.IsNullOrEmpty(Firm)) return Firm;
                return string.Format("{0} {1}", FirstName, SecondName);
            }
        }

        public override string ToString()
        {
            return Text + (IsPrivate ? " *" : "");
        }

        public virtual DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        public virtual DateTime ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }
    }
}
