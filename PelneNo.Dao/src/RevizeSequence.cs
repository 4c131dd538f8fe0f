/*
 * Generates sequential identifier strings. The constructor sets the start and step and calls
 * Reset, so CurrentNumber equals StartNumber. Each GetNextString advances by Increment before
 * formatting, so the first string uses StartNumber + Increment. GoBack undoes one step but never
 * goes below StartNumber. A non-positive Increment turns the sequence into a fixed string.
 */
namespace PelneNo.Dao
{
    /// <summary>
    /// RevizeSequence class - new ID creator.
    /// </summary>
    public class RevizeSequence
    {
        protected int id;

        #region Properties

        public virtual RevizeSequenceType Type
        {
            get;
            set;
        }

        public virtual Customer Customer
        {
            get;
            set;
        }

        public virtual string FormatString
        {
            get;
            set;
        }

        public virtual int StartNumber
        {
            get;
            set;
        }

        public virtual int CurrentNumber
        {
            get;
            set;
        }

        public virtual int Increment
        {
            get;
            set;
        }

        #endregion

        #region Public methods
        public RevizeSequence()
        {
        }

        public RevizeSequence(
            RevizeSequenceType type,
            object cust,
            string formatString,
            int startNumber,
            int increment)
        {
            Type = type;
            // An argument that is not a Customer leaves Customer null.
            if (cust != null)
                this.Customer = cust as Customer;
            FormatString = formatString;
            StartNumber = startNumber;
            Increment = increment;
            Reset();
        }

        public virtual string GetNextString()
        {
            // The number is advanced before formatting: start 100, step 1, format "R{0}" gives
            // "R101" first.
            if (Increment > 0)
            {
                CurrentNumber += Increment;
                return string.Format(FormatString, CurrentNumber);
            }
            else
            {
                // With Increment zero or less, FormatString is returned unformatted and
                // CurrentNumber stays unchanged.
                return FormatString;
            }
        }

        public virtual void GoBack()
        {
            CurrentNumber -= Increment;
            // Start 100, step 1: GoBack from 101 gives 100, and a second GoBack would give 99, so
            // it resets to 100 instead.
            if (CurrentNumber < StartNumber)
            {
                Reset();
            }
        }

        public virtual void Reset()
        {
            CurrentNumber = StartNumber;
        }
        #endregion
    }
}
