/*
 * Describes, as a tree of serializable objects, a set of true/false switches plus a few general
 * options, stored as XML through System.Xml.Serialization attributes. ConnectionTransferSettings
 * is the root: it writes its four booleans as attributes and nests one ConnectionCustomerSetting,
 * one ConnectionPlaceSetting and one ConnectionEquipmentSetting as child elements. Every switch is
 * a private field with an inline default, and a public property reads and writes it with no checks
 * or side effects. XmlSerializer builds each object through its parameterless constructor before
 * it fills in what the XML contains, so those defaults are exactly what a file that omits an
 * attribute or element ends up with.
 */
namespace PelneNo.Components {
    /// <summary>
    /// Root of the tree. The three child objects are created with the instance, so a new or partly
    /// read object never holds null children unless a caller assigns null through a setter.
    /// </summary>
    public class ConnectionTransferSettings {

        /// <summary>
        /// Written as a TransferCustomer child element that carries the customer flags as
        /// attributes. Reading replaces the pre-built instance only when that element is present.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TransferCustomer")]
        public ConnectionCustomerSetting TransferCustomer {
            get { return this.element_customer; }
            set { this.element_customer = value;}
        }

        /// <summary>
        /// Same pattern for the TransferPlace element, which holds only the Note and UserValues
        /// flags.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TransferPlace")]
        public ConnectionPlaceSetting TransferPlace {
            get { return this.element_place; }
            set { this.element_place = value; }
        }
        /// <summary>
        /// Same pattern for the TransferEquipment element, whose flags default to true like the
        /// customer ones.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TransferEquipment")]
        public ConnectionEquipmentSetting TransferEquipment {
            get { return this.element_equipment; }
            set { this.element_equipment = value; }
        }
        /// <summary>
        /// Boolean XML attributes are written as true or false. When read they also accept 1 and 0,
        /// and any other text makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("AutoReceive")]
        public bool AutoReceive {
            get { return this.attribute_AutoReceive; }
            set { this.attribute_AutoReceive= value; }
        }
        [System.Xml.Serialization.XmlAttribute("WarningBeforeSend")]
        public bool WarningBeforeSend {
            get { return this.attribute_warning_before_send; }
            set { this.attribute_warning_before_send = value; }
        }
        /// <summary>
        /// Defaults to true, so a file without this attribute reads back as true.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("DisableRevex2")]
        public bool DisableRevex2 {
            get { return this.attribute_disable_revex2; }
            set { this.attribute_disable_revex2 = value; }
        }
        /// <summary>
        /// The only option in the tree whose default is false, so a file that lacks the attribute
        /// reads back as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("AllInspectRevex2")]
        public bool AllInspectRevex2 {
            get { return this.attribute_all_insp_revex2; }
            set { this.attribute_all_insp_revex2 = value; }
        }


        /// <summary>
        /// Inline initializers run during construction, before XmlSerializer sets any property, so
        /// they are the fallback values for anything the XML leaves out.
        /// </summary>
        private ConnectionCustomerSetting element_customer= new ConnectionCustomerSetting();
        private ConnectionPlaceSetting element_place = new ConnectionPlaceSetting();
        private ConnectionEquipmentSetting element_equipment = new ConnectionEquipmentSetting();
        private bool attribute_AutoReceive = true;
        private bool attribute_warning_before_send = true;
        private bool attribute_disable_revex2 = true;
        private bool attribute_all_insp_revex2 = false;
    }

    /// <summary>
    /// Thirteen independent flags, written as attributes on the TransferCustomer element, one per
    /// item named by the property. None of them depends on another.
    /// </summary>
    public class ConnectionCustomerSetting {

        [System.Xml.Serialization.XmlAttribute("Firm")]
        public bool Firm {
            get { return this.attribute_Firm; }
            set { this.attribute_Firm= value; }
        }

        /// <summary>
        /// The property and XML attribute are named FirstName, but the backing field is
        /// attribute_Name. Renaming one does not change the other, and only the attribute string
        /// decides what appears in the file.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("FirstName")]
        public bool FirstName {
            get { return this.attribute_Name; }
            set { this.attribute_Name= value; }
        }
        [System.Xml.Serialization.XmlAttribute("SecondName")]
        public bool SecondName {
            get { return this.attribute_SecondName; }
            set { this.attribute_SecondName= value; }
        }

        [System.Xml.Serialization.XmlAttribute("ICO")]
        public bool ICO {
            get { return this.attribute_ICO; }
            set { this.attribute_ICO = value; }
        }

        [System.Xml.Serialization.XmlAttribute("DIC")]
        public bool DIC {
            get { return this.attribute_DIC; }
            set { this.attribute_DIC = value; }
        }

        [System.Xml.Serialization.XmlAttribute("Street")]
        public bool Street {
            get { return this.attribute_Street; }
            set { this.attribute_Street= value; }
        }

        [System.Xml.Serialization.XmlAttribute("City")]
        public bool City {
            get { return this.attribute_City; }
            set { this.attribute_City= value; }
        }
        /// <summary>
        /// Stored in attribute_PSC. The XML name Postcode comes from the attribute, not from the
        /// field.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Postcode")]
        public bool Postcode {
            get { return this.attribute_PSC; }
            set { this.attribute_PSC= value; }
        }
        /// <summary>
        /// Stored in attribute_Phone under the XML name Telephone.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Telephone")]
        public bool Telephone {
            get { return this.attribute_Phone; }
            set { this.attribute_Phone= value; }
        }


