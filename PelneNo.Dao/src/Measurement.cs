/*
 * Holds one measurement record: its date, the equipment, inspector, supplier and instruments, a
 * keyed set of measured values, and three separate status objects. UpdateStatus derives the
 * overall pass flag from the measured values plus the inspection and test-operation statuses.
 * OnStatusChange runs the same calculation only to flag a user change. Values are stored in a
 * dictionary keyed by insertion count and searched linearly by each value's Key.
 * MeasurementComparer orders records by Date for Sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    public class Measurement : IVersionedObject, IAttachments
    {
		public Measurement()
		{
			date = DateTime.Now;
			// values is built from a DictionaryAdapter given a delegate that returns valueMap, so
			// Values and valueMap start out tied to the same map.
			values = new DictionaryAdapter<int, MeasuredValue>(() => valueMap);
			attachments = new List<object>();
			instruments = new List<MeasuringInstrument>();
			inspectionStatus = new MeasurementStatus(0);
			testOperationStatus = new MeasurementStatus(0);
			// The measurement status starts at 1 while the other two start at 0; the
			// MeasurementStatus setter likewise refuses a status of 0.
			measurementStatus = new MeasurementStatus(1);
			createdDate = modifiedDate = DateTime.Now;
		}

		public Measurement(DateTime date) : this()
		{
			this.date = date;
		}

		#region Properties

			protected int _id;
			public virtual int uid
			{
				get
				{
					return _id;
				}
			}
			
			protected DateTime date;
			public virtual DateTime Date
			{
				get
				{
					return date;
				}
				set
				{
					date = value;
				}
			}

			protected Equipment equipment;
			public virtual Equipment Equipment
			{
				get
				{
					return equipment;
				}
				set
				{
					equipment = value;
				}
			}

			protected EngineeringInspector inspector;
			public virtual EngineeringInspector Inspector
			{
				get
				{
					return inspector;
				}
				set
				{
					inspector = value;
				}
			}

			protected Supplier supplier;
			public virtual Supplier Supplier
			{
				get
				{
					return supplier;
				}
				set
				{
					supplier = value;
				}
			}

			protected IList<MeasuringInstrument> instruments;
			public virtual IList<MeasuringInstrument> Instruments
			{
				get
				{
					return instruments;
				}
				set
				{
					instruments = value;
				}
			}

			protected Report report;
			public virtual Report Report
			{
				get
				{
					return report;
				}
				set
				{
					report = value;
				}
			}
			
			protected bool status;
			public virtual bool Status
			{
				get
				{
					return status;
				}
				set
				{
					status = value;
				}
			}

			protected bool changedByUser;
			public virtual bool ChangedByUser
			{
				get
				{
					return changedByUser;
				}
				set
				{
					changedByUser = value;
				}
			}
			
			protected string note;
			public virtual string Note
			{
				get
				{
					return note;
				}
				set
				{
					note = value;
				}
			}

			protected MeasurementStatus inspectionStatus;
			public virtual MeasurementStatus InspectionStatus
			{
				get
				{
					return inspectionStatus;
				}
				set
				{
					inspectionStatus = value;
				}
			}
			
			protected string inspectionNote;
			public virtual string InspectionNote
			{
				get
				{
					return inspectionNote;
				}
				set
				{
					inspectionNote = value;
				}
			}
			
			protected MeasurementStatus testOperationStatus;
			public virtual MeasurementStatus TestOperationStatus
			{
				get
				{
					return testOperationStatus;
				}
				set
				{
					testOperationStatus = value;
				}
			}
			
			protected string testOperationNote;
			public virtual string TestOperationNote
			{
				get
				{
					return testOperationNote;
				}
				set
				{
					testOperationNote = value;
				}
			}

			protected MeasurementStatus measurementStatus;
			public virtual MeasurementStatus MeasurementStatus
			{
				get
				{
					return measurementStatus;
				}
				set
				{
					measurementStatus = value;
					// The incoming object itself is mutated: a status of 0 is bumped to 1 before
					// it is kept.
					if (measurementStatus.Status == 0)
					{
						measurementStatus.Status = 1;
					}
				}
			}
			
			protected string measurementNote;
			public virtual string MeasurementNote
			{
				get
				{
					return measurementNote;
				}
				set
				{
					measurementNote = value;
				}
			}

			protected IDictionary<int, MeasuredValue> valueMap = new Dictionary<int, MeasuredValue>();
			protected IDictionary values;
			public virtual IDictionary Values
			{
				get
				{
					return values;
				}
				set
				{
					values = value;
				}
			}

			protected IList attachments;
			public virtual IList Attachments
			{
				get
				{
					return attachments;
				}
				set
				{
					attachments = value;
				}
			}

			/// <summary>
			/// Reading an unknown key returns null; assigning to an unknown key does nothing,
			/// because SetValue only replaces existing entries.
			/// </summary>
			public virtual MeasuredValue this[string key]
			{
				get
				{
					return GetValue(key);
				}
				set
				{
					SetValue(key, value);
				}
			}


		#endregion

		public override string ToString()
		{
			return date.ToShortDateString();
		}

		/// <summary>
		/// Returns the AND of every value's Status, and true for an empty list. Reading Status
		/// makes each value recompute its own limit check first.
		/// </summary>
		public static bool GetMeasurementStatus(IList values)
		{
			bool status = true;
			bool first = false;
			foreach (MeasuredValue mValue in values)
			{
				if (!first && mValue.Measured)
				first = true;
				
				status = status && mValue.Status;
			}

			return status;
		}

		#region Implementation of Status, InspectionStatus, TestOperationStatus, MeasurementStatus
	
		public virtual void UpdateStatus()
		{
			// The bool result becomes 1 for false or 2 for true, and a new status object with that
			// number replaces the old one.
			measurementStatus = new 
MeasurementStatus(Convert.ToInt32(GetMeasurementStatus(new 
ArrayList(this.Values.Values))) + 1);
			// Overall pass requires the measured values to pass, and also requires inspection and
			// test operation either to be OK or not yet done. For example, a failed inspection
			// that is Done makes the status false even when all values pass.
			status = MeasurementStatus.Ok;
			status &= InspectionStatus.Ok || 
!InspectionStatus.Done;
			status &= TestOperationStatus.Ok || 
!TestOperationStatus.Done;
		}

		/// <summary>
		/// Recomputes the same result as UpdateStatus but does not store it in status. It still
		/// replaces measurementStatus, and it marks ChangedByUser only when the new result differs
		/// from the stored Status.
		/// </summary>
		public virtual void OnStatusChange()
		{
			measurementStatus = new 
MeasurementStatus(Convert.ToInt32(GetMeasurementStatus(new 
ArrayList(this.Values.Values))) + 1);
			bool newStatus = MeasurementStatus.Ok;
			newStatus &= InspectionStatus.Ok || 
!InspectionStatus.Done;
			newStatus &= TestOperationStatus.Ok || 
!TestOperationStatus.Done;
			if (newStatus != Status)
				ChangedByUser = true;
		}

		#endregion

		public static void Sort(IList measurements)
		{
			// ArrayList.Adapter wraps the caller's list, so the list itself is sorted in place by
			// ascending Date.
			ArrayList.Adapter(measurements).Sort(new 
MeasurementComparer());
		}

		#region More functions

			public virtual void AddInstrument(MeasuringInstrument instrument)
			{
				// A null instrument is ignored rather than added.
				if (instrument == null) return;
				Instruments.Add(instrument);
			}
			
			public virtual void RemoveInstrument(MeasuringInstrument instrument)
			{
				Instruments.Remove(instrument);
			}

			public virtual void AddValue(MeasuredValue value)
			{
				if (value == null)
					return;
				// The key is the current count. Add throws if that key already
				// exists, which can happen after a RemoveValue.
				values.Add(values.Count, value);
			}

			public virtual MeasuredValue GetValue(string key)
			{
				// Linear scan; the first value whose Key matches is returned, or null if none
				// matches.
				foreach(DictionaryEntry de in values)
				{
					MeasuredValue value = de.Value as MeasuredValue;
					if (value.Key == key)
						return value;
				}
				return null;
			}

			public virtual void SetValue(string key, MeasuredValue value)
			{
				object rkey = null;
				// The scan runs to the end, so if several values share the key, the last one found
				// is replaced. Nothing is added when the key is absent.
				foreach(DictionaryEntry de in values)
				{
					MeasuredValue v = de.Value as MeasuredValue;
					if (v.Key == key)
						rkey = de.Key;
				}
				if (rkey != null)
					values[rkey] = value;
			}

			public virtual void RemoveValue(string key)
			{
				object rkey = null;
				// As in SetValue, only the last matching entry is removed; other values with the
				// same key stay.
				foreach(DictionaryEntry de in values)
				{
					MeasuredValue value = de.Value as MeasuredValue;
					if (value.Key == key)
						rkey = de.Key;
				}
				if (rkey != null)
					values.Remove(rkey);
			}

		#endregion

		#region Basic functions
		protected DateTime createdDate;
		public virtual DateTime CreatedDate
		{
			get { return createdDate; }
			set { createdDate = value; }
		}

		protected DateTime modifiedDate;
		public virtual DateTime ModifiedDate
		{
			get { return modifiedDate; }
			set { modifiedDate = value; }
		}
	
		#endregion

    }

	public class MeasurementComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			
			// Casts both arguments to Measurement and compares by Date only, so records with equal
			// dates compare as 0.
			return ((Measurement)x).Date.CompareTo(((Measurement)y).Date)
;
		}
	}
}
