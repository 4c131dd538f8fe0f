/*
 * Static queries and helpers for MeasuringInstrument records, using the current NHibernate
 * session. They copy an instrument's descriptive fields, list non-private instruments, look one up
 * by serial number and privacy flag, and count the measurements that use an instrument.
 * IsPrivateRecord builds on AssignedCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using log4net;

namespace PelneNo.Dao
{
    public class MeasuringInstrumentDao : BrabeTroDao<MeasuringInstrument>
    {
        /// <summary>
        /// Copies only SerialNumber, Type, CalibrationNumber and CalibrationExpiration; every other
        /// property keeps the value a new MeasuringInstrument starts with, including IsPrivate.
        /// </summary>
        public static MeasuringInstrument Clone(MeasuringInstrument instrument)
        {
            MeasuringInstrument newInstrument = new MeasuringInstrument();

            newInstrument.SerialNumber = instrument.SerialNumber;
            newInstrument.Type = instrument.Type;
            newInstrument.CalibrationNumber = instrument.CalibrationNumber;
            newInstrument.CalibrationExpiration = instrument.CalibrationExpiration;

            return newInstrument;
        }

        public static IList FindAllPublic()
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(MeasuringInstrument));
            crit.Add(Restrictions.Eq("IsPrivate", false));
            crit.AddOrder(Order.Asc("SerialNumber"));
            return (IList)crit.List<MeasuringInstrument>();
        }

        public static MeasuringInstrument FindBySerial(string serialNumber, bool isPrivate)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(MeasuringInstrument));
            crit.Add(Restrictions.Eq("SerialNumber", serialNumber));
            crit.Add(Restrictions.Eq("IsPrivate", isPrivate));
            // SetMaxResults(1) keeps UniqueResult from failing when several instruments share a
            // serial number; it returns one of them, or null if none match.
            return crit.SetMaxResults(1).UniqueResult<MeasuringInstrument>();
        }

        public static int AssignedCount(MeasuringInstrument instrument)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Measurement));
            // Joins each measurement's Instruments collection and keeps the measurements that
            // contain an instrument with this id, so the row count is the number of measurements
            // using it.
            crit.CreateCriteria("Instruments").Add(Restrictions.IdEq(instrument.uid));
            object result = crit.SetProjection(Projections.RowCount()).UniqueResult();
            return Convert.ToInt32(result);
        }

        public static bool IsPrivateRecord(MeasuringInstrument instrument)
        {
            // True when zero or one measurement uses the instrument.
            return AssignedCount(instrument) <= 1;
        }
    }
}
