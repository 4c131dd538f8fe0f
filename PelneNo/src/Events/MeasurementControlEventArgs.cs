using System;
using System.Collections.Generic;
using PelneNo.Dao;

namespace PelneNo.Events
{
    /// <summary>
    /// Changed measurements keyed by row; a key of 0 stands for a newly added one.
    /// </summary>
    public class MeasurementControlEventArgs : EventArgs
    {
        private Dictionary<int, Measurement> measurements;
        private bool isNew;

        public MeasurementControlEventArgs(Dictionary<int, Measurement> measurements, bool isNew)
        {
            this.measurements = measurements;
            this.isNew = isNew;
        }

        public Dictionary<int, Measurement> ChangedMeasurements
        {
            get { return measurements; }
        }

        /// <summary>
        /// Throws KeyNotFoundException unless the dictionary has a 0 key, so read it only when
        /// IsNew is true.
        /// </summary>
        public Measurement NewMeasurement
        {
            get { return measurements[0]; }
        }

        public bool IsNew
        {
            get { return isNew; }
        }
    }
}
