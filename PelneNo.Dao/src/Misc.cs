/*
 * Holds small domain and repository types. Contact and EngineeringInspector are plain data
 * holders. SupplierRepository caches public suppliers and persists each add or update before
 * changing the cached list. BrabeTroRepository builds four sub-repositories and exposes several
 * named string lists, each read from and rewritten to PropertyValue rows through NHibernate on
 * every property access. UserValue is a name/value pair with update rules for partial edits and a
 * Merge that keeps only fields shared by several values.
 */
using System;
using System.Collections;
using PelneNo.Interfaces;

namespace PelneNo.Dao
{
    /// <summary>
    /// Contact.
    /// </summary>
    public class Contact
    {
        public Contact()
        {
        }

        public Contact(string telephone, string fax, string email)
        {
            Telephone = telephone;
            Fax = fax;
            Email = email;
        }

        public virtual Contact Clone()
        {
            // Copies the three contact strings into a new instance; the id field is not carried
            // over.
            Contact clone = new Contact(Telephone, Fax, Email);
            return clone;
        }

        #region Properties
        protected int id;
        public virtual string Telephone { get; set; }

        public virtual string Fax { get; set; }

        public virtual string Email { get; set; }
        #endregion

        public override string ToString()
        {
            // Fax is left out of the text form.
            return string.Format("tel.:{0}, e-mail:{1}", 
Telephone, Email);
        }
    }

    /// <summary>
    /// Engineering Inspector.
    /// </summary>
    public class EngineeringInspector : IVersionedObject
    {

        public EngineeringInspector()
        {
            // The inspector starts with an empty-string contact rather than null, so Contact can
            // be dereferenced right away.
            contact = new Contact("", "", "");
            createdDate = modifiedDate = DateTime.Now;
        }

        #region Properties
        protected int id;
        public virtual int uid
        {
            get
            {
                return id;
            }
        }

        protected string firstName;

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

        protected string secondName;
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