        [System.Xml.Serialization.XmlAttribute("Fax")]
        public bool Fax {
            get { return this.attribute_Fax; }
            set { this.attribute_Fax = value; }
        }
        [System.Xml.Serialization.XmlAttribute("Email")]
        public bool Email {
            get { return this.attribute_Email; }
            set { this.attribute_Email = value; }
        }

        [System.Xml.Serialization.XmlAttribute("Note")]
        public bool Note {
            get { return this.attribute_Note; }
            set { this.attribute_Note= value; }
        }
        [System.Xml.Serialization.XmlAttribute("UserValues")]
        public bool UserValues {
            get { return this.attribute_UserValues; }
            set { this.attribute_UserValues= value; }
        }

        /// <summary>
        /// All customer flags start as true, so an empty TransferCustomer element yields every flag
        /// set.
        /// </summary>
        private bool attribute_Firm=true;
        private bool attribute_Name=true;
        private bool attribute_SecondName = true;
        private bool attribute_ICO=true;
        private bool attribute_DIC=true;
        private bool attribute_Street=true;
        private bool attribute_City=true;
        private bool attribute_PSC=true;
        private bool attribute_Phone=true;
        private bool attribute_Fax=true;
        private bool attribute_Email=true;
        private bool attribute_Note=true;
        private bool attribute_UserValues=true;
    }

    /// <summary>
    /// Two flags on the TransferPlace element. Note and UserValues also appear in the customer and
    /// equipment classes, but each copy is a separate attribute on its own element and is set
    /// independently.
    /// </summary>
    public class ConnectionPlaceSetting {
        [System.Xml.Serialization.XmlAttribute("Note")]
        public bool Note {
            get { return this.attribute_Note; }
            set { this.attribute_Note= value; }
        }
        [System.Xml.Serialization.XmlAttribute("UserValues")]
        public bool UserValues {
            get { return this.attribute_UserValues; }
            set { this.attribute_UserValues= value; }
        }

        private bool attribute_Note=true;
        private bool attribute_UserValues=true;
    }

    /// <summary>
    /// Twelve flags on the TransferEquipment element, each defaulting to true.
    /// </summary>
    public class ConnectionEquipmentSetting {
        [System.Xml.Serialization.XmlAttribute("Name")]
        public bool Name {
            get { return this.attribute_Name; }
            set { this.attribute_Name= value; }
        }
        [System.Xml.Serialization.XmlAttribute("SerialNumber")]
        public bool SerialNumber {
            get { return this.attribute_SerNumber; }
            set { this.attribute_SerNumber= value; }
        }
        /// <summary>
        /// The XML attribute name is spelled Categry, unlike the property. Existing files carry
        /// that spelling, so changing the string would make them read back with the default true
        /// instead.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Categry")]
        public bool Category {
            get { return this.attribute_Category; }
            set { this.attribute_Category= value; }
        }
        [System.Xml.Serialization.XmlAttribute("EquipmentClass")]
        public bool EquipmentClass {
            get { return this.attribute_EqClass; }
            set { this.attribute_EqClass= value; }
        }
        [System.Xml.Serialization.XmlAttribute("ProtectionClass")]
        public bool ProtectionClass {
            get { return this.attribute_ProtectionClass; }
            set { this.attribute_ProtectionClass= value; }
        }
        [System.Xml.Serialization.XmlAttribute("Group")]
        public bool Group {
            get { return this.attribute_Group; }
            set { this.attribute_Group= value; }
        }
        [System.Xml.Serialization.XmlAttribute("ConnectionMethod")]
        public bool ConnectionMethod {
            get { return this.attribute_ConectionMethod; }
            set { this.attribute_ConectionMethod= value; }
        }
        [System.Xml.Serialization.XmlAttribute("RevisionInterval")]
        public bool RevisionInterval {
            get { return this.attribute_RevisionInterval; }
            set { this.attribute_RevisionInterval= value; }
        }
        /// <summary>
        /// Backed by attribute_InventoryNr. The field order below differs from the property order,
        /// which has no effect on reading or writing.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("InventoryNumber")]
        public bool InventoryNumber {
            get { return this.attribute_InventoryNr; }
            set { this.attribute_InventoryNr= value; }
        }
        [System.Xml.Serialization.XmlAttribute("CordLength")]
        public bool CordLength {
            get { return this.attribute_CordLen; }
            set { this.attribute_CordLen = value; }
        }
        [System.Xml.Serialization.XmlAttribute("Note")]
        public bool Note {
            get { return this.attribute_Note; }
            set { this.attribute_Note= value; }
        }
        [System.Xml.Serialization.XmlAttribute("UserValues")]
        public bool UserValues {
            get { return this.attribute_UserValues; }
            set { this.attribute_UserValues= value; }
        }
        
        /// <summary>
        /// Declaration order here is independent of the properties because each property names its
        /// own field. Adding a flag needs both a field and a property with its own attribute name.
        /// </summary>
        private bool attribute_Name=true;
        private bool attribute_SerNumber=true;
        private bool attribute_InventoryNr=true;
        private bool attribute_Category=true;
        private bool attribute_EqClass=true;
        private bool attribute_ProtectionClass=true;
        private bool attribute_Group=true;
        private bool attribute_ConectionMethod=true;
        private bool attribute_RevisionInterval=true;
        private bool attribute_Note=true;
        private bool attribute_CordLen=true;
        private bool attribute_UserValues=true;
    }
}
