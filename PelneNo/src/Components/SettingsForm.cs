/*
 * Lets the user view and edit a RevizeSettings object: two-column choices for the customer and
 * equipment tree views, planner interval and output, startup revision checks, CSV export, and the
 * transfer settings whose boolean field flags are shown as checked lists. The constructor binds
 * report and sequence lists from the shared repository. LoadFromSettings copies values into the
 * controls and builds the three checked lists. UpdateSettings writes the controls back into a
 * settings object, so it needs LoadFromSettings to have run first. On closing, parts of the shared
 * repository are replaced, and DialogResult reports whether a recheck is wanted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Dao;
using PelneNo.BussinessObjects;

namespace PelneNo.Components
{
    public partial class SettingsForm : DevExpress.XtraEditors.XtraForm
    {
        #region Variables
        /// <summary>
        /// Shared repository taken from RepositoryHelper in the constructor; the closing handler
        /// swaps some of its sub-repositories for new instances.
        /// </summary>
        BrabeTroRepository repository;
        /// <summary>
        /// When true at closing, the report repository is rebuilt and the dialog returns OK.
        /// </summary>
        bool defaultReportsChanged = false;
        /// <summary>
        /// When true at closing, the sequence repository is rebuilt and the dialog returns OK.
        /// </summary>
        bool sequencesChanged = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Appends twelve items, one per boolean flag of the equipment transfer setting. Each
        /// item's value is the exact property name and its checked state is that property's current
        /// value. UpdateSettings looks the name up by reflection, so a renamed property is silently
        /// skipped. Items are appended without clearing, so a second call adds a second set.
        /// </summary>
        private void makeEquipmentCheckBox(ConnectionEquipmentSetting ce)
        {
            DevExpress.XtraEditors.Controls.CheckedListBoxItem item =
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Name", ce.Name);
            // Description is the localized text the list shows for the item, while the value stays
            // the property name.
            item.Description = RevizeResources.GetString("SettingsEquipmentName");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("SerialNumber", ce.SerialNumber);
            item.Description = RevizeResources.GetString("SettingsEquipmentSerialNumber");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("InventoryNumber", ce.InventoryNumber);
            item.Description = RevizeResources.GetString("SettingsEquipmentInventoryNumber");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Category", ce.Category);
            item.Description = RevizeResources.GetString("SettingsEquipmentCategory");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("EquipmentClass", ce.EquipmentClass);
            item.Description = RevizeResources.GetString("SettingsEquipmentEquipmentClass");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("ProtectionClass", ce.ProtectionClass);
            item.Description = RevizeResources.GetString("SettingsEquipmentProtectionClass");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Group", ce.Group);
            item.Description = RevizeResources.GetString("SettingsEquipmentGroup");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("ConnectionMethod", ce.ConnectionMethod);
            item.Description = RevizeResources.GetString("SettingsEquipmentConnectionMethod");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("RevisionInterval", ce.RevisionInterval);
            item.Description = RevizeResources.GetString("SettingsEquipmentRevisionInterval");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Note", ce.Note);
            item.Description = RevizeResources.GetString("SettingsEquipmentNote");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("CordLength", ce.CordLength);
            item.Description = RevizeResources.GetString("SettingsEquipmentCordLength");
            checkedListBoxEquipment.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("UserValues", ce.UserValues);
            item.Description = RevizeResources.GetString("SettingsEquipmentUserValues");
            checkedListBoxEquipment.Items.Add(item);

        }
        /// <summary>
        /// Same pattern as the equipment list, with two place flags: Note and UserValues.
        /// </summary>
        private void makePlaceCheckBox(ConnectionPlaceSetting cp)
        {
            DevExpress.XtraEditors.Controls.CheckedListBoxItem item =
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Note", cp.Note);
            item.Description = RevizeResources.GetString("SettingsPlaceNote");
            checkedListBoxPlace.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("UserValues", cp.UserValues);
            item.Description = RevizeResources.GetString("SettingsPlaceUserValues");
            checkedListBoxPlace.Items.Add(item);
        }
        /// <summary>
        /// Same pattern as the equipment list, with thirteen customer flags. The value strings, not
        /// the resource keys, must match the property names.
        /// </summary>
        private void makeCustomerCheckBox(ConnectionCustomerSetting cs)
        {
            DevExpress.XtraEditors.Controls.CheckedListBoxItem item =
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Firm", cs.Firm);
            item.Description = RevizeResources.GetString("SettingsCustomerFirm");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("ICO", cs.ICO);
            item.Description = RevizeResources.GetString("SettingsCustomerICO");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("DIC", cs.DIC);
            item.Description = RevizeResources.GetString("SettingsCustomerDIC");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Street", cs.Street);
            item.Description = RevizeResources.GetString("SettingsCustomerStreet");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("City", cs.City);
            item.Description = RevizeResources.GetString("SettingsCustomerCity");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Postcode", cs.Postcode);
            item.Description = RevizeResources.GetString("SettingsCustomerPoscode");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("FirstName", cs.FirstName);
            item.Description = RevizeResources.GetString("SettingsCustomerFirstName");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("SecondName", cs.SecondName);
            item.Description = RevizeResources.GetString("SettingsCustomerSecondName");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Telephone", cs.Telephone);
            item.Description = RevizeResources.GetString("SettingsCustomerTelephone");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Fax", cs.Fax);
            item.Description = RevizeResources.GetString("SettingsCustomerFax");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Email", cs.Email);
            item.Description = RevizeResources.GetString("SettingsCustomerEmail");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Note", cs.Note);
            item.Description = RevizeResources.GetString("SettingsCustomerNote");
            checkedListBoxCustomer.Items.Add(item);
            item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem("UserValues", cs.UserValues);
            item.Description = RevizeResources.GetString("SettingsCustomerUserValues");
            checkedListBoxCustomer.Items.Add(item);

        }


        /// <summary>
        /// InitializeComponent must run first, because it creates the binding sources that
        /// InitBindings fills. The repository must be assigned before InitBindings reads from it.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();

            repository = RepositoryHelper.Repository;

            InitBindings();
            
        }

        /// <summary>
        /// Replaces the designer's type-only DataSource values with live data: public reports from
        /// ReportDao, and default reports and sequences from the repository.
        /// </summary>
        private void InitBindings()
        {
            reportBindingSource.DataSource = ReportDao.FindAllPublic();
            defaultReportBindingSource.DataSource = repository.Reports.DefaultValues;

            revizeSequenceBindingSource.DataSource = repository.Sequences.Values;
        }
        #endregion

        #region Methods

        /// <summary>
        /// DialogResult is set here rather than by the button, so any way of closing the form,
        /// including btnClose, yields OK only if a change flag was set. For example, with only
        /// sequencesChanged true, Sequences is rebuilt, Reports is kept, and the result is OK.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // force recheck when something was changed in Settings Form
            bool forceRecheck = false;
            if(defaultReportsChanged)
            {
                repository.Reports = new ReportRepository();
                forceRecheck = true;
            }
            if(sequencesChanged)
            {
                repository.Sequences = new RevizeSequenceRepository();
                forceRecheck = true;
            }

            //just for sure
            repository.MeasuredValues = new MeasuredValuesRepository();

            // MeasuredValues has already been replaced unconditionally above, and that replacement
            // alone does not make the result OK.
            this.DialogResult = forceRecheck ? DialogResult.OK : DialogResult.Cancel;

        }

        /// <summary>
        /// Fills every control from settings and may modify settings: any missing
        /// ConnectionTransferSettings or transfer sub-setting is created and stored back, which
        /// UpdateSettings later depends on.
        /// </summary>
        public void LoadFromSettings(RevizeSettings settings)
        {
            TreeViewColumnsCustomer cCol = TreeViewColumnsCustomer.None;
            TreeViewColumnsEquipment eCol = TreeViewColumnsEquipment.None;

            // CustColumns is a comma list of enum names. A missing second entry makes tcols[1]
            // throw IndexOutOfRange, and an unknown or empty name makes Enum.Parse throw; both are
            // caught below.
            string[] tcols = settings.Layout.ChildForm.TreeView.CustColumns.Split(',');
            try
            {
                // The first column falls back to Id and the second to None. For example, "Id"
                // alone gives tcols = ["Id"], so the first is Id and the second becomes None.
                cCol = (TreeViewColumnsCustomer)Enum.Parse(typeof(TreeViewColumnsCustomer), tcols[0].Trim());

            }
            catch (Exception)
            {
                cCol = TreeViewColumnsCustomer.Id;
            }
            // The enum's integer value is used directly as the combo index, so the order of combo
            // items must match the enum's numbering.
            comboCustomerFirst.SelectedIndex = (int)cCol;

            try
            {
                cCol = (TreeViewColumnsCustomer)Enum.Parse(typeof(TreeViewColumnsCustomer), tcols[1].Trim());
            }
            catch (Exception)
            {
                cCol = TreeViewColumnsCustomer.None;
            }
            comboCustomerSecond.SelectedIndex = (int)cCol;

            // Equipment columns follow the same parsing and fallbacks as the customer columns.
            tcols = settings.Layout.ChildForm.TreeView.EquipColumns.Split(',');
            try
            {
                eCol = (TreeViewColumnsEquipment)Enum.Parse(typeof(TreeViewColumnsEquipment), tcols[0].Trim());
            }
            catch (Exception)
            {
                eCol = TreeViewColumnsEquipment.Id;
            }
            comboEquipmentFirst.SelectedIndex = (int)eCol;

            try
            {
                eCol = (TreeViewColumnsEquipment)Enum.Parse(typeof(TreeViewColumnsEquipment), tcols[1].Trim());
            }
            catch (Exception)
            {
                eCol = TreeViewColumnsEquipment.None;
            }
            comboEquipmentSecond.SelectedIndex = (int)eCol;


            // Planner and startup-check values are copied straight into the editors; the text
            // editors show their numbers with a days format.
            textEditPlannerSize.EditValue = settings.Layout.ChildForm.PlannerView.IntervalSize;
            comboPlannerOutput.SelectedIndex = settings.Layout.ChildForm.PlannerView.Output;

            textEditBadRevisionsDays.EditValue = settings.CheckOnStartupSettings.BadRevisions.Days;
            checkEditBadRevisions.EditValue = settings.CheckOnStartupSettings.BadRevisions.Check;
            checkEditGenerateList.EditValue = settings.CheckOnStartupSettings.BadRevisions.GenerateList;

            checkEditCSVallMeasurements.EditValue = settings.CheckOnStartupSettings.CSVExport.AllMeas;

            //Set Revex settings
            if (settings.ConnectionTransferSettings == null)
                settings.ConnectionTransferSettings = new ConnectionTransferSettings();
            
            // Reached only after a null ConnectionTransferSettings has been replaced with a new
            // default instance.
            checkEditAutoReceiveData.EditValue = settings.ConnectionTransferSettings.AutoReceive;
            checkEditWarning.EditValue = settings.ConnectionTransferSettings.WarningBeforeSend;

            // Defaults are assigned back into settings, not just used locally, so the
            // make*CheckBox calls and a later UpdateSettings work on the same objects.
            if (settings.ConnectionTransferSettings.TransferCustomer == null)
                settings.ConnectionTransferSettings.TransferCustomer = new ConnectionCustomerSetting();
            
            if (settings.ConnectionTransferSettings.TransferPlace == null)
                settings.ConnectionTransferSettings.TransferPlace = new ConnectionPlaceSetting();

            if (settings.ConnectionTransferSettings.TransferEquipment == null)
                settings.ConnectionTransferSettings.TransferEquipment = new ConnectionEquipmentSetting();

            //Make Revex check lists
            makeCustomerCheckBox(settings.ConnectionTransferSettings.TransferCustomer);
            // Each call appends to its list, so calling LoadFromSettings twice on one form leaves
            // duplicate items.
            makePlaceCheckBox(settings.ConnectionTransferSettings.TransferPlace);
            makeEquipmentCheckBox(settings.ConnectionTransferSettings.TransferEquipment);
            
        }

        /// <summary>
        /// Reverses LoadFromSettings: each combo index is cast back to its enum and stored by name.
        /// An index with no enum name, such as -1 for no selection, gives null, which string.Join
        /// writes as an empty entry; LoadFromSettings then falls back to Id or None for it.
        /// </summary>
        public void UpdateSettings(RevizeSettings settings)
        {
            string[] cols = new string[2] { "", "" };
            // For example, with the first customer combo on None and the second on a named column,
            // the first entry is replaced below by Id, and the stored text becomes "Id,<name>".
            cols[0] = Enum.GetName(typeof(TreeViewColumnsCustomer), (TreeViewColumnsCustomer)comboCustomerFirst.SelectedIndex);
            cols[1] = Enum.GetName(typeof(TreeViewColumnsCustomer), (TreeViewColumnsCustomer)comboCustomerSecond.SelectedIndex);
            
            // Id cannot be None
            if (cols[0] == "None") cols[0] = "Id";
            
            settings.Layout.ChildForm.TreeView.CustColumns = string.Join(",", cols);

            cols[0] = Enum.GetName(typeof(TreeViewColumnsEquipment), (TreeViewColumnsEquipment)comboEquipmentFirst.SelectedIndex);
            cols[1] = Enum.GetName(typeof(TreeViewColumnsEquipment), (TreeViewColumnsEquipment)comboEquipmentSecond.SelectedIndex);

            // Id cannot be None
            if (cols[0] == "None") cols[0] = "Id";

            settings.Layout.ChildForm.TreeView.EquipColumns = string.Join(",", cols);

            // Convert.ToInt32 turns a null EditValue into 0; a value that is not numeric throws
            // FormatException.
            settings.Layout.ChildForm.PlannerView.IntervalSize = Convert.ToInt32(textEditPlannerSize.EditValue);
            settings.Layout.ChildForm.PlannerView.Output = comboPlannerOutput.SelectedIndex;

            settings.CheckOnStartupSettings.BadRevisions.Days = Convert.ToInt32(textEditBadRevisionsDays.EditValue);
            settings.CheckOnStartupSettings.BadRevisions.Check = Convert.ToBoolean(checkEditBadRevisions.EditValue);
            settings.CheckOnStartupSettings.BadRevisions.GenerateList = Convert.ToBoolean(checkEditGenerateList.EditValue);

            settings.CheckOnStartupSettings.CSVExport.AllMeas = Convert.ToBoolean(checkEditCSVallMeasurements.EditValue);

            // The stored column strings are split again and passed to TreeViewColumns so the new
            // choice takes effect without reloading settings.
            TreeViewColumns.LoadCustomerColumns(settings.Layout.ChildForm.TreeView.CustColumns.Split(','));
            TreeViewColumns.LoadEquipmentColumns(settings.Layout.ChildForm.TreeView.EquipColumns.Split(','));

            //Save revex settings

            settings.ConnectionTransferSettings.AutoReceive = (bool)checkEditAutoReceiveData.EditValue;
            // ConnectionTransferSettings is dereferenced here without a null check;
            // LoadFromSettings is the step that creates it when it is missing. The direct bool
            // casts rely on the check editors holding bool values.
            settings.ConnectionTransferSettings.WarningBeforeSend = (bool)checkEditWarning.EditValue;

            // The null checks in this and the next two blocks only guard against a missing
            // sub-setting; if one is null, its flags are left as they are.
            ConnectionCustomerSetting cs = settings.ConnectionTransferSettings.TransferCustomer;
            if(cs != null)
            {
                // Each item's value names a bool property, which is set to true only for Checked;
                // Unchecked and Indeterminate both store false. For example, an unchecked "Fax"
                // item sets cs.Fax to false.
                foreach(DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxCustomer.Items)
                {
                    System.Reflection.PropertyInfo propertyInfo = typeof(ConnectionCustomerSetting).GetProperty((string)item.Value);
                    if (propertyInfo != null)
                        propertyInfo.SetValue(cs, (item.CheckState == CheckState.Checked), null);

                }
            }
            ConnectionPlaceSetting cp = settings.ConnectionTransferSettings.TransferPlace;
            if (cp != null)
            {
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxPlace.Items)
                {
                    // Names with no matching property on ConnectionPlaceSetting return null here
                    // and are skipped without error.
                    System.Reflection.PropertyInfo propertyInfo = typeof(ConnectionPlaceSetting).GetProperty((string)item.Value);
                    if (propertyInfo != null)
                        propertyInfo.SetValue(cp, (item.CheckState == CheckState.Checked), null);
                }
            }

            ConnectionEquipmentSetting ce = settings.ConnectionTransferSettings.TransferEquipment;
            if (ce != null)
            {
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxEquipment.Items)
                {
                    // The equipment items are written back the same way, by property name.
                    System.Reflection.PropertyInfo propertyInfo = typeof(ConnectionEquipmentSetting).GetProperty((string)item.Value);
                    if (propertyInfo != null)
                        propertyInfo.SetValue(ce, (item.CheckState == CheckState.Checked), null);
                }
            }   

        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where the repositories are reset and DialogResult is
            // chosen.
            this.Close();
        }

        private void checkEditCSVallMeasurements_EditValueChanged(object sender, EventArgs e)
        {

        }
    }
}
