/*
 * Static queries and helpers for Supplier records, using the current NHibernate session. They copy
 * a supplier, list the non-private ones, find one by ICO, and count the measurements that
 * reference a supplier; IsPrivateRecord builds on that count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using log4net;

namespace PelneNo.Dao
{
    public class SupplierDao : BrabeTroDao<Supplier>
    {
        public static Supplier Clone(Supplier supplier)
        {
            Supplier newSupplier = new Supplier();

            newSupplier.FirstName = supplier.FirstName;
            newSupplier.SecondName = supplier.SecondName;
            newSupplier.Firm = supplier.Firm;
            newSupplier.ICO = supplier.ICO;
            newSupplier.DIC = supplier.DIC;
            // Address and Contact are obtained through their own Clone calls rather than assigned
            // by reference, so both must be non-null.
            newSupplier.Address = supplier.Address.Clone();
            newSupplier.Contact = supplier.Contact.Clone();
            newSupplier.IsPrivate = supplier.IsPrivate;

            return newSupplier;
        }

        public static IList FindAllPublic()
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Supplier));
            crit.Add(Restrictions.Eq("IsPrivate", false));
            // Sorted by Firm, then by SecondName within the same firm.
            crit.AddOrder(Order.Asc("Firm"));
            crit.AddOrder(Order.Asc("SecondName"));
            return (IList)crit.List<Supplier>();
        }

        public static Supplier FindByICO(string ico, bool isPrivate)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Supplier));
            crit.Add(Restrictions.Eq("ICO", ico));
            crit.Add(Restrictions.Eq("IsPrivate", isPrivate));
            // Returns one supplier, or null, even when several share the ICO.
            return crit.SetMaxResults(1).UniqueResult<Supplier>();
        }

        public static int AssignedCount(Supplier supplier)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Measurement));
            crit.Add(Restrictions.Eq("Supplier", supplier));
            // Counts the measurements whose Supplier is this supplier.
            object result = crit.SetProjection(Projections.RowCount()).UniqueResult();
            return Convert.ToInt32(result);
        }

        public static bool IsPrivateRecord(Supplier supplier)
        {
            // True when zero or one measurement references the supplier.
            return AssignedCount(supplier) <= 1;
        }
    }
}