        protected string licenseNumber;
        public virtual string LicenseNumber
        {
            get
            {
                return licenseNumber;
            }
            set
            {
                licenseNumber = value;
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

        protected bool isPrivate;

        public virtual bool IsPrivate
        {
            get
            {
                return isPrivate;
            }
            set
            {
                isPrivate = value;
            }
        }

        public virtual string Text
        {
            get
            {
                string s = string.Format("{0} {1}", FirstName, SecondName);
                return s;
            }
        }
        #endregion

        public override string ToString()
        {
            // Private inspectors are marked by a trailing " *" after "FirstName SecondName".
            return Text + (IsPrivate ? " *" : "");
        }

        #region Basic functions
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

	/// <summary>
	/// Supplier = Measurement firm.
	/// </summary>
    public class SupplierRepository
    {
        protected IList suppliers;

        public SupplierRepository()
        {
            // The cache holds only what FindAllPublic returns at construction time; later database
            // changes are not seen.
            suppliers = SupplierDao.FindAllPublic();
        }

        public void Add(Supplier supplier)
        {
            // The supplier is saved first and only then appended to the cache, so a failing save
            // leaves the cache unchanged.
            BrabeTroDao<Supplier>.Save(supplier);
            suppliers.Add(supplier);
        }

        public void Update(int index, Supplier supplier)
        {
            BrabeTroDao<Supplier>.Update(supplier);
            // The caller must pass the index of this supplier in Values; the cached slot is
            // overwritten with whatever object is given.
            suppliers[index] = supplier;
        }

        public Supplier GetByIndex(int index)
        {
            return (Supplier)suppliers[index];
        }

        public Supplier GetByName(string firm, string firstName, string secondName)
        {
            for (int i = 0; i < suppliers.Count; i++)
            {
                Supplier supplier = (Supplier)suppliers[i];
                // All three fields must match with ordinal string equality; the first supplier
                // matching all three is returned, otherwise null.
                if (supplier.Firm == firm &&
                    supplier.FirstName == firstName &&
                    supplier.SecondName == secondName)
                    return supplier;
            }
            return null;
        }

        public IList Values
        {
            get
            {
                return suppliers;
            }
        }
    }

	/// <summary>
	/// BrabeTro storage, made of some of repositories.
	/// </summary>
    public class BrabeTroRepository
    {
        private RevizeSequenceRepository sequences;
        private MeasuredValuesRepository mValues;
        private EquipmentTemplateRepository templates;
        private ReportRepository reports;

        /// <summary>
        /// Constructing this loads data, since EquipmentTemplateRepository queries all templates in
        /// its own constructor.
        /// </summary>
        public BrabeTroRepository()
        {
            mValues = new MeasuredValuesRepository();
            templates = new EquipmentTemplateRepository();
            reports = new ReportRepository();
            sequences = new RevizeSequenceRepository();
        }

        #region Properties

        /// <summary>
        /// Each get runs a fresh query and returns a new array, and each set deletes and rewrites
        /// the stored list; the other string-list properties work the same way for their own
        /// RevizeProperty.
        /// </summary>
        public string[] Categories
        {
            get
            {
                return GetProperties(RevizeProperty.Category);
            }
            set
            {
                SetProperties(RevizeProperty.Category, value);
            }
        }

        public string[] EquipmentClasses
        {
            get
            {
                return 
GetProperties(RevizeProperty.EquipmentClass);
            }
            set
            {
                SetProperties(RevizeProperty.EquipmentClass, 
value);
            }
        }

        public string[] ProtectionClasses
        {
            get
            {
                return 
GetProperties(RevizeProperty.ProtectionClass);
            }
            set
            {
                SetProperties(RevizeProperty.ProtectionClass, 
value);
            }
        }

        public string[] ConnectionMethods
        {
            get
            {
                return 
GetProperties(RevizeProperty.ConnectionMethod);
            }
            set
            {
                SetProperties(RevizeProperty.ConnectionMethod, 
value);
            }
        }

        public string[] Groups
        {
            get
            {
                return GetProperties(RevizeProperty.Group);
            }
            set
            {
                SetProperties(RevizeProperty.Group, value);
            }
        }

        public RevizeSequenceRepository Sequences
        {
            get
            {
                return sequences;
            }
            set
            {
                sequences = value;
            }
        }

        public MeasuredValuesRepository MeasuredValues
        {
            get
            {
                return mValues;
            }
            set
            {
                mValues = value;
            }
        }
        public EquipmentTemplateRepository Templates
        {
            get
            {
                return templates;
            }
            set
            {
                templates = value;
            }
        }
        public ReportRepository Reports
        {
            get
            {
                return reports;
            }
            set
            {
                reports = value;
            }
        }

        #endregion

        public static string[] GetProperties(RevizeProperty property)
        {
            // Queries PropertyValue rows whose Property equals the requested enum value and
            // collects their Text, in the order the query returns them.
            NHibernate.ICriteria criteria = 
NHibernateHelper.Session.CreateCriteria(typeof(PropertyValue));

            criteria.Add(NHibernate.Criterion.Restrictions.Eq(
"Property", property ));

            ArrayList list = new ArrayList();

            foreach (PropertyValue obj in criteria.List()) 
list.Add(obj.Text);

            return (string[])list.ToArray(typeof(string));
 
        }

        public static void SetProperties(RevizeProperty property, 
string[] propertyList)
        {
            // Every stored row for this property is deleted first, with the enum passed as an
            // Int32 parameter, so the saved list fully replaces the old one.
            NHibernateHelper.Session.Delete("from PropertyValue p " +
"where p.Property = ?", (int)property, 
NHibernate.NHibernateUtil.Int32);
            int order = 0;
            foreach (string s in propertyList)
            {
                // Order numbers are assigned from array position: {"A","B"} is saved as A with 0
                // and B with 1.
                PropertyValue p = new PropertyValue(property, s, 
order++);
                BrabeTroDao<PropertyValue>.Save(p);
            }
        }
    }

    /// <summary>
    /// User value.
    /// </summary>
    public class UserValue
    {
        #region Properties

        protected bool deleted = false;

        protected string name = "";
        protected string value = "";

        #endregion

        public UserValue()
        {
        }

        public UserValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public UserValue Clone()
        {
            return new UserValue(name, value);
        }

        public virtual string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public virtual string Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;
            }
        }

        public virtual bool Deleted
        {
            get
            {
                return deleted;
            }

            set
            {
                deleted = value;
            }
        }

        /// <summary>
        /// With onlyIfNotEmpty, an empty source changes nothing and null source fields are skipped.
        /// For example, ("a","1") updated from (null,"2") becomes ("a","2"). Without it, both
        /// fields are copied as is.
        /// </summary>
        public void Update(UserValue src, bool onlyIfNotEmpty)
        {
            if (onlyIfNotEmpty && src.IsEmpty) return;
            if (!onlyIfNotEmpty || src.Name != null) name = 
src.Name;
            if (!onlyIfNotEmpty || src.Value != null) value = 
src.Value;
            // An empty name clears the value, and a deleted entry ends with both fields null,
            // whatever was copied.
            if (Name == "") Value = "";
            if (Deleted) { Name = null; Value = null; }
        }

        public void Merge(UserValue src)
        {
            // Fields that differ become null, so merging ("x","1") with ("x","2") leaves ("x",
            // null); merging several values keeps only what they all share.
            if (name != src.Name) name = null;
            if (value != src.Value) value = null;
        }

        public bool IsEmpty
        {
            get
            {
                // Null and "" count the same; the pair is empty only when both fields are.
                return (name == null || name == "") && 
(value == null || value == "");
            }
        }

        public override string ToString()
        {
            return name + "=" + value;
        }
    }
}
