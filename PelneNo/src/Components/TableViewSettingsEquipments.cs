/*
 * Holds thirty-seven integer values for persistence through System.Xml.Serialization, each tied to
 * a column key such as ID, Path, Name or a numbered user name/value slot. Every value lives in a
 * private field initialized to 100. A property reads and writes it directly with no range check,
 * so zero, negative or very large numbers are stored as given. Each property is written as an XML
 * attribute named by its XmlAttributeAttribute string, and when XmlSerializer reads a file, any
 * attribute the file lacks keeps the default of 100.
 */
namespace PelneNo.Components {
	public class TableViewSettingsEquipments {
		
		/// <summary>
		/// Fields are declared in one order and properties in another. Neither order matters,
		/// because each property names its field explicitly.
		/// </summary>
		private int attribute_colID=100;
		
		private int attribute_colPath=100;
		
		private int attribute_colName=100;
		
		private int attribute_colSerial=100;
		
		private int attribute_colInventory=100;
		
		private int attribute_colCategory=100;
		
		private int attribute_colClass=100;
		
		private int attribute_colProtection=100;
		
		private int attribute_colGroup=100;
		
		private int attribute_colConnection=100;
		
		private int attribute_colCord=100;
		
		private int attribute_colInterval=100;
		
		private int attribute_colRegistration=100;
		
		private int attribute_colLastRev=100;
		
		private int attribute_colNextRev=100;
		
		private int attribute_colNote=100;
		
		/// <summary>
		/// The sort-key value defaults to 100 like the rest; no field here has a different starting
		/// value.
		/// </summary>
		private int attribute_colSortKey=100;
		
		/// <summary>
		/// Ten numbered pairs follow, attribute_colUserNameN and attribute_colUserValueN for N from
		/// 1 to 10. Their properties and XML attributes are shortened to ColUNameN and ColUValueN.
		/// </summary>
		private int attribute_colUserName1=100;
		
		private int attribute_colUserValue1=100;
		
		private int attribute_colUserName2=100;
		
		private int attribute_colUserValue2=100;
		
		private int attribute_colUserName3=100;
		
		private int attribute_colUserValue3=100;
		
		private int attribute_colUserName4=100;
		
		private int attribute_colUserValue4=100;
		
		private int attribute_colUserName5=100;
		
		private int attribute_colUserValue5=100;
		
		private int attribute_colUserName6=100;
		
		private int attribute_colUserValue6=100;
		
		private int attribute_colUserName7=100;
		
		private int attribute_colUserValue7=100;
		
		private int attribute_colUserName8=100;
		
		private int attribute_colUserValue8=100;
		
		private int attribute_colUserName9=100;
		
		private int attribute_colUserValue9=100;
		
		private int attribute_colUserName10=100;
		
		private int attribute_colUserValue10=100;
		
        /// <summary>
        /// Declared before ColID although its field comes third. A saved file contains
        /// ColName="100" until the value is changed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColName")]
		public int ColName {
            get { return this.attribute_colName; }
            set { this.attribute_colName = value; }
		}

        /// <summary>
        /// XML attribute ColID, backed by attribute_colID. If the attribute in the file is not a
        /// valid integer, deserialization fails instead of falling back to 100.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColID")]
        public int ColID
        {
            get { return this.attribute_colID; }
            set { this.attribute_colID = value; }
        }
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColPath")]
		public int ColPath {
            get { return this.attribute_colPath; }
            set { this.attribute_colPath = value; }
		}
		
