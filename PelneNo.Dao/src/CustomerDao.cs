/*
 * Builds, copies, deletes and looks up Customer entities through the shared NHibernate session.
 * Clone makes an in-memory copy that keeps the same Id. CreateCopy instead gets an Id through
 * GetNewId and recreates the places through PlaceDao. Both use Copy, which carries over scalar
 * fields, cloned address and contact objects, user values matched by position, and references to
 * the same attachments.
 */
using System.Collections;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Mapping;

namespace PelneNo.Dao {
    public class CustomerDao : BrabeTroDao<Customer> {
        #region Customer

        /// <summary>
        /// With all set, each root place is deep-cloned by PlaceDao.Clone and attached to the copy;
        /// otherwise the copy has only what Copy and the Customer constructor give it.
        /// </summary>
        public static Customer Clone(Customer customer, bool all) {
            Customer newCustomer = new Customer(customer.Id);
            CustomerDao.Copy(customer, newCustomer);
            if (all == true) {
                foreach (Place place in customer.RootPlaces) {
                    newCustomer.AddPlace(PlaceDao.Clone(place, true));
                }
            }
            return newCustomer;
        }

        /// <summary>
        /// The source Id is passed to GetNewId as the first candidate; it is kept only when no
        /// stored customer has that Id, so copying a stored customer normally yields the next free
        /// sequence value.
        /// </summary>
        public static Customer CreateCopy(Customer customer, bool all) {
            Customer newCustomer = Create(customer.Id);
            CustomerDao.Copy(customer, newCustomer);
            if (all == true) {
                foreach (Place place in customer.RootPlaces) {
                    PlaceDao.CanCreatePlace(newCustomer, place);
                    PlaceDao.CreateCopy(place, newCustomer, true);
                }
            }
            return newCustomer;
        }

        public static Customer Create(string nextId) {
            return new Customer(GetNewId(nextId));
        }

        public static void Copy(Customer srcObject, Customer destObject) {
            destObject.SortingKey = srcObject.SortingKey;
            destObject.Firm = srcObject.Firm;
            destObject.FirstName = srcObject.FirstName;
            destObject.SecondName = srcObject.SecondName;
            destObject.ICO = srcObject.ICO;
            destObject.DIC = srcObject.DIC;
            destObject.Address = srcObject.Address.Clone();
            destObject.Contact = srcObject.Contact.Clone();

            // User values are updated in place, slot by slot, so the destination must already have
            // at least as many UserValues entries as the source.
            for (int i = 0; i < srcObject.UserValues.Count; i++) {
                ((UserValue)destObject.UserValues[i]).Update((UserValue)srcObject.UserValues[i], false);
            }

            // Clearing first means a repeated Copy does not duplicate entries; the Attachment
            // objects themselves are shared, not cloned.
            destObject.Attachments.Clear();
            foreach (Attachment srcAtt in srcObject.Attachments) {
                destObject.Attachments.Add(srcAtt);
            }
        }

        public static void Delete(Customer customer) {
            BrabeTroDao<Customer>.Delete(customer);
        }

        public static IList FindAll() {
            IList list = NHibernateHelper.Session.CreateCriteria(typeof(Customer))
                .AddOrder(Order.Asc("Id")).List();
            return list;
        }

        /// <summary>
        /// A null candidate is replaced by the next Customer sequence string. Then, as long as a
        /// stored customer already has the candidate Id, further sequence values are drawn, and the
        /// first free one is returned.
        /// </summary>
        public static string GetNewId(string nextId) {
            if (nextId == null)
                nextId = RepositoryHelper.Repository.Sequences.GetNextString(RevizeSequenceType.Customer, null);

            Customer customer = GetByIdText(nextId);

            if (customer != null) {
                while (customer != null) {
                    nextId = RepositoryHelper.Repository.Sequences.GetNextString(RevizeSequenceType.Customer, null);
                    customer = GetByIdText(nextId);
                }
            }
            return nextId;
        }

        /// <summary>
        /// Returns the first customer whose Id equals the given value, or null. SetMaxResults(1)
        /// keeps UniqueResult from throwing when more than one row matches.
        /// </summary>
        public static Customer GetByIdText(object id) {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Customer));
            crit.Add(Expression.Eq("Id", id));
            return (Customer)(crit.SetFirstResult(0).SetMaxResults(1).UniqueResult());
        }

        #endregion

    }

}
