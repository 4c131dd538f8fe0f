/*
 * Holds one measuring instrument's serial number, type, calibration number and expiration, and a
 * private flag, together with the creation and modification timestamps that IVersionedObject
 * requires.
 */
using System;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    public class MeasuringInstrument : IVersionedObject
    {
        /// <summary>
        /// No member shown assigns this, so a freshly constructed instance reports uid 0.
        /// </summary>
        protected int id;
        protected string serialNumber;
        protected string type;
        protected string calibrationNumber;
        protected string calibrationExpiration;
        protected bool isPrivate;
        protected DateTime createdDate;
        protected DateTime modifiedDate;

        public MeasuringInstrument()
        {
            // Both timestamps get the same instant at construction.
            createdDate = modifiedDate = DateTime.Now;
        }

        public virtual int uid { get { return id; } }
        public virtual string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
        public virtual string Type { get { return type; } set { type = value; } }
        public virtual string CalibrationNumber { get { return calibrationNumber; } set { calibrationNumber = value; } }
        public virtual string CalibrationExpiration { get { return calibrationExpiration; } set { calibrationExpiration = value; } }
        public virtual bool IsPrivate { get { return isPrivate; } set { isPrivate = value; } }
        /// <summary>
        /// For example, Type "Multimeter" and SerialNumber "A12" give "Multimeter (A12)"; a null
        /// part formats as empty text.
        /// </summary>
        public virtual string Text { get { string s = string.Format("{0} ({1})", Type, SerialNumber); return s; } }
        public override string ToString()
        {
            // A private instrument gets a trailing " *", as in "Multimeter (A12) *".
            return Text + (IsPrivate ? " *" : "");
        }

        #region IVersionedObject Members

        public virtual DateTime CreatedDate { get { return createdDate; } set { createdDate = value; } }
        public virtual DateTime ModifiedDate { get { return modifiedDate; } set { modifiedDate = value; } }

        #endregion
    }
}
