using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PelneNo.BussinessObjects
{
    /// <summary>
    /// Wrapper class for separation of presentationA-Model objects from BussinessObjects
    /// </summary>
    public abstract class BrabeTroEdit<T>
    {
        #region Members

        /// <summary>
        /// Set only from derived code; nothing shown here reads or writes it.
        /// </summary>
        protected bool isNew;
        protected bool isMultiple;
        protected Dictionary<String, bool> changes;
        protected Dictionary<String, object> values;
        protected Hashtable values2;

        #endregion

        #region Constructor

        /// <summary>
        /// Load runs from this constructor, before any derived constructor body, so derived fields
        /// set there are not yet assigned when Load fills the values.
        /// </summary>
        public BrabeTroEdit(T rpObject)
        {
            isMultiple = false;
            changes = new Dictionary<String, bool>();
            values = new Dictionary<string, object>();
            Load(rpObject);
        }

        #endregion


        #region Getters and Setters

        public abstract void Load(T rpObject);


        /// <summary>
        /// Reading a name that was never set throws KeyNotFoundException. Writing goes through
        /// SetValue so the change flag stays in step.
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



        /// <summary>
        /// Keeps the stored values and forgets only the change flags, so every field reads as
        /// unchanged until it is set again.
        /// </summary>
        public void ClearChanges()
        {
            changes.Clear();
        }

        public bool IsValueChanged(string propertyName)
        {
            return changes.ContainsKey(propertyName) && changes[propertyName];
        }

        /// <summary>
        /// A value counts as changed when the name is new or differs from the stored one. In
        /// multiple mode any non-null value counts, so one field can be applied across several
        /// objects. The flag is overwritten on every call, so an unchanged set clears an earlier
        /// true flag.
        /// </summary>
        public bool SetValue(string propertyName, object value)
        {
            bool isChanged = !values.ContainsKey(propertyName) || (isMultiple && value != null || !isMultiple && value != values[propertyName]);
            if (isChanged)
                values[propertyName] = value;
            return changes[propertyName] = isChanged;
        }

        #region Common validation methods

        /// <summary>
        /// A null value passes; only an empty string is flagged as critical. A non-string value
        /// throws on the cast.
        /// </summary>
        public void Validate_NotEmpty(string propertyName, ErrorInfo info)
        {
            if (this[propertyName] != null && (string)this[propertyName] == "")
            {
                info.ErrorText = string.Format("The '{0}' field cannot be empty", propertyName);
                info.ErrorType = ErrorType.Critical;
            }
        }

        /// <summary>
        /// Measures ToString(), so with maxLength 10 the number 12345678901 is flagged. Too long is
        /// only a warning.
        /// </summary>
        public void Validate_Length(string propertyName, int maxLength, ErrorInfo info)
        {
            if (this[propertyName] != null && this[propertyName].ToString().Length > maxLength)
            {
                info.ErrorText = string.Format("Maximum length of field '{0}' is {1} characters", propertyName, maxLength);
                info.ErrorType = ErrorType.Warning;
            }
        }

        #endregion
    }
}
