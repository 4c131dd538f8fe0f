/*
 * Static data operations for Place trees stored as nested sets. Each place has Left and Right
 * numbers, assigned per customer, and a place's descendants are the places of the same owner whose
 * numbers fall between its own. Structural edits (ChangeParent, CreateCopy, Delete) change the
 * in-memory Parent, Childs and customer root lists. RecalculateTreeIndexes then renumbers every
 * place of an affected customer through UpdateLeftValue. Queries such as FindAll and GetEndPlaces
 * read the stored numbers, so they return stale results after an edit until a recalculation runs.
 * CanCreatePlace enforces the depth limit and keeps places and equipment from sharing a parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using log4net;
using System.Reflection;

using PelneNo.Exceptions;

namespace PelneNo.Dao
{
    public class PlaceDao : BrabeTroDao<Dao.Place>
    {
        /// <summary>
        /// Builds an in-memory duplicate with the same Name, Owner and Parent references; the
        /// duplicate is not added to Parent's children. With all set, it recursively clones the
        /// child places or, only when there are none, the equipment. Nothing is saved here.
        /// </summary>
        public static Place Clone(Place place, bool all)
        {
            Place newPlace = new Place(place.Name);
            newPlace.Owner = place.Owner;
            newPlace.Parent = place.Parent;

            Copy(place, newPlace);

            if (all)
            {
                if (place.Childs.Count > 0)
                {
                    foreach (Place childPlace in place.Childs)
                    {
                        newPlace.AddChild(PlaceDao.Clone(childPlace, true));
                    }
                }
                else if (place.Equipments.Count > 0)
                {
                    foreach (Equipment equipment in place.Equipments)
                    {
                        newPlace.AddEquipment(EquipmentDao.Clone(equipment, true));
                    }
                }
            }

            return newPlace;
        }

        /// <summary>
        /// Copies SortingKey, Note, the user values and the attachment references from source to
        /// destination.
        /// </summary>
        public static void Copy(Place srcObject, Place destObject)
        {
            destObject.SortingKey = srcObject.SortingKey;
            destObject.Note = srcObject.Note;

            // Pairs user values by index, so the destination needs at least as many UserValues as
            // the source; each destination value is updated in place from the source value at the
            // same index.
            for (int i = 0; i < srcObject.UserValues.Count; i++)
            {
                ((UserValue)destObject.UserValues[i]).Update((UserValue)srcObject.UserValues[i], false);
            }

            // The destination list is refilled with the same Attachment objects, not with copies
            // of them or of their files.
            destObject.Attachments.Clear();
            foreach (Attachment att in srcObject.Attachments)
            {
                destObject.Attachments.Add(att);
            }
        }

        /// <summary>
        /// Unlike Clone, this attaches the copy under targetObject (a Place or a Customer) through
        /// ChangeParent, and it recurses so that each copied child is attached under the new copy.
        /// Tree indexes are not recalculated here, so RecalculateTreeIndexes has to run for the
        /// affected customer before Left and Right can be relied on.
        /// </summary>
        public static Place CreateCopy(Place srcObject, object targetObject, bool all)
        {
            Place newPlace = new Place(srcObject.Name);
            PlaceDao.Copy(srcObject, newPlace);

            // recalculate is false; when the new place's uid is 0, ChangeParent first clears any
            // Owner and Parent it carries.
            PlaceDao.ChangeParent(newPlace, targetObject, false);

            if (all)
            {
                if (srcObject.Childs.Count > 0)
                {
                    foreach (Place place in srcObject.Childs)
                    {
                        // Throws PlaceCreationFailedException on a depth or equipment conflict,
                        // which stops the copy part way through; copies already attached stay
                        // attached.
                        PlaceDao.CanCreatePlace(newPlace, place);
                        PlaceDao.CreateCopy(place, newPlace, true);
                    }
                }
                else if (srcObject.Equipments.Count > 0)
                {
                    foreach (Equipment equipment in srcObject.Equipments)
                    {
                        EquipmentDao.CanCreateEquipment(newPlace);
                        EquipmentDao.CreateCopy(equipment, newPlace, true);
                    }
                }
            }

            return newPlace;
        }

        /// <summary>
        /// Returns the parent itself plus all its descendants, because both bounds are inclusive
        /// and the owner must match.
        /// </summary>
        public static IList FindAll(Place parent)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Place));
            crit.Add(Restrictions.Ge("Left", parent.Left));
            crit.Add(Restrictions.Le("Right", parent.Right));
            crit.Add(Restrictions.Eq("Owner", parent.Owner));
            return crit.List();
        }

        public static IList GetPlacesByCustomer(Customer customer, string order, bool returnAll)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Place));
            crit.Add(Restrictions.Eq("Owner", customer));
            // Without returnAll, only root places (those with no Parent) are listed; order names
            // the property to sort by.
            if (!returnAll)
            {
                crit.Add(Restrictions.IsNull("Parent"));
            }
            IList places = crit.AddOrder(Order.Asc(order)).List();
            return places;
        }

        /// <summary>
        /// Lists the customer's leaf places: within place's subtree when place is given (the strict
        /// bounds leave out place itself), otherwise across the whole customer.
        /// </summary>
        public static IList GetEndPlaces(Customer customer, Place place, string order)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Place));
            crit.Add(Restrictions.Eq("Owner", customer));
            if (place != null)
            {
                crit.Add(Restrictions.Gt("Left", place.Left));
                crit.Add(Restrictions.Lt("Right", place.Right));
            }
            // This raw SQL keeps rows where right_val minus left_val is 1. In UpdateLeftValue's
            // numbering that gap marks a place with no children; for example, a leaf with Left 2
            // gets Right 3.
            crit.Add(Expression.Sql("{alias}.right_val - {alias}.left_val = 1"));
            IList places = crit.AddOrder(Order.Asc(order)).List();
            return places;
        }

        /// <summary>
        /// Zkontroluje, jestli je na dané úrovni možné vytvořit místo
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool CanCreatePlace(object parent, Place source)
        {
            // Never returns false, because every violation throws. A Customer parent always
            // passes; a null parent or any other type throws ArgumentException.
            if (parent is Place)
            {
                Place parentPlace = (parent as Place);
                if (parentPlace.Equipments.Count > 0)
                {
                    throw new PlaceCreationFailedException("Equipments already exists in parent place");
                }
                if (parentPlace.Level > 3)
                {
                    throw new PlaceCreationFailedException("Level of parent place greather than 3");
                }
                // Example: a parent at Level 3 and a source whose HighestLevel is 2 give 5, which
                // exceeds 4 and throws. A null source skips this check.
                if (source != null && (source.HighestLevel + parentPlace.Level > 4))
                {
                    throw new PlaceCreationFailedException("Tree structure couldn't be deeper than 4 levels");
                }
                return true;
            }
            else if (parent is Customer)
            {
                return true;
            }
            else
            {
                throw new ArgumentException("Source object isn't customer or place");
            }
        }

        /// <summary>
        /// Změní rodiče a aktualizuje stromové indexy
        /// </summary>
        /// <param name="sourcePlace"></param>
        /// <param name="newParent"></param>
        public static void ChangeParent(Place sourcePlace, object newParent, bool recalculate)
        {
            // Collects the customers whose trees changed, so each one can be renumbered after the
            // move is complete.
            ArrayList customerCollection = new ArrayList();

            Place newParentPlace = null;
            Customer newParentCustomer = null;
            Customer oldCustomer = null;

            ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            {
                bool isPlace = newParent is Place;
                // For an unsaved place (uid 0), any Owner and Parent it carries are dropped, so
                // the detach step below does nothing for it.
                if (sourcePlace.uid == 0)
                {
                    sourcePlace.Owner = null;
                    sourcePlace.Parent = null;
                }
                log.Info(String.Format("ChangeParent of {0} to {1}", sourcePlace, newParent));

                if (isPlace)
                {
                    newParentPlace = (newParent as Place);
                }
                else
                {
                    // newParent must be a Place or a Customer; anything else leaves
                    // newParentCustomer null.
                    newParentCustomer = (newParent as Customer);
                }

                // Detaches the place from its old parent's children, or from the old customer's
                // root list when it was a root place; oldCustomer is remembered in both cases.
                if (sourcePlace.Parent != null)
                {
                    oldCustomer = sourcePlace.Owner;
                    sourcePlace.Parent.RemoveChild(sourcePlace);
                }
                else if (sourcePlace.Owner != null)
                {
                    oldCustomer = sourcePlace.Owner;
                    oldCustomer.RemovePlace(sourcePlace);
                }

                if (isPlace)
                {    // Řazení na umístění pod jiné místo
                    newParentPlace.AddChild(sourcePlace);
                    sourcePlace.ChangeOwner(newParentPlace.Owner);
                    // The new owner is listed only when it differs from the old one, and the old
                    // one is listed below anyway, so a move within one customer lists that
                    // customer once.
                    if (newParentPlace.Owner != null && newParentPlace.Owner != oldCustomer)
                    {
                        customerCollection.Add(newParentPlace.Owner);
                    }
                    newParent = newParentPlace;
                }
                else
                {  // Řazení na umístění pod firmu
                    newParentCustomer.AddPlace(sourcePlace);
                    sourcePlace.ChangeOwner(newParentCustomer);
                    if (newParentCustomer != oldCustomer)
                    {
                        customerCollection.Add(newParentCustomer);
                    }
                    newParent = newParentCustomer;
                }

                if (oldCustomer != null)
                {
                    customerCollection.Add(oldCustomer);
                }
            };
            // With recalculate false, the Left and Right values stay stale until the affected
            // customers are renumbered elsewhere.
            if (recalculate)
            {
                // Aktualizace stromových indexů a uložení objektu
                foreach (Customer cust in customerCollection)
                {
                    PlaceDao.RecalculateTreeIndexes(cust);
                }
            }
        }

        /// <summary>
        /// Detaches removePlace from its parent's children or, for a root place, from its owner's
        /// RootPlaces before the base-class delete; a root place needs a non-null Owner here.
        /// </summary>
        public static void Delete(Place removePlace)
        {
            if (removePlace.Parent != null)
            {
                Place sourceParent = removePlace.Parent;
                if (sourceParent.Childs.Count > 0)
                {
                    sourceParent.RemoveChild(removePlace);
                }
            }
            else
            {
                Customer sourceCustomer = removePlace.Owner;
                if (sourceCustomer.RootPlaces.Count > 0)
                {
                    sourceCustomer.RemovePlace(removePlace);
                }
            }

            BrabeTroDao<Place>.Delete(removePlace);
        }

        /// <summary>
        /// Deletes depth-first: the children first, then this place's equipment through
        /// EquipmentDao, then it clears the place's collections and deletes the place from the
        /// session.
        /// </summary>
        static private void DeleteQuery(Place removePlace)
        {
            foreach (Place place in removePlace.Childs)
            {
                PlaceDao.DeleteQuery(place);
            }

            // Delete equipments&..
            EquipmentDao.DeleteQueryByPlace(removePlace);
            removePlace.UserValues.Clear();
            removePlace.Attachments.Clear();
            removePlace.Childs.Clear();
            removePlace.Equipments.Clear();
            NHibernateHelper.Session.Delete(removePlace);
        }

        /// <summary>
        /// Assigns nested-set numbers in depth-first order and returns the last number used. Trace
        /// for a place with one leaf child, called with 1: its Left is 1; the child is called with
        /// 2, gets Left 2 and Right 3, and returns 3; this place then gets Right 4 and returns 4.
        /// </summary>
        static private int UpdateLeftValue(Place placeToUpdate, int currLeftValue)
        {
            placeToUpdate.Left = currLeftValue;
            placeToUpdate.OnChildsChanged();

            foreach (Place childPlace in placeToUpdate.Childs)
            {
                currLeftValue = UpdateLeftValue(childPlace, ++currLeftValue);
            }

            // ++currLeftValue(returned from UpdateLeftValue)
            placeToUpdate.Right = ++currLeftValue;

            return currLeftValue;
        }

        /// <summary>
        /// Renumbers all places of the customer starting at 1, with each root continuing after the
        /// previous root's Right; for example, a first root that returns 4 makes the next root
        /// start at 5. A null customer is ignored.
        /// </summary>
        public static void RecalculateTreeIndexes(Customer customer)
        {
            if (customer == null)
            {
                return;
            }

            ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            {
                DateTime start = DateTime.Now;

                customer.OnRootPlacesChanged();
                int i = 0;
                foreach (Place rootPlace in customer.RootPlaces)
                {
                    i = PlaceDao.UpdateLeftValue(rootPlace, ++i);
                }

                TimeSpan diff = DateTime.Now - start;
                log.Debug(string.Format("RecalculateTreeIndexes for {0} : {1}.{2} s", customer, diff.Seconds, diff.Milliseconds)); 
            };
        }

        /// <summary>
        /// With owner null, the parent's owner is used, so parent must then be non-null; with
        /// parent null, only root places match. SetMaxResults(1) returns a single match even if
        /// several places share the name, and no order is set to decide which one.
        /// </summary>
        public static Place GetByParentAndName(Customer owner, Place parent, object name)
        {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Place));
            crit.Add(Restrictions.Eq("Name", name));
            crit.Add(owner == null ? Restrictions.Eq("Owner", parent.Owner) : Restrictions.Eq("Owner", owner));
            crit.Add(parent != null ? Restrictions.Eq("Parent", parent) : Restrictions.IsNull("Parent"));
            return (Place)crit.SetFirstResult(0).SetMaxResults(1).UniqueResult();
        }

        public static IList GetAllPlaces()
        {
            // Fetches each place's Owner in the same query. Because numbering restarts at 1 for
            // every customer, ordering by Left interleaves the places of different customers.
            string hql = "from Place p inner join fetch p.Owner order by p.Left";
            return NHibernateHelper.Session.CreateQuery(hql).List();
        }
    }
}
