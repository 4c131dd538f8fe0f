/*
 * Describes one kind of measured value: a key, short and long names, a unit, the measured
 * variable, a display precision that defaults to 2, and an in-limits flag that defaults to true.
 * The four-argument constructor uses its key for both Key and ShortName. Key has no setter, so
 * after construction it changes only when GetKeyFromShortName copies the current ShortName into
 * it. SetPrecision and SetInLimits return the same instance so they can be chained after
 * construction.
 */
namespace PelneNo.Dao
{
    public class MeasuredValueType
    {
        protected MeasuredVariable measuredVariable;
        protected string key = "";
        protected string shortName = "";
        protected string longName = "";
        protected string unit = "";
        protected byte precision = 2;
        protected bool inLimits = true;

        public MeasuredValueType()
        {
        }

        /// <summary>
        /// The mUnit argument is stored as the MeasuredVariable, not as the Unit string.
        /// </summary>
        public MeasuredValueType(string key, string longName, string unit, MeasuredVariable mUnit)
        {
            this.shortName = key;
            this.longName = longName;
            this.key = key;
            this.unit = unit;
            this.measuredVariable = mUnit;
        }

        #region Properties

        public virtual string Key
        {
            get { return key; }
        }

        /// <summary>
        /// Changing ShortName does not change Key on its own; this call copies the current
        /// ShortName into key, so calling it after setting ShortName to "U" makes Key "U".
        /// </summary>
        public void GetKeyFromShortName()
        {
            this.key = shortName;
        }

        public virtual string ShortName
        {
            get { return shortName; }
            set { this.shortName = value; }
        }

        public virtual string LongName
        {
            get { return longName; }
            set { this.longName = value; }
        }

        public virtual MeasuredVariable MeasuredVariable
        {
            get { return measuredVariable; }
            set { measuredVariable = value; }
        }

        public virtual string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public virtual byte Precision
        {
            get { return precision; }
            set { this.precision = value; }
        }		
		
        public virtual bool InLimits
        {
            get { return inLimits; }
            set { this.inLimits = value; }
        }

        public virtual MeasuredValueType SetPrecision(byte precision)
        {
            this.precision = precision;
            return this;
        }

        public virtual MeasuredValueType SetInLimits(bool isIn)
        {
            inLimits = isIn;
            return this;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns LongName, which is an empty string after the parameterless constructor until a
        /// value is set.
        /// </summary>
        public override string ToString()
        {
            return LongName;
        }

        #endregion
    }
}
