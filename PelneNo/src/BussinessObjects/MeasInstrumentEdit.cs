/*
 * Holds editable copies of a measuring instrument's four fields as untyped objects. Load copies
 * them in from the instrument, Save writes them back, and GetPropertyError checks input as the
 * user edits it, capping each field at 20 characters. Merging into an instrument is not supported
 * and throws.
 */
using System;
using PelneNo.Dao;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PelneNo.BussinessObjects {
    class MeasInstrumentEdit : BaseEdit<MeasuringInstrument> {

        #region Edit properties
        public object SerialNumber { get; set; }
        public object Type { get; set; }
        public object CalibrationNumber { get; set; }
        public object CalibrationExpiration { get; set; }

        #endregion

        public MeasInstrumentEdit(MeasuringInstrument ms) : base(ms) { }

        public override void Load(MeasuringInstrument ms) {
            Type = ms.Type;
            SerialNumber = ms.SerialNumber;
            CalibrationExpiration = ms.CalibrationExpiration;
            CalibrationNumber = ms.CalibrationNumber;
        }

        public override void Merge(MeasuringInstrument ms) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null edit value leaves the instrument's field unchanged, so a field cannot be cleared
        /// to null through Save. Any other value is stored as its ToString form.
        /// </summary>
        public override void Save(MeasuringInstrument ms) {
            if (Type != null) ms.Type = Type.ToString();
            if (SerialNumber != null) ms.SerialNumber = SerialNumber.ToString();
            if (CalibrationNumber != null) ms.CalibrationNumber = CalibrationNumber.ToString();
            if (CalibrationExpiration != null) ms.CalibrationExpiration = CalibrationExpiration.ToString();
        }

        public override void GetPropertyError(string propertyName, object value, ErrorInfo info) {
            // SerialNumber is checked only when IsMultiple is false. It must be present, must not
            // be an empty string, and can be at most 20 characters.
            if (!IsMultiple && propertyName == "SerialNumber") {
                Validator.NotEmpty(propertyName, value, info);
                Validator.StringNotEmpty(propertyName, value, info);
                Validator.MaxLength(propertyName, value, 20, info);
            }
            else if (!IsMultiple && propertyName == "CalibrationExpiration" ||
                propertyName == "CalibrationNumber" || propertyName == "Type") {

                Validator.MaxLength(propertyName, value, 20, info);
            }
        }
    }
}
