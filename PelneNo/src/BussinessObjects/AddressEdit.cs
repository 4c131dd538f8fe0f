/*
 * Holds an editable copy of an Address's street, city, postcode and country. It sends each field's
 * validation to the parent with an "Address." prefix, and it reports no object-level errors of its
 * own.
 */
using PelneNo.Dao;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PelneNo.BussinessObjects
{
    public class AddressEdit : Address, IDXDataErrorInfo
    {
        private IDXDataErrorInfo parent;

        public AddressEdit(Address address, IDXDataErrorInfo parent) 
        {
            this.parent = parent;

            this.Street = address.Street;
            this.City = address.City;
            this.Postcode = address.Postcode;
            this.Country = address.Country;
        }
    
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // The prefix lets the parent check address fields under dotted names, such as
            // Address.City, next to its own properties.
            parent.GetPropertyError("Address." + propertyName, info);
        }
    }
}
