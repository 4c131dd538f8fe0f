/*
 * Keeps an in-memory list of public instruments, loaded once at construction. Changes are written
 * through MeasuringInstrumentDao and then mirrored in the list. Indexes given to Update and
 * GetByIndex are positions in that list, which Values exposes directly.
 */
using System.Collections.Generic;
using System.Collections;

namespace PelneNo.Dao
{
    public class MeasuringInstrumentRepository
    {
        protected IList instruments;

        public MeasuringInstrumentRepository()
        {
            this.instruments = MeasuringInstrumentDao.FindAllPublic();
        }

        public void Add(MeasuringInstrument instrument)
        {
            MeasuringInstrumentDao.Save(instrument);
            // Appended only after saving, so the list is left unchanged if Save throws.
            this.instruments.Add(instrument);
        }

        public void Update(int index, MeasuringInstrument instrument)
        {
            MeasuringInstrumentDao.Update(instrument);
            this.instruments[index] = instrument;
        }

        public MeasuringInstrument GetByIndex(int index)
        {
            return (MeasuringInstrument)instruments[index];
        }

        public MeasuringInstrument GetByName(string serialNumber, string calibration)
        {
            // Linear search that returns the first instrument matching both the serial number and
            // the calibration number, or null.
            for (int i = 0; i < instruments.Count; i++)
            {
                MeasuringInstrument instrument = (MeasuringInstrument)instruments[i];
                if (instrument.SerialNumber == serialNumber
                    && instrument.CalibrationNumber == calibration)
                {
                    return instrument;
                }
            }
            return null;
        }

        public IList Values
        {
            get
            {
                // Returns the live list, so changes made through it change the repository's
                // contents.
                return this.instruments;
            }
        }
    }
}
