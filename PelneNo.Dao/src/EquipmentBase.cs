using System.Collections;
using System.Collections.Generic;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    /// <summary>
    /// What an equipment and an equipment template share: description, classification, ten user
    /// values, measured values with their limits, attachments and the report.
    /// </summary>
    public class EquipmentBase : IAttachments
    {
        protected int id;
        protected IList<UserValue> values;
        protected IList attachments;
        protected IDictionary<int, MeasuredValue> measuredValues;
        private IDictionary measuredValuesView;

        public EquipmentBase()
        {
            // Ten empty user-value slots, so callers can fill them by index.
            values = new List<UserValue>();
            for (int i = 0; i < 10; i++)
            {
                values.Add(new UserValue("", ""));
            }
            attachments = new List<object>();
            measuredValues = new Dictionary<int, MeasuredValue>();
            measuredValuesView = new DictionaryAdapter<int, MeasuredValue>(() => measuredValues);
        }

        #region Properties

        public virtual string Name { get; set; } = "";
        public virtual string SortingKey { get; set; } = "";
        public virtual string InvertoryNumber { get; set; }
        public virtual string SerialNumber { get; set; }
        public virtual short Year { get; set; }
        public virtual float CordLength { get; set; }
        public virtual byte RevisionInterval { get; set; }
        public virtual bool UseAsWizard { get; set; }
        public virtual string Group { get; set; }
        public virtual string ProtectionClass { get; set; }
        public virtual string Category { get; set; }
        public virtual string EquipmentClass { get; set; }
        public virtual string ConnectionMethod { get; set; }
        public virtual Report Report { get; set; }

        public virtual IList UserValues
        {
            get { return (IList)values; }
            set { values = (IList<UserValue>)value; }
        }

        public virtual IList Attachments
        {
            get { return attachments; }
            set { attachments = value; }
        }

        /// <summary>
        /// Measured values keyed by the order they were added in (0, 1, 2 ...).
        /// </summary>
        public virtual IDictionary MeasuredValues
        {
            get { return measuredValuesView; }
        }

        #endregion

        public virtual void AddValue(MeasuredValue value)
        {
            if (value == null)
                return;
            measuredValues.Add(measuredValues.Count, value);
        }
    }
}
