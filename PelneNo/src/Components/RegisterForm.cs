/*
 * A modal dialog that collects a firm name, ICO, serial number and password, and exposes them as
 * string properties. InitializeComponent builds the controls and takes their layout, text and mask
 * settings from the form's resource file. Two helpers apply the settings that repeat for each text
 * box and label. OK and Cancel close the dialog with DialogResult.OK or Cancel. Callers may preset
 * Firm, ICO and SerialNumber before showing it and read all four values afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
  public class RegisterForm : DevExpress.XtraEditors.XtraForm
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.TextEdit textEditFirm;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.TextEdit textEditICO;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.TextEdit textEditSerialNumber;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.TextEdit textEditPassword;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnOk;
    private DevExpress.XtraEditors.LabelControl labelControl5;

    public RegisterForm()
    {
      InitializeComponent();
    }

    public string Firm
    {
      get { return textEditFirm.Text; }
      set { textEditFirm.Text = value; }
    }

    public string SerialNumber
    {
      get { return textEditSerialNumber.Text; }
      set { textEditSerialNumber.Text = value; }
    }

    public string ICO
    {
      get { return textEditICO.Text; }
      set { textEditICO.Text = value; }
    }

    /// <summary>
    /// Read-only. Trim removes whitespace at both ends, then Replace removes every inner space, so
    /// " ab 12 " becomes "ab12".
    /// </summary>
    public string Password { get { return textEditPassword.Text.Trim().Replace(" ", ""); } }

    /// <summary>
    /// components is disposed only on an explicit Dispose, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The name serves both as the resource key prefix and as the control's Name. Each GetObject
    /// result is unboxed directly, so a missing key makes the cast throw. BackgroundImage and
    /// EditValue are set after ApplyResources, so they always end up null.
    /// </summary>
    private void ApplyTextEditResources(ComponentResourceManager resources, TextEdit edit, string name)
    {
      resources.ApplyResources(edit, name);
      edit.BackgroundImage = null;
      edit.EditValue = null;
      edit.Name = name;
      edit.Properties.AccessibleDescription = null;
      edit.Properties.AccessibleName = null;
      edit.Properties.AutoHeight = (bool) resources.GetObject(name + ".Properties.AutoHeight");
      edit.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType) resources.GetObject(name + ".Properties.Mask.AutoComplete");
      edit.Properties.Mask.BeepOnError = (bool) resources.GetObject(name + ".Properties.Mask.BeepOnError");
      edit.Properties.Mask.EditMask = resources.GetString(name + ".Properties.Mask.EditMask");
      edit.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject(name + ".Properties.Mask.IgnoreMaskBlank");
      edit.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) resources.GetObject(name + ".Properties.Mask.MaskType");
      edit.Properties.Mask.PlaceHolder = (char) resources.GetObject(name + ".Properties.Mask.PlaceHolder");
      edit.Properties.Mask.SaveLiteral = (bool) resources.GetObject(name + ".Properties.Mask.SaveLiteral");
      edit.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject(name + ".Properties.Mask.ShowPlaceHolders");
      edit.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject(name + ".Properties.Mask.UseMaskAsDisplayFormat");
      edit.Properties.NullValuePrompt = resources.GetString(name + ".Properties.NullValuePrompt");
      edit.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject(name + ".Properties.NullValuePromptShowForEmptyValue");
    }

    /// <summary>
    /// The accessible properties are cleared before ApplyResources, so any resource values win.
    /// </summary>
    private void ApplyLabelResources(ComponentResourceManager resources, LabelControl label, string name)
    {
      label.AccessibleDescription = null;
      label.AccessibleName = null;
      resources.ApplyResources(label, name);
      label.Name = name;
    }

    /// <summary>
    /// BeginInit/EndInit and SuspendLayout/ResumeLayout defer property processing and layout until
    /// every control is configured. The form itself uses the resource key "$this".
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterForm));
      this.textEditFirm = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.textEditICO = new DevExpress.XtraEditors.TextEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.textEditSerialNumber = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      ((ISupportInitialize) this.textEditFirm.Properties).BeginInit();
      ((ISupportInitialize) this.textEditICO.Properties).BeginInit();
      ((ISupportInitialize) this.textEditSerialNumber.Properties).BeginInit();
      ((ISupportInitialize) this.textEditPassword.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // textEditFirm
      // 
      ApplyTextEditResources(resources, this.textEditFirm, "textEditFirm");
      // 
      // labelControl1
      // 
      ApplyLabelResources(resources, this.labelControl1, "labelControl1");
      // 
      // labelControl2
      // 
      ApplyLabelResources(resources, this.labelControl2, "labelControl2");
      // 
      // textEditICO
      // 
      ApplyTextEditResources(resources, this.textEditICO, "textEditICO");
      // 
      // labelControl3
      // 
      ApplyLabelResources(resources, this.labelControl3, "labelControl3");
      // 
      // textEditSerialNumber
      // 
      ApplyTextEditResources(resources, this.textEditSerialNumber, "textEditSerialNumber");
      // 
      // labelControl4
      // 
      ApplyLabelResources(resources, this.labelControl4, "labelControl4");
      // 
      // textEditPassword
      // 
      ApplyTextEditResources(resources, this.textEditPassword, "textEditPassword");
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOk
      // 
      this.btnOk.AccessibleDescription = null;
      this.btnOk.AccessibleName = null;
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.BackgroundImage = null;
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Name = "btnOk";
      // 
      // labelControl5
      // 
      ApplyLabelResources(resources, this.labelControl5, "labelControl5");
      // 
      // RegisterForm
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.labelControl5);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.labelControl4);
      this.Controls.Add(this.textEditPassword);
      this.Controls.Add(this.labelControl3);
      this.Controls.Add(this.textEditSerialNumber);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.textEditICO);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.textEditFirm);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RegisterForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      ((ISupportInitialize) this.textEditFirm.Properties).EndInit();
      ((ISupportInitialize) this.textEditICO.Properties).EndInit();
      ((ISupportInitialize) this.textEditSerialNumber.Properties).EndInit();
      ((ISupportInitialize) this.textEditPassword.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
