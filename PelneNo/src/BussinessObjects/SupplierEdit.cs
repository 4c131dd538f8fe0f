using System;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;

namespace PelneNo.BussinessObjects
{
    /// <summary>
    /// Bussiness object class for Supplier.
    /// </summary>
    public class SupplierEdit : BaseEdit<Supplier>
    {
        /// <summary>
        /// Gets or sets the firm.
        /// </summary>
        /// <value>The firm.</value>
        public object Firm
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the first.
        /// </summary>
        /// <value>The name of the first.</value>
        public object FirstName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the second.
        /// </summary>
        /// <value>The name of the second.</value>
        public object SecondName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ICO.
        /// </summary>
        /// <value>The ICO.</value>
        public object ICO
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DIC.
        /// </summary>
        /// <value>The DIC.</value>
        public object DIC
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the address street.
        /// </summary>
        /// <value>The address street.</value>
        public object AddressStreet
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the address city.
        /// </summary>
        /// <value>The address city.</value>
        public object AddressCity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the address postcode.
        /// </summary>
        /// <value>The address postcode.</value>
        public object AddressPostcode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contact telephone.
        /// </summary>
        /// <value>The contact telephone.</value>
        public object ContactTelephone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contact fax.
        /// </summary>
        /// <value>The contact fax.</value>
        public object ContactFax
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contact email.
        /// </summary>
        /// <value>The contact email.</value>
        public object ContactEmail
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelneNo.BussinessObjects.SupplierEdit"/> class.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        public SupplierEdit(Supplier supplier)
            : base(supplier)
        {
        }

        /// <summary>
        /// Loads the specified supplier into form.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        public override void Load(Supplier supplier)
        {
            // Address and Contact must be non-null on the supplier, or loading throws.
            Firm = supplier.Firm;
            FirstName = supplier.FirstName;
            SecondName = supplier.SecondName;
            ICO = supplier.ICO;
            DIC = supplier.DIC;
            AddressStreet = supplier.Address.Street;
            AddressCity = supplier.Address.City;
            AddressPostcode = supplier.Address.Postcode;
            ContactTelephone = supplier.Contact.Telephone;
            ContactFax = supplier.Contact.Fax;
            ContactEmail = supplier.Contact.Email;
        }

        /// <summary>
        /// Merging is not supported for suppliers.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        public override void Merge(Supplier supplier)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Saves form to specified supplier.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        public override void Save(Supplier supplier)
        {
            // Null fields are skipped, so a cleared editor leaves the stored value unchanged
            // instead of blanking it; any other value is stored as its ToString().
            if (Firm != null)
                supplier.Firm = Firm.ToString();
            if (FirstName != null)
                supplier.FirstName = FirstName.ToString();
            if (SecondName != null)
                supplier.SecondName = SecondName.ToString();
            if (ICO != null)
                supplier.ICO = ICO.ToString();
            if (DIC != null)
                supplier.DIC = DIC.ToString();
            if (AddressStreet != null)
                supplier.Address.Street = AddressStreet.ToString();
            if (AddressCity != null)
                supplier.Address.City = AddressCity.ToString();
            if (AddressPostcode != null)
                supplier.Address.Postcode = AddressPostcode.ToString();
            if (ContactTelephone != null)
                supplier.Contact.Telephone = ContactTelephone.ToString();
            if (ContactFax != null)
                supplier.Contact.Fax = ContactFax.ToString();
            if (ContactEmail != null)
                supplier.Contact.Email = ContactEmail.ToString();
        }

        /// <summary>
        /// Gets the property validation rules.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        /// <param name="info">The info.</param>
        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            // In multiple edit mode none of these rules apply, so blank or long values pass.
            if (!IsMultiple && propertyName == "ICO")
            {
                // ICO is the only required field; it must be non-null and a non-empty string of at
                // most 15 characters.
                Validator.NotEmpty(propertyName, value, info);
                Validator.StringNotEmpty(propertyName, value, info);
                Validator.MaxLength(propertyName, value, 15, info);
            }
            else if (!IsMultiple && propertyName == "DIC")
            {
                Validator.MaxLength(propertyName, value, 15, info);
            }
            else if (!IsMultiple && propertyName == "Firm" || (propertyName == "FirstName"
                || propertyName == "SecondName" || propertyName == "AddressStreet"
                || propertyName == "AddressCity" || propertyName == "AddressCountry"))
            {
                Validator.MaxLength(propertyName, value, 50, info);
            }
            else if (!IsMultiple && propertyName == "AddressPostcode")
            {
                Validator.MaxLength(propertyName, value, 7, info);
            }
        }
    }
}
