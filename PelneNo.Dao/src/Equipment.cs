using System;
using System.Collections;
using System.Collections.Generic;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    /// <summary>
    /// An appliance in a place: its measurements, the history of its locations and the revision
    /// dates worked out from them.
    /// </summary>
    public class Equipment : EquipmentBase, IVersionedObject, IAttachments
    {
        protected IList<PlaceHistory> locationHistory;
        protected DateTime takenIntoEvidence;
        protected DateTime createdDate;
        protected DateTime modifiedDate;

        public Equipment()
        {
            locationHistory = new List<PlaceHistory>();
            takenIntoEvidence = createdDate = modifiedDate = DateTime.Now;
        }

        public Equipment(string id) : this()
        {
            Id = id;
        }

        #region Properties

        public virtual int uid
        {
            get { return id; }
        }

        public virtual string Id { get; set; }
        public virtual Place Location { get; set; }
        public virtual EquipmentTemplate Template { get; set; }
        public virtual bool Status { get; set; }
        public virtual bool Archive { get; set; }
        public virtual bool Locked { get; set; }
        public virtual DateTime? Revision { get; set; }
        public virtual DateTime TakenIntoEvidence
        {
            get { return takenIntoEvidence; }
            set { takenIntoEvidence = value; }
        }
        public virtual DateTime? PlannedRevisionBegin { get; set; }
        public virtual DateTime? PlannedRevisionEnd { get; set; }
        public virtual string Note { get; set; }
        public virtual MeasurementCollection Measurements { get; set; } = new MeasurementCollection();

        /// <summary>
        /// Not stored: set by whoever shows the equipment, or by OnMeasurementChanged.
        /// </summary>
        public virtual bool HasMeasurements { get; set; }

        public virtual IList LocationHistory
        {
            get { return (IList)locationHistory; }
        }

        public virtual PlaceHistory LastLocation
        {
            get { return locationHistory.Count > 0 ? locationHistory[locationHistory.Count - 1] : null; }
        }

        /// <summary>
        /// The measurement with the latest date, or null.
        /// </summary>
        public virtual Measurement LastRevision
        {
            get
            {
                Measurement last = null;
                foreach (Measurement meas in Measurements)
                {
                    if (last == null || meas.Date >= last.Date)
                        last = meas;
                }
                return last;
            }
        }

        /// <summary>
        /// The last revision (or the day it was taken into evidence) plus the interval in months.
        /// </summary>
        public virtual DateTime NextRevision
        {
            get { return (Revision ?? TakenIntoEvidence).AddMonths(RevisionInterval); }
        }

        /// <summary>
        /// End of the overdue period: now for an expired revision, otherwise the next revision.
        /// </summary>
        public virtual DateTime RPEnd
        {
            get { return NextRevision < DateTime.Now ? DateTime.Now : NextRevision; }
        }

        #endregion

        public virtual void AddMeasurement(Measurement meas)
        {
            meas.Equipment = this;
            Measurements.Add(meas);
            OnMeasurementChanged();
        }

        public virtual void RemoveMeasurement(Measurement meas)
        {
            Measurements.Remove(meas);
            OnMeasurementChanged();
        }

        /// <summary>
        /// Sorts the measurements by date and takes the revision date and status from the last one.
        /// </summary>
        public virtual void OnMeasurementChanged()
        {
            Measurement.Sort(Measurements);
            HasMeasurements = Measurements.Count > 0;
            Measurement last = LastRevision;
            if (last != null)
            {
                Revision = last.Date;
                Status = last.Status;
            }
        }

        public override string ToString()
        {
            return Id;
        }

        public virtual DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        public virtual DateTime ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }
    }
}
