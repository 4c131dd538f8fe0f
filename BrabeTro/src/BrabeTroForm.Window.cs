/*
 * Builds the main window and fills its tree from the brabetroDS data set. ZAKAZNIK rows become
 * root nodes, STROM rows nest under them by treeParID, and SPOTREBIC and MERENI rows hang below;
 * the first letter of a node's Name picks its kind and the rest is the row ID. Selecting a node
 * (MyOnSelectedNode) hides the four detail panels, works out the allowed commands in Rights, and
 * shows one panel through a Show* method, which moves a BindingSource and calls ChangeReadOnly.
 * The Bind* methods attach controls with DataSourceUpdateMode.Never, so typing in a control never
 * writes into a row through the binding. Other helpers keep the treeLeft/treeRight nested-set
 * numbers of STROM, use them for cascading deletes and path text, and write tables to CSV.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Collections.Generic;

namespace BrabeTro
{
    public partial class BrabeTroForm : Form
    {
        /// <summary>
        /// Node whose row the detail panels show. NactiZakazniky resets it to the first root node,
        /// and MyOnSelectedNode reads the type letter and ID from its Name.
        /// </summary>
        TreeNode lastNode = null;
        /// <summary>
        /// Command flags rebuilt from scratch on every selection, starting from AddZakaznik alone,
        /// and finished before ChangeMenuItems is called.
        /// </summary>
        RightsEnum Rights;
        /// <summary>True once a .revize file is shown: until the next start it is only viewed.</summary>
        bool revize;
        /// <summary>
        /// Limit values for the shown measurement, keyed "Rpe", "Rpe10a", "Du10a", "Rizo", "IL" and
        /// "IT" and read as float by check_value. ShowMereni clears it every time and refills it
        /// only when the appliance row has spoHodnotyOK set.
        /// </summary>
        Hashtable mezniHodnoty = new Hashtable();

        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Replaced by a new instance when a .revize file is opened.
        /// </summary>
        public SqlCeRevizeDataSource BrabeTroData;
        /// <summary>
        /// Must be assigned before LoadSettings or BindMereni runs, because both read values from
        /// it.
        /// </summary>
        public XmlSettings Settings;
        /// <summary>
        /// A non-empty index on this object is what grants Paste on a folder without subfolders.
        /// </summary>
        public TUlozit Ul = new TUlozit();
        private MenuStrip menuRevizeView;
        private ToolStripMenuItem souborToolStripMenuItem1;
        private ToolStripMenuItem otevřítToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem konecToolStripMenuItem1;
        private ToolStripMenuItem úpravyToolStripMenuItem;
        private ToolStripMenuItem nápovědaToolStripMenuItem1;
        public ImageList imageList1;
        private ToolStripStatusLabel StatusLabel1;
        private ToolStripStatusLabel StatusLabel2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem rozbalitVšeToolStripMenuItem;
        private ToolStripMenuItem vyhledatPopMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem vyhledatExpirovanePopupMenuItem;
        private ToolStripMenuItem hledatToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private SplitContainer splitContainer1;
        public MWControls.MWTreeView treeView1;
        private ToolStripLabel toolStripLabel2;
        private Panel panelSlozka;
        private Panel panelSpotrebic;
        private Panel panelZakaznik;
        private Panel panelMereni;
        private Label labelZak3;
        private Label labelZak4;
        private Label labelZak5;
        private Label labelZak6;
        private Label labelZak7;
        private Label labelZak8;
        private Label labelZak9;
        private Label labelZak10;
        private Label labelZak11;
        private Label labelZak12;
        private Label labelZak13;
        private Label labelZak14;
        private Label labelZak15;
        private Label labelZak17;
        private Label labelSpo3;
        private Label labelSpo4;
        private Label labelSpo5;
        private Label labelSpo6;
        private Label labelSpo7;
        private Label labelSpo8;
        private Label labelSpo9;
        private Label labelSpo10;
        private Label labelSpo11;
        private Label labelSpo12;
        private Label labelSpo13;
        private Label labelSpo14;
        private Label labelSpo15;
        private Label labelSpo16;
        private Label labelSpo17;
        private Label labelSpo18;
        private Label labelSpo20;
        private Label labelSpo22;
        private RichTextBox richTextBoxZak1;
        private RichTextBox richTextBoxSpo1;
        private TextBox textBoxZak1;
        private TextBox textBoxZak2;
        private TextBox textBoxZak3;
        private TextBox textBoxZak4;
        private TextBox textBoxZak5;
        private TextBox textBoxZak6;
        private TextBox textBoxZak7;
        private TextBox textBoxZak8;
        private TextBox textBoxZak9;
        private TextBox textBoxZak10;
        private TextBox textBoxZak11;
        private TextBox textBoxZak12;
        private TextBox textBoxZak13;
        private TextBox textBoxZak14;
        private TextBox textBoxZak15;
        private TextBox textBoxZak19;
        private TextBox textBoxZak18;
        private TextBox textBoxZak17;
        private TextBox textBoxZak16;
        private TextBox textBoxSpo1;
        private TextBox textBoxSpo2;
        private TextBox textBoxSpo3;
        private TextBox textBoxSpo4;
        private TextBox textBoxSpo5;
        private TextBox textBoxSpo6;
        private TextBox textBoxSpo7;
        private TextBox textBoxSpo8;
        private TextBox textBoxSpo9;
        private TextBox textBoxSpo10;
        private TextBox textBoxSpo11;
        private TextBox textBoxSpo13;
        public brabetroDS brabetroDS;
        private BindingSource zAKAZNIKBindingSource;
        private TextBox textBoxSpo14;
        private Label labelSpo21;
        private BindingSource sPOTREBICBindingSource;
        private ComboBox comboBoxSpo1;
        private RichTextBox richTextBoxSlo1;
        private Label label1;
        private TextBox textBoxSlo1;
        private Label labelSlo1;
        private BindingSource sTROMBindingSource;
        private BindingSource mERENIBindingSource;
        private TextBox merRpTextBox;
        private TextBox merRp10aTextBox;
        private TextBox merDu10aTextBox;
        private TextBox merRizolTextBox;
        private TextBox merInaTextBox;
        private TextBox merInaDotykTextBox;
        private TextBox merIpeTextBox;
        private TextBox merIpeInvTextBox;
        private TextBox merIpeDotykTextBox;
        private CheckBox merIpeExtCheckBox;
        private TextBox merIrozTextBox;
        private TextBox merIrozInvTextBox;
        private TextBox merIrozDotykTextBox;
        private CheckBox merIrozExtCheckBox;
        private TextBox merPZTextBox;
        private TextBox merPCTextBox;
        private CheckBox merPExtCheckBox;
        private TextBox merIPTextBox;
        private CheckBox merDone1;
        private CheckBox merDone2;
        private CheckBox merDone3;
        private RichTextBox merPozn1;
        private RichTextBox merPozn2;
        private RichTextBox merPozn4;
        private RichTextBox merPozn3;
        private System.Windows.Forms.ComboBox merOk3;
        private System.Windows.Forms.ComboBox merOk4;
        private System.Windows.Forms.ComboBox merOk1;
        private System.Windows.Forms.ComboBox merOk2;
        private ComboBox merPrurez;
        private ComboBox merFlagRizo;
        private Label labelSpo23;
        private ComboBox merSerNo;
        private ComboBox merTechnikID;
        private Label labelSpoOk;
        private CheckBox checkBoxSpo1;
        private ComboBox merDodavatel;
        private Label label25;
        private ComboBox comboSpoPostup;
        private TextBox merCosFiTextBox;
        private ToolStripMenuItem oAplikaciToolStripMenuItem;
        private ToolStripMenuItem nápovědaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private Button buttonZak1;
        private Button buttonZak2;
        private Button buttonSlo1;
        private Button buttonSlo2;
        private Button buttonSpo1;
        private Button buttonSpo2;
        private Button buttonMer1;
        private Button buttonMer2;
        private Button buttonMZ;
        private Button buttonMerMZ;
        private MS.Buttons.CycleButton btnSpoLimity;
        private DateTimePicker datePickerMer1;
        private DateTimePicker datePickerSpo1;
        private CheckBox merDoneAll;
        private ComboBox merOkAll;
        private ToolStripMenuItem uložitToolStripMenuItem;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem restoreToolStripMenuItem;
        private ToolStripMenuItem importExportToolStripMenuItem;
        private ToolStripMenuItem exportRevizeViewMenuItem;
        private ToolStripMenuItem exportCSVMenuItem;
        private ToolStripMenuItem importCSVMenuItem;
        private ToolStripMenuItem zrušPoložkuToolStripMenuItem;
        private ToolStripMenuItem vyjmoutMenuItem;
        private ToolStripMenuItem kopMenuItem;
        private ToolStripMenuItem vložitMenuItem;
        private ToolStripMenuItem spotřebičToolStripMenuItem;
        private ToolStripMenuItem měřeníToolStripMenuItem;
        private ToolStripMenuItem namnožitMenuItem;
        private ToolStripMenuItem vyhledatMenuItem;
        private ToolStripMenuItem vyhledatExpirovaneMenuItem;
        private ToolStripMenuItem vložitToolStripMenuItem;
        private ToolStripMenuItem zakToolStripMenuItem;
        private ToolStripMenuItem slozkaToolStripMenuItem;
        private ToolStripMenuItem nástrojeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem přijmoutDataToolStripMenuItem;
        private ToolStripMenuItem nasToolStripMenuItem;
        private ToolStripMenuItem zakPopMenu;
        private ToolStripMenuItem složkuPopMenu;
        private ToolStripMenuItem spotřebičpopMenu;
        private ToolStripMenuItem měřeníPopMenu;
        private ToolStripMenuItem kopPopMenu;
        private ToolStripMenuItem vyjmoutPopMenu;
        private ToolStripMenuItem vložitPopMenu;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Set by BindMereni from the "Mereni/FlagRizo" setting split on ';', with "100;250;500" as
        /// the default. RebindFlagRizo called before BindMereni would pass null to Items.AddRange,
        /// which throws ArgumentNullException.
        /// </summary>
        string[] arrFlagRizo;
        /// <summary>
        /// Set by BindMereni from the "Mereni/Prurezy" setting split on ';'. The default yields
        /// eight entries, from "Vyp" to "&gt; 6.0".
        /// </summary>
        string[] arrPrurez;

        /// <summary>
        /// Opens a .revize file in place of the database data. The file is read first and the
        /// form's state changes only after that succeeds. The rows then go into brabetroDS, the
        /// lookup combos are rebuilt and the tree is reloaded from the new rows.
        /// </summary>
        private void otevritMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = "revize";
            ofd.Filter = "Soubory REVIZEview|*.revize";
            ofd.RestoreDirectory = true;
            ofd.Title = "Otevřít soubor REVIZEview";
            ofd.CheckFileExists = true;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // The reader is built against the same table collection it later fills, so the
                // file's columns line up with the data set's schema.
                XmlRevizeDataSource xmlData = new XmlRevizeDataSource(brabetroDS.Tables, "1.6.0.0");
                xmlData.Progress += new EventHandler(xmlData_Progress);
                this.Update();
                // The progress form is sized at two steps per table in the data set.
                ProgressForm.StartProgressForm(brabetroDS.Tables.Count * (2));
                try
                {
                    // If this throws, including the version exception caught below, revize and
                    // both limit buttons keep their earlier values.
                    xmlData.OpenFromFile(ofd.FileName);
                    // The file's rows replace the database's in the data set, so the panels stay in
                    // view mode (ChangeReadOnly), the commands that change data are unavailable
                    // (ChangeMenuItems, Meze) and the database is opened read-only: nothing shown
                    // is saved into it.
                    revize = true;
                    buttonMZ.Enabled = buttonMerMZ.Enabled = false;
                    BrabeTroData = new SqlCeRevizeDataSource(Application.StartupPath + "\\BrabeTro.sdf", "1.6.0.0", false);
                    // Fill writes the file's rows into the form's own data set, and the controls
                    // read from those tables through their BindingSources.
                    xmlData.Fill(brabetroDS.Tables);
                    ProgressForm.CloseProgressForm();
                    // The four combos hold ArrayList snapshots built by the ReBind* methods, not
                    // live bindings to the tables. They must be rebuilt here or they would still
                    // list the previous data's rows.
                    ReBindRevex(merSerNo, brabetroDS.PRISTROJ);
                    ReBindTechnik(merTechnikID, brabetroDS.TECHNIK);
                    ReBindDodavatel(merDodavatel, brabetroDS.DODAVATEL);
                    ReBindPostup(comboSpoPostup, brabetroDS.POSTUPY);
                    // When the new data has no ZAKAZNIK rows, NactiZakazniky returns before
                    // clearing, so the tree keeps its earlier nodes.
                    NactiZakazniky();
                    Activate();
                }
                catch (InvalidDBVersionException ex)
                {
                    ProgressForm.CloseProgressForm();
                    Activate();
                    MessageBox.Show("Otevření se nezdařilo.\n\n" + ex.Message + "\nPro otevření souboru použijte program RevizeView verze " + ex.Version.Replace('0','x'), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    ProgressForm.CloseProgressForm();
                    Activate();
                    // Any other failure shows the message, the method that threw and the full
                    // stack trace.
                    MessageBox.Show("Otevření se nezdařilo.\n\n" + ex.Message + "\n" + ex.TargetSite.ToString() + "\n" + ex.StackTrace, "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void nápovědaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file name is relative, so it resolves against the process's current
            // directory.
            System.Windows.Forms.Help.ShowHelp(this, "RevizeView.chm");
        }

        /// <summary>
        /// Disposes the components container, which owns the image list, the context menu and the
        /// binding sources created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. The four detail panels are all docked Fill inside
        /// Panel2 of the split container, so they overlap and ChangeReadOnly's BringToFront decides
        /// which one is seen; the tree sits in Panel1, fixed at 285 pixels. The image list gets
        /// eight blank 16×16 bitmaps, with key names on indexes 1 to 7 and none on index 0, the
        /// tree's default image. Most editors send KeyDown to textBox_EnterKeyDown, every cancel
        /// button shares button_CancelClick, and the measurement boxes' TextChanged handlers are
        /// the ones ShowMereni triggers. The items of merOk1–merOk4 are only added later, by
        /// BindMereni.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label merTechnikIDLabel;
            System.Windows.Forms.Label merSerNoLabel;
            System.Windows.Forms.Label merDatmerLabel;
            System.Windows.Forms.Label merRpLabel;
            System.Windows.Forms.Label merRp10aLabel;
            System.Windows.Forms.Label merDu10aLabel;
            System.Windows.Forms.Label merRizolLabel;
            System.Windows.Forms.Label merInaLabel;
            System.Windows.Forms.Label merInaDotykLabel;
            System.Windows.Forms.Label merIpeLabel;
            System.Windows.Forms.Label merIpeInvLabel;
            System.Windows.Forms.Label merIpeDotykLabel;
            System.Windows.Forms.Label merIrozLabel;
            System.Windows.Forms.Label merIrozInvLabel;
            System.Windows.Forms.Label merIrozDotykLabel;
            System.Windows.Forms.Label merPZLabel;
            System.Windows.Forms.Label merPCLabel;
            System.Windows.Forms.Label merIPLabel;
            System.Windows.Forms.Label merPozn1Label;
            System.Windows.Forms.Label merPozn2Label;
            System.Windows.Forms.Label merPozn3Label;
            System.Windows.Forms.Label merPozn4Label;
            System.Windows.Forms.Label merFlagUrisoLabel;
            System.Windows.Forms.Label merFlagPrurezLabel;
            System.Windows.Forms.Label merlabel2;
            System.Windows.Forms.Label merlabel3;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label17;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label merDodavatelLabel;
            System.Windows.Forms.Label merCosFiLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrabeTroForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vyhledatPopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vyhledatExpirovanePopupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.rozbalitVšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new MWControls.MWTreeView();
            this.panelZakaznik = new System.Windows.Forms.Panel();
            this.textBoxZak19 = new System.Windows.Forms.TextBox();
            this.textBoxZak18 = new System.Windows.Forms.TextBox();
            this.textBoxZak17 = new System.Windows.Forms.TextBox();
            this.textBoxZak15 = new System.Windows.Forms.TextBox();
            this.textBoxZak14 = new System.Windows.Forms.TextBox();
            this.textBoxZak13 = new System.Windows.Forms.TextBox();
            this.textBoxZak12 = new System.Windows.Forms.TextBox();
            this.textBoxZak16 = new System.Windows.Forms.TextBox();
            this.textBoxZak11 = new System.Windows.Forms.TextBox();
            this.textBoxZak10 = new System.Windows.Forms.TextBox();
            this.textBoxZak9 = new System.Windows.Forms.TextBox();
            this.textBoxZak8 = new System.Windows.Forms.TextBox();
            this.textBoxZak7 = new System.Windows.Forms.TextBox();
            this.textBoxZak6 = new System.Windows.Forms.TextBox();
            this.textBoxZak5 = new System.Windows.Forms.TextBox();
            this.textBoxZak4 = new System.Windows.Forms.TextBox();
            this.textBoxZak3 = new System.Windows.Forms.TextBox();
            this.textBoxZak2 = new System.Windows.Forms.TextBox();
            this.textBoxZak1 = new System.Windows.Forms.TextBox();
            this.richTextBoxZak1 = new System.Windows.Forms.RichTextBox();
            this.labelZak17 = new System.Windows.Forms.Label();
            this.labelZak15 = new System.Windows.Forms.Label();
            this.labelZak14 = new System.Windows.Forms.Label();
            this.labelZak13 = new System.Windows.Forms.Label();
            this.labelZak12 = new System.Windows.Forms.Label();
            this.labelZak11 = new System.Windows.Forms.Label();
            this.labelZak10 = new System.Windows.Forms.Label();
            this.labelZak9 = new System.Windows.Forms.Label();
            this.labelZak8 = new System.Windows.Forms.Label();
            this.labelZak7 = new System.Windows.Forms.Label();
            this.labelZak6 = new System.Windows.Forms.Label();
            this.labelZak5 = new System.Windows.Forms.Label();
            this.labelZak4 = new System.Windows.Forms.Label();
            this.labelZak3 = new System.Windows.Forms.Label();
            this.panelMereni = new System.Windows.Forms.Panel();
            this.datePickerMer1 = new System.Windows.Forms.DateTimePicker();
            this.merCosFiTextBox = new System.Windows.Forms.TextBox();
            this.merTechnikID = new System.Windows.Forms.ComboBox();
            this.merDodavatel = new System.Windows.Forms.ComboBox();
            this.merSerNo = new System.Windows.Forms.ComboBox();
            this.merPrurez = new System.Windows.Forms.ComboBox();
            this.merFlagRizo = new System.Windows.Forms.ComboBox();
            this.merOk4 = new System.Windows.Forms.ComboBox();
            this.merOk1 = new System.Windows.Forms.ComboBox();
            this.merOk2 = new System.Windows.Forms.ComboBox();
            this.merOk3 = new System.Windows.Forms.ComboBox();
            this.merPozn4 = new System.Windows.Forms.RichTextBox();
            this.merPozn3 = new System.Windows.Forms.RichTextBox();
            this.merPozn2 = new System.Windows.Forms.RichTextBox();
            this.merPozn1 = new System.Windows.Forms.RichTextBox();
            this.merRpTextBox = new System.Windows.Forms.TextBox();
            this.merRp10aTextBox = new System.Windows.Forms.TextBox();
            this.merDu10aTextBox = new System.Windows.Forms.TextBox();
            this.merRizolTextBox = new System.Windows.Forms.TextBox();
            this.merInaTextBox = new System.Windows.Forms.TextBox();
            this.merInaDotykTextBox = new System.Windows.Forms.TextBox();
            this.merIpeTextBox = new System.Windows.Forms.TextBox();
            this.merIpeInvTextBox = new System.Windows.Forms.TextBox();
            this.merIpeDotykTextBox = new System.Windows.Forms.TextBox();
            this.merIpeExtCheckBox = new System.Windows.Forms.CheckBox();
            this.merIrozTextBox = new System.Windows.Forms.TextBox();
            this.merIrozInvTextBox = new System.Windows.Forms.TextBox();
            this.merIrozDotykTextBox = new System.Windows.Forms.TextBox();
            this.merIrozExtCheckBox = new System.Windows.Forms.CheckBox();
            this.merPZTextBox = new System.Windows.Forms.TextBox();
            this.merPCTextBox = new System.Windows.Forms.TextBox();
            this.merPExtCheckBox = new System.Windows.Forms.CheckBox();
            this.merIPTextBox = new System.Windows.Forms.TextBox();
            this.merDone1 = new System.Windows.Forms.CheckBox();
            this.merDone2 = new System.Windows.Forms.CheckBox();
            this.merDone3 = new System.Windows.Forms.CheckBox();
            this.panelSlozka = new System.Windows.Forms.Panel();
            this.richTextBoxSlo1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSlo1 = new System.Windows.Forms.TextBox();
            this.labelSlo1 = new System.Windows.Forms.Label();
            this.panelSpotrebic = new System.Windows.Forms.Panel();
            this.datePickerSpo1 = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.comboSpoPostup = new System.Windows.Forms.ComboBox();
            this.checkBoxSpo1 = new System.Windows.Forms.CheckBox();
            this.comboBoxSpo1 = new System.Windows.Forms.ComboBox();
            this.textBoxSpo13 = new System.Windows.Forms.TextBox();
            this.textBoxSpo11 = new System.Windows.Forms.TextBox();
            this.textBoxSpo10 = new System.Windows.Forms.TextBox();
            this.textBoxSpo9 = new System.Windows.Forms.TextBox();
            this.textBoxSpo8 = new System.Windows.Forms.TextBox();
            this.textBoxSpo7 = new System.Windows.Forms.TextBox();
            this.textBoxSpo6 = new System.Windows.Forms.TextBox();
            this.textBoxSpo5 = new System.Windows.Forms.TextBox();
            this.textBoxSpo4 = new System.Windows.Forms.TextBox();
            this.textBoxSpo3 = new System.Windows.Forms.TextBox();
            this.textBoxSpo2 = new System.Windows.Forms.TextBox();
            this.textBoxSpo14 = new System.Windows.Forms.TextBox();
            this.textBoxSpo1 = new System.Windows.Forms.TextBox();
            this.richTextBoxSpo1 = new System.Windows.Forms.RichTextBox();
            this.labelSpo18 = new System.Windows.Forms.Label();
            this.labelSpo17 = new System.Windows.Forms.Label();
            this.labelSpoOk = new System.Windows.Forms.Label();
            this.labelSpo23 = new System.Windows.Forms.Label();
            this.labelSpo16 = new System.Windows.Forms.Label();
            this.labelSpo15 = new System.Windows.Forms.Label();
            this.labelSpo14 = new System.Windows.Forms.Label();
            this.labelSpo13 = new System.Windows.Forms.Label();
            this.labelSpo12 = new System.Windows.Forms.Label();
            this.labelSpo11 = new System.Windows.Forms.Label();
            this.labelSpo10 = new System.Windows.Forms.Label();
            this.labelSpo9 = new System.Windows.Forms.Label();
            this.labelSpo8 = new System.Windows.Forms.Label();
            this.labelSpo7 = new System.Windows.Forms.Label();
            this.labelSpo6 = new System.Windows.Forms.Label();
            this.labelSpo5 = new System.Windows.Forms.Label();
            this.labelSpo4 = new System.Windows.Forms.Label();
            this.labelSpo21 = new System.Windows.Forms.Label();
            this.labelSpo3 = new System.Windows.Forms.Label();
            this.labelSpo22 = new System.Windows.Forms.Label();
            this.labelSpo20 = new System.Windows.Forms.Label();
            this.mERENIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.brabetroDS = new BrabeTro.brabetroDS();
            this.zAKAZNIKBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sPOTREBICBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sTROMBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.menuRevizeView = new System.Windows.Forms.MenuStrip();
            this.souborToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.otevřítToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.konecToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.úpravyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hledatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nápovědaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nápovědaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.oAplikaciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonZak1 = new System.Windows.Forms.Button();
            this.buttonZak2 = new System.Windows.Forms.Button();
            this.buttonSlo1 = new System.Windows.Forms.Button();
            this.buttonSlo2 = new System.Windows.Forms.Button();
            this.buttonSpo1 = new System.Windows.Forms.Button();
            this.buttonSpo2 = new System.Windows.Forms.Button();
            this.buttonMer1 = new System.Windows.Forms.Button();
            this.buttonMer2 = new System.Windows.Forms.Button();
            this.buttonMZ = new System.Windows.Forms.Button();
            this.buttonMerMZ = new System.Windows.Forms.Button();
            this.btnSpoLimity = new MS.Buttons.CycleButton();
            this.merDoneAll = new System.Windows.Forms.CheckBox();
            this.merOkAll = new System.Windows.Forms.ComboBox();
            this.uložitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRevizeViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCSVMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCSVMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zrušPoložkuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vyjmoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vložitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spotřebičToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.měřeníToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.namnožitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vyhledatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vyhledatExpirovaneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vložitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slozkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nástrojeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.přijmoutDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zakPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.složkuPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.spotřebičpopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.měřeníPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.kopPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.vyjmoutPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.vložitPopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            merTechnikIDLabel = new System.Windows.Forms.Label();
            merSerNoLabel = new System.Windows.Forms.Label();
            merDatmerLabel = new System.Windows.Forms.Label();
            merRpLabel = new System.Windows.Forms.Label();
            merRp10aLabel = new System.Windows.Forms.Label();
            merDu10aLabel = new System.Windows.Forms.Label();
            merRizolLabel = new System.Windows.Forms.Label();
            merInaLabel = new System.Windows.Forms.Label();
            merInaDotykLabel = new System.Windows.Forms.Label();
            merIpeLabel = new System.Windows.Forms.Label();
            merIpeInvLabel = new System.Windows.Forms.Label();
            merIpeDotykLabel = new System.Windows.Forms.Label();
            merIrozLabel = new System.Windows.Forms.Label();
            merIrozInvLabel = new System.Windows.Forms.Label();
            merIrozDotykLabel = new System.Windows.Forms.Label();
            merPZLabel = new System.Windows.Forms.Label();
            merPCLabel = new System.Windows.Forms.Label();
            merIPLabel = new System.Windows.Forms.Label();
            merPozn1Label = new System.Windows.Forms.Label();
            merPozn2Label = new System.Windows.Forms.Label();
            merPozn3Label = new System.Windows.Forms.Label();
            merPozn4Label = new System.Windows.Forms.Label();
            merFlagUrisoLabel = new System.Windows.Forms.Label();
            merFlagPrurezLabel = new System.Windows.Forms.Label();
            merlabel2 = new System.Windows.Forms.Label();
            merlabel3 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            merDodavatelLabel = new System.Windows.Forms.Label();
            merCosFiLabel = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelZakaznik.SuspendLayout();
            this.panelMereni.SuspendLayout();
            this.panelSlozka.SuspendLayout();
            this.panelSpotrebic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mERENIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brabetroDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAKAZNIKBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sPOTREBICBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTROMBindingSource)).BeginInit();
            this.menuRevizeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // merTechnikIDLabel
            // 
            merTechnikIDLabel.AutoSize = true;
            merTechnikIDLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merTechnikIDLabel.Location = new System.Drawing.Point(33, 74);
            merTechnikIDLabel.Name = "merTechnikIDLabel";
            merTechnikIDLabel.Size = new System.Drawing.Size(51, 13);
            merTechnikIDLabel.TabIndex = 2;
            merTechnikIDLabel.Text = "Technik";
            // 
            // merSerNoLabel
            // 
            merSerNoLabel.AutoSize = true;
            merSerNoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merSerNoLabel.Location = new System.Drawing.Point(127, 29);
            merSerNoLabel.Name = "merSerNoLabel";
            merSerNoLabel.Size = new System.Drawing.Size(86, 13);
            merSerNoLabel.TabIndex = 4;
            merSerNoLabel.Text = "Měricí přístroj";
            // 
            // merDatmerLabel
            // 
            merDatmerLabel.AutoSize = true;
            merDatmerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merDatmerLabel.Location = new System.Drawing.Point(33, 29);
            merDatmerLabel.Name = "merDatmerLabel";
            merDatmerLabel.Size = new System.Drawing.Size(88, 13);
            merDatmerLabel.TabIndex = 8;
            merDatmerLabel.Text = "Datum měření";
            // 
            // merRpLabel
            // 
            merRpLabel.AutoSize = true;
            merRpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merRpLabel.Location = new System.Drawing.Point(33, 138);
            merRpLabel.Name = "merRpLabel";
            merRpLabel.Size = new System.Drawing.Size(85, 13);
            merRpLabel.TabIndex = 10;
            merRpLabel.Text = "R přechodový";
            // 
            // merRp10aLabel
            // 
            merRp10aLabel.AutoSize = true;
            merRp10aLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merRp10aLabel.Location = new System.Drawing.Point(33, 160);
            merRp10aLabel.Name = "merRp10aLabel";
            merRp10aLabel.Size = new System.Drawing.Size(110, 13);
            merRp10aLabel.TabIndex = 12;
            merRp10aLabel.Text = "R přechodový 10A";
            // 
            // merDu10aLabel
            // 
            merDu10aLabel.AutoSize = true;
            merDu10aLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merDu10aLabel.Location = new System.Drawing.Point(33, 183);
            merDu10aLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            merDu10aLabel.Name = "merDu10aLabel";
            merDu10aLabel.Size = new System.Drawing.Size(48, 13);
            merDu10aLabel.TabIndex = 14;
            merDu10aLabel.Text = "ΔU 10A";
            // 
            // merRizolLabel
            // 
            merRizolLabel.AutoSize = true;
            merRizolLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merRizolLabel.Location = new System.Drawing.Point(33, 204);
            merRizolLabel.Name = "merRizolLabel";
            merRizolLabel.Size = new System.Drawing.Size(60, 13);
            merRizolLabel.TabIndex = 16;
            merRizolLabel.Text = "R izolační";
            // 
            // merInaLabel
            // 
            merInaLabel.AutoSize = true;
            merInaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merInaLabel.Location = new System.Drawing.Point(33, 226);
            merInaLabel.Name = "merInaLabel";
            merInaLabel.Size = new System.Drawing.Size(65, 13);
            merInaLabel.TabIndex = 18;
            merInaLabel.Text = "I náhradní";
            // 
            // merInaDotykLabel
            // 
            merInaDotykLabel.AutoSize = true;
            merInaDotykLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merInaDotykLabel.Location = new System.Drawing.Point(33, 248);
            merInaDotykLabel.Name = "merInaDotykLabel";
            merInaDotykLabel.Size = new System.Drawing.Size(96, 13);
            merInaDotykLabel.TabIndex = 20;
            merInaDotykLabel.Text = "I náh. dotykový";
            // 
            // merIpeLabel
            // 
            merIpeLabel.AutoSize = true;
            merIpeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIpeLabel.Location = new System.Drawing.Point(32, 270);
            merIpeLabel.Name = "merIpeLabel";
            merIpeLabel.Size = new System.Drawing.Size(28, 13);
            merIpeLabel.TabIndex = 22;
            merIpeLabel.Text = "I PE";
            // 
            // merIpeInvLabel
            // 
            merIpeInvLabel.AutoSize = true;
            merIpeInvLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIpeInvLabel.Location = new System.Drawing.Point(33, 292);
            merIpeInvLabel.Name = "merIpeInvLabel";
            merIpeInvLabel.Size = new System.Drawing.Size(76, 13);
            merIpeInvLabel.TabIndex = 24;
            merIpeInvLabel.Text = "I PE inverzní";
            // 
            // merIpeDotykLabel
            // 
            merIpeDotykLabel.AutoSize = true;
            merIpeDotykLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIpeDotykLabel.Location = new System.Drawing.Point(33, 314);
            merIpeDotykLabel.Name = "merIpeDotykLabel";
            merIpeDotykLabel.Size = new System.Drawing.Size(85, 13);
            merIpeDotykLabel.TabIndex = 26;
            merIpeDotykLabel.Text = "I PE dotykový";
            // 
            // merIrozLabel
            // 
            merIrozLabel.AutoSize = true;
            merIrozLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIrozLabel.Location = new System.Drawing.Point(33, 336);
            merIrozLabel.Name = "merIrozLabel";
            merIrozLabel.Size = new System.Drawing.Size(67, 13);
            merIrozLabel.TabIndex = 30;
            merIrozLabel.Text = "I rozdílový";
            // 
            // merIrozInvLabel
            // 
            merIrozInvLabel.AutoSize = true;
            merIrozInvLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIrozInvLabel.Location = new System.Drawing.Point(33, 358);
            merIrozInvLabel.Name = "merIrozInvLabel";
            merIrozInvLabel.Size = new System.Drawing.Size(84, 13);
            merIrozInvLabel.TabIndex = 32;
            merIrozInvLabel.Text = "I roz. inverzní";
            // 
            // merIrozDotykLabel
            // 
            merIrozDotykLabel.AutoSize = true;
            merIrozDotykLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIrozDotykLabel.Location = new System.Drawing.Point(32, 380);
            merIrozDotykLabel.Name = "merIrozDotykLabel";
            merIrozDotykLabel.Size = new System.Drawing.Size(93, 13);
            merIrozDotykLabel.TabIndex = 34;
            merIrozDotykLabel.Text = "I roz. dotykový";
            // 
            // merPZLabel
            // 
            merPZLabel.AutoSize = true;
            merPZLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merPZLabel.Location = new System.Drawing.Point(33, 402);
            merPZLabel.Name = "merPZLabel";
            merPZLabel.Size = new System.Drawing.Size(93, 13);
            merPZLabel.TabIndex = 38;
            merPZLabel.Text = "Příkon zdánlivý";
            // 
            // merPCLabel
            // 
            merPCLabel.AutoSize = true;
            merPCLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merPCLabel.Location = new System.Drawing.Point(33, 424);
            merPCLabel.Name = "merPCLabel";
            merPCLabel.Size = new System.Drawing.Size(76, 13);
            merPCLabel.TabIndex = 40;
            merPCLabel.Text = "Příkon činný";
            // 
            // merIPLabel
            // 
            merIPLabel.AutoSize = true;
            merIPLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merIPLabel.Location = new System.Drawing.Point(33, 468);
            merIPLabel.Name = "merIPLabel";
            merIPLabel.Size = new System.Drawing.Size(19, 13);
            merIPLabel.TabIndex = 44;
            merIPLabel.Text = "IP";
            // 
            // merPozn1Label
            // 
            merPozn1Label.AutoSize = true;
            merPozn1Label.Location = new System.Drawing.Point(294, 340);
            merPozn1Label.Name = "merPozn1Label";
            merPozn1Label.Size = new System.Drawing.Size(100, 13);
            merPozn1Label.TabIndex = 50;
            merPozn1Label.Text = "Poznámka - měření";
            // 
            // merPozn2Label
            // 
            merPozn2Label.AutoSize = true;
            merPozn2Label.Location = new System.Drawing.Point(293, 164);
            merPozn2Label.Name = "merPozn2Label";
            merPozn2Label.Size = new System.Drawing.Size(111, 13);
            merPozn2Label.TabIndex = 56;
            merPozn2Label.Text = "Poznámka - prohlídka";
            // 
            // merPozn3Label
            // 
            merPozn3Label.AutoSize = true;
            merPozn3Label.Location = new System.Drawing.Point(293, 252);
            merPozn3Label.Name = "merPozn3Label";
            merPozn3Label.Size = new System.Drawing.Size(139, 13);
            merPozn3Label.TabIndex = 62;
            merPozn3Label.Text = "Poznámka - zkouška chodu";
            // 
            // merPozn4Label
            // 
            merPozn4Label.AutoSize = true;
            merPozn4Label.Location = new System.Drawing.Point(293, 428);
            merPozn4Label.Name = "merPozn4Label";
            merPozn4Label.Size = new System.Drawing.Size(159, 13);
            merPozn4Label.TabIndex = 66;
            merPozn4Label.Text = "Poznámka - celkové hodnocení";
            // 
            // merFlagUrisoLabel
            // 
            merFlagUrisoLabel.AutoSize = true;
            merFlagUrisoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merFlagUrisoLabel.Location = new System.Drawing.Point(33, 490);
            merFlagUrisoLabel.Name = "merFlagUrisoLabel";
            merFlagUrisoLabel.Size = new System.Drawing.Size(98, 13);
            merFlagUrisoLabel.TabIndex = 68;
            merFlagUrisoLabel.Text = "Napětí pro R izo.";
            // 
            // merFlagPrurezLabel
            // 
            merFlagPrurezLabel.AutoSize = true;
            merFlagPrurezLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merFlagPrurezLabel.Location = new System.Drawing.Point(33, 512);
            merFlagPrurezLabel.Name = "merFlagPrurezLabel";
            merFlagPrurezLabel.Size = new System.Drawing.Size(60, 13);
            merFlagPrurezLabel.TabIndex = 70;
            merFlagPrurezLabel.Text = "Průřez PE";
            // 
            // merlabel2
            // 
            merlabel2.AutoSize = true;
            merlabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merlabel2.Location = new System.Drawing.Point(138, 119);
            merlabel2.Name = "merlabel2";
            merlabel2.Size = new System.Drawing.Size(23, 13);
            merlabel2.TabIndex = 10;
            merlabel2.Text = "Ext";
            // 
            // merlabel3
            // 
            merlabel3.AutoSize = true;
            merlabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merlabel3.Location = new System.Drawing.Point(293, 512);
            merlabel3.Name = "merlabel3";
            merlabel3.Size = new System.Drawing.Size(113, 13);
            merlabel3.TabIndex = 4;
            merlabel3.Text = "Celkové hodnocení";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label3.Location = new System.Drawing.Point(242, 137);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(16, 13);
            label3.TabIndex = 14;
            label3.Text = "W";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label4.Location = new System.Drawing.Point(242, 159);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(16, 13);
            label4.TabIndex = 14;
            label4.Text = "W";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label5.Location = new System.Drawing.Point(242, 203);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(26, 13);
            label5.TabIndex = 14;
            label5.Text = "MW";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label6.Location = new System.Drawing.Point(244, 181);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(13, 13);
            label6.TabIndex = 14;
            label6.Text = "V";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label7.Location = new System.Drawing.Point(244, 489);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(13, 13);
            label7.TabIndex = 14;
            label7.Text = "V";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label8.Location = new System.Drawing.Point(244, 225);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(22, 13);
            label8.TabIndex = 14;
            label8.Text = "mA";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label9.Location = new System.Drawing.Point(244, 379);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(22, 13);
            label9.TabIndex = 14;
            label9.Text = "mA";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label10.Location = new System.Drawing.Point(244, 357);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(22, 13);
            label10.TabIndex = 14;
            label10.Text = "mA";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label11.Location = new System.Drawing.Point(244, 335);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(22, 13);
            label11.TabIndex = 14;
            label11.Text = "mA";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label12.Location = new System.Drawing.Point(244, 313);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(22, 13);
            label12.TabIndex = 14;
            label12.Text = "mA";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label13.Location = new System.Drawing.Point(244, 291);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(22, 13);
            label13.TabIndex = 14;
            label13.Text = "mA";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label14.Location = new System.Drawing.Point(244, 269);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(22, 13);
            label14.TabIndex = 14;
            label14.Text = "mA";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label15.Location = new System.Drawing.Point(244, 247);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(22, 13);
            label15.TabIndex = 14;
            label15.Text = "mA";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label16.Location = new System.Drawing.Point(244, 467);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(14, 13);
            label16.TabIndex = 14;
            label16.Text = "A";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label17.Location = new System.Drawing.Point(244, 511);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(28, 13);
            label17.TabIndex = 14;
            label17.Text = "mm²";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label18.Location = new System.Drawing.Point(244, 423);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(17, 13);
            label18.TabIndex = 14;
            label18.Text = "W";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label19.Location = new System.Drawing.Point(244, 401);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(20, 13);
            label19.TabIndex = 14;
            label19.Text = "VA";
            // 
            // merDodavatelLabel
            // 
            merDodavatelLabel.AutoSize = true;
            merDodavatelLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merDodavatelLabel.Location = new System.Drawing.Point(293, 74);
            merDodavatelLabel.Name = "merDodavatelLabel";
            merDodavatelLabel.Size = new System.Drawing.Size(65, 13);
            merDodavatelLabel.TabIndex = 4;
            merDodavatelLabel.Text = "Dodavatel";
            // 
            // merCosFiLabel
            // 
            merCosFiLabel.AutoSize = true;
            merCosFiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            merCosFiLabel.Location = new System.Drawing.Point(33, 446);
            merCosFiLabel.Name = "merCosFiLabel";
            merCosFiLabel.Size = new System.Drawing.Size(38, 13);
            merCosFiLabel.TabIndex = 40;
            merCosFiLabel.Text = "cos φ";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1,
            this.StatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 614);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(890, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(93, 17);
            this.StatusLabel1.Text = "Vybraná položka: ";
            // 
            // StatusLabel2
            // 
            this.StatusLabel2.Name = "StatusLabel2";
            this.StatusLabel2.Size = new System.Drawing.Size(11, 17);
            this.StatusLabel2.Text = "-";
            // 
            // imageList1
            // 
            for (int i = 0; i < 8; i++)
                this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(1, "RP_Misto.bmp");
            this.imageList1.Images.SetKeyName(2, "RP_spotrebic_ok.bmp");
            this.imageList1.Images.SetKeyName(3, "RP_spotrebic_ok_v.bmp");
            this.imageList1.Images.SetKeyName(4, "RP_spotrebic_false.bmp");
            this.imageList1.Images.SetKeyName(5, "RP_spotrebic_false_v.bmp");
            this.imageList1.Images.SetKeyName(6, "RP_spotrebic.bmp");
            this.imageList1.Images.SetKeyName(7, "RP_spotrebic_v.bmp");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zakPopMenu,
            this.složkuPopMenu,
            this.spotřebičpopMenu,
            this.měřeníPopMenu,
            this.toolStripSeparator7,
            this.kopPopMenu,
            this.vyjmoutPopMenu,
            this.vložitPopMenu,
            this.toolStripSeparator8,
            this.vyhledatPopMenuItem,
            this.vyhledatExpirovanePopupMenuItem,
            this.toolStripMenuItem9,
            this.rozbalitVšeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 76);
            // 
            // vyhledatPopMenuItem
            // 
            this.vyhledatPopMenuItem.Name = "vyhledatPopMenuItem";
            this.vyhledatPopMenuItem.Size = new System.Drawing.Size(180, 22);
            this.vyhledatPopMenuItem.Text = "Vyhledat spotřebiče";
            this.vyhledatPopMenuItem.Click += new System.EventHandler(this.vyhledatMenuItem_Click);
            // 
            // vyhledatExpirovanePopupMenuItem
            // 
            this.vyhledatExpirovanePopupMenuItem.Name = "vyhledatExpirovanePopupMenuItem";
            this.vyhledatExpirovanePopupMenuItem.Size = new System.Drawing.Size(180, 22);
            this.vyhledatExpirovanePopupMenuItem.Text = "Prošlé lhůty...";
            this.vyhledatExpirovanePopupMenuItem.Click += new System.EventHandler(this.vyhledatExpirovaneMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(177, 6);
            // 
            // rozbalitVšeToolStripMenuItem
            // 
            this.rozbalitVšeToolStripMenuItem.Name = "rozbalitVšeToolStripMenuItem";
            this.rozbalitVšeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.rozbalitVšeToolStripMenuItem.Text = "Rozbalit vše";
            this.rozbalitVšeToolStripMenuItem.Click += new System.EventHandler(this.rozbalitVšeToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripLabel2});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(890, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(61, 22);
            this.toolStripLabel1.Text = "Navigace:";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(11, 22);
            this.toolStripLabel2.Text = "-";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelSpotrebic);
            this.splitContainer1.Panel2.Controls.Add(this.panelZakaznik);
            this.splitContainer1.Panel2.Controls.Add(this.panelMereni);
            this.splitContainer1.Panel2.Controls.Add(this.panelSlozka);
            this.splitContainer1.Size = new System.Drawing.Size(890, 565);
            this.splitContainer1.SplitterDistance = 285;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 8;
            // 
            // treeView1
            // 
            this.treeView1.AllowMultiCheck = false;
            this.treeView1.AllowNoSelNode = false;
            this.treeView1.CheckedNodes = new System.Collections.Hashtable();
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.MultiSelect = MWCommon.TreeViewMultiSelect.CheckBoxes_ParentsWithChildrens_Children;
            this.treeView1.Name = "treeView1";
            this.treeView1.PathSeparator = " - ";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.SelNodes = new System.Collections.Hashtable();
            this.treeView1.Size = new System.Drawing.Size(281, 561);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelNodeChanged += new System.EventHandler(this.treeView1_AfterSelNodeChanged);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeView1_KeyPress);
            // 
            // panelZakaznik
            // 
            this.panelZakaznik.Controls.Add(this.textBoxZak19);
            this.panelZakaznik.Controls.Add(this.textBoxZak18);
            this.panelZakaznik.Controls.Add(this.textBoxZak17);
            this.panelZakaznik.Controls.Add(this.textBoxZak15);
            this.panelZakaznik.Controls.Add(this.textBoxZak14);
            this.panelZakaznik.Controls.Add(this.textBoxZak13);
            this.panelZakaznik.Controls.Add(this.textBoxZak12);
            this.panelZakaznik.Controls.Add(this.textBoxZak16);
            this.panelZakaznik.Controls.Add(this.textBoxZak11);
            this.panelZakaznik.Controls.Add(this.textBoxZak10);
            this.panelZakaznik.Controls.Add(this.textBoxZak9);
            this.panelZakaznik.Controls.Add(this.textBoxZak8);
            this.panelZakaznik.Controls.Add(this.textBoxZak7);
            this.panelZakaznik.Controls.Add(this.textBoxZak6);
            this.panelZakaznik.Controls.Add(this.textBoxZak5);
            this.panelZakaznik.Controls.Add(this.textBoxZak4);
            this.panelZakaznik.Controls.Add(this.textBoxZak3);
            this.panelZakaznik.Controls.Add(this.textBoxZak2);
            this.panelZakaznik.Controls.Add(this.textBoxZak1);
            this.panelZakaznik.Controls.Add(this.richTextBoxZak1);
            this.panelZakaznik.Controls.Add(this.labelZak17);
            this.panelZakaznik.Controls.Add(this.labelZak15);
            this.panelZakaznik.Controls.Add(this.labelZak14);
            this.panelZakaznik.Controls.Add(this.labelZak13);
            this.panelZakaznik.Controls.Add(this.labelZak12);
            this.panelZakaznik.Controls.Add(this.labelZak11);
            this.panelZakaznik.Controls.Add(this.labelZak10);
            this.panelZakaznik.Controls.Add(this.labelZak9);
            this.panelZakaznik.Controls.Add(this.labelZak8);
            this.panelZakaznik.Controls.Add(this.labelZak7);
            this.panelZakaznik.Controls.Add(this.labelZak6);
            this.panelZakaznik.Controls.Add(this.labelZak5);
            this.panelZakaznik.Controls.Add(this.labelZak4);
            this.panelZakaznik.Controls.Add(this.labelZak3);
            this.panelZakaznik.Controls.Add(this.buttonZak1);
            this.panelZakaznik.Controls.Add(this.buttonZak2);
            this.panelZakaznik.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZakaznik.Location = new System.Drawing.Point(0, 0);
            this.panelZakaznik.Name = "panelZakaznik";
            this.panelZakaznik.Size = new System.Drawing.Size(599, 561);
            this.panelZakaznik.TabIndex = 0;
            // 
            // textBoxZak19
            // 
            this.textBoxZak19.BackColor = System.Drawing.Color.White;
            this.textBoxZak19.Location = new System.Drawing.Point(226, 372);
            this.textBoxZak19.MaxLength = 50;
            this.textBoxZak19.Name = "textBoxZak19";
            this.textBoxZak19.Size = new System.Drawing.Size(237, 20);
            this.textBoxZak19.TabIndex = 19;
            this.textBoxZak19.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak18
            // 
            this.textBoxZak18.BackColor = System.Drawing.Color.White;
            this.textBoxZak18.Location = new System.Drawing.Point(226, 350);
            this.textBoxZak18.MaxLength = 50;
            this.textBoxZak18.Name = "textBoxZak18";
            this.textBoxZak18.Size = new System.Drawing.Size(237, 20);
            this.textBoxZak18.TabIndex = 18;
            this.textBoxZak18.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak17
            // 
            this.textBoxZak17.BackColor = System.Drawing.Color.White;
            this.textBoxZak17.Location = new System.Drawing.Point(226, 328);
            this.textBoxZak17.MaxLength = 50;
            this.textBoxZak17.Name = "textBoxZak17";
            this.textBoxZak17.Size = new System.Drawing.Size(237, 20);
            this.textBoxZak17.TabIndex = 17;
            this.textBoxZak17.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak15
            // 
            this.textBoxZak15.BackColor = System.Drawing.Color.White;
            this.textBoxZak15.Location = new System.Drawing.Point(33, 372);
            this.textBoxZak15.MaxLength = 20;
            this.textBoxZak15.Name = "textBoxZak15";
            this.textBoxZak15.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak15.TabIndex = 15;
            this.textBoxZak15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak14
            // 
            this.textBoxZak14.BackColor = System.Drawing.Color.White;
            this.textBoxZak14.Location = new System.Drawing.Point(33, 350);
            this.textBoxZak14.MaxLength = 20;
            this.textBoxZak14.Name = "textBoxZak14";
            this.textBoxZak14.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak14.TabIndex = 14;
            this.textBoxZak14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak13
            // 
            this.textBoxZak13.BackColor = System.Drawing.Color.White;
            this.textBoxZak13.Location = new System.Drawing.Point(33, 328);
            this.textBoxZak13.Margin = new System.Windows.Forms.Padding(1);
            this.textBoxZak13.MaxLength = 20;
            this.textBoxZak13.Name = "textBoxZak13";
            this.textBoxZak13.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak13.TabIndex = 13;
            this.textBoxZak13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak12
            // 
            this.textBoxZak12.BackColor = System.Drawing.Color.White;
            this.textBoxZak12.Location = new System.Drawing.Point(33, 306);
            this.textBoxZak12.Margin = new System.Windows.Forms.Padding(1);
            this.textBoxZak12.MaxLength = 20;
            this.textBoxZak12.Name = "textBoxZak12";
            this.textBoxZak12.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak12.TabIndex = 12;
            this.textBoxZak12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak16
            // 
            this.textBoxZak16.BackColor = System.Drawing.Color.White;
            this.textBoxZak16.Location = new System.Drawing.Point(226, 284);
            this.textBoxZak16.Margin = new System.Windows.Forms.Padding(1);
            this.textBoxZak16.MaxLength = 20;
            this.textBoxZak16.Name = "textBoxZak16";
            this.textBoxZak16.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak16.TabIndex = 16;
            this.textBoxZak16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak11
            // 
            this.textBoxZak11.BackColor = System.Drawing.Color.White;
            this.textBoxZak11.Location = new System.Drawing.Point(33, 284);
            this.textBoxZak11.Margin = new System.Windows.Forms.Padding(1);
            this.textBoxZak11.MaxLength = 20;
            this.textBoxZak11.Name = "textBoxZak11";
            this.textBoxZak11.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak11.TabIndex = 11;
            this.textBoxZak11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak10
            // 
            this.textBoxZak10.BackColor = System.Drawing.Color.White;
            this.textBoxZak10.Location = new System.Drawing.Point(226, 225);
            this.textBoxZak10.MaxLength = 20;
            this.textBoxZak10.Name = "textBoxZak10";
            this.textBoxZak10.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak10.TabIndex = 10;
            this.textBoxZak10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak9
            // 
            this.textBoxZak9.BackColor = System.Drawing.Color.White;
            this.textBoxZak9.Location = new System.Drawing.Point(33, 225);
            this.textBoxZak9.MaxLength = 20;
            this.textBoxZak9.Name = "textBoxZak9";
            this.textBoxZak9.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak9.TabIndex = 9;
            this.textBoxZak9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak8
            // 
            this.textBoxZak8.BackColor = System.Drawing.Color.White;
            this.textBoxZak8.Location = new System.Drawing.Point(482, 180);
            this.textBoxZak8.MaxLength = 7;
            this.textBoxZak8.Name = "textBoxZak8";
            this.textBoxZak8.Size = new System.Drawing.Size(74, 20);
            this.textBoxZak8.TabIndex = 8;
            this.textBoxZak8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak7
            // 
            this.textBoxZak7.BackColor = System.Drawing.Color.White;
            this.textBoxZak7.Location = new System.Drawing.Point(294, 180);
            this.textBoxZak7.MaxLength = 50;
            this.textBoxZak7.Name = "textBoxZak7";
            this.textBoxZak7.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak7.TabIndex = 7;
            this.textBoxZak7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak6
            // 
            this.textBoxZak6.BackColor = System.Drawing.Color.White;
            this.textBoxZak6.Location = new System.Drawing.Point(33, 180);
            this.textBoxZak6.MaxLength = 50;
            this.textBoxZak6.Name = "textBoxZak6";
            this.textBoxZak6.Size = new System.Drawing.Size(240, 20);
            this.textBoxZak6.TabIndex = 6;
            this.textBoxZak6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak5
            // 
            this.textBoxZak5.BackColor = System.Drawing.Color.White;
            this.textBoxZak5.Location = new System.Drawing.Point(482, 135);
            this.textBoxZak5.MaxLength = 10;
            this.textBoxZak5.Name = "textBoxZak5";
            this.textBoxZak5.Size = new System.Drawing.Size(74, 20);
            this.textBoxZak5.TabIndex = 5;
            this.textBoxZak5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak4
            // 
            this.textBoxZak4.BackColor = System.Drawing.Color.White;
            this.textBoxZak4.Location = new System.Drawing.Point(226, 135);
            this.textBoxZak4.MaxLength = 50;
            this.textBoxZak4.Name = "textBoxZak4";
            this.textBoxZak4.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak4.TabIndex = 4;
            this.textBoxZak4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak3
            // 
            this.textBoxZak3.BackColor = System.Drawing.Color.White;
            this.textBoxZak3.Location = new System.Drawing.Point(33, 135);
            this.textBoxZak3.MaxLength = 50;
            this.textBoxZak3.Name = "textBoxZak3";
            this.textBoxZak3.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak3.TabIndex = 3;
            this.textBoxZak3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak2
            // 
            this.textBoxZak2.BackColor = System.Drawing.Color.White;
            this.textBoxZak2.Location = new System.Drawing.Point(33, 90);
            this.textBoxZak2.MaxLength = 50;
            this.textBoxZak2.Name = "textBoxZak2";
            this.textBoxZak2.Size = new System.Drawing.Size(359, 20);
            this.textBoxZak2.TabIndex = 2;
            this.textBoxZak2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxZak1
            // 
            this.textBoxZak1.BackColor = System.Drawing.Color.White;
            this.textBoxZak1.Location = new System.Drawing.Point(33, 45);
            this.textBoxZak1.MaxLength = 20;
            this.textBoxZak1.Name = "textBoxZak1";
            this.textBoxZak1.Size = new System.Drawing.Size(169, 20);
            this.textBoxZak1.TabIndex = 1;
            this.textBoxZak1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // richTextBoxZak1
            // 
            this.richTextBoxZak1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBoxZak1.BackColor = System.Drawing.Color.White;
            this.richTextBoxZak1.Location = new System.Drawing.Point(33, 422);
            this.richTextBoxZak1.Name = "richTextBoxZak1";
            this.richTextBoxZak1.ReadOnly = true;
            this.richTextBoxZak1.Size = new System.Drawing.Size(523, 113);
            this.richTextBoxZak1.TabIndex = 20;
            this.richTextBoxZak1.Text = "";
            // 
            // labelZak17
            // 
            this.labelZak17.Location = new System.Drawing.Point(33, 406);
            this.labelZak17.Name = "labelZak17";
            this.labelZak17.Size = new System.Drawing.Size(60, 13);
            this.labelZak17.TabIndex = 22;
            this.labelZak17.Text = "Poznámka";
            // 
            // labelZak15
            // 
            this.labelZak15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak15.Location = new System.Drawing.Point(226, 313);
            this.labelZak15.Name = "labelZak15";
            this.labelZak15.Size = new System.Drawing.Size(46, 13);
            this.labelZak15.TabIndex = 24;
            this.labelZak15.Text = "E-Mail";
            // 
            // labelZak14
            // 
            this.labelZak14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak14.Location = new System.Drawing.Point(226, 268);
            this.labelZak14.Name = "labelZak14";
            this.labelZak14.Size = new System.Drawing.Size(31, 13);
            this.labelZak14.TabIndex = 25;
            this.labelZak14.Text = "Fax";
            // 
            // labelZak13
            // 
            this.labelZak13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak13.Location = new System.Drawing.Point(33, 268);
            this.labelZak13.Name = "labelZak13";
            this.labelZak13.Size = new System.Drawing.Size(54, 13);
            this.labelZak13.TabIndex = 26;
            this.labelZak13.Text = "Telefon";
            // 
            // labelZak12
            // 
            this.labelZak12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak12.Location = new System.Drawing.Point(226, 209);
            this.labelZak12.Name = "labelZak12";
            this.labelZak12.Size = new System.Drawing.Size(32, 13);
            this.labelZak12.TabIndex = 27;
            this.labelZak12.Text = "DIČ";
            // 
            // labelZak11
            // 
            this.labelZak11.AutoSize = true;
            this.labelZak11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak11.Location = new System.Drawing.Point(33, 209);
            this.labelZak11.Name = "labelZak11";
            this.labelZak11.Size = new System.Drawing.Size(28, 13);
            this.labelZak11.TabIndex = 28;
            this.labelZak11.Text = "IČO";
            // 
            // labelZak10
            // 
            this.labelZak10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak10.Location = new System.Drawing.Point(482, 164);
            this.labelZak10.Name = "labelZak10";
            this.labelZak10.Size = new System.Drawing.Size(35, 13);
            this.labelZak10.TabIndex = 29;
            this.labelZak10.Text = "PSČ";
            // 
            // labelZak9
            // 
            this.labelZak9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak9.Location = new System.Drawing.Point(294, 164);
            this.labelZak9.Name = "labelZak9";
            this.labelZak9.Size = new System.Drawing.Size(45, 13);
            this.labelZak9.TabIndex = 30;
            this.labelZak9.Text = "Město";
            // 
            // labelZak8
            // 
            this.labelZak8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak8.Location = new System.Drawing.Point(33, 164);
            this.labelZak8.Name = "labelZak8";
            this.labelZak8.Size = new System.Drawing.Size(40, 13);
            this.labelZak8.TabIndex = 31;
            this.labelZak8.Text = "Ulice";
            // 
            // labelZak7
            // 
            this.labelZak7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak7.Location = new System.Drawing.Point(482, 119);
            this.labelZak7.Name = "labelZak7";
            this.labelZak7.Size = new System.Drawing.Size(36, 13);
            this.labelZak7.TabIndex = 32;
            this.labelZak7.Text = "Titul";
            // 
            // labelZak6
            // 
            this.labelZak6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak6.Location = new System.Drawing.Point(229, 119);
            this.labelZak6.Name = "labelZak6";
            this.labelZak6.Size = new System.Drawing.Size(47, 13);
            this.labelZak6.TabIndex = 33;
            this.labelZak6.Text = "Jméno";
            // 
            // labelZak5
            // 
            this.labelZak5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak5.Location = new System.Drawing.Point(33, 119);
            this.labelZak5.Name = "labelZak5";
            this.labelZak5.Size = new System.Drawing.Size(60, 13);
            this.labelZak5.TabIndex = 34;
            this.labelZak5.Text = "Příjmení";
            // 
            // labelZak4
            // 
            this.labelZak4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak4.Location = new System.Drawing.Point(33, 74);
            this.labelZak4.Name = "labelZak4";
            this.labelZak4.Size = new System.Drawing.Size(41, 13);
            this.labelZak4.TabIndex = 35;
            this.labelZak4.Text = "Firma";
            // 
            // labelZak3
            // 
            this.labelZak3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelZak3.Location = new System.Drawing.Point(33, 29);
            this.labelZak3.Name = "labelZak3";
            this.labelZak3.Size = new System.Drawing.Size(87, 13);
            this.labelZak3.TabIndex = 0;
            this.labelZak3.Text = "ID zákazníka";
            // 
            // panelMereni
            // 
            this.panelMereni.AutoScroll = true;
            this.panelMereni.Controls.Add(this.datePickerMer1);
            this.panelMereni.Controls.Add(this.merCosFiTextBox);
            this.panelMereni.Controls.Add(this.merTechnikID);
            this.panelMereni.Controls.Add(this.merDodavatel);
            this.panelMereni.Controls.Add(this.merSerNo);
            this.panelMereni.Controls.Add(this.merPrurez);
            this.panelMereni.Controls.Add(this.merFlagRizo);
            this.panelMereni.Controls.Add(this.merOk4);
            this.panelMereni.Controls.Add(this.merOk1);
            this.panelMereni.Controls.Add(this.merOk2);
            this.panelMereni.Controls.Add(this.merOk3);
            this.panelMereni.Controls.Add(this.merPozn4);
            this.panelMereni.Controls.Add(this.merPozn3);
            this.panelMereni.Controls.Add(this.merPozn2);
            this.panelMereni.Controls.Add(this.merPozn1);
            this.panelMereni.Controls.Add(merTechnikIDLabel);
            this.panelMereni.Controls.Add(merlabel3);
            this.panelMereni.Controls.Add(merDodavatelLabel);
            this.panelMereni.Controls.Add(merSerNoLabel);
            this.panelMereni.Controls.Add(merDatmerLabel);
            this.panelMereni.Controls.Add(merlabel2);
            this.panelMereni.Controls.Add(merRpLabel);
            this.panelMereni.Controls.Add(this.merRpTextBox);
            this.panelMereni.Controls.Add(merRp10aLabel);
            this.panelMereni.Controls.Add(this.merRp10aTextBox);
            this.panelMereni.Controls.Add(label5);
            this.panelMereni.Controls.Add(label7);
            this.panelMereni.Controls.Add(label6);
            this.panelMereni.Controls.Add(label15);
            this.panelMereni.Controls.Add(label14);
            this.panelMereni.Controls.Add(label13);
            this.panelMereni.Controls.Add(label12);
            this.panelMereni.Controls.Add(label11);
            this.panelMereni.Controls.Add(label10);
            this.panelMereni.Controls.Add(label17);
            this.panelMereni.Controls.Add(label19);
            this.panelMereni.Controls.Add(label18);
            this.panelMereni.Controls.Add(label16);
            this.panelMereni.Controls.Add(label9);
            this.panelMereni.Controls.Add(label8);
            this.panelMereni.Controls.Add(label4);
            this.panelMereni.Controls.Add(label3);
            this.panelMereni.Controls.Add(merDu10aLabel);
            this.panelMereni.Controls.Add(this.merDu10aTextBox);
            this.panelMereni.Controls.Add(merRizolLabel);
            this.panelMereni.Controls.Add(this.merRizolTextBox);
            this.panelMereni.Controls.Add(merInaLabel);
            this.panelMereni.Controls.Add(this.merInaTextBox);
            this.panelMereni.Controls.Add(merInaDotykLabel);
            this.panelMereni.Controls.Add(this.merInaDotykTextBox);
            this.panelMereni.Controls.Add(merIpeLabel);
            this.panelMereni.Controls.Add(this.merIpeTextBox);
            this.panelMereni.Controls.Add(merIpeInvLabel);
            this.panelMereni.Controls.Add(this.merIpeInvTextBox);
            this.panelMereni.Controls.Add(merIpeDotykLabel);
            this.panelMereni.Controls.Add(this.merIpeDotykTextBox);
            this.panelMereni.Controls.Add(this.merIpeExtCheckBox);
            this.panelMereni.Controls.Add(merIrozLabel);
            this.panelMereni.Controls.Add(this.merIrozTextBox);
            this.panelMereni.Controls.Add(merIrozInvLabel);
            this.panelMereni.Controls.Add(this.merIrozInvTextBox);
            this.panelMereni.Controls.Add(merIrozDotykLabel);
            this.panelMereni.Controls.Add(this.merIrozDotykTextBox);
            this.panelMereni.Controls.Add(this.merIrozExtCheckBox);
            this.panelMereni.Controls.Add(merPZLabel);
            this.panelMereni.Controls.Add(this.merPZTextBox);
            this.panelMereni.Controls.Add(merCosFiLabel);
            this.panelMereni.Controls.Add(merPCLabel);
            this.panelMereni.Controls.Add(this.merPCTextBox);
            this.panelMereni.Controls.Add(this.merPExtCheckBox);
            this.panelMereni.Controls.Add(merIPLabel);
            this.panelMereni.Controls.Add(this.merIPTextBox);
            this.panelMereni.Controls.Add(this.merDone1);
            this.panelMereni.Controls.Add(merPozn1Label);
            this.panelMereni.Controls.Add(this.merDone2);
            this.panelMereni.Controls.Add(merPozn2Label);
            this.panelMereni.Controls.Add(this.merDone3);
            this.panelMereni.Controls.Add(merPozn3Label);
            this.panelMereni.Controls.Add(merPozn4Label);
            this.panelMereni.Controls.Add(merFlagUrisoLabel);
            this.panelMereni.Controls.Add(merFlagPrurezLabel);
            this.panelMereni.Controls.Add(this.buttonMer1);
            this.panelMereni.Controls.Add(this.buttonMer2);
            this.panelMereni.Controls.Add(this.buttonMerMZ);
            this.panelMereni.Controls.Add(this.merDoneAll);
            this.panelMereni.Controls.Add(this.merOkAll);
            this.panelMereni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMereni.Location = new System.Drawing.Point(0, 0);
            this.panelMereni.Name = "panelMereni";
            this.panelMereni.Size = new System.Drawing.Size(599, 561);
            this.panelMereni.TabIndex = 0;
            // 
            // dateMer1
            // 
            this.datePickerMer1.CustomFormat = "d.M.yyyy";
            this.datePickerMer1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datePickerMer1.Location = new System.Drawing.Point(33, 45);
            this.datePickerMer1.Name = "datePickerMer1";
            this.datePickerMer1.Size = new System.Drawing.Size(84, 20);
            this.datePickerMer1.TabIndex = 72;
            // 
            // merCosFiTextBox
            // 
            this.merCosFiTextBox.BackColor = System.Drawing.Color.White;
            this.merCosFiTextBox.Location = new System.Drawing.Point(162, 443);
            this.merCosFiTextBox.Name = "merCosFiTextBox";
            this.merCosFiTextBox.Size = new System.Drawing.Size(74, 20);
            this.merCosFiTextBox.TabIndex = 71;
            // 
            // merTechnikID
            // 
            this.merTechnikID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merTechnikID.DropDownWidth = 115;
            this.merTechnikID.FormattingEnabled = true;
            this.merTechnikID.Location = new System.Drawing.Point(33, 89);
            this.merTechnikID.Name = "merTechnikID";
            this.merTechnikID.Size = new System.Drawing.Size(239, 21);
            this.merTechnikID.TabIndex = 2;
            this.merTechnikID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            this.merTechnikID.DropDown += new System.EventHandler(this.ComboDropDownWidth_DropDown);
            // 
            // merDodavatel
            // 
            this.merDodavatel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merDodavatel.DropDownWidth = 142;
            this.merDodavatel.FormattingEnabled = true;
            this.merDodavatel.Location = new System.Drawing.Point(293, 90);
            this.merDodavatel.Name = "merDodavatel";
            this.merDodavatel.Size = new System.Drawing.Size(263, 21);
            this.merDodavatel.TabIndex = 1;
            this.merDodavatel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            this.merDodavatel.DropDown += new System.EventHandler(this.ComboDropDownWidth_DropDown);
            // 
            // merSerNo
            // 
            this.merSerNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merSerNo.DropDownWidth = 110;
            this.merSerNo.FormattingEnabled = true;
            this.merSerNo.Location = new System.Drawing.Point(127, 45);
            this.merSerNo.Name = "merSerNo";
            this.merSerNo.Size = new System.Drawing.Size(145, 21);
            this.merSerNo.TabIndex = 3;
            this.merSerNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            this.merSerNo.DropDown += new System.EventHandler(this.ComboDropDownWidth_DropDown);
            // 
            // merPrurez
            // 
            this.merPrurez.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merPrurez.FormattingEnabled = true;
            this.merPrurez.Location = new System.Drawing.Point(162, 509);
            this.merPrurez.Name = "merPrurez";
            this.merPrurez.Size = new System.Drawing.Size(74, 21);
            this.merPrurez.TabIndex = 23;
            this.merPrurez.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merFlagRizo
            // 
            this.merFlagRizo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merFlagRizo.FormattingEnabled = true;
            this.merFlagRizo.Location = new System.Drawing.Point(162, 487);
            this.merFlagRizo.Name = "merFlagRizo";
            this.merFlagRizo.Size = new System.Drawing.Size(74, 21);
            this.merFlagRizo.TabIndex = 22;
            this.merFlagRizo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merOk4
            // 
            this.merOk4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merOk4.FormattingEnabled = true;
            this.merOk4.Location = new System.Drawing.Point(454, 509);
            this.merOk4.Name = "merOk4";
            this.merOk4.Size = new System.Drawing.Size(102, 21);
            this.merOk4.TabIndex = 34;
            this.merOk4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merOk1
            // 
            this.merOk1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merOk1.FormattingEnabled = true;
            this.merOk1.Location = new System.Drawing.Point(454, 399);
            this.merOk1.Name = "merOk1";
            this.merOk1.Size = new System.Drawing.Size(102, 21);
            this.merOk1.TabIndex = 26;
            this.merOk1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merOk2
            // 
            this.merOk2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merOk2.FormattingEnabled = true;
            this.merOk2.Location = new System.Drawing.Point(454, 223);
            this.merOk2.Name = "merOk2";
            this.merOk2.Size = new System.Drawing.Size(102, 21);
            this.merOk2.TabIndex = 29;
            this.merOk2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merOk3
            // 
            this.merOk3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merOk3.FormattingEnabled = true;
            this.merOk3.Location = new System.Drawing.Point(453, 311);
            this.merOk3.Name = "merOk3";
            this.merOk3.Size = new System.Drawing.Size(102, 21);
            this.merOk3.TabIndex = 32;
            this.merOk3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPozn4
            // 
            this.merPozn4.Location = new System.Drawing.Point(293, 443);
            this.merPozn4.Name = "merPozn4";
            this.merPozn4.Size = new System.Drawing.Size(263, 65);
            this.merPozn4.TabIndex = 33;
            this.merPozn4.Text = "";
            this.merPozn4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPozn3
            // 
            this.merPozn3.Location = new System.Drawing.Point(293, 267);
            this.merPozn3.Name = "merPozn3";
            this.merPozn3.Size = new System.Drawing.Size(263, 42);
            this.merPozn3.TabIndex = 30;
            this.merPozn3.Text = "";
            this.merPozn3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPozn2
            // 
            this.merPozn2.Location = new System.Drawing.Point(293, 179);
            this.merPozn2.Name = "merPozn2";
            this.merPozn2.Size = new System.Drawing.Size(263, 42);
            this.merPozn2.TabIndex = 27;
            this.merPozn2.Text = "";
            this.merPozn2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPozn1
            // 
            this.merPozn1.Location = new System.Drawing.Point(293, 355);
            this.merPozn1.Name = "merPozn1";
            this.merPozn1.Size = new System.Drawing.Size(263, 42);
            this.merPozn1.TabIndex = 24;
            this.merPozn1.Text = "";
            this.merPozn1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merRpTextBox
            // 
            this.merRpTextBox.BackColor = System.Drawing.Color.White;
            this.merRpTextBox.Location = new System.Drawing.Point(162, 135);
            this.merRpTextBox.Name = "merRpTextBox";
            this.merRpTextBox.Size = new System.Drawing.Size(74, 20);
            this.merRpTextBox.TabIndex = 4;
            this.merRpTextBox.TextChanged += new System.EventHandler(this.merRpTextBox_TextChanged);
            this.merRpTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merRp10aTextBox
            // 
            this.merRp10aTextBox.BackColor = System.Drawing.Color.White;
            this.merRp10aTextBox.Location = new System.Drawing.Point(162, 157);
            this.merRp10aTextBox.Name = "merRp10aTextBox";
            this.merRp10aTextBox.Size = new System.Drawing.Size(74, 20);
            this.merRp10aTextBox.TabIndex = 5;
            this.merRp10aTextBox.TextChanged += new System.EventHandler(this.merRp10aTextBox_TextChanged);
            this.merRp10aTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merDu10aTextBox
            // 
            this.merDu10aTextBox.BackColor = System.Drawing.Color.White;
            this.merDu10aTextBox.Location = new System.Drawing.Point(162, 179);
            this.merDu10aTextBox.Name = "merDu10aTextBox";
            this.merDu10aTextBox.Size = new System.Drawing.Size(74, 20);
            this.merDu10aTextBox.TabIndex = 6;
            this.merDu10aTextBox.TextChanged += new System.EventHandler(this.merDu10aTextBox_TextChanged);
            this.merDu10aTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merRizolTextBox
            // 
            this.merRizolTextBox.BackColor = System.Drawing.Color.White;
            this.merRizolTextBox.Location = new System.Drawing.Point(162, 201);
            this.merRizolTextBox.Name = "merRizolTextBox";
            this.merRizolTextBox.Size = new System.Drawing.Size(74, 20);
            this.merRizolTextBox.TabIndex = 7;
            this.merRizolTextBox.TextChanged += new System.EventHandler(this.merRizolTextBox_TextChanged);
            this.merRizolTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merInaTextBox
            // 
            this.merInaTextBox.BackColor = System.Drawing.Color.White;
            this.merInaTextBox.Location = new System.Drawing.Point(162, 223);
            this.merInaTextBox.Name = "merInaTextBox";
            this.merInaTextBox.Size = new System.Drawing.Size(74, 20);
            this.merInaTextBox.TabIndex = 8;
            this.merInaTextBox.TextChanged += new System.EventHandler(this.merIL_TextChanged);
            this.merInaTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merInaDotykTextBox
            // 
            this.merInaDotykTextBox.BackColor = System.Drawing.Color.White;
            this.merInaDotykTextBox.Location = new System.Drawing.Point(162, 245);
            this.merInaDotykTextBox.Name = "merInaDotykTextBox";
            this.merInaDotykTextBox.Size = new System.Drawing.Size(74, 20);
            this.merInaDotykTextBox.TabIndex = 9;
            this.merInaDotykTextBox.TextChanged += new System.EventHandler(this.merIT_TextChanged);
            this.merInaDotykTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIpeTextBox
            // 
            this.merIpeTextBox.BackColor = System.Drawing.Color.White;
            this.merIpeTextBox.Location = new System.Drawing.Point(162, 267);
            this.merIpeTextBox.Name = "merIpeTextBox";
            this.merIpeTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIpeTextBox.TabIndex = 11;
            this.merIpeTextBox.TextChanged += new System.EventHandler(this.merIL_TextChanged);
            this.merIpeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIpeInvTextBox
            // 
            this.merIpeInvTextBox.BackColor = System.Drawing.Color.White;
            this.merIpeInvTextBox.Location = new System.Drawing.Point(162, 289);
            this.merIpeInvTextBox.Name = "merIpeInvTextBox";
            this.merIpeInvTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIpeInvTextBox.TabIndex = 12;
            this.merIpeInvTextBox.TextChanged += new System.EventHandler(this.merIL_TextChanged);
            this.merIpeInvTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIpeDotykTextBox
            // 
            this.merIpeDotykTextBox.BackColor = System.Drawing.Color.White;
            this.merIpeDotykTextBox.Location = new System.Drawing.Point(162, 311);
            this.merIpeDotykTextBox.Name = "merIpeDotykTextBox";
            this.merIpeDotykTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIpeDotykTextBox.TabIndex = 13;
            this.merIpeDotykTextBox.TextChanged += new System.EventHandler(this.merIT_TextChanged);
            this.merIpeDotykTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIpeExtCheckBox
            // 
            this.merIpeExtCheckBox.AutoSize = true;
            this.merIpeExtCheckBox.Location = new System.Drawing.Point(141, 270);
            this.merIpeExtCheckBox.Name = "merIpeExtCheckBox";
            this.merIpeExtCheckBox.Size = new System.Drawing.Size(15, 14);
            this.merIpeExtCheckBox.TabIndex = 10;
            this.merIpeExtCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIrozTextBox
            // 
            this.merIrozTextBox.BackColor = System.Drawing.Color.White;
            this.merIrozTextBox.Location = new System.Drawing.Point(162, 333);
            this.merIrozTextBox.Name = "merIrozTextBox";
            this.merIrozTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIrozTextBox.TabIndex = 15;
            this.merIrozTextBox.TextChanged += new System.EventHandler(this.merIL_TextChanged);
            this.merIrozTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIrozInvTextBox
            // 
            this.merIrozInvTextBox.BackColor = System.Drawing.Color.White;
            this.merIrozInvTextBox.Location = new System.Drawing.Point(162, 355);
            this.merIrozInvTextBox.Name = "merIrozInvTextBox";
            this.merIrozInvTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIrozInvTextBox.TabIndex = 16;
            this.merIrozInvTextBox.TextChanged += new System.EventHandler(this.merIL_TextChanged);
            this.merIrozInvTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIrozDotykTextBox
            // 
            this.merIrozDotykTextBox.BackColor = System.Drawing.Color.White;
            this.merIrozDotykTextBox.Location = new System.Drawing.Point(162, 377);
            this.merIrozDotykTextBox.Name = "merIrozDotykTextBox";
            this.merIrozDotykTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIrozDotykTextBox.TabIndex = 17;
            this.merIrozDotykTextBox.TextChanged += new System.EventHandler(this.merIT_TextChanged);
            this.merIrozDotykTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIrozExtCheckBox
            // 
            this.merIrozExtCheckBox.AutoSize = true;
            this.merIrozExtCheckBox.Location = new System.Drawing.Point(141, 336);
            this.merIrozExtCheckBox.Name = "merIrozExtCheckBox";
            this.merIrozExtCheckBox.Size = new System.Drawing.Size(15, 14);
            this.merIrozExtCheckBox.TabIndex = 14;
            this.merIrozExtCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPZTextBox
            // 
            this.merPZTextBox.BackColor = System.Drawing.Color.White;
            this.merPZTextBox.Location = new System.Drawing.Point(162, 399);
            this.merPZTextBox.Name = "merPZTextBox";
            this.merPZTextBox.Size = new System.Drawing.Size(74, 20);
            this.merPZTextBox.TabIndex = 19;
            this.merPZTextBox.TextChanged += new System.EventHandler(this.merPCTextBox_TextChanged);
            this.merPZTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPCTextBox
            // 
            this.merPCTextBox.BackColor = System.Drawing.Color.White;
            this.merPCTextBox.Location = new System.Drawing.Point(162, 421);
            this.merPCTextBox.Name = "merPCTextBox";
            this.merPCTextBox.Size = new System.Drawing.Size(74, 20);
            this.merPCTextBox.TabIndex = 20;
            this.merPCTextBox.TextChanged += new System.EventHandler(this.merPCTextBox_TextChanged);
            this.merPCTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merPExtCheckBox
            // 
            this.merPExtCheckBox.AutoSize = true;
            this.merPExtCheckBox.Location = new System.Drawing.Point(141, 401);
            this.merPExtCheckBox.Name = "merPExtCheckBox";
            this.merPExtCheckBox.Size = new System.Drawing.Size(15, 14);
            this.merPExtCheckBox.TabIndex = 18;
            this.merPExtCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merIPTextBox
            // 
            this.merIPTextBox.BackColor = System.Drawing.Color.White;
            this.merIPTextBox.Location = new System.Drawing.Point(162, 465);
            this.merIPTextBox.Name = "merIPTextBox";
            this.merIPTextBox.Size = new System.Drawing.Size(74, 20);
            this.merIPTextBox.TabIndex = 21;
            this.merIPTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merDone1
            // 
            this.merDone1.AutoSize = true;
            this.merDone1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.merDone1.Location = new System.Drawing.Point(293, 401);
            this.merDone1.Name = "merDone1";
            this.merDone1.Size = new System.Drawing.Size(129, 17);
            this.merDone1.TabIndex = 25;
            this.merDone1.Text = "Měření provedeno";
            this.merDone1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merDone2
            // 
            this.merDone2.AutoSize = true;
            this.merDone2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.merDone2.Location = new System.Drawing.Point(293, 225);
            this.merDone2.Name = "merDone2";
            this.merDone2.Size = new System.Drawing.Size(143, 17);
            this.merDone2.TabIndex = 28;
            this.merDone2.Text = "Prohlídka provedena";
            this.merDone2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // merDone3
            // 
            this.merDone3.AutoSize = true;
            this.merDone3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.merDone3.Location = new System.Drawing.Point(293, 313);
            this.merDone3.Name = "merDone3";
            this.merDone3.Size = new System.Drawing.Size(144, 17);
            this.merDone3.TabIndex = 31;
            this.merDone3.Text = "Zk. chodu provedena";
            this.merDone3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // panelSlozka
            // 
            this.panelSlozka.Controls.Add(this.richTextBoxSlo1);
            this.panelSlozka.Controls.Add(this.label1);
            this.panelSlozka.Controls.Add(this.textBoxSlo1);
            this.panelSlozka.Controls.Add(this.labelSlo1);
            this.panelSlozka.Controls.Add(this.buttonSlo1);
            this.panelSlozka.Controls.Add(this.buttonSlo2);
            this.panelSlozka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSlozka.Location = new System.Drawing.Point(0, 0);
            this.panelSlozka.Name = "panelSlozka";
            this.panelSlozka.Size = new System.Drawing.Size(599, 561);
            this.panelSlozka.TabIndex = 0;
            // 
            // richTextBoxSlo1
            // 
            this.richTextBoxSlo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBoxSlo1.Location = new System.Drawing.Point(33, 90);
            this.richTextBoxSlo1.Name = "richTextBoxSlo1";
            this.richTextBoxSlo1.Size = new System.Drawing.Size(525, 158);
            this.richTextBoxSlo1.TabIndex = 2;
            this.richTextBoxSlo1.Text = "";
            this.richTextBoxSlo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(33, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Poznámka";
            // 
            // textBoxSlo1
            // 
            this.textBoxSlo1.BackColor = System.Drawing.Color.White;
            this.textBoxSlo1.Location = new System.Drawing.Point(33, 45);
            this.textBoxSlo1.MaxLength = 20;
            this.textBoxSlo1.Name = "textBoxSlo1";
            this.textBoxSlo1.Size = new System.Drawing.Size(169, 20);
            this.textBoxSlo1.TabIndex = 1;
            this.textBoxSlo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // labelSlo1
            // 
            this.labelSlo1.AutoSize = true;
            this.labelSlo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSlo1.Location = new System.Drawing.Point(33, 29);
            this.labelSlo1.Name = "labelSlo1";
            this.labelSlo1.Size = new System.Drawing.Size(97, 13);
            this.labelSlo1.TabIndex = 41;
            this.labelSlo1.Text = "Název umístění";
            // 
            // panelSpotrebic
            // 
            this.panelSpotrebic.Controls.Add(this.datePickerSpo1);
            this.panelSpotrebic.Controls.Add(this.label25);
            this.panelSpotrebic.Controls.Add(this.comboSpoPostup);
            this.panelSpotrebic.Controls.Add(this.checkBoxSpo1);
            this.panelSpotrebic.Controls.Add(this.comboBoxSpo1);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo13);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo11);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo10);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo9);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo8);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo7);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo6);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo5);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo4);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo3);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo2);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo14);
            this.panelSpotrebic.Controls.Add(this.textBoxSpo1);
            this.panelSpotrebic.Controls.Add(this.richTextBoxSpo1);
            this.panelSpotrebic.Controls.Add(this.labelSpo18);
            this.panelSpotrebic.Controls.Add(this.labelSpo17);
            this.panelSpotrebic.Controls.Add(this.labelSpoOk);
            this.panelSpotrebic.Controls.Add(this.labelSpo23);
            this.panelSpotrebic.Controls.Add(this.labelSpo16);
            this.panelSpotrebic.Controls.Add(this.labelSpo15);
            this.panelSpotrebic.Controls.Add(this.labelSpo14);
            this.panelSpotrebic.Controls.Add(this.labelSpo13);
            this.panelSpotrebic.Controls.Add(this.labelSpo12);
            this.panelSpotrebic.Controls.Add(this.labelSpo11);
            this.panelSpotrebic.Controls.Add(this.labelSpo10);
            this.panelSpotrebic.Controls.Add(this.labelSpo9);
            this.panelSpotrebic.Controls.Add(this.labelSpo8);
            this.panelSpotrebic.Controls.Add(this.labelSpo7);
            this.panelSpotrebic.Controls.Add(this.labelSpo6);
            this.panelSpotrebic.Controls.Add(this.labelSpo5);
            this.panelSpotrebic.Controls.Add(this.labelSpo4);
            this.panelSpotrebic.Controls.Add(this.labelSpo21);
            this.panelSpotrebic.Controls.Add(this.labelSpo3);
            this.panelSpotrebic.Controls.Add(this.buttonSpo1);
            this.panelSpotrebic.Controls.Add(this.buttonSpo2);
            this.panelSpotrebic.Controls.Add(this.buttonMZ);
            this.panelSpotrebic.Controls.Add(this.btnSpoLimity);
            this.panelSpotrebic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpotrebic.Location = new System.Drawing.Point(0, 0);
            this.panelSpotrebic.Name = "panelSpotrebic";
            this.panelSpotrebic.Size = new System.Drawing.Size(599, 561);
            this.panelSpotrebic.TabIndex = 0;
            // 
            // dateSpo1
            // 
            this.datePickerSpo1.CustomFormat = "d.M.yyyy";
            this.datePickerSpo1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datePickerSpo1.Location = new System.Drawing.Point(454, 241);
            this.datePickerSpo1.Name = "datePickerSpo1";
            this.datePickerSpo1.Size = new System.Drawing.Size(99, 20);
            this.datePickerSpo1.TabIndex = 40;
            this.datePickerSpo1.ValueChanged += new System.EventHandler(this.dateTimePickerSpo1_ValueChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label25.Location = new System.Drawing.Point(273, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(146, 13);
            this.label25.TabIndex = 39;
            this.label25.Text = "Přiřazený postup měření";
            // 
            // comboSpoPostup
            // 
            this.comboSpoPostup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpoPostup.FormattingEnabled = true;
            this.comboSpoPostup.Location = new System.Drawing.Point(273, 90);
            this.comboSpoPostup.Name = "comboSpoPostup";
            this.comboSpoPostup.Size = new System.Drawing.Size(203, 21);
            this.comboSpoPostup.TabIndex = 38;
            // 
            // checkBoxSpo1
            // 
            this.checkBoxSpo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxSpo1.Location = new System.Drawing.Point(36, 345);
            this.checkBoxSpo1.Name = "checkBoxSpo1";
            this.checkBoxSpo1.Size = new System.Drawing.Size(203, 19);
            this.checkBoxSpo1.TabIndex = 37;
            this.checkBoxSpo1.Text = "Kontrolovat mezní hodnoty";
            this.checkBoxSpo1.UseVisualStyleBackColor = true;
            // 
            // comboBoxSpo1
            // 
            this.comboBoxSpo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpo1.FormattingEnabled = true;
            this.comboBoxSpo1.Items.AddRange(new object[] {
            "",
            "  I",
            " II",
            "III"});
            this.comboBoxSpo1.Location = new System.Drawing.Point(363, 186);
            this.comboBoxSpo1.Name = "comboBoxSpo1";
            this.comboBoxSpo1.Size = new System.Drawing.Size(71, 21);
            this.comboBoxSpo1.TabIndex = 8;
            this.comboBoxSpo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo13
            // 
            this.textBoxSpo13.BackColor = System.Drawing.Color.White;
            this.textBoxSpo13.Location = new System.Drawing.Point(454, 310);
            this.textBoxSpo13.Name = "textBoxSpo13";
            this.textBoxSpo13.Size = new System.Drawing.Size(99, 20);
            this.textBoxSpo13.TabIndex = 15;
            this.textBoxSpo13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo11
            // 
            this.textBoxSpo11.BackColor = System.Drawing.Color.White;
            this.textBoxSpo11.Location = new System.Drawing.Point(454, 276);
            this.textBoxSpo11.Name = "textBoxSpo11";
            this.textBoxSpo11.Size = new System.Drawing.Size(34, 20);
            this.textBoxSpo11.TabIndex = 14;
            this.textBoxSpo11.Text = "12";
            this.textBoxSpo11.TextChanged += new System.EventHandler(this.textBoxSpo11_TextChanged);
            this.textBoxSpo11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo10
            // 
            this.textBoxSpo10.BackColor = System.Drawing.Color.White;
            this.textBoxSpo10.Location = new System.Drawing.Point(170, 310);
            this.textBoxSpo10.MaxLength = 10;
            this.textBoxSpo10.Name = "textBoxSpo10";
            this.textBoxSpo10.Size = new System.Drawing.Size(66, 20);
            this.textBoxSpo10.TabIndex = 12;
            this.textBoxSpo10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo9
            // 
            this.textBoxSpo9.BackColor = System.Drawing.Color.White;
            this.textBoxSpo9.Location = new System.Drawing.Point(170, 276);
            this.textBoxSpo9.MaxLength = 10;
            this.textBoxSpo9.Name = "textBoxSpo9";
            this.textBoxSpo9.Size = new System.Drawing.Size(66, 20);
            this.textBoxSpo9.TabIndex = 11;
            this.textBoxSpo9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo8
            // 
            this.textBoxSpo8.BackColor = System.Drawing.Color.White;
            this.textBoxSpo8.Location = new System.Drawing.Point(170, 241);
            this.textBoxSpo8.MaxLength = 10;
            this.textBoxSpo8.Name = "textBoxSpo8";
            this.textBoxSpo8.Size = new System.Drawing.Size(66, 20);
            this.textBoxSpo8.TabIndex = 10;
            this.textBoxSpo8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo7
            // 
            this.textBoxSpo7.BackColor = System.Drawing.Color.White;
            this.textBoxSpo7.Location = new System.Drawing.Point(451, 186);
            this.textBoxSpo7.MaxLength = 10;
            this.textBoxSpo7.Name = "textBoxSpo7";
            this.textBoxSpo7.Size = new System.Drawing.Size(102, 20);
            this.textBoxSpo7.TabIndex = 9;
            this.textBoxSpo7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo6
            // 
            this.textBoxSpo6.BackColor = System.Drawing.Color.White;
            this.textBoxSpo6.Location = new System.Drawing.Point(273, 186);
            this.textBoxSpo6.MaxLength = 2;
            this.textBoxSpo6.Name = "textBoxSpo6";
            this.textBoxSpo6.Size = new System.Drawing.Size(73, 20);
            this.textBoxSpo6.TabIndex = 7;
            this.textBoxSpo6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo5
            // 
            this.textBoxSpo5.BackColor = System.Drawing.Color.White;
            this.textBoxSpo5.Location = new System.Drawing.Point(487, 138);
            this.textBoxSpo5.MaxLength = 4;
            this.textBoxSpo5.Name = "textBoxSpo5";
            this.textBoxSpo5.Size = new System.Drawing.Size(66, 20);
            this.textBoxSpo5.TabIndex = 6;
            this.textBoxSpo5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo4
            // 
            this.textBoxSpo4.BackColor = System.Drawing.Color.White;
            this.textBoxSpo4.Location = new System.Drawing.Point(33, 186);
            this.textBoxSpo4.MaxLength = 20;
            this.textBoxSpo4.Name = "textBoxSpo4";
            this.textBoxSpo4.Size = new System.Drawing.Size(203, 20);
            this.textBoxSpo4.TabIndex = 5;
            this.textBoxSpo4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo3
            // 
            this.textBoxSpo3.BackColor = System.Drawing.Color.White;
            this.textBoxSpo3.Location = new System.Drawing.Point(33, 138);
            this.textBoxSpo3.MaxLength = 20;
            this.textBoxSpo3.Name = "textBoxSpo3";
            this.textBoxSpo3.Size = new System.Drawing.Size(203, 20);
            this.textBoxSpo3.TabIndex = 4;
            this.textBoxSpo3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo2
            // 
            this.textBoxSpo2.BackColor = System.Drawing.Color.White;
            this.textBoxSpo2.Location = new System.Drawing.Point(273, 138);
            this.textBoxSpo2.MaxLength = 20;
            this.textBoxSpo2.Name = "textBoxSpo2";
            this.textBoxSpo2.Size = new System.Drawing.Size(203, 20);
            this.textBoxSpo2.TabIndex = 3;
            this.textBoxSpo2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo14
            // 
            this.textBoxSpo14.BackColor = System.Drawing.Color.White;
            this.textBoxSpo14.Location = new System.Drawing.Point(33, 90);
            this.textBoxSpo14.MaxLength = 20;
            this.textBoxSpo14.Name = "textBoxSpo14";
            this.textBoxSpo14.Size = new System.Drawing.Size(203, 20);
            this.textBoxSpo14.TabIndex = 2;
            this.textBoxSpo14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // textBoxSpo1
            // 
            this.textBoxSpo1.BackColor = System.Drawing.Color.White;
            this.textBoxSpo1.Location = new System.Drawing.Point(33, 45);
            this.textBoxSpo1.MaxLength = 20;
            this.textBoxSpo1.Name = "textBoxSpo1";
            this.textBoxSpo1.Size = new System.Drawing.Size(203, 20);
            this.textBoxSpo1.TabIndex = 1;
            this.textBoxSpo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // richTextBoxSpo1
            // 
            this.richTextBoxSpo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBoxSpo1.Location = new System.Drawing.Point(33, 390);
            this.richTextBoxSpo1.Name = "richTextBoxSpo1";
            this.richTextBoxSpo1.Size = new System.Drawing.Size(520, 139);
            this.richTextBoxSpo1.TabIndex = 16;
            this.richTextBoxSpo1.Text = "... poznamky...";
            this.richTextBoxSpo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_EnterKeyDown);
            // 
            // labelSpo18
            // 
            this.labelSpo18.Location = new System.Drawing.Point(496, 279);
            this.labelSpo18.Name = "labelSpo18";
            this.labelSpo18.Size = new System.Drawing.Size(52, 13);
            this.labelSpo18.TabIndex = 17;
            this.labelSpo18.Text = "měsíců";
            // 
            // labelSpo17
            // 
            this.labelSpo17.Location = new System.Drawing.Point(31, 374);
            this.labelSpo17.Name = "labelSpo17";
            this.labelSpo17.Size = new System.Drawing.Size(69, 13);
            this.labelSpo17.TabIndex = 18;
            this.labelSpo17.Text = "Poznámka";
            // 
            // labelSpoOk
            // 
            this.labelSpoOk.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSpoOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpoOk.Image = global::BrabeTro.Properties.Resources.btn_yes;
            this.labelSpoOk.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelSpoOk.Location = new System.Drawing.Point(454, 343);
            this.labelSpoOk.Name = "labelSpoOk";
            this.labelSpoOk.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.labelSpoOk.Size = new System.Drawing.Size(99, 23);
            this.labelSpoOk.TabIndex = 19;
            this.labelSpoOk.Text = "Výsledek poslední revize";
            this.labelSpoOk.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSpo23
            // 
            this.labelSpo23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo23.Location = new System.Drawing.Point(278, 347);
            this.labelSpo23.Name = "labelSpo23";
            this.labelSpo23.Size = new System.Drawing.Size(152, 13);
            this.labelSpo23.TabIndex = 19;
            this.labelSpo23.Text = "Výsledek poslední revize";
            // 
            // labelSpo16
            // 
            this.labelSpo16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo16.Location = new System.Drawing.Point(277, 313);
            this.labelSpo16.Name = "labelSpo16";
            this.labelSpo16.Size = new System.Drawing.Size(121, 13);
            this.labelSpo16.TabIndex = 19;
            this.labelSpo16.Text = "Datum příští revize";
            // 
            // labelSpo15
            // 
            this.labelSpo15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo15.Location = new System.Drawing.Point(277, 279);
            this.labelSpo15.Name = "labelSpo15";
            this.labelSpo15.Size = new System.Drawing.Size(129, 13);
            this.labelSpo15.TabIndex = 20;
            this.labelSpo15.Text = "Interval mezi revizemi";
            // 
            // labelSpo14
            // 
            this.labelSpo14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo14.Location = new System.Drawing.Point(277, 244);
            this.labelSpo14.Name = "labelSpo14";
            this.labelSpo14.Size = new System.Drawing.Size(139, 13);
            this.labelSpo14.TabIndex = 21;
            this.labelSpo14.Text = "Revize provedena dne";
            // 
            // labelSpo13
            // 
            this.labelSpo13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo13.Location = new System.Drawing.Point(33, 313);
            this.labelSpo13.Name = "labelSpo13";
            this.labelSpo13.Size = new System.Drawing.Size(109, 13);
            this.labelSpo13.TabIndex = 22;
            this.labelSpo13.Text = "Jmenovitý příkon";
            // 
            // labelSpo12
            // 
            this.labelSpo12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo12.Location = new System.Drawing.Point(33, 279);
            this.labelSpo12.Name = "labelSpo12";
            this.labelSpo12.Size = new System.Drawing.Size(109, 13);
            this.labelSpo12.TabIndex = 23;
            this.labelSpo12.Text = "Jmenovité napětí";
            // 
            // labelSpo11
            // 
            this.labelSpo11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo11.Location = new System.Drawing.Point(33, 244);
            this.labelSpo11.Name = "labelSpo11";
            this.labelSpo11.Size = new System.Drawing.Size(109, 13);
            this.labelSpo11.TabIndex = 24;
            this.labelSpo11.Text = "Jmenovitý proud";
            // 
            // labelSpo10
            // 
            this.labelSpo10.AutoSize = true;
            this.labelSpo10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo10.Location = new System.Drawing.Point(451, 170);
            this.labelSpo10.Name = "labelSpo10";
            this.labelSpo10.Size = new System.Drawing.Size(106, 13);
            this.labelSpo10.TabIndex = 25;
            this.labelSpo10.Text = "Délka přív. šňůry";
            // 
            // labelSpo9
            // 
            this.labelSpo9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo9.Location = new System.Drawing.Point(363, 170);
            this.labelSpo9.Name = "labelSpo9";
            this.labelSpo9.Size = new System.Drawing.Size(45, 13);
            this.labelSpo9.TabIndex = 26;
            this.labelSpo9.Text = "Třída";
            // 
            // labelSpo8
            // 
            this.labelSpo8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo8.Location = new System.Drawing.Point(273, 170);
            this.labelSpo8.Name = "labelSpo8";
            this.labelSpo8.Size = new System.Drawing.Size(57, 13);
            this.labelSpo8.TabIndex = 27;
            this.labelSpo8.Text = "Skupina";
            // 
            // labelSpo7
            // 
            this.labelSpo7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo7.Location = new System.Drawing.Point(487, 122);
            this.labelSpo7.Name = "labelSpo7";
            this.labelSpo7.Size = new System.Drawing.Size(75, 13);
            this.labelSpo7.TabIndex = 28;
            this.labelSpo7.Text = "Rok výroby";
            // 
            // labelSpo6
            // 
            this.labelSpo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo6.Location = new System.Drawing.Point(32, 170);
            this.labelSpo6.Name = "labelSpo6";
            this.labelSpo6.Size = new System.Drawing.Size(116, 13);
            this.labelSpo6.TabIndex = 29;
            this.labelSpo6.Text = "Výrobní číslo";
            // 
            // labelSpo5
            // 
            this.labelSpo5.AutoSize = true;
            this.labelSpo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo5.Location = new System.Drawing.Point(33, 122);
            this.labelSpo5.Name = "labelSpo5";
            this.labelSpo5.Size = new System.Drawing.Size(98, 13);
            this.labelSpo5.TabIndex = 30;
            this.labelSpo5.Text = "Inventární číslo";
            // 
            // labelSpo4
            // 
            this.labelSpo4.AutoSize = true;
            this.labelSpo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo4.Location = new System.Drawing.Point(273, 122);
            this.labelSpo4.Name = "labelSpo4";
            this.labelSpo4.Size = new System.Drawing.Size(28, 13);
            this.labelSpo4.TabIndex = 31;
            this.labelSpo4.Text = "Typ";
            // 
            // labelSpo21
            // 
            this.labelSpo21.AutoSize = true;
            this.labelSpo21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo21.Location = new System.Drawing.Point(33, 74);
            this.labelSpo21.Name = "labelSpo21";
            this.labelSpo21.Size = new System.Drawing.Size(50, 13);
            this.labelSpo21.TabIndex = 32;
            this.labelSpo21.Text = "Značka";
            // 
            // labelSpo3
            // 
            this.labelSpo3.AutoSize = true;
            this.labelSpo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo3.Location = new System.Drawing.Point(33, 29);
            this.labelSpo3.Name = "labelSpo3";
            this.labelSpo3.Size = new System.Drawing.Size(84, 13);
            this.labelSpo3.TabIndex = 32;
            this.labelSpo3.Text = "ID spotřebiče";
            // 
            // labelSpo22
            // 
            this.labelSpo22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo22.Location = new System.Drawing.Point(225, 315);
            this.labelSpo22.Name = "labelSpo22";
            this.labelSpo22.Size = new System.Drawing.Size(25, 13);
            this.labelSpo22.TabIndex = 0;
            this.labelSpo22.Text = "VA";
            // 
            // labelSpo20
            // 
            this.labelSpo20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSpo20.Location = new System.Drawing.Point(225, 244);
            this.labelSpo20.Name = "labelSpo20";
            this.labelSpo20.Size = new System.Drawing.Size(20, 13);
            this.labelSpo20.TabIndex = 0;
            this.labelSpo20.Text = "A";
            // 
            // mERENIBindingSource
            // 
            this.mERENIBindingSource.DataMember = "MERENI";
            this.mERENIBindingSource.DataSource = this.brabetroDS;
            // 
            // brabetroDS
            // 
            this.brabetroDS.DataSetName = "brabetroDS";
            this.brabetroDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // zAKAZNIKBindingSource
            // 
            this.zAKAZNIKBindingSource.DataMember = "ZAKAZNIK";
            this.zAKAZNIKBindingSource.DataSource = this.brabetroDS;
            // 
            // sPOTREBICBindingSource
            // 
            this.sPOTREBICBindingSource.DataMember = "SPOTREBIC";
            this.sPOTREBICBindingSource.DataSource = this.brabetroDS;
            // 
            // sTROMBindingSource
            // 
            this.sTROMBindingSource.DataMember = "STROM";
            this.sTROMBindingSource.DataSource = this.brabetroDS;
            // 
            // menuRevizeView
            // 
            this.menuRevizeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.souborToolStripMenuItem1,
            this.úpravyToolStripMenuItem,
            this.vložitToolStripMenuItem,
            this.nástrojeToolStripMenuItem,
            this.nápovědaToolStripMenuItem1});
            this.menuRevizeView.Location = new System.Drawing.Point(0, 0);
            this.menuRevizeView.Name = "menuRevizeView";
            this.menuRevizeView.Size = new System.Drawing.Size(890, 24);
            this.menuRevizeView.TabIndex = 76;
            this.menuRevizeView.Text = "menuStrip2";
            // 
            // souborToolStripMenuItem1
            // 
            this.souborToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otevřítToolStripMenuItem,
            this.uložitToolStripMenuItem,
            this.toolStripSeparator1,
            this.backupToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripSeparator2,
            this.importExportToolStripMenuItem,
            this.exportRevizeViewMenuItem,
            this.exportCSVMenuItem,
            this.toolStripMenuItem12,
            this.konecToolStripMenuItem1});
            this.souborToolStripMenuItem1.Name = "souborToolStripMenuItem1";
            this.souborToolStripMenuItem1.Size = new System.Drawing.Size(53, 20);
            this.souborToolStripMenuItem1.Text = "Soubor";
            // 
            // otevřítToolStripMenuItem
            // 
            this.otevřítToolStripMenuItem.Name = "otevřítToolStripMenuItem";
            this.otevřítToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.otevřítToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.otevřítToolStripMenuItem.Text = "Otevřít...";
            this.otevřítToolStripMenuItem.Click += new System.EventHandler(this.otevritMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(168, 6);
            // 
            // konecToolStripMenuItem1
            // 
            this.konecToolStripMenuItem1.Name = "konecToolStripMenuItem1";
            this.konecToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.konecToolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.konecToolStripMenuItem1.Text = "Konec";
            this.konecToolStripMenuItem1.Click += new System.EventHandler(this.konecToolStripMenuItem_Click);
            // 
            // úpravyToolStripMenuItem
            // 
            this.úpravyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zrušPoložkuToolStripMenuItem,
            this.toolStripSeparator3,
            this.vyjmoutMenuItem,
            this.kopMenuItem,
            this.vložitMenuItem,
            this.toolStripSeparator4,
            this.spotřebičToolStripMenuItem,
            this.měřeníToolStripMenuItem,
            this.namnožitMenuItem,
            this.toolStripSeparator5,
            this.hledatToolStripMenuItem,
            this.vyhledatMenuItem,
            this.vyhledatExpirovaneMenuItem});
            this.úpravyToolStripMenuItem.Name = "úpravyToolStripMenuItem";
            this.úpravyToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.úpravyToolStripMenuItem.Text = "Úpravy";
            // 
            // hledatToolStripMenuItem
            // 
            this.hledatToolStripMenuItem.Name = "hledatToolStripMenuItem";
            this.hledatToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.hledatToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.hledatToolStripMenuItem.Text = "Hledat...";
            this.hledatToolStripMenuItem.Click += new System.EventHandler(this.hledatToolStripMenuItem_Click);
            // 
            // nápovědaToolStripMenuItem1
            // 
            this.nápovědaToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nápovědaToolStripMenuItem,
            this.toolStripMenuItem1,
            this.oAplikaciToolStripMenuItem});
            this.nápovědaToolStripMenuItem1.Name = "nápovědaToolStripMenuItem1";
            this.nápovědaToolStripMenuItem1.Size = new System.Drawing.Size(68, 20);
            this.nápovědaToolStripMenuItem1.Text = "Nápověda";
            // 
            // nápovědaToolStripMenuItem
            // 
            this.nápovědaToolStripMenuItem.Name = "nápovědaToolStripMenuItem";
            this.nápovědaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.nápovědaToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.nápovědaToolStripMenuItem.Text = "Nápověda";
            this.nápovědaToolStripMenuItem.Click += new System.EventHandler(this.nápovědaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(150, 6);
            // 
            // oAplikaciToolStripMenuItem
            // 
            this.oAplikaciToolStripMenuItem.Name = "oAplikaciToolStripMenuItem";
            this.oAplikaciToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.oAplikaciToolStripMenuItem.Text = "O aplikaci...";
            this.oAplikaciToolStripMenuItem.Click += new System.EventHandler(this.oAplikaciToolStripMenuItem_Click);
            // 
            // buttonZak1
            // 
            this.buttonZak1.Location = new System.Drawing.Point(481, 12);
            this.buttonZak1.Name = "buttonZak1";
            this.buttonZak1.Size = new System.Drawing.Size(75, 23);
            this.buttonZak1.TabIndex = 60;
            this.buttonZak1.Text = "Editovat";
            this.buttonZak1.Click += new System.EventHandler(this.buttonZak1_Click);
            // 
            // buttonZak2
            // 
            this.buttonZak2.Location = new System.Drawing.Point(481, 40);
            this.buttonZak2.Name = "buttonZak2";
            this.buttonZak2.Size = new System.Drawing.Size(75, 23);
            this.buttonZak2.TabIndex = 61;
            this.buttonZak2.Text = "Zrušit";
            this.buttonZak2.Enabled = false;
            this.buttonZak2.Click += new System.EventHandler(this.button_CancelClick);
            // 
            // buttonSlo1
            // 
            this.buttonSlo1.Location = new System.Drawing.Point(481, 12);
            this.buttonSlo1.Name = "buttonSlo1";
            this.buttonSlo1.Size = new System.Drawing.Size(75, 23);
            this.buttonSlo1.TabIndex = 60;
            this.buttonSlo1.Text = "Editovat";
            this.buttonSlo1.Click += new System.EventHandler(this.buttonSlo1_Click);
            // 
            // buttonSlo2
            // 
            this.buttonSlo2.Location = new System.Drawing.Point(481, 40);
            this.buttonSlo2.Name = "buttonSlo2";
            this.buttonSlo2.Size = new System.Drawing.Size(75, 23);
            this.buttonSlo2.TabIndex = 61;
            this.buttonSlo2.Text = "Zrušit";
            this.buttonSlo2.Enabled = false;
            this.buttonSlo2.Click += new System.EventHandler(this.button_CancelClick);
            // 
            // buttonSpo1
            // 
            this.buttonSpo1.Location = new System.Drawing.Point(481, 12);
            this.buttonSpo1.Name = "buttonSpo1";
            this.buttonSpo1.Size = new System.Drawing.Size(75, 23);
            this.buttonSpo1.TabIndex = 60;
            this.buttonSpo1.Text = "Editovat";
            this.buttonSpo1.Click += new System.EventHandler(this.buttonSpo1_Click);
            // 
            // buttonSpo2
            // 
            this.buttonSpo2.Location = new System.Drawing.Point(481, 40);
            this.buttonSpo2.Name = "buttonSpo2";
            this.buttonSpo2.Size = new System.Drawing.Size(75, 23);
            this.buttonSpo2.TabIndex = 61;
            this.buttonSpo2.Text = "Zrušit";
            this.buttonSpo2.Enabled = false;
            this.buttonSpo2.Click += new System.EventHandler(this.button_CancelClick);
            // 
            // buttonMer1
            // 
            this.buttonMer1.Location = new System.Drawing.Point(481, 12);
            this.buttonMer1.Name = "buttonMer1";
            this.buttonMer1.Size = new System.Drawing.Size(75, 23);
            this.buttonMer1.TabIndex = 60;
            this.buttonMer1.Text = "Editovat";
            this.buttonMer1.Click += new System.EventHandler(this.buttonMer1_Click);
            // 
            // buttonMer2
            // 
            this.buttonMer2.Location = new System.Drawing.Point(481, 40);
            this.buttonMer2.Name = "buttonMer2";
            this.buttonMer2.Size = new System.Drawing.Size(75, 23);
            this.buttonMer2.TabIndex = 61;
            this.buttonMer2.Text = "Zrušit";
            this.buttonMer2.Enabled = false;
            this.buttonMer2.Click += new System.EventHandler(this.button_CancelClick);
            // 
            // buttonMZ
            // 
            this.buttonMZ.Enabled = false;
            this.buttonMZ.ImageList = this.imageList1;
            this.buttonMZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMZ.Location = new System.Drawing.Point(481, 68);
            this.buttonMZ.Name = "buttonMZ";
            this.buttonMZ.Size = new System.Drawing.Size(75, 23);
            this.buttonMZ.TabIndex = 62;
            this.buttonMZ.Text = "Meze";
            this.buttonMZ.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSpoLimity
            // 
            this.btnSpoLimity.Captions = new string[] { "Bez mezních hodnot", "Vytvořit mezní hodnoty" };
            this.btnSpoLimity.Location = new System.Drawing.Point(33, 212);
            this.btnSpoLimity.Name = "btnSpoLimity";
            this.btnSpoLimity.Size = new System.Drawing.Size(203, 23);
            this.btnSpoLimity.TabIndex = 63;
            this.btnSpoLimity.Text = "Bez mezních hodnot";
            // 
            // buttonMerMZ
            // 
            this.buttonMerMZ.Enabled = false;
            this.buttonMerMZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMerMZ.Location = new System.Drawing.Point(481, 68);
            this.buttonMerMZ.Name = "buttonMerMZ";
            this.buttonMerMZ.Size = new System.Drawing.Size(75, 23);
            this.buttonMerMZ.TabIndex = 62;
            this.buttonMerMZ.Text = "Meze";
            this.buttonMerMZ.Click += new System.EventHandler(this.buttonMerMZ_Click);
            // 
            // merDoneAll
            // 
            this.merDoneAll.AutoSize = true;
            this.merDoneAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.merDoneAll.Location = new System.Drawing.Point(293, 121);
            this.merDoneAll.Name = "merDoneAll";
            this.merDoneAll.Size = new System.Drawing.Size(100, 17);
            this.merDoneAll.TabIndex = 64;
            this.merDoneAll.Text = "Vše provedeno";
            this.merDoneAll.ThreeState = true;
            this.merDoneAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.merDoneAll.CheckedChanged += new System.EventHandler(this.merDoneAll_CheckedChanged);
            // 
            // merOkAll
            // 
            this.merOkAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.merOkAll.Items.AddRange(new object[] { "Nevyhovuje", "Vyhovuje" });
            this.merOkAll.Location = new System.Drawing.Point(454, 119);
            this.merOkAll.Name = "merOkAll";
            this.merOkAll.Size = new System.Drawing.Size(102, 21);
            this.merOkAll.TabIndex = 65;
            this.merOkAll.SelectedIndexChanged += new System.EventHandler(this.merOkAll_SelectedIndexChanged);
            // 
            // uložitToolStripMenuItem
            // 
            this.uložitToolStripMenuItem.Name = "uložitToolStripMenuItem";
            this.uložitToolStripMenuItem.Text = "Uložit";
            this.uložitToolStripMenuItem.Click += new System.EventHandler(this.uložitToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Text = "Záloha...";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Text = "Obnova...";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // importExportToolStripMenuItem
            // 
            this.importExportToolStripMenuItem.Name = "importExportToolStripMenuItem";
            this.importExportToolStripMenuItem.Text = "Import z R2051...";
            this.importExportToolStripMenuItem.Click += new System.EventHandler(this.importExportToolStripMenuItem_Click);
            // 
            // exportRevizeViewMenuItem
            // 
            this.exportRevizeViewMenuItem.Name = "exportRevizeViewMenuItem";
            this.exportRevizeViewMenuItem.Text = "Export pro REVIZEview...";
            this.exportRevizeViewMenuItem.Click += new System.EventHandler(this.exportRevizeViewMenuItem_Click);
            // 
            // exportCSVMenuItem
            // 
            this.exportCSVMenuItem.Name = "exportCSVMenuItem";
            this.exportCSVMenuItem.Text = "Export CSV...";
            this.exportCSVMenuItem.Click += new System.EventHandler(this.exportCSVMenuItem_Click);
            // 
            // importCSVMenuItem
            // 
            this.importCSVMenuItem.Name = "importCSVMenuItem";
            this.importCSVMenuItem.Text = "Import CSV...";
            // 
            // zrušPoložkuToolStripMenuItem
            // 
            this.zrušPoložkuToolStripMenuItem.Name = "zrušPoložkuToolStripMenuItem";
            this.zrušPoložkuToolStripMenuItem.Text = "Zrušit položku";
            this.zrušPoložkuToolStripMenuItem.Click += new System.EventHandler(this.zrušPoložkuToolStripMenuItem_Click);
            // 
            // vyjmoutMenuItem
            // 
            this.vyjmoutMenuItem.Name = "vyjmoutMenuItem";
            this.vyjmoutMenuItem.Text = "Vyjmout";
            this.vyjmoutMenuItem.Click += new System.EventHandler(this.vyjmoutMenuItem_Click);
            // 
            // kopMenuItem
            // 
            this.kopMenuItem.Name = "kopMenuItem";
            this.kopMenuItem.Text = "Kopírovat";
            this.kopMenuItem.Click += new System.EventHandler(this.kopMenuItem_Click);
            // 
            // vložitMenuItem
            // 
            this.vložitMenuItem.Name = "vložitMenuItem";
            this.vložitMenuItem.Text = "Vložit";
            this.vložitMenuItem.Click += new System.EventHandler(this.vložitMenuItem_Click);
            // 
            // spotřebičToolStripMenuItem
            // 
            this.spotřebičToolStripMenuItem.Name = "spotřebičToolStripMenuItem";
            this.spotřebičToolStripMenuItem.Text = "Nový spotřebič";
            this.spotřebičToolStripMenuItem.Click += new System.EventHandler(this.spotřebičToolStripMenuItem_Click);
            // 
            // měřeníToolStripMenuItem
            // 
            this.měřeníToolStripMenuItem.Name = "měřeníToolStripMenuItem";
            this.měřeníToolStripMenuItem.Text = "Nové měření";
            this.měřeníToolStripMenuItem.Click += new System.EventHandler(this.měřeníToolStripMenuItem_Click);
            // 
            // namnožitMenuItem
            // 
            this.namnožitMenuItem.Name = "namnožitMenuItem";
            this.namnožitMenuItem.Text = "Namnožit spotřebiče...";
            this.namnožitMenuItem.Click += new System.EventHandler(this.namnožitMenuItem_Click);
            // 
            // vyhledatMenuItem
            // 
            this.vyhledatMenuItem.Name = "vyhledatMenuItem";
            this.vyhledatMenuItem.Text = "Vyhledat spotřebiče";
            this.vyhledatMenuItem.Click += new System.EventHandler(this.vyhledatMenuItem_Click);
            // 
            // vyhledatExpirovaneMenuItem
            // 
            this.vyhledatExpirovaneMenuItem.Name = "vyhledatExpirovaneMenuItem";
            this.vyhledatExpirovaneMenuItem.Text = "Prošlé lhůty...";
            this.vyhledatExpirovaneMenuItem.Click += new System.EventHandler(this.vyhledatExpirovaneMenuItem_Click);
            // 
            // vložitToolStripMenuItem
            // 
            this.vložitToolStripMenuItem.Name = "vložitToolStripMenuItem";
            this.vložitToolStripMenuItem.Text = "Vložit";
            // 
            // zakToolStripMenuItem
            // 
            this.zakToolStripMenuItem.Name = "zakToolStripMenuItem";
            this.zakToolStripMenuItem.Text = "Zákazník";
            this.zakToolStripMenuItem.Click += new System.EventHandler(this.zakToolStripMenuItem_Click);
            // 
            // slozkaToolStripMenuItem
            // 
            this.slozkaToolStripMenuItem.Name = "slozkaToolStripMenuItem";
            this.slozkaToolStripMenuItem.Text = "Složka";
            this.slozkaToolStripMenuItem.Click += new System.EventHandler(this.slozkaToolStripMenuItem_Click);
            // 
            // nástrojeToolStripMenuItem
            // 
            this.nástrojeToolStripMenuItem.Name = "nástrojeToolStripMenuItem";
            this.nástrojeToolStripMenuItem.Text = "Nástroje";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "Odeslat data...";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // přijmoutDataToolStripMenuItem
            // 
            this.přijmoutDataToolStripMenuItem.Name = "přijmoutDataToolStripMenuItem";
            this.přijmoutDataToolStripMenuItem.Text = "Přijmout data...";
            this.přijmoutDataToolStripMenuItem.Click += new System.EventHandler(this.přijmoutDataToolStripMenuItem_Click);
            // 
            // nasToolStripMenuItem
            // 
            this.nasToolStripMenuItem.Name = "nasToolStripMenuItem";
            this.nasToolStripMenuItem.Text = "Nastavení...";
            this.nasToolStripMenuItem.Click += new System.EventHandler(this.nasToolStripMenuItem_Click);
            // 
            // zakPopMenu
            // 
            this.zakPopMenu.Name = "zakPopMenu";
            this.zakPopMenu.Text = "Nový zákazník";
            this.zakPopMenu.Click += new System.EventHandler(this.zakToolStripMenuItem_Click);
            // 
            // složkuPopMenu
            // 
            this.složkuPopMenu.Name = "složkuPopMenu";
            this.složkuPopMenu.Text = "Nová složka";
            this.složkuPopMenu.Click += new System.EventHandler(this.slozkaToolStripMenuItem_Click);
            // 
            // spotřebičpopMenu
            // 
            this.spotřebičpopMenu.Name = "spotřebičpopMenu";
            this.spotřebičpopMenu.Text = "Nový spotřebič";
            this.spotřebičpopMenu.Click += new System.EventHandler(this.spotřebičToolStripMenuItem_Click);
            // 
            // měřeníPopMenu
            // 
            this.měřeníPopMenu.Name = "měřeníPopMenu";
            this.měřeníPopMenu.Text = "Nové měření";
            this.měřeníPopMenu.Click += new System.EventHandler(this.měřeníToolStripMenuItem_Click);
            // 
            // kopPopMenu
            // 
            this.kopPopMenu.Name = "kopPopMenu";
            this.kopPopMenu.Text = "Kopírovat";
            this.kopPopMenu.Click += new System.EventHandler(this.kopMenuItem_Click);
            // 
            // vyjmoutPopMenu
            // 
            this.vyjmoutPopMenu.Name = "vyjmoutPopMenu";
            this.vyjmoutPopMenu.Text = "Vyjmout";
            this.vyjmoutPopMenu.Click += new System.EventHandler(this.vyjmoutMenuItem_Click);
            // 
            // vložitPopMenu
            // 
            this.vložitPopMenu.Name = "vložitPopMenu";
            this.vložitPopMenu.Text = "Vložit";
            this.vložitPopMenu.Click += new System.EventHandler(this.vložitMenuItem_Click);
            this.vložitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zakToolStripMenuItem,
            this.slozkaToolStripMenuItem});
            this.nástrojeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.přijmoutDataToolStripMenuItem,
            this.toolStripSeparator6,
            this.nasToolStripMenuItem});
            // 
            // BrabeTroForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(890, 636);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuRevizeView);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "BrabeTroForm";
            this.Text = "BrabeTro";
            this.Load += new System.EventHandler(this.BrabeTroForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelZakaznik.ResumeLayout(false);
            this.panelZakaznik.PerformLayout();
            this.panelMereni.ResumeLayout(false);
            this.panelMereni.PerformLayout();
            this.panelSlozka.ResumeLayout(false);
            this.panelSlozka.PerformLayout();
            this.panelSpotrebic.ResumeLayout(false);
            this.panelSpotrebic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mERENIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brabetroDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAKAZNIKBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sPOTREBICBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sTROMBindingSource)).EndInit();
            this.menuRevizeView.ResumeLayout(false);
            this.menuRevizeView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public BrabeTroForm()
        {
            // The constructor only builds the controls; data binding, settings and loading the
            // tree happen elsewhere.
            InitializeComponent();
        }

        private void LoadSettings()
        {
            // This overrides the " - " separator set in InitializeComponent. The separator is what
            // joins node texts in FullPath, which is shown in toolStripLabel2 on every selection.
            this.treeView1.PathSeparator = Settings.Get("Strom/Oddelovac", " : ");
        }

        /// <summary>
        /// Application.Exit asks the message loops to close and then returns, so the next line
        /// still runs and starts a new process from the same executable.
        /// </summary>
        private void Restart()
        {
            ProgressForm.CloseProgressForm();
            Application.Exit();
            System.Diagnostics.Process.Start(Application.ExecutablePath);
        }

        public void NactiZakazniky()
        {
            // Rows come back ordered by zakIDText. An empty filter selects every ZAKAZNIK row.
            DataRow[] zakRows = this.brabetroDS.ZAKAZNIK.Select("", "zakIDText");
            if (zakRows == null || zakRows.Length == 0) return;

            // The progress form counts one step per ZAKAZNIK row, and the finally block always
            // closes it.
            ProgressForm.StartProgressForm(zakRows.Length);
            try
            {
                // BeginUpdate stops the tree from repainting while the nodes are added; EndUpdate
                // below repaints it once.
                this.treeView1.BeginUpdate();
                this.treeView1.Nodes.Clear();
                // TreeComparer is set before the nodes are added, so the tree sorts them as they
                // are inserted.
                this.treeView1.TreeViewNodeSorter = new TreeComparer();

                lastNode = null;
                foreach (DataRow zakRow in zakRows)
                {
                    TreeNode zakaznikNode = RevizeNodeZakaznik.Create(zakRow);
                    this.treeView1.Nodes.Add(zakaznikNode);
                    // Parent ID 0 selects the STROM rows that sit directly under this ZAKAZNIK
                    // row.
                    NactiSlozky(zakaznikNode, 0, (int)zakRow["zakID"]);
                    // lastNode was reset to null before the loop, so only the first root node is
                    // kept and selected afterwards.
                    if (lastNode == null)
                    {
                        lastNode = zakaznikNode;
                    }
                    ProgressForm.Increment();
                }
                this.treeView1.EndUpdate();
                this.treeView1.SelectNode(lastNode, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ProgressForm.CloseProgressForm();
            }
        }

        /// <summary>
        /// Recursive walk over STROM. It takes the child rows of parID for one ZAKAZNIK row, sorted
        /// by treeText; for each it adds a node, loads that node's own children first and then
        /// appends its SPOTREBIC rows.
        /// </summary>
        private void NactiSlozky(TreeNode node, int parID, int zakID)
        {
            DataRow[] dr = this.brabetroDS.STROM.Select("treeParID = " + parID.ToString() + " AND treeZakaznikID = " + zakID.ToString(), "treeText");
            foreach (DataRow sr in dr)
            {
                TreeNode slozka = RevizeNodeStrom.Create(sr);
                node.Nodes.Add(slozka);
                // The root node is level 0, so this check is met from the sixth STROM level down.
                // The method then returns after adding that node, and neither its contents nor the
                // siblings after it are loaded.
                if (slozka.Level > 5) return;
                NactiSlozky(slozka, (int)sr["treeID"], zakID);
                NactiSpotrebice(slozka, (int)sr["treeID"]);
            }
        }

        private void NactiSpotrebice(TreeNode slozka, int treeID)
        {
            // Rows whose spoArchiv is nonzero are left out of the tree.
            DataRow[] spoRows = this.brabetroDS.SPOTREBIC.Select("spoStromID = " + treeID.ToString() + " and spoArchiv = 0", "spoIDText");
            foreach (DataRow spoRow in spoRows)
            {
                TreeNode spotrebicNode = RevizeNodeSpotrebic.Create(spoRow);
                slozka.Nodes.Add(spotrebicNode);
                NactiMereni(spotrebicNode, (int)spoRow["spoID"]);
            }
        }

        private void NactiMereni(TreeNode spotrebic, int spoID)
        {
            // Measurements are added newest first, by descending merDatmer.
            DataRow[] merRows = this.brabetroDS.MERENI.Select("merSpotrebicID = " + spoID.ToString(), "merDatmer desc");
            foreach (DataRow merRow in merRows)
            {
                TreeNode merNode = RevizeNodeMereni.Create(merRow);
                spotrebic.Nodes.Add(merNode);
            }
        }

        /// <summary>
        /// ChangeReadOnly runs first, so the panel is in front and set to the right mode even when
        /// the row is not found. In that case Position is left alone and the panel keeps showing
        /// the previous row.
        /// </summary>
        private void ShowZakaznik(int zID, bool edit)
        {
            DataRow zakRow = null;
            int rowPos = 0;

            ChangeReadOnly(panelZakaznik, "buttonZak1", "buttonZak2", edit);
            try { zakRow = this.brabetroDS.ZAKAZNIK.Rows.Find(zID); }
            catch (IndexOutOfRangeException ioex) { MessageBox.Show(ioex.Source + " - Index out of range"); }

            if (zakRow != null)
            {
                rowPos = this.brabetroDS.ZAKAZNIK.Rows.IndexOf(zakRow);
                // The row's index in Rows is used as the binding position. This assumes the
                // BindingSource's list keeps the table's row order, with nothing sorted or
                // filtered out.
                this.zAKAZNIKBindingSource.Position = rowPos;
            }
        }

        private void ShowSlozka(int tID, bool edit)
        {
            DataRow slozkaRow = null;
            int rowPos = 0;

            ChangeReadOnly(panelSlozka, "buttonSlo1", "buttonSlo2", edit);
            try { slozkaRow = this.brabetroDS.STROM.FindBytreeID(tID); }
            catch (IndexOutOfRangeException ioex) { MessageBox.Show(ioex.Source + " - Index out of range"); }

            if (slozkaRow != null)
            {
                rowPos = this.brabetroDS.STROM.Rows.IndexOf(slozkaRow);
                this.sTROMBindingSource.Position = rowPos;
            }
        }

        private void ShowSpotrebic(int sID, bool edit)
        {
            DataRow spotrebicRow = null;
            int rowPos = 0;

            ChangeReadOnly(panelSpotrebic, "buttonSpo1", "buttonSpo2", edit);
            try { spotrebicRow = this.brabetroDS.SPOTREBIC.FindByspoID(sID); }
            catch (IndexOutOfRangeException ioex) { MessageBox.Show(ioex.Source + " - Index out of range"); }

            if (spotrebicRow != null)
            {
                rowPos = this.brabetroDS.SPOTREBIC.Rows.IndexOf(spotrebicRow);
                this.sPOTREBICBindingSource.Position = rowPos;
                // Equals(true) treats DBNull the same as false, so an appliance with no stored
                // result is shown with the failed text, colour and image.
                bool ok = spotrebicRow["spoRevizeOK"].Equals(true);
                labelSpoOk.Text = ok ? "    vyhověl" : "    nevyhověl";
                labelSpoOk.BackColor = ok ? System.Drawing.Color.Honeydew : System.Drawing.Color.MistyRose;
                labelSpoOk.Image = ok ? Properties.Resources.btn_yes : Properties.Resources.btn_no;
            }
        }

        /// <summary>
        /// Shows one MERENI row. The limits are loaded before the position moves, because the
        /// TextChanged handlers fired by the new bound values read mezniHodnoty.
        /// </summary>
        private void ShowMereni(int mID, bool edit)
        {
            brabetroDS.MERENIRow merRow = null;
            int rowPos = 0;

            ChangeReadOnly(panelMereni, "buttonMer1", "buttonMer2", edit);
            try { merRow = this.brabetroDS.MERENI.FindBymerID(mID); }
            catch (IndexOutOfRangeException ioex) { MessageBox.Show(ioex.Source + " - Index out of range"); }

            if (merRow != null)
            {
                rowPos = this.brabetroDS.MERENI.Rows.IndexOf(merRow);
                // The appliance row of this measurement decides whether limits apply at all. The
                // limit values themselves come from the measurement's own merHodnotyID.
                brabetroDS.SPOTREBICRow spoRow = this.brabetroDS.SPOTREBIC.FindByspoID(merRow.merSpotrebicID);
                mezniHodnoty.Clear();
                if (spoRow.spoHodnotyOK)
                {
                    mezniHodnoty = NaplnMezniHodnoty(merRow.merHodnotyID);
                }
                this.mERENIBindingSource.Position = rowPos;

                // vyvolani TextChange, kvuli obarveni textboxu s nevyhovujicimi hodnotami
                BindingManagerBase bmb = this.mERENIBindingSource.CurrencyManager;
                // TextChanged only fires when a control's text actually changes. If the new row
                // has the same text as the previous one, its colour would never be rechecked
                // against the new limits without this forced call.
                foreach (Binding b in bmb.Bindings)
                {
                    RaiseTextChanged((Control)b.Control);
                }

            }
        }

        /// <summary>
        /// Controls are detected by reflection. Anything with ReadOnly toggles that property.
        /// Anything with Items or MinDate is enabled only while editing. The control with TabIndex
        /// 1 receives focus in edit mode; in view mode focus returns to the tree. While a .revize
        /// file is shown, every panel stays in view mode.
        /// </summary>
        private void ChangeReadOnly(Panel panel, string button1, string button2, bool edit)
        {
            // The edit flag is combined with revize here, once, so every branch below uses the
            // result.
            edit = edit && !revize;
            Control focus = null;
            Control[] bt1 = panel.Controls.Find(button1, false);
            Control[] bt2 = panel.Controls.Find(button2, false);
            // The buttons are looked up by name among the panel's direct children. The first
            // switches its caption between the save and edit texts, and the second is enabled only
            // while editing.
            if (bt1 != null && bt2 != null && bt1.Length == 1 && bt2.Length == 1)
            {
                bt1[0].Text = (edit ? "Uložit" : "Editovat");
                bt2[0].Enabled = edit;
            }
            foreach (Control ctrl in panel.Controls)
            {
                Type type = ctrl.GetType();
                if (type.GetProperty("ReadOnly") != null)
                {
                    type.GetProperty("ReadOnly").SetValue(ctrl, !edit, null);
                    ctrl.Cursor = (edit ? Cursors.IBeam : Cursors.Arrow);
                }
                if (type.GetProperty("Items") != null || type.GetProperty("MinDate") != null)
                {
                    ctrl.Enabled = edit;
                    // Enabled combos and date pickers are given a white background whether they
                    // are being enabled or disabled.
                    ctrl.BackColor = Color.White;
                }
                if (type.GetProperty("Index") != null)
                {
                    ctrl.Enabled = edit;
                }
                // The first control in Controls order with TabIndex 1 gets the focus; controls
                // nested in child containers are not examined.
                if (focus == null && ctrl.TabIndex == 1)
                {
                    focus = ctrl;
                }
            }
            // With all four panels docked Fill in the same place, bringing this one to the front
            // is what makes it the visible panel.
            panel.BringToFront();
            panel.Enabled = true;
            panel.Visible = true;
            if (edit && focus != null)
            {
                panel.Controls[panel.Controls.IndexOf(focus)].Select();
            }
            else if (!edit)
            {
                this.treeView1.Select();
            }
        }

        /// <summary>
        /// Returns true when any direct child node's Name starts with the given letter.
        /// MyOnSelectedNode uses it with 'S' to find subfolders and with 'P' to find appliances.
        /// </summary>
        private bool SubSearch(TreeNode sl, char item)
        {
            bool found = false;
            if (sl.Nodes != null)
                foreach (TreeNode node in sl.Nodes)
                {
                    if (node.Name[0] == item)
                    {
                        found = true;
                        break;
                    }
                }
            return found;
        }

        /// <summary>
        /// Works out the command flags for the selected node and shows its panel in view mode. For
        /// a folder: without subfolders it may take appliances, and Paste as well when the Ul index
        /// is not empty. Without appliances and above level 4 it may take subfolders. So a folder
        /// holds either subfolders or appliances, never both; for example, an empty folder at level
        /// 3 gets both add rights, and at level 4 only the appliance one. An appliance node gets
        /// every add right plus Copy, Cut and Clone, and a measurement keeps only AddZakaznik.
        /// </summary>
        private void MyOnSelectedNode()
        {
            Rights = RightsEnum.AddZakaznik;
            // The ID is everything after the type letter; for example a Name of "P42" gives 42.
            int sID = int.Parse(lastNode.Name.Substring(1));
            // All four panels are hidden and disabled here; the Show* call below then enables and
            // shows exactly one of them through ChangeReadOnly.
            panelZakaznik.Enabled = false;
            panelZakaznik.Hide();
            panelSlozka.Enabled = false;
            panelSlozka.Hide();
            panelSpotrebic.Enabled = false;
            panelSpotrebic.Hide();
            panelMereni.Enabled = false;
            panelMereni.Hide();
            switch (lastNode.Name[0])
            {
                case 'Z':
                    Rights |= RightsEnum.AddSlozka;
                    ShowZakaznik(sID, false);
                    break;
                case 'S':
                    if (!SubSearch(lastNode, 'S'))
                    {
                        Rights |= RightsEnum.AddSpotrebic;
                        if (Ul.index.Count > 0)
                        {
                            Rights |= RightsEnum.Paste;
                        }
                    }
                    if (!SubSearch(lastNode, 'P') && lastNode.Level < 4)
                    {
                        Rights |= RightsEnum.AddSlozka;
                    }
                    ShowSlozka(sID, false);
                    break;
                case 'P':
                    Rights |= RightsEnum.AddZakaznik | RightsEnum.AddSlozka | RightsEnum.AddSpotrebic | RightsEnum.AddMereni | RightsEnum.Copy | RightsEnum.Cut | RightsEnum.Clone;
                    ShowSpotrebic(sID, false);
                    break;
                case 'M':
                    ShowMereni(sID, false);
                    break;
            }
			ChangeMenuItems();
            // FullPath joins the texts from the root to this node with the tree's PathSeparator.
            toolStripLabel2.Text = lastNode.FullPath;
            StatusLabel2.Text = lastNode.Text;
        }

		/// <summary>
		/// Multi-selection is kept only when every selected node has the same type letter as the
		/// last one and that letter is 'P' or 'S'. Otherwise SelNodes is replaced by a table
		/// holding only the last node, keyed by its hash code. By operator precedence the condition
		/// reads (not 'P' and not 'S') or diff.
		/// </summary>
		private void CheckSelectedLevels(TreeNode last)
        {
            Hashtable ht = new Hashtable();
            bool diff = false;

            if (treeView1.SelNodes != null && treeView1.SelNodes.Count > 1)
            {
                foreach (MWCommon.MWTreeNodeWrapper tnw in (ICollection)treeView1.SelNodes.Values)
                {
                    if (tnw.Node.Name[0] != last.Name[0]) diff = true;
                }
            }

            if (last.Name[0] != 'P' && last.Name[0] != 'S' || diff)
            {
                ht.Add(last.GetHashCode(), new MWCommon.MWTreeNodeWrapper(last));
                treeView1.SelNodes = ht;
            }
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted DataTable.Select literal; for
        /// example a'b becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeFilter(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true and the spoID of the first SPOTREBIC row with this spoIDText. A treeID of 0
        /// or less searches every folder, and a positive one searches only that folder. When
        /// nothing matches, spoID is 0.
        /// </summary>
        public bool SpotrebicExists(string IDText, int treeID, out int spoID)
        {
            string filtr = "spoIDText = '" + EscapeFilter(IDText) + "'" + (treeID > 0 ? " AND spoStromID = " + treeID.ToString() : "");
            DataRow[] spoRows = this.brabetroDS.SPOTREBIC.Select(filtr);
            if (spoRows.Length > 0)
            {
                spoID = (int)spoRows[0]["spoID"];
                return true;
            }
            else
            {
                spoID = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the newest MERENI row of the appliance, by descending date, or null when it has
        /// none.
        /// </summary>
        public static DataRow GetLastMereni(int spoID, brabetroDS ds)
        {
            DataRow[] merRows;
            merRows = ds.MERENI.Select("merSpotrebicID = " + spoID.ToString(), "merDatMer desc");
            if (merRows != null && merRows.Length > 0)
            {
                return merRows[0];
            }
            return null;
        }

        private void RaiseTextChanged(Control ctrl)
        {
            // OnTextChanged is protected, so it is found by reflection over non-public instance
            // methods. Calling it raises TextChanged for the subscribers without changing the
            // text.
            MethodInfo onTextChanged = ctrl.GetType().GetMethod("OnTextChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            if (onTextChanged != null)
            {
                onTextChanged.Invoke(ctrl, new object[] { new EventArgs() });
            }
        }
        /// <summary>
        /// Returns true when the box's value must be flagged against the limit under limitKey. Text
        /// with no digits always returns true, and so does a negative limit. For "Rizo" a value
        /// above the limit returns true; for every other key a value below it does. For example,
        /// with an IL limit of 3.5 and the text "2,1", the value 2.1 is below the limit and the
        /// result is true.
        /// </summary>
        private bool check_value(object sender, string limitKey)
        {
            float? val = parseSingle(((System.Windows.Forms.TextBox)sender).Text);
            bool change = (float)mezniHodnoty[limitKey] < 0;
            if (val.HasValue)
            {
                try
                {
                    if (limitKey == "Rizo")
                    {
                        change = ((val > (float)mezniHodnoty[limitKey])) || ((float)mezniHodnoty[limitKey] < 0);
                    }
                    else
                    {
                        change = (val < (float)mezniHodnoty[limitKey]) || ((float)mezniHodnoty[limitKey] < 0);
                    }
                }
                catch { }
            }
            else
            {
                change = true;
            }
            return change;
        }

        /// <summary>
        /// Keeps only digits, dots and commas, turns every dot or comma into the current culture's
        /// decimal separator, and parses. For example, " 12,5 mA" becomes "12,5", then "12.5" in a
        /// culture using a dot, and gives 12.5. A minus sign is dropped, so "-3" gives 3. Text with
        /// nothing left returns null, while text that fails to parse, such as "1.2.3", returns 0.
        /// </summary>
        private float? parseSingle(string str)
        {
            str = str.Trim();
            str = string.Join(null, System.Text.RegularExpressions.Regex.Split(str, "[^\\d\\.,]"));
            str = Regex.Replace(str, "[\\.,]", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (str != "")
            {
                float x;
                float.TryParse(str, out x);
                return x;
            }
            else return null;
        }

        /// <summary>
        /// Copies the six limit columns of one HODNOTY row into a fresh table under the keys
        /// check_value uses. An unknown hodID returns an empty table.
        /// </summary>
        private Hashtable NaplnMezniHodnoty(int hodID)
        {
            Hashtable hash = new Hashtable();
            brabetroDS.HODNOTYRow dr = this.brabetroDS.HODNOTY.FindByhodID(hodID);
            if (dr != null)
            {
                hash.Add("Rpe", dr.hodRp);
                hash.Add("Rpe10a", dr.hodRp10a);
                hash.Add("Du10a", dr.hodDu10a);
                hash.Add("Rizo", dr.hodRizol);
                hash.Add("IL", dr.hodIL);
                hash.Add("IT", dr.hodIT);
            }
            return hash;
        }

        /// <summary>
        /// Returns the zakID when exactly one ZAKAZNIK row has this text. With no match, or with
        /// two or more, a new row with empty name fields is added and its zakID is returned.
        /// </summary>
        private int ZakTextToID(string IDText)
        {
            DataRow[] zakRows = this.brabetroDS.ZAKAZNIK.Select("zakIDText = '" + EscapeFilter(IDText) + "'");
            if (zakRows != null && zakRows.Length == 1)
                return (int)zakRows[0]["zakID"];

            brabetroDS.ZAKAZNIKRow zakRow = this.brabetroDS.ZAKAZNIK.NewZAKAZNIKRow();
            zakRow.zakIDText = IDText;
            zakRow.zakFirma = "";
            zakRow.zakJmeno = "";
            zakRow.zakPrijmeni = "";
            this.brabetroDS.ZAKAZNIK.AddZAKAZNIKRow(zakRow);
            return zakRow.zakID;
        }

        /// <summary>
        /// Same lookup-or-add rule as ZakTextToID, but the match is limited to one folder, and the
        /// new row is placed in that folder.
        /// </summary>
        private int SpoTextToID(string IDText, int treeID)
        {
            DataRow[] spoRows = this.brabetroDS.SPOTREBIC.Select("spoIDText = '" + EscapeFilter(IDText) + "' and spoStromID = " + treeID.ToString());
            if (spoRows != null && spoRows.Length == 1)
                return (int)spoRows[0]["spoID"];

            brabetroDS.SPOTREBICRow spoRow = this.brabetroDS.SPOTREBIC.NewSPOTREBICRow();
            spoRow.spoIDText = IDText;
            spoRow.spoStromID = treeID;
            this.brabetroDS.SPOTREBIC.Rows.Add(spoRow);
            return spoRow.spoID;
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException for a prisID above 255. A new row gets the given
        /// serial number and a fixed type string.
        /// </summary>
        private byte RevexTextToID(string serNo)
        {
            DataRow[] rows = this.brabetroDS.PRISTROJ.Select("prisSerNo = " + serNo);
            if (rows != null && rows.Length == 1)
                return Convert.ToByte(rows[0]["prisID"].ToString());

            brabetroDS.PRISTROJRow row = this.brabetroDS.PRISTROJ.NewPRISTROJRow();
            row.prisSerNo = serNo;
            row.prisTyp = "REVEXprofi";
            this.brabetroDS.PRISTROJ.Rows.Add(row);
            return Convert.ToByte(row.prisID);
        }

        /// <summary>
        /// Walks the path texts from the top. At each level it finds the STROM row with that text
        /// under the previous ID, or adds one, starting from parent 0. For example, ["A", "B"]
        /// finds or creates A at the top and B under A, and returns B's treeID. An empty list
        /// returns 0.
        /// </summary>
        private int TreeUpdatePath(int zakID, ArrayList levels)
        {
            int id = 0; int par = 0;
            foreach (string text in levels)
            {
                DataRow[] dr = this.brabetroDS.STROM.Select("treeZakaznikID = " + zakID.ToString()
                        + " AND treeText = '" + EscapeFilter(text) + "' AND treeParID = " + id.ToString());
                if (dr != null && dr.Length == 1)
                {
                    id = par = (int)dr[0]["treeID"];
                }
                else
                {
                    brabetroDS.STROMRow newRow = this.brabetroDS.STROM.AddSTROMRow(id, zakID, 0, 0, text, "");
                    id = par = (int)newRow.treeID;
                }
            }
            return par;
        }

        /// <summary>
        /// Collects the treeText of every STROM row whose left/right range contains the given
        /// range, which means the folder and all its ancestors. There are only four slots, so a
        /// fifth matching row would throw IndexOutOfRangeException.
        /// </summary>
        private string[] GetLevels(int zID, int sLeft, int sRight)
        {
            string[] lvl = new string[] { "", "", "", "" };
            int i = 0;

            DataRow[] dr = this.brabetroDS.STROM.Select(
                "treeLeft <= " + sLeft.ToString() + " AND treeRight >= " + sRight.ToString() + " AND treeZakaznikID = " + zID.ToString());
            foreach (DataRow drRow in dr)
            {
                lvl[i++] = drRow["treeText"].ToString();
            }
            return lvl;
        }

        private DataRow[] GetSpotrebice(int sID)
        {
            DataRow[] spoRows = this.brabetroDS.SPOTREBIC.Select("spoStromID = " + sID.ToString());
            return spoRows;
        }

        /// <summary>
        /// Builds a key/text list from the table for the combo. For example, a row with number 12
        /// shows as "[12] first last". The list is a snapshot, so later changes to the table show
        /// only after another call.
        /// </summary>
        public static void ReBindTechnik(System.Windows.Forms.ComboBox cb, DataTable TECHNIK)
        {
            ArrayList arr = new ArrayList();
            byte key;
            foreach (DataRow tecRow in TECHNIK.Rows)
            {
                key = Convert.ToByte(tecRow["techID"]);
                arr.Add(new DicEntry(key, string.Format("[{0}] {1} {2}", tecRow["techEvCislo"], tecRow["techJmeno"], tecRow["techPrijmeni"])));
            }
            // The old list is detached first, so the member names are set with no list attached
            // and the new list is bound only once.
            cb.DataSource = null;
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            cb.DataSource = arr;
        }

        public static void ReBindDodavatel(System.Windows.Forms.ComboBox cb, DataTable DODAVATEL)
        {
            ArrayList arr = new ArrayList();
            byte key;
            foreach (DataRow tecRow in DODAVATEL.Rows)
            {
                key = Convert.ToByte(tecRow["dodID"]);
                arr.Add(new DicEntry(key, string.Format("{0} - {1} {2}", tecRow["dodFirma"], tecRow["dodJmeno"], tecRow["dodPrijmeni"])));
            }
            cb.DataSource = null;
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            cb.DataSource = arr;
        }

        public static void ReBindRevex(System.Windows.Forms.ComboBox cb, DataTable PRISTROJ)
        {
            ArrayList arr = new ArrayList();
            byte key;
            foreach (DataRow tecRow in PRISTROJ.Rows)
            {
                key = Convert.ToByte(tecRow["prisID"]);
                arr.Add(new DicEntry(key, string.Format("{0} ({1})", tecRow["prisSerNo"], tecRow["prisTyp"])));
            }
            cb.DataSource = null;
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            cb.DataSource = arr;
        }

        /// <summary>
        /// Same pattern as ReBindTechnik, with an extra first entry keyed 255. A bound spoPostupID
        /// of 255 therefore selects that entry.
        /// </summary>
        public static void ReBindPostup(System.Windows.Forms.ComboBox cb, DataTable POSTUPY)
        {
            ArrayList arr = new ArrayList();
            arr.Add(new DicEntry((byte)255, "<žádný>"));
            byte key;
            foreach (DataRow tecRow in POSTUPY.Rows)
            {
                key = Convert.ToByte(tecRow["posID"]);
                arr.Add(new DicEntry(key, (string)tecRow["posText"]));
            }
            cb.DataSource = null;
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            cb.DataSource = arr;
        }

        /// <summary>
        /// Each call adds new bindings. Adding a second binding to the same property of a control
        /// throws ArgumentException, so this must run only once per control set.
        /// </summary>
        private void BindZakaznik(BindingSource bs)
        {
            this.textBoxZak1.DataBindings.Add("Text", bs, "zakIDText", true, DataSourceUpdateMode.Never);
            this.textBoxZak2.DataBindings.Add("Text", bs, "zakFirma", true, DataSourceUpdateMode.Never);
            this.textBoxZak3.DataBindings.Add("Text", bs, "zakPrijmeni", true, DataSourceUpdateMode.Never);
            this.textBoxZak4.DataBindings.Add("Text", bs, "zakJmeno", true, DataSourceUpdateMode.Never);
            this.textBoxZak5.DataBindings.Add("Text", bs, "zakTitul", true, DataSourceUpdateMode.Never);
            this.textBoxZak6.DataBindings.Add("Text", bs, "zakUlice", true, DataSourceUpdateMode.Never);
            this.textBoxZak7.DataBindings.Add("Text", bs, "zakMesto", true, DataSourceUpdateMode.Never);
            this.textBoxZak8.DataBindings.Add("Text", bs, "zakPsc", true, DataSourceUpdateMode.Never);
            this.textBoxZak9.DataBindings.Add("Text", bs, "zakIco", true, DataSourceUpdateMode.Never);
            this.textBoxZak10.DataBindings.Add("Text", bs, "zakDic", true, DataSourceUpdateMode.Never);
            this.textBoxZak11.DataBindings.Add("Text", bs, "zakTel1", true, DataSourceUpdateMode.Never);
            this.textBoxZak12.DataBindings.Add("Text", bs, "zakTel2", true, DataSourceUpdateMode.Never);
            this.textBoxZak13.DataBindings.Add("Text", bs, "zakTel3", true, DataSourceUpdateMode.Never);
            this.textBoxZak14.DataBindings.Add("Text", bs, "zakTel4", true, DataSourceUpdateMode.Never);
            this.textBoxZak15.DataBindings.Add("Text", bs, "zakTel5", true, DataSourceUpdateMode.Never);
            this.textBoxZak16.DataBindings.Add("Text", bs, "zakFax", true, DataSourceUpdateMode.Never);
            this.textBoxZak17.DataBindings.Add("Text", bs, "zakEmail1", true, DataSourceUpdateMode.Never);
            this.textBoxZak18.DataBindings.Add("Text", bs, "zakEmail2", true, DataSourceUpdateMode.Never);
            this.textBoxZak19.DataBindings.Add("Text", bs, "zakEmail3", true, DataSourceUpdateMode.Never);
            this.richTextBoxZak1.DataBindings.Add("Text", bs, "zakPozn", true, DataSourceUpdateMode.Never);
        }

        private void BindSpotrebic(BindingSource bs)
        {
            // The combo's list is filled before its SelectedValue binding is added, so the bound
            // value has entries to match.
            ReBindPostup(this.comboSpoPostup, this.brabetroDS.POSTUPY);
            this.textBoxSpo1.DataBindings.Add("Text", bs, "spoIDText", true, DataSourceUpdateMode.Never);
            this.textBoxSpo14.DataBindings.Add("Text", bs, "spoNazev", true, DataSourceUpdateMode.Never);
            this.textBoxSpo2.DataBindings.Add("Text", bs, "spoDruh", true, DataSourceUpdateMode.Never);
            this.textBoxSpo3.DataBindings.Add("Text", bs, "spoInvertar", true, DataSourceUpdateMode.Never);
            this.textBoxSpo4.DataBindings.Add("Text", bs, "spoVyrcislo", true, DataSourceUpdateMode.Never);
            this.textBoxSpo5.DataBindings.Add("Text", bs, "spoRokvyr", true, DataSourceUpdateMode.Never);
            this.textBoxSpo6.DataBindings.Add("Text", bs, "spoSkupina", true, DataSourceUpdateMode.Never);
            this.textBoxSpo7.DataBindings.Add("Text", bs, "spoDelkasnury", true, DataSourceUpdateMode.Never);
            this.textBoxSpo8.DataBindings.Add("Text", bs, "spoJmi", true, DataSourceUpdateMode.Never);
            this.textBoxSpo9.DataBindings.Add("Text", bs, "spoJmu", true, DataSourceUpdateMode.Never);
            this.textBoxSpo10.DataBindings.Add("Text", bs, "spoJmp", true, DataSourceUpdateMode.Never);
            // The binding is on SelectedIndex, so spoTrida 0 selects the empty first item and 1 to
            // 3 select the other three.
            this.comboBoxSpo1.DataBindings.Add("SelectedIndex", bs, "spoTrida", true, DataSourceUpdateMode.Never);
            this.comboSpoPostup.DataBindings.Add("SelectedValue", bs, "spoPostupID", true, DataSourceUpdateMode.Never);
            // The picker shows the date as day.month.year, without leading zeros on day or month.
            this.datePickerSpo1.DataBindings.Add("Value", bs, "spoRevizedne", true, DataSourceUpdateMode.Never);
            this.checkBoxSpo1.DataBindings.Add("Checked", bs, "spoHodnotyOK", true, DataSourceUpdateMode.Never);
            this.textBoxSpo11.DataBindings.Add("Text", bs, "spoInterval", true, DataSourceUpdateMode.Never);
            this.textBoxSpo13.DataBindings.Add("Text", bs, "spoRevizenext", true, DataSourceUpdateMode.Never);
            this.richTextBoxSpo1.DataBindings.Add("Text", bs, "spoPozn", true, DataSourceUpdateMode.Never);
        }

        private void BindSlozka(BindingSource bs)
        {
            this.textBoxSlo1.DataBindings.Add("Text", bs, "treeText", true, DataSourceUpdateMode.Never);
            this.richTextBoxSlo1.DataBindings.Add("Text", bs, "treePozn", true, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Replaces the items with the array read by BindMereni.
        /// </summary>
        public void RebindFlagRizo(System.Windows.Forms.ComboBox cb)
        {
            cb.Items.Clear();
            cb.Items.AddRange(arrFlagRizo);
        }

        public void RebindPrurez(System.Windows.Forms.ComboBox cb)
        {
            cb.Items.Clear();
            cb.Items.AddRange(arrPrurez);
        }

        /// <summary>
        /// Fills every list before adding the bindings, so bound values find their items.
        /// merOk1–merOk4 are appended to without clearing, which is another reason this runs once.
        /// Their SelectedIndex bindings treat 0 as the first text and 1 as the second.
        /// </summary>
        private void BindMereni(BindingSource bs)
        {
            string[] ok = new string[] { "Nevyhovuje", "Vyhovuje" };
            arrFlagRizo = Settings.Get("Mereni/FlagRizo", "100;250;500").Split(';');
            arrPrurez = Settings.Get("Mereni/Prurezy", "Vyp;0.5;0.75;1.0;1.5;2.5;4.0;> 6.0").Split(';');
            ReBindRevex(this.merSerNo, this.brabetroDS.PRISTROJ);
            ReBindTechnik(this.merTechnikID, this.brabetroDS.TECHNIK);
            ReBindDodavatel(this.merDodavatel, this.brabetroDS.DODAVATEL);
            this.merOk1.Items.AddRange(ok);
            this.merOk2.Items.AddRange(ok);
            this.merOk3.Items.AddRange(ok);
            this.merOk4.Items.AddRange(ok);
            RebindFlagRizo(this.merFlagRizo);
            RebindPrurez(this.merPrurez);
            this.datePickerMer1.DataBindings.Add("Value", bs, "merDatmer", true, DataSourceUpdateMode.Never);
            this.merSerNo.DataBindings.Add("SelectedValue", bs, "merSerNo", true, DataSourceUpdateMode.Never);
            this.merTechnikID.DataBindings.Add("SelectedValue", bs, "merTechnikID", true, DataSourceUpdateMode.Never);
            this.merDodavatel.DataBindings.Add("SelectedValue", bs, "merDodavatelID", true, DataSourceUpdateMode.Never);
            this.merRpTextBox.DataBindings.Add("Text", bs, "merRp", true, DataSourceUpdateMode.Never);
            this.merRp10aTextBox.DataBindings.Add("Text", bs, "merRp10a", true, DataSourceUpdateMode.Never);
            this.merDu10aTextBox.DataBindings.Add("Text", bs, "merDu10a", true, DataSourceUpdateMode.Never);
            this.merRizolTextBox.DataBindings.Add("Text", bs, "merRizol", true, DataSourceUpdateMode.Never);
            this.merInaTextBox.DataBindings.Add("Text", bs, "merIna", true, DataSourceUpdateMode.Never);
            this.merInaDotykTextBox.DataBindings.Add("Text", bs, "merInaDotyk", true, DataSourceUpdateMode.Never);
            this.merIpeTextBox.DataBindings.Add("Text", bs, "merIpe", true, DataSourceUpdateMode.Never);
            this.merIpeInvTextBox.DataBindings.Add("Text", bs, "merIpeInv", true, DataSourceUpdateMode.Never);
            this.merIpeDotykTextBox.DataBindings.Add("Text", bs, "merIpeDotyk", true, DataSourceUpdateMode.Never);
            this.merIpeExtCheckBox.DataBindings.Add("Checked", bs, "merIpeExt", true, DataSourceUpdateMode.Never, false);
            this.merIrozTextBox.DataBindings.Add("Text", bs, "merIroz", true, DataSourceUpdateMode.Never);
            this.merIrozInvTextBox.DataBindings.Add("Text", bs, "merIrozInv", true, DataSourceUpdateMode.Never);
            this.merIrozDotykTextBox.DataBindings.Add("Text", bs, "merIrozDotyk", true, DataSourceUpdateMode.Never);
            this.merIrozExtCheckBox.DataBindings.Add("Checked", bs, "merIrozExt", true, DataSourceUpdateMode.Never, false);
            this.merPZTextBox.DataBindings.Add("Text", bs, "merPZ", true, DataSourceUpdateMode.Never);
            this.merPCTextBox.DataBindings.Add("Text", bs, "merPC", true, DataSourceUpdateMode.Never);
            this.merPExtCheckBox.DataBindings.Add("Checked", bs, "merPExt", true, DataSourceUpdateMode.Never, false);
            this.merIPTextBox.DataBindings.Add("Text", bs, "merIP", true, DataSourceUpdateMode.Never);
            // A DBNull merFlagUriso is passed to the control as the value 500.
            this.merFlagRizo.DataBindings.Add("SelectedItem", bs, "merFlagUriso", true, DataSourceUpdateMode.Never, 500);
            this.merPrurez.DataBindings.Add("SelectedItem", bs, "merFlagPrurez", true, DataSourceUpdateMode.Never);
            this.merDone1.DataBindings.Add("Checked", bs, "merDone1", true, DataSourceUpdateMode.Never, false);
            this.merOk1.DataBindings.Add("SelectedIndex", bs, "merOk1", true, DataSourceUpdateMode.Never, false);
            this.merPozn1.DataBindings.Add("Text", bs, "merPozn1", true, DataSourceUpdateMode.Never);
            this.merDone2.DataBindings.Add("Checked", bs, "merDone2", true, DataSourceUpdateMode.Never, false);
            this.merOk2.DataBindings.Add("SelectedIndex", bs, "merOk2", true, DataSourceUpdateMode.Never, false);
            this.merPozn2.DataBindings.Add("Text", bs, "merPozn2", true, DataSourceUpdateMode.Never);
            this.merDone3.DataBindings.Add("Checked", bs, "merDone3", true, DataSourceUpdateMode.Never, false);
            this.merOk3.DataBindings.Add("SelectedIndex", bs, "merOk3", true, DataSourceUpdateMode.Never, false);
            this.merPozn3.DataBindings.Add("Text", bs, "merPozn3", true, DataSourceUpdateMode.Never);
            this.merOk4.DataBindings.Add("SelectedIndex", bs, "merOk4", true, DataSourceUpdateMode.Never, false);
            this.merPozn4.DataBindings.Add("Text", bs, "merPozn4", true, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Renumbers the nested-set columns for each customer ID found in the table. ToTable(true,
        /// …) gives one row per distinct treeZakaznikID.
        /// </summary>
        public void TreeRecalc(DataTable treeTable)
        {
            DataView distinctView = new DataView(treeTable);
            DataTable distinctTable = distinctView.ToTable(true, new string[] { "treeZakaznikID" });
            for (int i = 0; i < distinctTable.Rows.Count; i++)
            {
                TreeRecalc(treeTable, (int)distinctTable.Rows[i]["treeZakaznikID"]);
            }
        }

        public void TreeRecalc(DataTable treeTable, int zakID)
        {
            treeRecalcInt(treeTable, 0, zakID, 0);
        }

        /// <summary>
        /// Assigns nested-set numbers depth first, with siblings in treeText order. For example,
        /// top rows A (holding A1) and B: A1 gets 2/3, A gets 1/4 and B gets 5/6. The virtual root
        /// (parID 0) gets no row written, and the call returns 8. A folder with no subfolders
        /// always ends up with right − left = 1, which DelTreeStromRows relies on.
        /// </summary>
        private int treeRecalcInt(DataTable treeTable, int parID, int zakID, int left)
        {
            int right = left + 1;
            DataRow[] rows = treeTable.Select("treeParID = " + parID.ToString() + " and treeZakaznikID = " + zakID.ToString(), "treeText");
            if (rows != null && rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    right = treeRecalcInt(treeTable, (int)rows[i]["treeID"], zakID, right);
                }
            }

            // Parent 0 is the virtual root, with no STROM row to update.
            if (parID > 0)
            {
                DataRow[] dr = treeTable.Select("treeID = " + parID.ToString());
                if (dr != null && dr.Length == 1)
                {
                    dr[0]["treeRight"] = right;
                    dr[0]["treeLeft"] = left;
                }
            }

            return right + 1;
        }

        /// <summary>
        /// DataRow.Delete marks the row as deleted; a row that was only added and never accepted is
        /// removed at once.
        /// </summary>
        private void delHodnoty(int hodID)
        {
            brabetroDS.HODNOTYRow hr = this.brabetroDS.HODNOTY.FindByhodID(hodID);
            if (hr != null) hr.Delete();
        }

        public void DelMereni(int merID)
        {
            brabetroDS.MERENIRow mr = this.brabetroDS.MERENI.FindBymerID(merID);
            if (mr != null)
            {
                // The linked HODNOTY row is deleted first, while the measurement row can still be
                // read.
                if (mr.merHodnotyID > 0) delHodnoty(mr.merHodnotyID);
                mr.Delete();
            }
        }

        public void DelTreeSpotrebic(int spoID)
        {
            brabetroDS.SPOTREBICRow sr = this.brabetroDS.SPOTREBIC.FindByspoID(spoID);
            if (sr != null)
            {
                DelTreeSpotrebicRow(sr);
            }
        }

        /// <summary>
        /// Each field is read before its row is deleted, because reading the current values of a
        /// deleted row throws DeletedRowInaccessibleException. Measurements and their limit rows go
        /// first, then the appliance's own limit row, then the appliance.
        /// </summary>
        private void DelTreeSpotrebicRow(DataRow spoRow)
        {
            int hodID = 0;
            DataRow[] merRows = this.brabetroDS.MERENI.Select("merSpotrebicID = " + spoRow["spoID"].ToString());
            foreach (DataRow merRow in merRows)
            {
                hodID = (int)merRow["merHodnotyID"];
                if (hodID > 0) delHodnoty(hodID);
                merRow.Delete();
            }
            hodID = (int)spoRow["spoHodnotyID"];
            if (hodID > 0) delHodnoty(hodID);
            spoRow.Delete();
        }

        private DataRow[] getSpotrebiceByTreeID(int treeID)
        {
            return this.brabetroDS.SPOTREBIC.Select("spoStromID = " + treeID.ToString());
        }

        public void DelTreeStrom(int treeID)
        {
            brabetroDS.STROMRow sr = this.brabetroDS.STROM.FindBytreeID(treeID);
            if (sr != null)
            {
                // The numbers are copied out first; the selected range includes this row itself.
                int treeLeft = sr.treeLeft;
                int treeRight = sr.treeRight;
                int treeZakID = sr.treeZakaznikID;

                // Left/right containment selects the folder and everything nested under it for the
                // same customer.
                DataRow[] treeItems = this.brabetroDS.STROM.Select("treeLeft >= " + treeLeft.ToString() + " and treeRight <= " + treeRight.ToString() + " and treeZakaznikID = " + treeZakID.ToString());
                DelTreeStromRows(treeItems);
            }
        }

        private void DelTreeStromRows(DataRow[] treeItems)
        {
            // vymazat Spotrebice a Mereni a Treenode
            ProgressForm.Reset(treeItems.Length + 1);
            int itemLeft; int itemRight;
            foreach (DataRow dr in treeItems)
            {
                itemLeft = Convert.ToInt32(dr["treeLeft"]);
                itemRight = Convert.ToInt32(dr["treeRight"]);
                // Only folders without subfolders (right − left == 1) have their appliances
                // deleted. This depends on the nested-set numbers being current and on appliances
                // only sitting in such folders, as MyOnSelectedNode enforces.
                if ((itemRight - itemLeft) == 1)
                {
                    DataRow[] spoRows = getSpotrebiceByTreeID((int)dr["treeID"]);
                    foreach (DataRow spoRow in spoRows)
                    {
                        DelTreeSpotrebicRow(spoRow);
                    }
                }
                dr.Delete();
                ProgressForm.Increment();
            }
        }

        public void DelTreeZakaznik(int zakID)
        {
            brabetroDS.ZAKAZNIKRow zakRow = this.brabetroDS.ZAKAZNIK.FindByzakID(zakID);
            if (zakRow != null)
            {
                // Every STROM row of the customer is deleted through the same path, and then the
                // customer row itself.
                DataRow[] treeItems = this.brabetroDS.STROM.Select("treeZakaznikID = " + zakID.ToString(), "treeLeft");
                DelTreeStromRows(treeItems);
                zakRow.Delete();
            }
        }

        /// <summary>
        /// Builds a path table for the given STROM rows. For each row it finds the row and its
        /// ancestors in brabetroDS.STROM, root first by treeLeft. The first four texts go into
        /// treeText1–4, the unused columns are blanked, and treeText is those texts joined by the
        /// separator setting padded with one more space on each side. With the default " \ ", the
        /// path A, B becomes "A  \  B". The rows are accepted, so they come out unchanged.
        /// </summary>
        public DataTable fillSTROM(DataTable strom)
        {
            DataTable table = new DataTable("STROM");
            table.Columns.Add(new DataColumn("treeID", typeof(int)));
            table.Columns.Add(new DataColumn("treeZakaznikID", typeof(int)));
            table.Columns.Add(new DataColumn("treeText", typeof(string)));
            table.Columns.Add(new DataColumn("treeText1", typeof(string)));
            table.Columns.Add(new DataColumn("treeText2", typeof(string)));
            table.Columns.Add(new DataColumn("treeText3", typeof(string)));
            table.Columns.Add(new DataColumn("treeText4", typeof(string)));
            string seps = Settings.Get("Strom/Oddelovac", " \\ ");
            List<string> li = new List<string>();
            foreach (DataRow drow in strom.Rows)
            {
                DataRow[] resfind = this.brabetroDS.STROM.Select(String.Format("treeLeft <= {0} and treeRight >= {1} and treeZakaznikID = {2}",
                    drow["treeLeft"], drow["treeRight"], drow["treeZakaznikID"]), "treeLeft ASC");
                DataRow row = table.NewRow();
                row["treeID"] = drow["treeID"];
                row["treeZakaznikID"] = drow["treeZakaznikID"];
                int j = 0;
                foreach (DataRow res in resfind)
                {
                    j++;
                    // The counter is incremented before this check, so at most four levels are
                    // copied.
                    if (j > 4) break;
                    li.Add((string)res["treeText"]);
                    row["treeText" + j.ToString()] = res["treeText"];
                }
                // Blanks the columns after the last level filled; a row with no matches gets all
                // four blanked and an empty treeText.
                for (int k = j + 1; k < 5; k++)
                {
                    row["treeText" + k.ToString()] = "";
                }
                row["treeText"] = string.Join(" " + seps + " ", li.ToArray());
                table.Rows.Add(row);
                li.Clear();
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Null and DBNull both become an empty string; anything else goes through ToString.
        /// </summary>
        public static string GetWriteableValue(object o)
        {
            if (o == null || o == Convert.DBNull)
                return "";
            else
                return o.ToString();
        }

        /// <summary>
        /// Overwrites the file with one line per row. Each field is wrapped in double quotes when
        /// Slashes is true, and fields are joined by between. For example, the values a and b with
        /// ";" give "a";"b". The header uses each column's Caption when Caption is true and the
        /// caption is not empty, and the ColumnName otherwise.
        /// </summary>
        public static void WriteCSV(DataTable qry, string filepath, bool WriteHeader, string between, bool Slashes, bool Caption, Encoding enc)
        {
            StreamWriter sw = new StreamWriter(filepath, false, enc);
            string s = Slashes ? "\"" : "";
            if (WriteHeader)
            {
                string[] columnNames = new string[qry.Columns.Count];
                for (int i = 0; i < qry.Columns.Count; i++)
                {
                    if (Caption && qry.Columns[i].Caption != "")
                        columnNames[i] = GetWriteableValue(qry.Columns[i].Caption);
                    else
                        columnNames[i] = qry.Columns[i].ColumnName;
                }
                sw.WriteLine(s + String.Join(s + between + s, columnNames) + s);
            }
            for (int i = 0; i < qry.Rows.Count; i++)
            {
                string[] columns = new string[qry.Columns.Count];
                for (int j = 0; j < qry.Columns.Count; j++)
                {
                    object o = qry.Rows[i][j];
                    columns[j] = GetWriteableValue(o);
                }
                sw.WriteLine(s + String.Join(s + between + s, columns) + s);
            }
            sw.Close();
            sw.Dispose();
        }

        private void hledatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SearchForm dlg = new SearchForm();
            // The search dialog starts limited to a folder only when the selected node's Tag is a
            // RevizeNode of type Strom; otherwise no TreeID is set.
            RevizeNode rn = lastNode != null ? lastNode.Tag as RevizeNode : null;
            if (rn != null && rn.Typ == RevizeNodeType.Strom)
            {
                dlg.TreeID = Convert.ToInt32(rn.ID);
            }
            dlg.ShowDialog(this);
        }
    }
}
