/*
 * Shows a dialog for editing a measuring instrument and choosing its supplier. Callers set
 * Instrument, which is pushed into the embedded control, and call FillSuppliers to load the combo
 * and bind its value to Supplier. Then they show the form; OK and Cancel close it through their
 * DialogResult. Instrument is read back from the control, while Supplier lives in a field that the
 * binding writes.
 */
#region Using

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Components;
using PelneNo.Dao;
using log4net;

#endregion

namespace PelneNo.Components
{
  /// <summary>
  /// Dialog for editing an instrument and picking its supplier; results are read after OK.
  /// </summary>
  public class InputDataForm : DevExpress.XtraEditors.XtraForm
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.GroupControl groupInstrument;
    private MeasuringInstrumentControl measuringInstrumentControl1;
    private DevExpress.XtraEditors.GroupControl groupSuplier;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxSuplier;
    private DevExpress.XtraEditors.DropDownButton btnCancel;
    private DevExpress.XtraEditors.DropDownButton btnOk;

    #region Properties

    /// <summary>
    /// There is no backing field: get and set both go through the embedded control, so the value is
    /// whatever the control holds at that moment.
    /// </summary>
    public MeasuringInstrument Instrument
    {
      // Cast throws if the control holds an object that is not a MeasuringInstrument.
      get { return (MeasuringInstrument) measuringInstrumentControl1.GetDataObject(); }
      set {  measuringInstrumentControl1.SetDataObject(value); }
    }

    /// <summary>
    /// Stays null until the caller or the binding from FillSuppliers assigns it.
    /// </summary>
    private Supplier supplier;
    public Supplier Supplier
    {
      get { return supplier; }
      set { supplier = value; }
    }

    /// <summary>
    /// Defaults to true; this form itself never reads it.
    /// </summary>
    private bool syncInspectors=true;
    public bool SyncInspectors
    {
      get { return syncInspectors; }
      set { syncInspectors = value; }
    }

    #endregion

    public InputDataForm()
    {
      InitializeComponent();
    }

    #region Public methods

    /// <summary>
    /// Calling this again replaces the list and rebinds. An empty list leaves the combo with no
    /// entries.
    /// </summary>
    public void FillSuppliers(IList suppliers)
    {
      comboBoxSuplier.Properties.Items.Clear();
      // Items must be added before rebinding, so the bound Supplier value can be matched to an
      // entry in the list.
      comboBoxSuplier.Properties.Items.AddRange(suppliers);

      // Cleared first because each call would otherwise add a second EditValue binding and throw.
      comboBoxSuplier.DataBindings.Clear();
      // Formatting enabled; the combo's selection writes straight into the Supplier property.
      comboBoxSuplier.DataBindings.Add("EditValue", this, "Supplier", true);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // The null check is needed because InitializeComponent never assigns components.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Text, size and position come from the form's resources through ApplyResources.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(InputDataForm));
      this.groupInstrument = new DevExpress.XtraEditors.GroupControl();
      this.measuringInstrumentControl1 = new MeasuringInstrumentControl();
      this.groupSuplier = new DevExpress.XtraEditors.GroupControl();
      this.comboBoxSuplier = new DevExpress.XtraEditors.ComboBoxEdit();
      this.btnCancel = new DevExpress.XtraEditors.DropDownButton();
      this.btnOk = new DevExpress.XtraEditors.DropDownButton();
      ((ISupportInitialize) this.groupInstrument).BeginInit();
      this.groupInstrument.SuspendLayout();
      ((ISupportInitialize) this.groupSuplier).BeginInit();
      this.groupSuplier.SuspendLayout();
      ((ISupportInitialize) this.comboBoxSuplier.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // groupInstrument
      // 
      this.groupInstrument.AccessibleDescription = null;
      this.groupInstrument.AccessibleName = null;
      resources.ApplyResources(this.groupInstrument, "groupInstrument");
      this.groupInstrument.Controls.Add(this.measuringInstrumentControl1);
      this.groupInstrument.Name = "groupInstrument";
      // 
      // measuringInstrumentControl1
      // 
      this.measuringInstrumentControl1.AccessibleDescription = null;
      this.measuringInstrumentControl1.AccessibleName = null;
      resources.ApplyResources(this.measuringInstrumentControl1, "measuringInstrumentControl1");
      this.measuringInstrumentControl1.BackgroundImage = null;
      this.measuringInstrumentControl1.GlobalMode = false;
      this.measuringInstrumentControl1.MinimumSize = new System.Drawing.Size(300, 0);
      this.measuringInstrumentControl1.Name = "measuringInstrumentControl1";
      // 
      // groupSuplier
      // 
      this.groupSuplier.AccessibleDescription = null;
      this.groupSuplier.AccessibleName = null;
      resources.ApplyResources(this.groupSuplier, "groupSuplier");
      this.groupSuplier.Controls.Add(this.comboBoxSuplier);
      this.groupSuplier.Name = "groupSuplier";
      // 
      // comboBoxSuplier
      // 
      resources.ApplyResources(this.comboBoxSuplier, "comboBoxSuplier");
      this.comboBoxSuplier.BackgroundImage = null;
      this.comboBoxSuplier.EditValue = null;
      this.comboBoxSuplier.Name = "comboBoxSuplier";
      this.comboBoxSuplier.Properties.AccessibleDescription = null;
      this.comboBoxSuplier.Properties.AccessibleName = null;
      this.comboBoxSuplier.Properties.AutoHeight = (bool) resources.GetObject("comboBoxSuplier.Properties.AutoHeight");
      this.comboBoxSuplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines) resources.GetObject("comboBoxSuplier.Properties.Buttons"))});
      this.comboBoxSuplier.Properties.NullValuePrompt = resources.GetString("comboBoxSuplier.Properties.NullValuePrompt");
      this.comboBoxSuplier.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("comboBoxSuplier.Properties.NullValuePromptShowForEmptyValue");
      this.comboBoxSuplier.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.ShowArrowButton = false;
      // 
      // btnOk
      // 
      this.btnOk.AccessibleDescription = null;
      this.btnOk.AccessibleName = null;
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.BackgroundImage = null;
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Name = "btnOk";
      this.btnOk.ShowArrowButton = false;
      // 
      // InputDataForm
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.groupSuplier);
      this.Controls.Add(this.groupInstrument);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InputDataForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      ((ISupportInitialize) this.groupInstrument).EndInit();
      this.groupInstrument.ResumeLayout(false);
      ((ISupportInitialize) this.groupSuplier).EndInit();
      this.groupSuplier.ResumeLayout(false);
      ((ISupportInitialize) this.comboBoxSuplier.Properties).EndInit();
      this.ResumeLayout(false);
    }
  }
}
