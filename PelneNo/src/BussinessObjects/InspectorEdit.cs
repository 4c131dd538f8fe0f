/*
 * Wraps an engineering inspector in an editable form: Load copies its name, license number and
 * contact details into object-typed properties, the editor changes them, and Save writes back only
 * those that are non-null, each through ToString. Merge throws, so this form cannot combine
 * several inspectors into one edit. GetPropertyError supplies the per-field checks the editor
 * shows.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;

namespace PelneNo.BussinessObjects
{
    class InspectorEdit : BaseEdit<EngineeringInspector>
    {
        public InspectorEdit(EngineeringInspector insp) : base(insp) { }

        /// <summary>
        /// Reads the contact fields through insp.Contact, so the inspector must have a non-null
        /// Contact or this throws.
        /// </summary>
        public override void Load(EngineeringInspector insp)
        {
            FirstName = insp.FirstName;
            SecondName = insp.SecondName;
            LicenseNumber = insp.LicenseNumber;
            ContactTelephone = insp.Contact.Telephone;
            ContactFax = insp.Contact.Fax;
            ContactEmail = insp.Contact.Email;
        }

        public override void Merge(EngineeringInspector insp)
        {
            throw new NotSupportedException("Merging inspectors is not supported.");
        }

        /// <summary>
        /// A property left null keeps the inspector's current value; anything else replaces it with
        /// its ToString text, so a non-string value is stored in its text form.
        /// </summary>
        public override void Save(EngineeringInspector insp)
        {
            if (FirstName != null)
            {
                insp.FirstName = FirstName.ToString();
            }
            if (SecondName != null)
            {
                insp.SecondName = SecondName.ToString();
            }
            if (LicenseNumber != null)
            {
                insp.LicenseNumber = LicenseNumber.ToString();
            }
            if (ContactTelephone != null)
            {
                insp.Contact.Telephone = ContactTelephone.ToString();
            }
            if (ContactFax != null)
            {
                insp.Contact.Fax = ContactFax.ToString();
            }
            if (ContactEmail != null)
            {
                insp.Contact.Email = ContactEmail.ToString();
            }
        }

        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            if (!IsMultiple && (propertyName == "FirstName") || (propertyName == "SecondName"))
            {
                Validator.MaxLength(propertyName, value, 50, info);
            }else if (!IsMultiple && (propertyName == "LicenseNumber"))
            {
                // A license number must be present, non-empty as a string and at most 20
                // characters; the three checks run in this order against the same ErrorInfo.
                Validator.NotEmpty(propertyName, value, info);
                Validator.StringNotEmpty(propertyName, value, info);
                Validator.MaxLength(propertyName, value, 20, info);
            }
        }

        #region Properties

        public object FirstName { get; set; }

        public object SecondName { get; set; }

        public object LicenseNumber { get; set; }

        public object ContactTelephone { get; set; }

        public object ContactFax { get; set; }

        public object ContactEmail { get; set; }

        #endregion
    }
}
