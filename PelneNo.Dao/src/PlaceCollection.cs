/*
 * A BusinessCollection that implements ITypedList. Data binding sees Place properties for the list
 * itself, and the item properties of the bound type for a nested list or object reached through
 * listAccessors. The list name is always "Places".
 */
using System;
using System.ComponentModel;

namespace PelneNo.Dao
{
    public class PlaceCollection : BusinessCollection, ITypedList
    {

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return TypeDescriptor.GetProperties(typeof(Place));
            }

            if (listAccessors != null && listAccessors.Length > 0)
            {
                // Only the last accessor in the chain decides the result: an EquipmentCollection
                // gives Equipment properties, a PlaceCollection gives Place properties and a
                // Customer gives Customer properties.
                PropertyDescriptor propDesc = listAccessors[listAccessors.Length - 1];

                if (propDesc.PropertyType.Equals(typeof(EquipmentCollection)))
                {
                    return TypeDescriptor.GetProperties(typeof(Equipment));
                }
                if (propDesc.PropertyType.Equals(typeof(PlaceCollection)))
                {
                    return TypeDescriptor.GetProperties(typeof(Place));
                }
                if (propDesc.PropertyType.Equals(typeof(Customer)))
                {
                    return TypeDescriptor.GetProperties(typeof(Customer));
                }
            }

            return TypeDescriptor.GetProperties((Type)null);
        }

        /// <summary>
        /// The name is fixed and does not depend on the accessors passed in.
        /// </summary>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return "Places";
        }
    }
}
