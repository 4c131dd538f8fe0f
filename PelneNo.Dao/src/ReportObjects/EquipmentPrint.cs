/*
 * Turns an equipment record into a report-ready object, formatting numbers and dates as strings
 * and copying the user values into a new list. Location starts as null. User1 to User9 read the
 * first nine user values through the indexer, which gives an empty value when the list is shorter.
 * Equality compares hash codes made from the type name and the Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelneNo.Dao.ReportObjects
{
    public class EquipmentPrint
    {

        public EquipmentPrint(Equipment equip)
        {
            Id = equip.Id;
            Name = equip.Name;
            SortingKey = equip.SortingKey;
            InvertoryNumber = equip.InvertoryNumber;
            SerialNumber = equip.SerialNumber;
            // A cord length of zero or less becomes null rather than "0", so the report leaves the
            // field blank.
            CordLength = equip.CordLength > 0 ? equip.CordLength.ToString() : null;
            RevisionInterval = equip.RevisionInterval.ToString();
            // A revision date that is not set prints as an empty string.
            Revision = equip.Revision.HasValue ? equip.Revision.Value.ToShortDateString() : "";
            NextRevision = equip.NextRevision.ToShortDateString();
            Note = equip.Note;
            Status = equip.Status;
            Archive = equip.Archive;
            Locked = equip.Locked;
            UseAsWizard = equip.UseAsWizard;
            Category = equip.Category;
            EquipmentClass = equip.EquipmentClass;
            ProtectionClass = equip.ProtectionClass;
            Group = equip.Group;
            ConnectionMethod = equip.ConnectionMethod;
            // A new list means adding or removing items here leaves the equipment's own list
            // unchanged, though both lists hold the same UserValue objects.
            UserValues = new List<UserValue>();
            foreach (UserValue uval in equip.UserValues)
            {
                UserValues.Add(uval);
            }

            Location = null;



        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string SortingKey { get; set; }
        public string InvertoryNumber { get; set; }
        public string SerialNumber { get; set; }
        public string CordLength { get; set; }
        public string RevisionInterval { get; set; }
        public string Revision { get; set; }
        public string NextRevision { get; set; }
        public string Note { get; set; }
        public bool Status { get; set; }
        public bool Archive { get; set; }
        public bool Locked { get; set; }
        public bool UseAsWizard {get;set;}

		public UserValue User1 { get { return this[0]; } }
		public UserValue User2 { get { return this[1]; } }
		public UserValue User3 { get { return this[2]; } }
		public UserValue User4 { get { return this[3]; } }
		public UserValue User5 { get { return this[4]; } }
		public UserValue User6 { get { return this[5]; } }
		public UserValue User7 { get { return this[6]; } }
		public UserValue User8 { get { return this[7]; } }
		public UserValue User9 { get { return this[8]; } }
		

		public UserValue this[int index] { get
			{ 
			// An index at or past the count gives a new empty value, so User9 on an item with
			// three values returns ("","").
			if (index < UserValues.Count)
			  return this.UserValues[index];
			return new UserValue("","");
			}
		}

        public string Category { get; set; }
        public string EquipmentClass { get; set; }
        public string ProtectionClass { get; set; }
        public string Group { get; set; }
        public string ConnectionMethod { get; set; }
        public List<UserValue> UserValues { get; set; }
        public PlacePrint Location { get; set; }



        public override int GetHashCode()
        {
            // Two prints with the same Id build the same string and so get the same hash.
            return (GetType().ToString() + this.Id).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Any object whose GetHashCode returns the same number counts as equal, whatever its
            // type.
            return this.GetHashCode() == obj.GetHashCode();
        }
    }

}