        /// <summary>
        /// A number beyond the int range fails the read just as a malformed one does.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColSerial")]
		public int ColSerial {
            get { return this.attribute_colSerial; }
            set { this.attribute_colSerial = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColInventory")]
		public int ColInventory {
            get { return this.attribute_colInventory; }
            set { this.attribute_colInventory = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColCategory")]
		public int ColCategory {
            get { return this.attribute_colCategory; }
            set { this.attribute_colCategory = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColClass")]
		public int ColClass {
            get { return this.attribute_colClass; }
            set { this.attribute_colClass = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColProtection")]
		public int ColProtection {
            get { return this.attribute_colProtection; }
            set { this.attribute_colProtection = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColGroup")]
		public int ColGroup {
            get { return this.attribute_colGroup; }
            set { this.attribute_colGroup = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColConnection")]
		public int ColConnection {
            get { return this.attribute_colConnection; }
            set { this.attribute_colConnection = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColCord")]
		public int ColCord {
            get { return this.attribute_colCord; }
            set { this.attribute_colCord = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColInterval")]
		public int ColInterval {
            get { return this.attribute_colInterval; }
            set { this.attribute_colInterval = value; }
		}
		
        /// <summary>
        /// Registration, LastRev and NextRev are three separate values; setting one never updates
        /// the others.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColRegistration")]
		public int ColRegistration {
            get { return this.attribute_colRegistration; }
            set { this.attribute_colRegistration = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColLastRev")]
		public int ColLastRev {
            get { return this.attribute_colLastRev; }
            set { this.attribute_colLastRev = value; }
		}
		
         [System.Xml.Serialization.XmlAttributeAttribute("ColNextRev")]
        public int ColNextRev {
            get { return this.attribute_colNextRev; }
            set { this.attribute_colNextRev = value; }
        }
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColSortKey")]
        public int ColSortKey {
            get { return this.attribute_colSortKey; }
            set { this.attribute_colSortKey = value; }
        }

        /// <summary>
        /// Every property here can be set on a deserialized instance, and the change stays only in
        /// this object until it is serialized again.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColNote")]
        public int ColNote {
            get { return this.attribute_colNote; }
            set { this.attribute_colNote = value; }
        }
		
        /// <summary>
        /// Slot 1 of the user pairs: XML name ColUName1, field attribute_colUserName1. Each
        /// ColUNameN/ColUValueN pair below follows the same mapping with its own field, so each
        /// slot is read and written on its own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName1")]
		public int ColUName1 {
            get { return this.attribute_colUserName1; }
            set { this.attribute_colUserName1 = value; }
		}
		
        /// <summary>
        /// Paired with ColUName1 only by numbering. The two values are independent and both default
        /// to 100.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue1")]
		public int ColUValue1 {
            get { return this.attribute_colUserValue1; }
            set { this.attribute_colUserValue1 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName2")]
		public int ColUName2 {
            get { return this.attribute_colUserName2; }
            set { this.attribute_colUserName2 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue2")]
		public int ColUValue2 {
            get { return this.attribute_colUserValue2; }
            set { this.attribute_colUserValue2 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName3")]
		public int ColUName3 {
            get { return this.attribute_colUserName3; }
            set { this.attribute_colUserName3 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue3")]
		public int ColUValue3 {
            get { return this.attribute_colUserValue3; }
            set { this.attribute_colUserValue3 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName4")]
		public int ColUName4 {
            get { return this.attribute_colUserName4; }
            set { this.attribute_colUserName4 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue4")]
		public int ColUValue4 {
            get { return this.attribute_colUserValue4; }
            set { this.attribute_colUserValue4 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName5")]
		public int ColUName5 {
            get { return this.attribute_colUserName5; }
            set { this.attribute_colUserName5 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue5")]
		public int ColUValue5 {
            get { return this.attribute_colUserValue5; }
            set { this.attribute_colUserValue5 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName6")]
		public int ColUName6 {
            get { return this.attribute_colUserName6; }
            set { this.attribute_colUserName6 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue6")]
		public int ColUValue6 {
            get { return this.attribute_colUserValue6; }
            set { this.attribute_colUserValue6 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName7")]
		public int ColUName7 {
            get { return this.attribute_colUserName7; }
            set { this.attribute_colUserName7 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue7")]
		public int ColUValue7 {
            get { return this.attribute_colUserValue7; }
            set { this.attribute_colUserValue7 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName8")]
		public int ColUName8 {
            get { return this.attribute_colUserName8; }
            set { this.attribute_colUserName8 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue8")]
		public int ColUValue8 {
            get { return this.attribute_colUserValue8; }
            set { this.attribute_colUserValue8 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName9")]
		public int ColUName9 {
            get { return this.attribute_colUserName9; }
            set { this.attribute_colUserName9 = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue9")]
		public int ColUValue9 {
            get { return this.attribute_colUserValue9; }
            set { this.attribute_colUserValue9 = value; }
		}
		
        /// <summary>
        /// Slot 10 is the last one. The class has no collection of slots, so an eleventh needs a
        /// new field, a new property and a new attribute name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColUName10")]
		public int ColUName10 {
            get { return this.attribute_colUserName10; }
            set { this.attribute_colUserName10 = value; }
		}
		
        /// <summary>
        /// Last value in the class. Like the rest, it is written even while still at 100, because
        /// no default-value marker tells the serializer to skip it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColUValue10")]
		public int ColUValue10 {
            get { return this.attribute_colUserValue10; }
            set { this.attribute_colUserValue10 = value; }
		}
	}
}
