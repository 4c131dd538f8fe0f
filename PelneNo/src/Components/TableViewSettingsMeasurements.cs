/*
 * Holds sixteen integer values for persistence through System.Xml.Serialization, each keyed by a
 * name such as MeasDate, Equipment, Insp or InspLicNum and written as an XML attribute with the
 * same name as its property. Every field starts at 100, and the getters and setters pass values
 * through unchanged. XmlSerializer leaves the default in place for any attribute a file omits.
 */
namespace PelneNo.Components {
	public class TableViewSettingsMeasurements {
		
		/// <summary>
		/// Field order differs from property order; for example, Path is declared before Equipment
		/// here but after it among the properties. Each property names its own field, so the order
		/// has no effect.
		/// </summary>
		private int attribute_colMeasDate=100;
		
		private int attribute_colPath=100;
		
		private int attribute_colEquipment=100;

		/// <summary>
		/// The two MeasInsp fields sit apart from the Insp and InspNote fields. MeasInspStatus,
		/// MeasInspNote, Insp and InspNote are four distinct attributes.
		/// </summary>
		private int attribute_colMeasInspStatus = 100;

		private int attribute_colMeasInspNote = 100;

		private int attribute_colInsp=100;

		private int attribute_colInspNote=100;

		private int attribute_colOperStatus=100;

		private int attribute_colTestNote=100;
		
		private int attribute_colMeasStatus=100;
		
		private int attribute_colMeasVal=100;
		
		private int attribute_colMeasNote=100;
		
		private int attribute_colInstruments=100;
		
		private int attribute_colInspector=100;
		
		private int attribute_colSupplier=100;
		
		private int attribute_colInspLicNum=100;
		
        /// <summary>
        /// Written as ColMeasDate. A saved file holds this attribute even at its default of 100,
        /// because no default-value marker is present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasDate")]
		public int ColMeasDate {
            get { return this.attribute_colMeasDate; }
            set { this.attribute_colMeasDate = value; }
		}
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColEquipment")]
		public int ColEquipment {
            get { return this.attribute_colEquipment; }
            set { this.attribute_colEquipment = value; }
		}
		

        [System.Xml.Serialization.XmlAttributeAttribute("ColPath")]
        public int ColPath
        {
            get { return this.attribute_colPath; }
            set { this.attribute_colPath = value; }
        }

		
        [System.Xml.Serialization.XmlAttributeAttribute("ColInsp")]
        public int ColInsp
        {
            get { return this.attribute_colInsp; }
            set { this.attribute_colInsp = value; }
        }
		
        [System.Xml.Serialization.XmlAttributeAttribute("ColInspNote")]
		public int ColInspNote {
            get { return this.attribute_colInspNote; }
            set { this.attribute_colInspNote = value; }
		}
        /// <summary>
        /// Sharing a prefix with ColInsp does not link the values; setting ColMeasInspStatus leaves
        /// ColInsp untouched.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasInspStatus")]
		public int ColMeasInspStatus {
            get { return this.attribute_colMeasInspStatus; }
            set { this.attribute_colMeasInspStatus = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasInspNote")]
		public int ColMeasInspNote {
            get { return this.attribute_colMeasInspNote; }
            set { this.attribute_colMeasInspNote = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColOperStatus")]
		public int ColOperStatus {
            get { return this.attribute_colOperStatus; }
            set { this.attribute_colOperStatus = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColTestNote")]
		public int ColTestNote {
            get { return this.attribute_colTestNote; }
            set { this.attribute_colTestNote = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasStatus")]
		public int ColMeasStatus {
            get { return this.attribute_colMeasStatus; }
            set { this.attribute_colMeasStatus = value; }
		}
        /// <summary>
        /// Attribute text that is not a valid int, including a number beyond the int range, makes
        /// XmlSerializer fail the whole read instead of falling back to 100.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasVal")]
		public int ColMeasVal {
            get { return this.attribute_colMeasVal; }
            set { this.attribute_colMeasVal = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColMeasNote")]
		public int ColMeasNote {
            get { return this.attribute_colMeasNote; }
            set { this.attribute_colMeasNote = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColInstruments")]
		public int ColInstruments {
            get { return this.attribute_colInstruments; }
            set { this.attribute_colInstruments = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColInspector")]
		public int ColInspector {
            get { return this.attribute_colInspector; }
            set { this.attribute_colInspector = value; }
		}
        [System.Xml.Serialization.XmlAttributeAttribute("ColSupplier")]
		public int ColSupplier {
            get { return this.attribute_colSupplier; }
            set { this.attribute_colSupplier = value; }
		}
        /// <summary>
        /// Last value in the class. There is no collection to extend, so another value needs a new
        /// field, a new property and a unique attribute name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ColInspLicNum")]
		public int ColInspLicNum {
            get { return this.attribute_colInspLicNum; }
            set { this.attribute_colInspLicNum = value; }
		}
	}
}
