/*
 * Wraps a business object of type T in a dictionary of named values that editors read and write,
 * and records which names were changed. A derived class fills the values through Load, may combine
 * further objects through Merge, and writes them back through Save. Every write goes through
 * SetValue, which sets the per-name changed flag that IsValueChanged reads. Validator holds the
 * field checks, which write their finding into an ErrorInfo and leave it untouched when the value
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PelneNo.BussinessObjects
{
    /// <summary>
    /// Wrapper class for separation of presentationA-Model objects from BussinessObjects
    /// </summary>
    public abstract class BaseEdit<T>
    {
        #region Members

        protected bool isNew;
        /// <summary>
        /// Changes how SetValue treats an incoming value; it starts false here, and only a derived
        /// class can turn it on.
        /// </summary>
        protected bool isMultiple;
        /// <summary>
        /// The changed flag for each property, as set by the most recent SetValue call for that
        /// name.
        /// </summary>
        protected Dictionary<String, bool> changes;
        /// <summary>
        /// The current value of each property, keyed by property name.
        /// </summary>
        protected Dictionary<String, object> values;
        protected Hashtable values2;
        /// <summary>
        /// How many objects Load and Merge have put into this edit.
        /// </summary>
        protected int count;

        #endregion

        #region Constructor

        protected BaseEdit()
        {
            isMultiple = false;
            changes = new Dictionary<String, bool>();
            values = new Dictionary<string, object>();
        }

        /// <summary>
        /// Load is called after the protected constructor has created the dictionaries. Because it
        /// is a virtual call made from a constructor, the derived override runs before the derived
        /// constructor's own body.
        /// </summary>
        public BaseEdit(T rpObject) : this()
        {
            Load(rpObject);
        }

        #endregion


        #region Getters and Setters

        public abstract void Load(T rpObject);
        public abstract void Merge(T rpObject);
        public abstract void Save(T rpObject);
        public abstract void GetPropertyError(string propertyName, object value, ErrorInfo info);

        public virtual Bitmap Icon
        {
            get { return null; }
        }

        public virtual string Text
        {
            get { return ""; }
        }

        /// <summary>
        /// Reads count rather than the isMultiple field. It is true only once two or more objects
        /// have been counted.
        /// </summary>
        public bool IsMultiple
        {
            get { return count > 1; }
        }

        public int Count
        {
            get { return count; }
        }


        /// <summary>
        /// Reading a name that has never been set throws KeyNotFoundException, because values is a
        /// Dictionary.
        /// </summary>
        public object this[string index]
        {
            get
            {
                return values[index];
            }
            set
            {
                SetValue(index, value);
            }
        }

        #endregion



        public void ClearChanges()
        {
            changes.Clear();
        }

        public bool IsValueChanged(string propertyName)
        {
            return changes.ContainsKey(propertyName) && changes[propertyName];
        }

        public bool SetValue(string propertyName, object value)
        {
            // A new name always counts as changed. In multiple mode any non-null value counts as
            // changed, so a null leaves the shared value as it is. In single mode only a different
            // value counts. Example: values["City"] = "Brno" with isMultiple false, then
            // SetValue("City", "Brno") gives false and the stored value stays.
            bool isChanged = !values.ContainsKey(propertyName) || (isMultiple && value != null || !isMultiple && !object.Equals(value, values[propertyName]));
            if (isChanged)
                values[propertyName] = value;
            // The flag is overwritten on every call. Writing the same value again after a real
            // change resets the flag to false.
            return changes[propertyName] = isChanged;
        }

        #region Common validation methods

        /// <summary>
        /// Uses the string check, so a null or non-string value passes and only "" is flagged. The
        /// property must already be in values, or the indexer throws.
        /// </summary>
        public void Validate_NotEmpty(string propertyName, ErrorInfo info)
        {
            Validator.StringNotEmpty(propertyName, this[propertyName], info);
        }

        public void Validate_Length(string propertyName, int maxLength, ErrorInfo info)
        {
            Validator.MaxLength(propertyName, this[propertyName], maxLength, info);
        }

        #endregion
    }

    /// <summary>
    /// Field checks shared by the edit wrappers; each writes its finding into info.
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// Unlike StringNotEmpty, this check flags null as critical and lets an empty string pass.
        /// </summary>
        public static void NotEmpty(string propertyName, object value, ErrorInfo info)
        {
            if (value == null)
            {
                info.ErrorText = string.Format("The '{0}' field cannot be empty", propertyName);
                info.ErrorType = ErrorType.Critical;
            }
        }

        /// <summary>
        /// A null value passes; only an empty string is flagged as critical. (A non-string value,
        /// such as a revision interval bound as a number, passes too: the cast it had threw out of
        /// the binding under Mono.)
        /// </summary>
        public static void StringNotEmpty(string propertyName, object value, ErrorInfo info)
        {
            if ("".Equals(value))
            {
                info.ErrorText = string.Format("The '{0}' field cannot be empty", propertyName);
                info.ErrorType = ErrorType.Critical;
            }
        }

        public static void MaxLength(string propertyName, object value, int maxLength, ErrorInfo info)
        {
            // A null value passes. Any other value is measured through ToString. Example: with
            // maxLength 5, "abcdef" has 6 characters and gets a warning, while "abcde" passes.
            if (value != null && value.ToString().Length > maxLength)
            {
                info.ErrorText = string.Format("Maximum length of field '{0}' is {1} characters", propertyName, maxLength);
                info.ErrorType = ErrorType.Warning;
            }
        }
    }
}
