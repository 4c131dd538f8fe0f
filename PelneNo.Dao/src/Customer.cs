/*
 * Holds one customer record: identity and tax strings, name, address, contact, note, attachments,
 * user values and the root places of a place tree. The constructor fills every collection and
 * reference with an empty object, so callers can use them at once. Only Id, ICO, DIC and Note
 * start as null. Places enter through AddPlace, which takes ownership and keeps the root list
 * sorted. RemovePlace and OnRootPlacesChanged sort it again after a removal or a change made from
 * outside. ToString picks a display label from the identity fields.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    public class Customer : IVersionedObject, IAttachments
    {
        public Customer()
        {
            values = new List<UserValue>();
            // A new customer always starts with nine empty user-value slots.
            for (int i = 0; i < 9; i++)
            {
                 values.Add(new UserValue("", ""));
            }
            attachments = new List<object>();
            contact = new Contact("", "", "");
            address = Address.Czech("", "", "");
            rootPlaces = new PlaceCollection();
            // Both timestamps get the same value in one step, so a new customer has equal created
            // and modified dates.
            createdDate = modifiedDate = DateTime.Now;
        }

        /// <summary>
        /// The chained call runs first and sets up all defaults, and only then is the id stored.
        /// </summary>
        public Customer(string id) : this()
        {
            idText = id;
        }

        #region Properties

        /// <summary>
        /// Nothing in this class assigns _id, so uid only exposes whatever value it has been given.
        /// </summary>
        protected int _id;
        public virtual int uid
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// idText is not initialised, so after the parameterless constructor Id is null rather than
        /// an empty string.
        /// </summary>
        protected string idText;
        public virtual string Id
        {
            get
            {
                return idText;
            }
            set
            {
                idText = value;
            }
        }

        protected string sortingKey = "";
        public virtual string SortingKey
        {
            get
            {
                return sortingKey;
            }
            set
            {
                sortingKey = value;
            }
        }

        protected string firm = "";
        public virtual string Firm
        {
            get
            {
                return firm;
            }
            set
            {
                firm = value;
            }
        }

        protected string firstName = "";
        public virtual string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }

        protected string secondName = "";
        public virtual string SecondName
        {
            get
            {
                return secondName;
            }
            set
            {
                secondName = value;
            }
        }

        /// <summary>
        /// ico, dic and note have no initialiser, unlike firm and the name fields, so they read as
        /// null until set.
        /// </summary>
        protected string ico;
        public virtual string ICO
        {
            get
            {
                return ico;
            }
            set
            {
                ico = value;
            }
        }

        protected string dic;
        public virtual string DIC
        {
            get
            {
                return dic;
            }
            set
            {
                dic = value;
            }
        }

        protected Address address;
        public virtual Address Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        protected Contact contact;
        public virtual Contact Contact
        {
            get
            {
                return contact;
            }
            set
            {
                contact = value;
            }
        }

        protected string note;

        public virtual string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

        protected IList attachments;
        public virtual IList Attachments
        {
            get
            {
                return attachments;
            }
            set
            {
                attachments = value;
            }
        }

        protected PlaceCollection rootPlaces;
        public virtual PlaceCollection RootPlaces
        {
            get
            {
                return rootPlaces;
            }
            set
            {
                rootPlaces = value;
            }
        }

        /// <summary>
        /// The list is kept typed but exposed as a non-generic IList.
        /// </summary>
        protected IList<UserValue> values;
        public virtual IList UserValues
        {
            get
            {
                return (IList)values;
            }
            set
            {
                // The cast succeeds only if the assigned list also implements IList<UserValue>; a
                // plain ArrayList throws InvalidCastException here.
                values = (IList<UserValue>)value;
            }
        }

        #endregion

        #region More functions

        /// <summary>
        /// The place becomes a root place owned by this customer. Root places are re-sorted after
        /// every addition.
        /// </summary>
        public virtual void AddPlace(Place newPlace)
        {
            // Owner and Parent are set before the place joins rootPlaces, so the sort on the next
            // lines sees a place that is already attached as a root.
            newPlace.Owner = this;
            newPlace.Parent = null;
            newPlace.ChangeOwner(this);
            rootPlaces.Add(newPlace);
            Place.Sort(rootPlaces);
        }

        public virtual void RemovePlace(Place placeToRemove)
        {
            // Cast to IList so the untyped Contains and Remove are used.
            if (((IList)rootPlaces).Contains(placeToRemove))
            {
                ((IList)rootPlaces).Remove(placeToRemove);
                // Sorting runs only when something was removed, so removing a missing place leaves
                // the order untouched.
                Place.Sort(rootPlaces);
            }
            // The parent is cleared even when the place was not found among the root places.
            placeToRemove.Parent = null;
        }

        public virtual void OnRootPlacesChanged()
        {

            // Count is read through the property, but the sort uses the field directly; an empty
            // list is not sorted.
            if (RootPlaces.Count > 0)
                Place.Sort(rootPlaces);
        }

        public override string ToString()
        {
            // Display fallback order is Id, then firm, then first and second name.
            if (Id != "") return Id;
            if (Firm != "") return Firm;
            // With empty Id and Firm and names "A" and "B" this gives "A B"; if both names are
            // empty as well, the result is a single space.
            return string.Format("{0} {1}", FirstName, 
SecondName);
        }

        #endregion

        #region Basic functions
        /// <summary>
        /// This class sets these dates only in the constructor; changing a property does not update
        /// ModifiedDate.
        /// </summary>
        protected DateTime createdDate;
        public virtual DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        protected DateTime modifiedDate;
        public virtual DateTime ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }
	
        #endregion

    }
}
