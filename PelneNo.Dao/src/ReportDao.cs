using System;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;

namespace PelneNo.Dao
{
    /// <summary>
    /// Report layouts. A report is assigned to the measurements printed with it and referenced by
    /// the equipment, templates and default reports that will print with it.
    /// </summary>
    public class ReportDao : BrabeTroDao<Report>
    {
        private static readonly Type[] referencing = { typeof(Equipment), typeof(EquipmentTemplate), typeof(DefaultReport) };

        public static IList FindAllPublic()
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Report));
            crit.Add(Restrictions.Eq("IsPrivate", false));
            crit.AddOrder(Order.Asc("Name"));
            return crit.List();
        }

        public static Report FindByName(string name, bool isPrivate)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Report));
            crit.Add(Restrictions.Eq("Name", name));
            crit.Add(Restrictions.Eq("IsPrivate", isPrivate));
            return crit.SetMaxResults(1).UniqueResult<Report>();
        }

        /// <summary>
        /// An unsaved copy pointing at the same layout file.
        /// </summary>
        public static Report Clone(Report report)
        {
            Report newReport = new Report();
            newReport.Name = report.Name;
            newReport.FilePath = report.FilePath;
            newReport.IsPrivate = report.IsPrivate;
            return newReport;
        }

        public static int AssignedCount(Report report)
        {
            return count(typeof(Measurement), report);
        }

        public static int ReferencedCount(Report report)
        {
            int result = 0;
            foreach (Type type in referencing)
            {
                result += count(type, report);
            }
            return result;
        }

        /// <summary>
        /// Equipment, templates and default reports of oldReport take newReport; the measurements
        /// keep theirs.
        /// </summary>
        public static void ReplaceReferences(Report oldReport, Report newReport)
        {
            foreach (Type type in referencing)
            {
                ICriteria crit = NHibernateHelper.Session.CreateCriteria(type);
                crit.Add(Restrictions.Eq("Report", oldReport));
                foreach (object obj in crit.List())
                {
                    if (obj is DefaultReport)
                        ((DefaultReport)obj).Report = newReport;
                    else
                        ((EquipmentBase)obj).Report = newReport;
                }
            }
        }

        private static int count(Type type, Report report)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(type);
            crit.Add(Restrictions.Eq("Report", report));
            return Convert.ToInt32(crit.SetProjection(Projections.RowCount()).UniqueResult());
        }
    }
}
