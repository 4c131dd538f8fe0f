/*
 * Static helpers for Measurement records: copying one measurement onto another, building a new
 * measurement from an equipment's template values, creating measured values by type key, deleting,
 * and querying through the current NHibernate session. Value types are resolved in the shared
 * MeasuredValuesRepository reached through RepositoryHelper.Repository. Cloning a value whose key
 * is not cached clones its type and saves it there, so copying can write to the database.
 * Instruments, inspector, supplier, report and attachments are shared by reference, while measured
 * values are cloned.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate;
using System.Collections;
using log4net;

namespace PelneNo.Dao {
	public class MeasurementDao : BrabeTroDao<Measurement> {

		/// <summary>
		/// The clone gets the source date through its constructor; everything else comes from Copy.
		/// </summary>
		public static Measurement Clone(Measurement meas, bool all) {
			Measurement clone = new Measurement(meas.Date);
			Copy(meas, clone, false);

			return clone;
		}

		/// <summary>
		/// Collections on the destination are replaced, not merged: instruments, values and
		/// attachments are cleared first. Null instruments are skipped. A null inspector, supplier
		/// or report in the source leaves the destination's current one in place.
		/// </summary>
		public static void Copy(Measurement srcObject, Measurement destObject, bool all) {

			destObject.Equipment = srcObject.Equipment;

			destObject.MeasurementStatus = srcObject.MeasurementStatus;
			destObject.MeasurementNote = srcObject.MeasurementNote;

			destObject.InspectionStatus = srcObject.InspectionStatus;
			destObject.InspectionNote = srcObject.InspectionNote;

			destObject.TestOperationStatus = srcObject.TestOperationStatus;
			destObject.TestOperationNote = srcObject.TestOperationNote;

			destObject.Status = srcObject.Status;
			destObject.Note = srcObject.Note;

			destObject.ChangedByUser = srcObject.ChangedByUser;

			// Měřicí přístroj
			destObject.Instruments.Clear();
			foreach (MeasuringInstrument instr in srcObject.Instruments) {
				if (instr != null) {
					destObject.Instruments.Add(instr);
				}
			}

			// Revizní technik
			if (srcObject.Inspector != null)
				destObject.Inspector = srcObject.Inspector;

			// Dodavatel
			if (srcObject.Supplier != null)
				destObject.Supplier = srcObject.Supplier;

			// Zpráva
			if (srcObject.Report != null)
				destObject.Report = srcObject.Report;

			// Naměřené hodnoty 
			destObject.Values.Clear();
			// Each value is cloned, so the two measurements do not share MeasuredValue objects.
			foreach (MeasuredValue val in srcObject.Values.Values) {
				destObject.AddValue(Clone(val));
			}

			// Přílohy
			destObject.Attachments.Clear();
			foreach (Attachment attach in srcObject.Attachments) {
				destObject.Attachments.Add(attach);
			}
		}

		public static MeasuredValue Clone(MeasuredValue mval) {
			MeasuredValue clone = new MeasuredValue();

			// The clone points at the cached type found by the value's key, not at the source
			// value's own type object.
			MeasuredValueType type = RepositoryHelper.Repository.MeasuredValues.GetValueTypeByKey(mval.Key);
			if (type == null) {
				type = Clone(mval.Type);
				RepositoryHelper.Repository.MeasuredValues.Add(type);
			}

			clone.Type = type;

			clone.Measured = mval.Measured;
			clone.Value = mval.Value;
			clone.SetLimits(mval.LowerLimit, mval.UpperLimit);
			clone.Prefix = mval.Prefix;

			return clone;
		}

		public static MeasuredValueType Clone(MeasuredValueType type) {
			// The cloned type shares the source's MeasuredVariable object. The repository's Add
			// then either reuses a cached variable with that key or saves this one.
			MeasuredValueType clone = new MeasuredValueType(type.Key, type.LongName, type.Unit, type.MeasuredVariable);

			clone.Precision = type.Precision;
			clone.InLimits = type.InLimits;

			return clone;
		}

		public static void Delete(Measurement removeMeas) {
			Equipment equipment = removeMeas.Equipment;
			// The measurement is detached and deleted only when the equipment lists at least one
			// measurement; otherwise nothing happens.
			if (equipment.Measurements.Count > 0) {
				equipment.RemoveMeasurement(removeMeas);
				BrabeTroDao<Measurement>.Delete(removeMeas);
			}
		}

		public static void DeleteQueryByEquipment(Equipment equipment) {
			// Each measurement's collections are emptied before its session delete. The
			// measurements stay in equipment.Measurements.
			foreach (Measurement meas in equipment.Measurements) {
				meas.Instruments.Clear();
				meas.Values.Clear();
				meas.Attachments.Clear();
				NHibernateHelper.Session.Delete(meas);
			}
		}

		public static Measurement Create(Equipment equip) {
			Measurement meas = new Measurement();

			// The report comes from the equipment, and so do the attachments marked CopyToChild.
			// Values are clones of the equipment's template values. UpdateStatus runs after values
			// and attachments are in place.
			meas.Equipment = equip;
			meas.Report = equip.Report;

			meas.Values.Clear();
			foreach (MeasuredValue val in equip.MeasuredValues.Values) {
				meas.AddValue(MeasurementDao.Clone(val));
			}

			meas.Attachments.Clear();
			foreach (Attachment attach in equip.Attachments) {
				if (attach.CopyToChild)
					meas.Attachments.Add(attach);
			}

			meas.UpdateStatus();

			return meas;
		}

		/// <summary>
		/// ParseValue throws ArgumentOutOfRangeException when the key is not a cached type. The
		/// value and limits start as null.
		/// </summary>
		public static MeasuredValue CreateValue(string key) {
			MeasuredValue val = new MeasuredValue();

			val.Type = ParseValue(key);
			val.SetValue(default(float?));
			val.SetLimits(default(float?));

			return val;
		}

		public static MeasuredValue CreateValue(string key, object textValue) {
			MeasuredValue val = CreateValue(key);
			// textValue must not be null, since ToString is called on it; the result becomes the
			// value text.
			val.ValueText = textValue.ToString();
			return val;
		}

		public static MeasuredValue CreateValue(string key, float? value, float? lowerLimit, float? upperLimit) {
			// value is a float?, so this call picks the float? overload rather than the object one
			// that would set ValueText.
			MeasuredValue val = CreateValue(key, value);
			val.LowerLimit = lowerLimit;
			val.UpperLimit = upperLimit;
			return val;
		}

		public static MeasuredValue CreateValue(string key, float? value) {
			MeasuredValue val = CreateValue(key);
			val.SetValue(value);

			return val;
		}

		public static MeasuredValueType ParseValue(string key) {
			MeasuredValueType type = RepositoryHelper.Repository.MeasuredValues.GetValueTypeByKey(key);
			if (type == null)
				throw new ArgumentOutOfRangeException("Value type not exists");
			return type;
		}

		public static IList GetAllMeasurements() {
			// The fetch join loads each measurement's equipment in the same query.
			String query = "from Measurement m inner join fetch m.Equipment e";
			return NHibernateHelper.Session.CreateQuery(query).List();
		}

		public static Measurement GetByEquipmentAndDate(Equipment equip, DateTime date) {
			ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Measurement));
			c.Add(Restrictions.Eq("Date", date));
			c.Add(Restrictions.Eq("Equipment", equip));
			// Returns a measurement matching both the exact date and the equipment, or null when
			// none does.
			return (Measurement)c.SetFirstResult(0).SetMaxResults(1).UniqueResult();
		}

		public static IList GetAllByEqupment(Equipment equip) {
			// The criteria result is copied into a new ArrayList before returning.
			ArrayList negativeMeas = new ArrayList();

			ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Measurement));
			negativeMeas.AddRange(c.Add(Restrictions.Eq("Equipment", equip)).List());
			
			return negativeMeas;
		}
	}
}
