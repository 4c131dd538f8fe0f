/*
 * Defines the tree of classes that an XmlSerializer maps to and from the settings XML, rooted at a
 * RevizeSettings element. Each class keeps its values in private fields with initializers and
 * exposes them through plain get/set properties. The XmlAttribute, XmlElement or XmlArray tag on
 * each property tells the serializer which XML name and node kind the value uses. The serializer
 * builds every object through its parameterless constructor and then sets only what it finds, so
 * any attribute or element missing from the XML keeps its field initializer value. Nested classes
 * hold window layout, column widths, recently opened files, startup checks and the update check.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System;

namespace PelneNo.Components
{
    /// <summary>
    /// XmlRoot fixes the root element name, so renaming the class leaves the file format unchanged.
    /// Changing the name given here makes the serializer reject files written with the old root
    /// name, because deserialization throws when the root element does not match.
    /// </summary>
    [XmlRoot("RevizeSettings")]
    public class RevizeSettings
    {
        [XmlAttribute("version")]
        public string Version
        {
            get { return attribute_version; }
            set { attribute_version = value; }
        }

        /// <summary>
        /// Window layout lives in one Layout child element. Each window is nested under it rather
        /// than stored as attributes of the root.
        /// </summary>
        [XmlElement("Layout")]
        public LayoutSettings Layout
        {
            get { return element_layout; }
            set { element_layout = value; }
        }

        /// <summary>
        /// XmlArray and XmlArrayItem together produce a LastOpenedFiles wrapper element with one
        /// RevizeFile child per list entry. The serializer writes entries in list order and reads
        /// them back in document order, so the list order survives a round trip.
        /// </summary>
        [XmlArray("LastOpenedFiles")]
        [XmlArrayItem("RevizeFile", typeof(RevizeFileItem))]
        public List<RevizeFileItem> LastOpenedFiles
        {
            get { return element_lastopenedfiles; }
            set { element_lastopenedfiles = value; }
        }

        /// <summary>
        /// The XML element is TransferSettings while the property and its type are named
        /// ConnectionTransferSettings. Searches in stored files must use the element name.
        /// </summary>
        [XmlElement("TransferSettings")]
        public ConnectionTransferSettings ConnectionTransferSettings
        {
            get { return element_transfer_set; }
            set { element_transfer_set = value; }
        }

        /// <summary>
        /// The startup checks group two child sections; see CheckOnStartupSettings for their
        /// defaults.
        /// </summary>
        [XmlElement("CheckOnStartupSettings")]
        public CheckOnStartupSettings CheckOnStartupSettings
        {
            get { return element_startup_check; }
            set { element_startup_check = value; }
        }

        /// <summary>
        /// Holds whether to check, the source address and the time of the last check, all as
        /// attributes of one NewVersionCheck element.
        /// </summary>
        [XmlElement("NewVersionCheck")]
        public NewVersionCheckSettings NewVersionCheck
        {
            get { return element_check_update; }
            set { element_check_update = value; }
        }

        /// <summary>
        /// As a constant this value is never written to XML. Its only use here is the Url field
        /// initializer of NewVersionCheckSettings, so changing it alters the default for files
        /// without a url attribute but leaves urls already stored in files untouched.
        /// </summary>
        public const string NewVerisonUrl = "http://www.updates.example/update_info/pelneno.dat";

        /// <summary>
        /// Returns a tree in which every section is a new default instance. The field initializers
        /// already give a plain new RevizeSettings the same defaults, so the result matches a
        /// constructor call, and nothing here reads or writes XML.
        /// </summary>
        public static RevizeSettings Create()
        {
            return new RevizeSettings()
            {
                Layout = new LayoutSettings(),
                LastOpenedFiles = new List<RevizeFileItem>(),
                ConnectionTransferSettings = new ConnectionTransferSettings(),
                CheckOnStartupSettings = new CheckOnStartupSettings(),
                NewVersionCheck = new NewVersionCheckSettings()
            };
        }

        #region Data
        /// <summary>
        /// Each field below backs one property above. Its initializer is the default both for new
        /// objects and for values absent from an XML file being read.
        /// </summary>
        string attribute_version = "1.0.0.0";

        /// <summary>
        /// Sections start non-null, so a path such as Layout.MainForm.Width works on a fresh
        /// object. A section absent from the XML keeps this default instance, while a present but
        /// empty element gets a new instance with defaults.
        /// </summary>
        LayoutSettings element_layout = new LayoutSettings();
        List<RevizeFileItem> element_lastopenedfiles = new List<RevizeFileItem>();
        ConnectionTransferSettings element_transfer_set = new ConnectionTransferSettings();
        CheckOnStartupSettings element_startup_check = new CheckOnStartupSettings();
        NewVersionCheckSettings element_check_update = new NewVersionCheckSettings();
        #endregion
    }

    /// <summary>
    /// Groups the layouts of three windows, each as a nested element whose own attributes hold
    /// size, position and flags.
    /// </summary>
    public class LayoutSettings
    {
        [XmlElement("MainForm")]
        public MainFormSettings MainForm
        {
            get { return element_mainform; }
            set { element_mainform = value; }
        }

        [XmlElement("ChildForm")]
        public ChildFormSettings ChildForm
        {
            get { return element_childform; }
            set { element_childform = value; }
        }


        /// <summary>
        /// The report window has its own element with the same attribute names as the main window,
        /// so each window keeps its geometry separately.
        /// </summary>
        [XmlElement("ReportForm")]
        public ReportFormSettings ReportForm
        {
            get { return element_reportform; }
            set { element_reportform = value; }
        }

        #region Data
        /// <summary>
        /// Layout hlavního okna
        /// </summary>
        MainFormSettings element_mainform = new MainFormSettings();
        /// <summary>
        /// Layout okna plánovače a zákazníků a zar.
        /// </summary>
        ChildFormSettings element_childform = new ChildFormSettings();
        /// <summary>
        /// Created up front like the other two, so ReportForm is non-null on a fresh object.
        /// </summary>
        ReportFormSettings element_reportform = new ReportFormSettings();
        #endregion
    }

    /// <summary>
    /// Values are stored exactly as set; there are no range checks here on position, size or the
    /// flags.
    /// </summary>
    public class MainFormSettings
    {
        /// <summary>
        /// For an int attribute the serializer writes the number as text. On reading, text that is
        /// not a valid integer makes deserialization throw rather than fall back to the default.
        /// </summary>
        [XmlAttribute("left")]
        public int Left
        {
            get { return attribute_left; }
            set { attribute_left = value; }
        }

        [XmlAttribute("top")]
        public int Top
        {
            get { return attribute_top; }
            set { attribute_top = value; }
        }

        [XmlAttribute("width")]
        public int Width
        {
            get { return attribute_width; }
            set { attribute_width = value; }
        }

        [XmlAttribute("height")]
        public int Height
        {
            get { return attribute_height; }
            set { attribute_height = value; }
        }

        /// <summary>
        /// A bool attribute is written as true or false. Reading accepts the XML Schema forms true,
        /// false, 1 and 0.
        /// </summary>
        [XmlAttribute("maximized")]
        public bool Maximized
        {
            get { return attribute_maximized; }
            set { attribute_maximized = value; }
        }

        [XmlAttribute("usetabs")]
        public bool UseTabs
        {
            get { return attribute_usetabs; }
            set { attribute_usetabs = value; }
        }

        [XmlAttribute("useskin")]
        public bool UseSkin
        {
            get { return attribute_useskin; }
            set { attribute_useskin = value; }
        }
        #region Data
        /// <summary>
        /// Defaults are origin 0,0, size 800 by 600, and maximized, usetabs and useskin all true.
        /// </summary>
        int attribute_left;
        int attribute_top;
        int attribute_width = 800;
        int attribute_height = 600;
        bool attribute_maximized = true;
        bool attribute_usetabs = true;
        bool attribute_useskin = true;
        #endregion
    }

    /// <summary>
    /// Holds three view sections as child elements. Each is created up front, so TreeView,
    /// TableView and PlannerView are non-null on a fresh object.
    /// </summary>
    public class ChildFormSettings
    {

        [XmlElement("TreeView")]
        public TreeViewSettings TreeView
        {
            get { return element_treeview; }
            set { element_treeview = value; }
        }

        [XmlElement("TableView")]
        public TableViewSettings TableView
        {
            get { return element_tableview; }
            set { element_tableview = value; }
        }

        [XmlElement("PlannerView")]
        public PlannerViewSettings PlannerView
        {
            get { return element_plannerview; }
            set { element_plannerview = value; }
        }

        #region Data
        TreeViewSettings element_treeview = new TreeViewSettings();
        TableViewSettings element_tableview = new TableViewSettings();
        PlannerViewSettings element_plannerview = new PlannerViewSettings();
        #endregion

    }

    /// <summary>
    /// Uses the same attribute names and defaults as MainFormSettings but lacks the tab and skin
    /// flags. The two classes share no code, so a change to one does not carry over to the other.
    /// </summary>
    public class ReportFormSettings
    {
        [XmlAttribute("left")]
        public int Left
        {
            get { return attribute_left; }
            set { attribute_left = value; }
        }

        [XmlAttribute("top")]
        public int Top
        {
            get { return attribute_top; }
            set { attribute_top = value; }
        }

        [XmlAttribute("width")]
        public int Width
        {
            get { return attribute_width; }
            set { attribute_width = value; }
        }

        [XmlAttribute("height")]
        public int Height
        {
            get { return attribute_height; }
            set { attribute_height = value; }
        }

        [XmlAttribute("maximized")]
        public bool Maximized
        {
            get { return attribute_maximized; }
            set { attribute_maximized = value; }
        }

        #region Data
        /// <summary>
        /// Defaults are origin 0,0, size 800 by 600, and maximized true.
        /// </summary>
        int attribute_left;
        int attribute_top;
        int attribute_width = 800;
        int attribute_height = 600;
        bool attribute_maximized = true;
        #endregion
    }

    /// <summary>
    /// Groups two startup-related elements. The CSV element is named CSVExport even though its type
    /// is CSVExportMeas.
    /// </summary>
    public class CheckOnStartupSettings
    {
        [XmlElement("BadRevisions")]
        public BadRevisions BadRevisions
        {
            get { return element_bad_revisions; }
            set { element_bad_revisions = value; }
        }

        [XmlElement("CSVExport")]
        public CSVExportMeas CSVExport
        {
            get { return element_csv_export; }
            set { element_csv_export = value; }
        }

        #region Data
        /// <summary>
        /// Both sections are created up front, so BadRevisions and CSVExport are non-null on a
        /// fresh object.
        /// </summary>
        BadRevisions element_bad_revisions = new BadRevisions();
        CSVExportMeas element_csv_export = new CSVExportMeas();
        #endregion
    }

    /// <summary>
    /// Every value here is a single attribute of the NewVersionCheck element.
    /// </summary>
    public class NewVersionCheckSettings
    {
        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get { return attribute_enabled; }
            set { attribute_enabled = value; }
        }

        /// <summary>
        /// The default comes from RevizeSettings.NewVerisonUrl. A url read from a file replaces it
        /// and is kept as given, with no validation in this class.
        /// </summary>
        [XmlAttribute("url")]
        public string Url
        {
            get { return attribute_url; }
            set { attribute_url = value; }
        }

        /// <summary>
        /// The serializer writes a DateTime attribute in the XML Schema dateTime format, so the
        /// stored text does not depend on the current culture.
        /// </summary>
        [XmlAttribute("last_check")]
        public DateTime LastCheck
        {
            get { return attribute_last_check; }
            set { attribute_last_check = value; }
        }

        #region Data
        /// <summary>
        /// The check is enabled by default, so it is off only when the file or a caller sets
        /// enabled to false.
        /// </summary>
        bool attribute_enabled = true;
        string attribute_url = RevizeSettings.NewVerisonUrl;
        /// <summary>
        /// Set to the moment this object is built, including construction during deserialization. A
        /// file without a last_check attribute therefore yields the load time rather than an early
        /// or minimal date.
        /// </summary>
        DateTime attribute_last_check = DateTime.Now;
        #endregion
    }

    /// <summary>
    /// A single flag held as the allmeasurements attribute of the CSVExport element.
    /// </summary>
    public class CSVExportMeas
    {

        [XmlAttribute("allmeasurements")]
        public bool AllMeas
        {
            get { return attribute_export_all_meas; }
            set { attribute_export_all_meas = value; }
        }

        #region Data
        /// <summary>
        /// Defaults to false, so the flag is off unless the file or a caller sets it.
        /// </summary>
        bool attribute_export_all_meas;
        #endregion
    }


    /// <summary>
    /// All three values are attributes of one BadRevisions element.
    /// </summary>
    public class BadRevisions
    {
        [XmlAttribute("days")]
        public int Days
        {
            get { return attribute_days; }
            set { attribute_days = value; }
        }

        [XmlAttribute("check")]
        public bool Check
        {
            get { return attribute_check; }
            set { attribute_check = value; }
        }

        [XmlAttribute("generate_list")]
        public bool GenerateList
        {
            get { return attribute_generate_list; }
            set { attribute_generate_list = value; }
        }


        #region Data
        /// <summary>
        /// Days defaults to 30, while check and generate_list default to false. Days is not
        /// validated, so zero or a negative number is stored as given.
        /// </summary>
        int attribute_days = 30;
        bool attribute_check;
        bool attribute_generate_list;
        #endregion
    }

    /// <summary>
    /// Attributes hold the splitter position, two integer widths and two column lists for the tree
    /// window.
    /// </summary>
    public class TreeViewSettings
    {

        [XmlAttribute("splitterpos")]
        public int SplitterPosition
        {
            get { return attribute_splitterpos; }
            set { attribute_splitterpos = value; }
        }

        [XmlAttribute("col1")]
        public int Col1
        {
            get { return attribute_col1; }
            set { attribute_col1 = value; }
        }

        [XmlAttribute("col2")]
        public int Col2
        {
            get { return attribute_col2; }
            set { attribute_col2 = value; }
        }

        /// <summary>
        /// Column lists are kept as a single string attribute whose defaults are comma-separated
        /// names. How the string is split is left to the code that reads this property.
        /// </summary>
        [XmlAttribute("cust_cols")]
        public string CustColumns
        {
            get { return attribute_cust_cols; }
            set { attribute_cust_cols = value; }
        }

        [XmlAttribute("equip_cols")]
        public string EquipColumns
        {
            get { return attribute_equip_cols; }
            set { attribute_equip_cols = value; }
        }

        #region Data
        /// <summary>
        /// Defaults are splitter at 200 and both col values at 100.
        /// </summary>
        int attribute_splitterpos = 200;
        int attribute_col1 = 100;
        int attribute_col2 = 100;
        string attribute_cust_cols = "Id,Firm";
        string attribute_equip_cols = "Id,SerialNumber";
        #endregion
    }

    /// <summary>
    /// Describes one RevizeFile entry of the LastOpenedFiles list, with all values held as
    /// attributes.
    /// </summary>
    public class RevizeFileItem
    {
        /// <summary>
        /// The serializer needs this public parameterless constructor to create items while reading
        /// RevizeFile elements. Without it the type cannot be used with XmlSerializer.
        /// </summary>
        public RevizeFileItem()
        {

        }
        /// <summary>
        /// Sets only the path; IsMain stays false and SelectedNode stays empty. A null argument is
        /// stored as given.
        /// </summary>
        public RevizeFileItem(string path)
        {
            attribute_path = path;
        }

        [XmlAttribute("ismain")]
        public bool IsMain
        {
            get { return attribute_ismain; }
            set { attribute_ismain = value; }
        }

        [XmlAttribute("path")]
        public string Path
        {
            get { return attribute_path; }
            set { attribute_path = value; }
        }



        /// <summary>
        /// The XML attribute name is node while the property is SelectedNode; stored files use
        /// node.
        /// </summary>
        [XmlAttribute("node")]
        public string SelectedNode
        {
            get { return attribute_node; }
            set { attribute_node = value; }
        }

        #region Data
        /// <summary>
        /// Path and node default to empty strings rather than null, so a new item writes both
        /// attributes. The serializer leaves out a string attribute whose value is null.
        /// </summary>
        bool attribute_ismain = false;
        string attribute_path = "";
        string attribute_node = "";
        #endregion
    }

    /// <summary>
    /// Column widths for four tables, each in its own child element.
    /// </summary>
    public class TableViewSettings
    {
        [XmlElement("columns_customer")]
        public TableViewSettingsCustomers TableViewSettingsCustomer
        {
            get { return element_customer; }
            set { element_customer = value; }
        }

        [XmlElement("columns_places")]
        public TableViewSettingsPlaces TableViewSettingsPlaces
        {
            get { return element_places; }
            set { element_places = value; }
        }

        [XmlElement("columns_equipments")]
        public TableViewSettingsEquipments TableViewSettingsEquipments
        {
            get { return element_equipments; }
            set { element_equipments = value; }
        }

        [XmlElement("columns_measurements")]
        public TableViewSettingsMeasurements TableViewSettingsMeasurements
        {
            get { return element_measurements; }
            set { element_measurements = value; }
        }

        #region Data
        /// <summary>
        /// Only the customer columns are created up front.
        /// </summary>
        TableViewSettingsCustomers element_customer = new TableViewSettingsCustomers();
        /// <summary>
        /// These three start null, so their getters return null on a fresh object, and the
        /// serializer writes no element for a null member. Reading a file that contains
        /// columns_places, columns_equipments or columns_measurements creates the matching object.
        /// </summary>
        TableViewSettingsPlaces element_places;
        TableViewSettingsEquipments element_equipments;
        TableViewSettingsMeasurements element_measurements;
        #endregion
    }

    /// <summary>
    /// Both values are integer attributes of the PlannerView element.
    /// </summary>
    public class PlannerViewSettings
    {
        [XmlAttribute("size")]
        public int IntervalSize
        {
            get { return attribute_size; }
            set { attribute_size = value; }
        }

        [XmlAttribute("output")]
        public int Output
        {
            get { return attribute_output; }
            set { attribute_output = value; }
        }

        #region Data
        /// <summary>
        /// Size defaults to 30 and output to 0.
        /// </summary>
        int attribute_size = 30;
        int attribute_output;
        #endregion
    }

    /// <summary>
    /// Holds one integer attribute per customer table column, 31 in all. The attribute names equal
    /// the property names, except that ColIC is backed by a field spelled with ICO.
    /// </summary>
    public class TableViewSettingsCustomers
    {
        [XmlAttribute("ColFirm")]
        public int ColFirm
        {
            get { return attribute_colfirm; }
            set { attribute_colfirm = value; }
        }

        [XmlAttribute("ColName")]
        public int ColName
        {
            get { return attribute_colname; }
            set { attribute_colname = value; }
        }

        [XmlAttribute("ColSecondName")]
        public int ColSecondName
        {
            get { return attribute_colSecondName; }
            set { attribute_colSecondName = value; }
        }

        [XmlAttribute("ColIC")]
        public int ColIC
        {
            get { return attribute_colICO; }
            set { attribute_colICO = value; }
        }

        [XmlAttribute("ColDIC")]
        public int ColDIC
        {
            get { return attribute_colDIC; }
            set { attribute_colDIC = value; }
        }

        [XmlAttribute("ColStreet")]
        public int ColStreet
        {
            get { return attribute_colStreet; }
            set { attribute_colStreet = value; }
        }

        [XmlAttribute("ColTown")]
        public int ColTown
        {
            get { return attribute_colTown; }
            set { attribute_colTown = value; }
        }

        [XmlAttribute("ColPostCode")]
        public int ColPostCode
        {
            get { return attribute_colPostCode; }
            set { attribute_colPostCode = value; }
        }

        [XmlAttribute("ColPhone")]
        public int ColPhone
        {
            get { return attribute_colPhone; }
            set { attribute_colPhone = value; }
        }

        [XmlAttribute("ColFax")]
        public int ColFax
        {
            get { return attribute_colFax; }
            set { attribute_colFax = value; }
        }

        [XmlAttribute("ColSortKey")]
        public int ColSortKey
        {
            get { return attribute_colSortKey; }
            set { attribute_colSortKey = value; }
        }

        [XmlAttribute("ColEmail")]
        public int ColEmail
        {
            get { return attribute_colEmail; }
            set { attribute_colEmail = value; }
        }

        [XmlAttribute("ColNote")]
        public int ColNote
        {
            get { return attribute_colNote; }
            set { attribute_colNote = value; }
        }

        [XmlAttribute("ColUName1")]
        public int ColUName1
        {
            get { return attribute_colUserName1; }
            set { attribute_colUserName1 = value; }
        }

        [XmlAttribute("ColUValue1")]
        public int ColUValue1
        {
            get { return attribute_colUserValue1; }
            set { attribute_colUserValue1 = value; }
        }

        [XmlAttribute("ColUName2")]
        public int ColUName2
        {
            get { return attribute_colUserName2; }
            set { attribute_colUserName2 = value; }
        }

        [XmlAttribute("ColUValue2")]
        public int ColUValue2
        {
            get { return attribute_colUserValue2; }
            set { attribute_colUserValue2 = value; }
        }

        [XmlAttribute("ColUName3")]
        public int ColUName3
        {
            get { return attribute_colUserName3; }
            set { attribute_colUserName3 = value; }
        }

        [XmlAttribute("ColUValue3")]
        public int ColUValue3
        {
            get { return attribute_colUserValue3; }
            set { attribute_colUserValue3 = value; }
        }

        [XmlAttribute("ColUName4")]
        public int ColUName4
        {
            get { return attribute_colUserName4; }
            set { attribute_colUserName4 = value; }
        }

        [XmlAttribute("ColUValue4")]
        public int ColUValue4
        {
            get { return attribute_colUserValue4; }
            set { attribute_colUserValue4 = value; }
        }

        [XmlAttribute("ColUName5")]
        public int ColUName5
        {
            get { return attribute_colUserName5; }
            set { attribute_colUserName5 = value; }
        }

        [XmlAttribute("ColUValue5")]
        public int ColUValue5
        {
            get { return attribute_colUserValue5; }
            set { attribute_colUserValue5 = value; }
        }

        [XmlAttribute("ColUName6")]
        public int ColUName6
        {
            get { return attribute_colUserName6; }
            set { attribute_colUserName6 = value; }
        }

        [XmlAttribute("ColUValue6")]
        public int ColUValue6
        {
            get { return attribute_colUserValue6; }
            set { attribute_colUserValue6 = value; }
        }

        [XmlAttribute("ColUName7")]
        public int ColUName7
        {
            get { return attribute_colUserName7; }
            set { attribute_colUserName7 = value; }
        }

        [XmlAttribute("ColUValue7")]
        public int ColUValue7
        {
            get { return attribute_colUserValue7; }
            set { attribute_colUserValue7 = value; }
        }

        [XmlAttribute("ColUName8")]
        public int ColUName8
        {
            get { return attribute_colUserName8; }
            set { attribute_colUserName8 = value; }
        }

        [XmlAttribute("ColUValue8")]
        public int ColUValue8
        {
            get { return attribute_colUserValue8; }
            set { attribute_colUserValue8 = value; }
        }

        [XmlAttribute("ColUName9")]
        public int ColUName9
        {
            get { return attribute_colUserName9; }
            set { attribute_colUserName9 = value; }
        }

        [XmlAttribute("ColUValue9")]
        public int ColUValue9
        {
            get { return attribute_colUserValue9; }
            set { attribute_colUserValue9 = value; }
        }

        #region Data
        /// <summary>
        /// Every width in this class defaults to 100.
        /// </summary>
        int attribute_colfirm = 100;
        int attribute_colname = 100;
        int attribute_colSecondName = 100;
        int attribute_colICO = 100;
        int attribute_colDIC = 100;
        int attribute_colStreet = 100;
        int attribute_colTown = 100;
        int attribute_colPostCode = 100;
        int attribute_colPhone = 100;
        int attribute_colFax = 100;
        int attribute_colSortKey = 100;
        int attribute_colEmail = 100;
        int attribute_colNote = 100;

        /// <summary>
        /// Nine numbered name and value pairs, each with its own attribute. Adding a tenth pair
        /// needs a new field, a new property and a distinct attribute name.
        /// </summary>
        int attribute_colUserName1 = 100;
        int attribute_colUserValue1 = 100;
        int attribute_colUserName2 = 100;
        int attribute_colUserValue2 = 100;
        int attribute_colUserName3 = 100;
        int attribute_colUserValue3 = 100;
        int attribute_colUserName4 = 100;
        int attribute_colUserValue4 = 100;
        int attribute_colUserName5 = 100;
        int attribute_colUserValue5 = 100;
        int attribute_colUserName6 = 100;
        int attribute_colUserValue6 = 100;
        int attribute_colUserName7 = 100;
        int attribute_colUserValue7 = 100;
        int attribute_colUserName8 = 100;
        int attribute_colUserValue8 = 100;
        int attribute_colUserName9 = 100;
        int attribute_colUserValue9 = 100;
        #endregion
    }

    /// <summary>
    /// Reuses several attribute names from the customer table. This is allowed because each table
    /// is written under a different element.
    /// </summary>
    public class TableViewSettingsPlaces
    {
        [XmlAttribute("ColName")]
        public int ColName
        {
            get { return attribute_colName; }
            set { attribute_colName = value; }
        }

        [XmlAttribute("ColSortKey")]
        public int ColSortKey
        {
            get { return attribute_colSortKey; }
            set { attribute_colSortKey = value; }
        }

        [XmlAttribute("ColNote")]
        public int ColNote
        {
            get { return attribute_colNote; }
            set { attribute_colNote = value; }
        }

        [XmlAttribute("ColUName1")]
        public int ColUName1
        {
            get { return attribute_colUserName1; }
            set { attribute_colUserName1 = value; }
        }

        [XmlAttribute("ColUValue1")]
        public int ColUValue1
        {
            get { return attribute_colUserValue1; }
            set { attribute_colUserValue1 = value; }
        }

        [XmlAttribute("ColUName2")]
        public int ColUName2
        {
            get { return attribute_colUserName2; }
            set { attribute_colUserName2 = value; }
        }

        [XmlAttribute("ColUValue2")]
        public int ColUValue2
        {
            get { return attribute_colUserValue2; }
            set { attribute_colUserValue2 = value; }
        }

        [XmlAttribute("ColUName3")]
        public int ColUName3
        {
            get { return attribute_colUserName3; }
            set { attribute_colUserName3 = value; }
        }

        [XmlAttribute("ColUValue3")]
        public int ColUValue3
        {
            get { return attribute_colUserValue3; }
            set { attribute_colUserValue3 = value; }
        }

        [XmlAttribute("ColUName4")]
        public int ColUName4
        {
            get { return attribute_colUserName4; }
            set { attribute_colUserName4 = value; }
        }

        [XmlAttribute("ColUValue4")]
        public int ColUValue4
        {
            get { return attribute_colUserValue4; }
            set { attribute_colUserValue4 = value; }
        }

        [XmlAttribute("ColUName5")]
        public int ColUName5
        {
            get { return attribute_colUserName5; }
            set { attribute_colUserName5 = value; }
        }

        [XmlAttribute("ColUValue5")]
        public int ColUValue5
        {
            get { return attribute_colUserValue5; }
            set { attribute_colUserValue5 = value; }
        }

        #region Data
        /// <summary>
        /// ColName and ColSortKey default to 0 while every other width here defaults to 100, unlike
        /// the customer table where all start at 100.
        /// </summary>
        int attribute_colName;
        int attribute_colSortKey;
        int attribute_colNote = 100;
        int attribute_colUserName1 = 100;
        int attribute_colUserValue1 = 100;
        int attribute_colUserName2 = 100;
        int attribute_colUserValue2 = 100;
        int attribute_colUserName3 = 100;
        int attribute_colUserValue3 = 100;
        int attribute_colUserName4 = 100;
        int attribute_colUserValue4 = 100;
        int attribute_colUserName5 = 100;
        int attribute_colUserValue5 = 100;
        #endregion

    }
}
