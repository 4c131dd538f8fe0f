/*
 * Flattens a Place into a print-ready object with a copied list of user values, read by position
 * through the indexer and User1 to User5. Owner starts null for callers to set. Hashing and
 * equality combine the type name, Name and the owner's hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelneNo.Dao.ReportObjects {
    public class PlacePrint {
        public PlacePrint(Place place) {
            Name = place.Name;
            SortingKey = place.SortingKey;

            Note = place.Note;
            Path = place.PathText;

            UserValues = new List<UserValue>();
            foreach (UserValue uv in place.UserValues) {
                UserValues.Add(uv);
            }

            // Left null here; an owner set later changes the hash code.
            Owner = null;
        }

        public String Name { get; set; }
        public String SortingKey { get; set; }

        public String Note { get; set; }
        public String Path { get; set; }

        public UserValue User1 { get { return this[0]; } }
        public UserValue User2 { get { return this[1]; } }
        public UserValue User3 { get { return this[2]; } }
        public UserValue User4 { get { return this[3]; } }
        public UserValue User5 { get { return this[4]; } }
        

        public List<UserValue> UserValues { get; set; }
        public CustomerPrint Owner { get; set; }

        public UserValue this[int index] {
            get {
                if (index < UserValues.Count) {
                    return UserValues[index];
                }
                return new UserValue("", "");
            }
        }
        public override int GetHashCode() {
            // With no owner the appended part is 0, so two unowned places with the same Name hash
            // alike; set Owner before putting the object in a hashed collection.
            return (GetType().ToString() + Name + (Owner != null ? Owner.GetHashCode() : 0)).GetHashCode();
        }

        public override bool Equals(object obj) {
            return obj != null && this.GetHashCode() == obj.GetHashCode();
        }
    }
}
