/*
 * Flattens a Measurement into a print object for reports. The constructor formats the date, wraps
 * the three check statuses in MeasurementStatusPrint and copies instruments and values into new
 * lists. It also builds ValuesAll, aligned to the supplied value types. Value1 to Value10 read
 * positions of Values through the indexer, which yields an empty MeasuredValue past the end.
 */
using System;
using System.Collections.Generic;

namespace PelneNo.Dao.ReportObjects
{
	public class MeasurementPrint
	{
		public MeasurementPrint(Measurement meas, System.Collections.IList valueTypes)
		{
			// ToShortDateString formats with the current culture.
			this.Date = meas.Date.ToShortDateString();
			this.InspectionStatus = new MeasurementStatusPrint(meas.InspectionStatus);
			this.InspectionNote = meas.InspectionNote;
			this.TestOperationStatus = new MeasurementStatusPrint(meas.TestOperationStatus);
			this.TestOperationNote = meas.TestOperationNote;
			this.MeasurementStatus = new MeasurementStatusPrint(meas.MeasurementStatus);
			this.MeasurementNote = meas.MeasurementNote;
			this.Status = meas.Status;
			this.ChangedByUser = meas.ChangedByUser;
			this.Note = meas.Note;
			this.Supplier = meas.Supplier;
			this.Inspector = meas.Inspector;
			this.Report = meas.Report;
			// New lists are filled item by item, so adding to or removing from these lists leaves
			// the measurement's own collections unchanged.
			this.Instruments = new List<MeasuringInstrument>();
			foreach (MeasuringInstrument mi in meas.Instruments)
			{
				this.Instruments.Add(mi);
			}
			this.Values = new List<MeasuredValue>();
			// Values keeps the enumeration order of meas.Values.Values, which is the order Value1
			// to Value10 index.
			foreach (MeasuredValue mv in meas.Values.Values)
			{
				Values.Add(mv);
			}

			this.ValuesAll = new List<MeasuredValue>();
			// ValuesAll holds exactly one entry per value type, in valueTypes order. Types with no
			// recorded value get a value built by MeasurementDao.CreateValue. For example, types
			// [A, B, C] with only B measured give [new A, measured B, new C].
			foreach (MeasuredValueType vt in valueTypes)
			{
				MeasuredValue val = meas.GetValue(vt.Key);
				if (val != null)
				{
					this.ValuesAll.Add(val);
				}
				else
				{
					// The placeholder is added only to this list, not to the measurement.
					ValuesAll.Add(MeasurementDao.CreateValue(vt.Key));
				}
			}
		}

		public string Date { get; set; }

		public MeasurementStatusPrint InspectionStatus { get; set; }

		public string InspectionNote { get; set; }

		public MeasurementStatusPrint TestOperationStatus { get; set; }

		public string TestOperationNote { get; set; }

		public MeasurementStatusPrint MeasurementStatus { get; set; }

		public string MeasurementNote { get; set; }

		public bool Status { get; set; }

		public bool ChangedByUser { get; set; }

		public string Note { get; set; }
		
		/// <summary>
		/// The position is taken from Values, not from the valueTypes order used by ValuesAll.
		/// </summary>
		public MeasuredValue Value1
		{
			get
			{
				return this[0];
			}
		}

		public MeasuredValue Value2
		{
			get
			{
				return this[1];
			}
		}

		public MeasuredValue Value3
		{
			get
			{
				return this[2];
			}
		}

		public MeasuredValue Value4
		{
			get
			{
				return this[3];
			}
		}

		public MeasuredValue Value5
		{
			get
			{
				return this[4];
			}
		}

		public MeasuredValue Value6
		{
			get
			{
				return this[5];
			}
		}

		public MeasuredValue Value7
		{
			get
			{
				return this[6];
			}
		}

		public MeasuredValue Value8
		{
			get
			{
				return this[7];
			}
		}

		public MeasuredValue Value9
		{
			get
			{
				return this[8];
			}
		}

		public MeasuredValue Value10
		{
			get
			{
				return this[9];
			}
		}

		public EquipmentPrint Equipment { get; set; }

		public List<MeasuringInstrument> Instruments { get; set; }

		public Supplier Supplier { get; set; }

		public EngineeringInspector Inspector { get; set; }

		public Report Report { get; set; }

		public List<MeasuredValue> Values { get; set; }

		public List<MeasuredValue> ValuesAll { get; set; }

		public MeasuredValue this[int index]
		{
			get
			{
				// A position past the end returns a new empty MeasuredValue, so report fields for
				// absent values bind to a blank object.
				if (index < this.Values.Count)
				{
					return this.Values[index];
				}

				return new MeasuredValue();
			}
		}
	}
}
