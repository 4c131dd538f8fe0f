/*
 * Keeps the DefaultReport records in memory, loaded once at construction through BrabeTroDao
 * FindAll. New defaults are saved and then appended, and a report is found by its DefaultReport
 * id. The list is not reloaded afterwards, so records changed elsewhere after construction are not
 * seen.
 */
using System.Collections;
using NHibernate.Criterion;

namespace PelneNo.Dao {
    public class ReportRepository {
        /// <summary>
        /// List of instances of DefaultReport
        /// </summary>
        private IList defaultReports = new ArrayList();

        public ReportRepository() {
            defaultReports = BrabeTroDao<DefaultReport>.FindAll("Text", true);
        }

        public void Add(DefaultReport defaultReport) {
            // The record is saved before it is added to the list, so a failed save leaves the list
            // unchanged.
            BrabeTroDao<DefaultReport>.Save(defaultReport);
            defaultReports.Add(defaultReport);
        }

        /// <summary>
        /// Linear scan that returns the Report of the first entry with a matching id; it returns
        /// null when no entry matches, or when the match has no Report.
        /// </summary>
        public Report GetDefault(string key) {
            Report retVal = null;
            foreach (DefaultReport def in defaultReports) {
                if (def.Id == key) {
                    retVal = def.Report;
                    break;
                }
            }
            return retVal;
        }

        public IList DefaultValues {
            // Returns the list itself, not a copy, so changes made by a caller also change what
            // GetDefault finds.
            get { return defaultReports; }
        }
    }
}
