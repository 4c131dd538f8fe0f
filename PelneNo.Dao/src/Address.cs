/*
 * A mutable postal address with four string parts. The Czech factory fills Country with a fixed
 * country name. Clone makes a separate copy of the four parts, and ToString joins street, city and
 * postcode with commas but leaves out the country.
 */
using System;

namespace PelneNo.Dao
{
    public class Address
    {
        protected int id;

        public Address()
        {
        }

        public Address(string street, string city, string postcode, string country)
        {
            this.Street = street;
            this.City = city;
            this.Postcode = postcode;
            this.Country = country;
        }

        /// <summary>
        /// Clone goes through the four-argument constructor, so only the four strings are copied;
        /// the protected id field is not copied and the new object starts with the default int
        /// value 0.
        /// </summary>
        public virtual Address Clone()
        {
            Address address = new Address(this.Street, this.City, this.Postcode, this.Country);
            return address;
        }


        public static Address Czech(string street, string city, string postcode)
        {
            return new Address(street, city, postcode, "Česká republika");
        }

        

        #region Properties

        public virtual string Street { get; set; }

        public virtual string City { get; set; }

        public virtual string Postcode { get; set; }

        public virtual string Country { get; set; }
        #endregion

        #region Overrides

        /// <summary>
        /// Country is never part of the text, and a null part prints as nothing between the commas,
        /// because String.Format writes null arguments as empty strings.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", Street, City, Postcode);
        }
        #endregion
    }
}
