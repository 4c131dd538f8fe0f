/*
 * Gives data binding the column schema for a list of equipment. GetItemProperties returns
 * Equipment's properties at the top level, and Measurement's or Place's properties when the
 * binding client drills into a child property of that type.
 */
using System;
using System.ComponentModel;

namespace PelneNo.Dao
{
    public class EquipmentCollection : BusinessCollection, 
ITypedList
    {
        #region ITypedList Members

        public PropertyDescriptorCollection 
GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return 
TypeDescriptor.GetProperties(typeof(Equipment));
            }

            if (listAccessors != null && listAccessors.Length > 0)
            {
                // Only the last accessor in the chain decides the schema. For example, Equipment →
                // Measurement yields Measurement's properties, and any other final type falls
                // through to the lookup on a null type.
                PropertyDescriptor pd = 
listAccessors[listAccessors.Length - 1];
                if (pd.PropertyType.Equals(typeof(Measurement)))
                    return 
TypeDescriptor.GetProperties(typeof(Measurement));
                if (pd.PropertyType.Equals(typeof(Place)))
                    return 
TypeDescriptor.GetProperties(typeof(Place));
            }

            return TypeDescriptor.GetProperties((Type)null);
        }

        public string GetListName(PropertyDescriptor[] 
listAccessors)
        {
            // The list name is constant whatever accessors are passed.
            return "Equipments";
        }

        #endregion
    }
}
