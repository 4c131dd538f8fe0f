/*
 * Print model of an equipment item that also carries its measurements in a list, which starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace PelneNo.Dao.ReportObjects
{
    public class EquipmentPrintBrowsable : EquipmentPrint
    {
        public EquipmentPrintBrowsable(Equipment equip)
            : base(equip)
        {
            this.Measurements = new List<MeasurementPrint>();
        }

        public List<MeasurementPrint> Measurements { get; set; }

        public MeasurementPrint LastMeasurement 
        {
            get
            {
                // Null for an empty list; otherwise the last element in list order, which depends
                // on how callers filled the list.
                if (this.Measurements.Count <= 0)
                {
                    return null;
                }
                return this.Measurements[this.Measurements.Count - 1];
            }
        }
    }
}
