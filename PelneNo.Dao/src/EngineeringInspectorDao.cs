/*
 * Copies and queries EngineeringInspector records. It lists public inspectors sorted by surname
 * and then first name, finds one by license number within either the private or the public set,
 * and counts how many Measurement rows reference an inspector so that an inspector with at most
 * one such row can be reported as private.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;

namespace PelneNo.Dao
{
    public class EngineeringInspectorDao : BrabeTroDao<EngineeringInspector>
    {
        /// <summary>
        /// Only the two names and the license number are copied; every other property keeps
        /// whatever the parameterless constructor gives it.
        /// </summary>
        public static EngineeringInspector Clone(EngineeringInspector inscpector)
        {
            EngineeringInspector newInscpector = new EngineeringInspector();
            newInscpector.FirstName  = inscpector.FirstName;
            newInscpector.SecondName = inscpector.SecondName;
            newInscpector.LicenseNumber = inscpector.LicenseNumber;
            return newInscpector;
        }

        public static IList FindAllPublic()
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(EngineeringInspector));
            crit.Add(Expression.Eq("IsPrivate", false));
            crit.AddOrder(Order.Asc("SecondName"));
            crit.AddOrder(Order.Asc("FirstName"));
            return crit.List<EngineeringInspector>() as IList;
        }

        public static EngineeringInspector FindByLicense(string licenseNumber, bool isPrivate)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(EngineeringInspector));
            crit.Add(Expression.Eq("LicenseNumber", licenseNumber));
            crit.Add(Expression.Eq("IsPrivate", isPrivate));
            // Limiting to one row returns the first match instead of throwing on duplicate license
            // numbers; the result is null when nothing matches.
            return crit.SetMaxResults(1).UniqueResult<EngineeringInspector>();
        }

        #region Status

        public static int AssignedCount(EngineeringInspector inspector)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Measurement));
            crit.Add(Expression.Eq("Inspector", inspector));
            // The row-count projection yields a boxed number, and Convert.ToInt32 turns it into an
            // int whatever numeric type the provider returns.
            object result = crit.SetProjection(Projections.RowCount()).UniqueResult();
            return Convert.ToInt32(result);
        }
        
        public static bool IsPrivateRecord(EngineeringInspector inspector)
        {
            // For example, 0 or 1 referencing measurements give true and 2 gives false.
            return AssignedCount(inspector) <= 1;
        }

        #endregion
    }
}
