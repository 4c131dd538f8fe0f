using System.Collections;
using NHibernate;
using NHibernate.Criterion;

namespace PelneNo.Dao
{
    /// <summary>
    /// Generic data access over the current session of NHibernateHelper; every *Dao derives from it.
    /// </summary>
    public class BrabeTroDao<T>
    {
        public static T Load(int id)
        {
            return NHibernateHelper.Session.Load<T>(id);
        }

        public static T Get(int id)
        {
            return NHibernateHelper.Session.Get<T>(id);
        }

        public static void Save(T obj)
        {
            NHibernateHelper.Session.Save(obj);
        }

        public static void Update(T obj)
        {
            NHibernateHelper.Session.Update(obj);
        }

        public static void SaveOrUpdate(T obj)
        {
            NHibernateHelper.Session.SaveOrUpdate(obj);
        }

        public static void SaveAndFlush(T obj)
        {
            Save(obj);
            NHibernateHelper.Session.Flush();
        }

        public static void UpdateAndFlush(T obj)
        {
            Update(obj);
            NHibernateHelper.Session.Flush();
        }

        public static void SaverOrUpdateAndFlush(T obj)
        {
            SaveOrUpdate(obj);
            NHibernateHelper.Session.Flush();
        }

        public static void Delete(T obj)
        {
            NHibernateHelper.Session.Delete(obj);
        }

        public static void DeleteAndFlush(T obj)
        {
            Delete(obj);
            NHibernateHelper.Session.Flush();
        }

        /// <summary>
        /// An empty order leaves the rows unsorted.
        /// </summary>
        public static IList FindAll(string order, bool asc)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(T));
            if (order != "")
            {
                crit.AddOrder(asc ? Order.Asc(order) : Order.Desc(order));
            }
            return crit.List();
        }
    }
}
