/*
 * Flattens a Customer into a print-ready object. The constructor copies scalar fields, joins the
 * two name parts and copies the user values into its own list. The indexer and User1 to User9 read
 * that list by position and return an empty UserValue past its end. Hashing and equality rest only
 * on the type name and Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelneNo.Dao.ReportObjects {
    public class CustomerPrint {
        public CustomerPrint(Customer customer) {
            Id = customer.Id;
            SortingKey = customer.SortingKey;
            Firm = customer.Firm;
            // String concatenation treats a null part as empty, so a missing second name gives
            // "Jan " rather than an error.
            Name = customer.FirstName+" "+customer.SecondName;
            ICO = customer.ICO;
            DIC = customer.DIC;
            Note = customer.Note;
            Address = customer.Address;
            Contact = customer.Contact;

            // A new list, so adding or removing entries here leaves customer.UserValues unchanged.
            UserValues = new List<UserValue>();
            foreach (UserValue uv in customer.UserValues) {
                UserValues.Add(uv);
            }
        }

        public String Id { get; set; }
        public String SortingKey { get; set; }
        public String Firm { get; set; }
        public String Name { get; set; }
        public String ICO { get; set; }
        public String DIC { get; set; }
        public String Note { get; set; }

        public UserValue User1 { get { return this[0]; } }
        public UserValue User2 { get { return this[1]; } }
        public UserValue User3 { get { return this[2]; } }
        public UserValue User4 { get { return this[3]; } }
        public UserValue User5 { get { return this[4]; } }
        public UserValue User6 { get { return this[5]; } }
        public UserValue User7 { get { return this[6]; } }
        public UserValue User8 { get { return this[7]; } }
        public UserValue User9 { get { return this[8]; } }

        public Address Address { get; set; }
        public Contact Contact { get; set; }
        public List<UserValue> UserValues { get; set; }
        public UserValue this[int index] {
            get {
                if (index < UserValues.Count) {
                    return UserValues[index];
                }
                // With two values stored, User5 asks for index 4 and gets a fresh UserValue of two
                // empty strings; a negative index still reaches the list and throws.
                return new UserValue("", "");
            }
        }

        public override int GetHashCode() {
            return (GetType().ToString()+Id).GetHashCode();
        }

        /// <summary>
        /// Two objects count as equal when their hash codes match, which for two CustomerPrint
        /// objects means the same Id text.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && this.GetHashCode() == obj.GetHashCode();
        }
    }
}
