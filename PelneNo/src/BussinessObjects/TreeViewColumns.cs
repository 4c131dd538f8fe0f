/*
 * Maps up to two display columns each for customers and equipment to properties found by
 * reflection, and keeps them in static two-slot arrays. The Load methods turn column names into
 * PropertyInfo slots and fall back to Id when slot 0 ends up null. The Get methods then read the
 * slot's property from a given object. They return an empty string when the object is null or the
 * slot is unset, including before any Load call.
 */
using System;
using System.Reflection;
using PelneNo.Dao;

namespace PelneNo.BussinessObjects
{
    public static class TreeViewColumns
    {
        #region private members
        /// <summary>
        /// Slot i holds the property for column i, the index later passed to GetCustomerValue. It
        /// is shared across all callers.
        /// </summary>
        private static PropertyInfo[] customerProperties = new PropertyInfo[2];
        private static PropertyInfo[] equipmentProperties = new PropertyInfo[2];
        #endregion

        /// <summary>
        /// Takes property names by position. Empty or "None" entries clear that slot.
        /// More than two names overflow the two-slot array. A name with no matching property stores
        /// null.
        /// </summary>
        public static void LoadCustomerColumns(string[] customerCols) {
            for (int i = 0; i < customerCols.Length; i++) {
                if (customerCols[i] != "" && customerCols[i].Trim() != "None") {
                    customerProperties[i] = typeof(Customer).GetProperty(customerCols[i].Trim());
                } else {
                    customerProperties[i] = null;
                }
            }
            // Column 0 falls back to Id when its name was empty, None or unknown, so it is never
            // left blank. Slot 1 has no fallback. Slots beyond the input's length keep their
            // earlier value: loading one name leaves slot 1 as it was.
            if (customerProperties[0] == null) {
                customerProperties[0] = typeof(Customer).GetProperty("Id");
            }
        }

        /// <summary>
        /// Applies the same slot rules as LoadCustomerColumns, but looks up Equipment's properties.
        /// </summary>
        public static void LoadEquipmentColumns(string[] equipmentCols) {
            for (int i = 0; i < equipmentCols.Length; i++) {
                if (equipmentCols[i] != "" && equipmentCols[i].Trim() != "None") {
                    equipmentProperties[i] = typeof(Equipment).GetProperty(equipmentCols[i].Trim());
                } else {
                    equipmentProperties[i] = null;
                }
            }
            if (equipmentProperties[0] == null) {
                equipmentProperties[0] = typeof(Equipment).GetProperty("Id");
            }
        }

        /// <summary>
        /// col indexes the two-slot array, so only 0 and 1 are valid. The result is the property
        /// value boxed as object.
        /// </summary>
        public static object GetCustomerValue(Customer cust, int col) {
            if (cust != null && customerProperties[col] != null) {
                return customerProperties[col].GetValue(cust, null);
            } 
            return "";
        }

        public static object GetEquipmentValue(Equipment equip, int col) {
            if (equip != null && equipmentProperties[col] != null) {
                return equipmentProperties[col].GetValue(equip, null);
            }
            return "";
        }
    }
}
