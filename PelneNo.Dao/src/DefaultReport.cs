/*
 * Holds a key, a display text and a Report reference, each with a settable property; the
 * parameterless constructor leaves both strings empty and the report null.
 */
namespace PelneNo.Dao
{
    public class DefaultReport
    {
        protected string id = "";
        protected string text = "";
        protected Report report;

        public DefaultReport()
        {
        }

        /// <summary>
        /// The key argument is stored as Id.
        /// </summary>
        public DefaultReport(string key, string text, Report report)
            : this()
        {
            this.id = key;
            this.text = text;
            this.report = report;
        }

        virtual public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        virtual public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        virtual public Report Report
        {
            get
            {
                return report;
            }
            set
            {
                this.report = value;
            }
        }
    }
}
