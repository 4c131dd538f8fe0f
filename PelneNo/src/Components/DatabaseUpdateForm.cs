/*
 * Runs a merge dialog between one source database and a target picked from a list, without doing
 * the database work itself. The caller sets SourceDatabase and SetDatabaseList, subscribes to the
 * three events and shows the form. Button clicks raise StartTest or StartMerge through OnStartTest
 * and OnStartMerge. The subscribed code reports back through OnFinishTest or OnFinishMerge, which
 * switch the buttons, and sends progress messages to DatabaseUpdateForm_AppendLog, which turns
 * each into a line in the log. Closing returns OK only after a finished merge.
 */
namespace PelneNo.Components {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;

	using DevExpress.XtraEditors;

    using PelneNo.Interfaces;
    
	/// <summary>
	/// Dialog that drives a database merge: a test run must finish without errors before the merge
	/// can start; the work itself runs in handlers of StartTest and StartMerge.
	/// </summary>
	public class DatabaseUpdateForm : XtraForm {

		protected bool              testFinished;
		/// <summary>
		/// Set to true only in OnFinishMerge; btnClose_Click reads it to choose the dialog result.
		/// </summary>
		protected bool              mergeFinished;
		/// <summary>
		/// Backing field of SourceDatabase; the form only stores and returns it.
		/// </summary>
		protected IDataChildWindow  srcWindow;

		/// <summary>
		/// Raised from OnStartTest after the start line is logged; Merge is enabled again only by a
		/// later OnFinishTest(false).
		/// </summary>
		public event EventHandler   StartTest;
		public event EventHandler   StartMerge;
		/// <summary>
		/// Raised by both OnFinishTest and OnFinishMerge, after the end line is logged and before
		/// the buttons change.
		/// </summary>
		public event EventHandler   FinishMerge;
		
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.MemoEdit memoLog;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.RadioGroup radioMode;
		private DevExpress.XtraEditors.ListBoxControl listBoxDatabases;
		private DevExpress.XtraEditors.SimpleButton btnTest;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraEditors.SimpleButton btnMerge;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.TextEdit textEditSourceDB;
		private DevExpress.XtraEditors.LabelControl labelControl5;

        private System.ComponentModel.IContainer components;

		public DatabaseUpdateForm() : base() {

			InitializeComponent();	
			testFinished  = mergeFinished = false;
			// Merge stays disabled until a test finishes without errors.
			this.btnMerge.Enabled = false;

        }


		/// <summary>
		/// Pumps pending window messages so the log and form repaint while a long merge runs on the
		/// UI thread.
		/// </summary>
		public void DatabaseUpdateForm_Progress(object sender, EventArgs e) 
		{
			// Clicks are processed here too; Test and Merge were disabled before the run started,
			// so neither can start a second run from inside it.
			Application.DoEvents();
			this.Invalidate();
		}
     
		/// <summary>
		/// The items must be IDataChildWindow objects, because TargetDatabase casts the selected
		/// item to that type.
		/// </summary>
		public void SetDatabaseList(IList list) 
		{
			this.listBoxDatabases.DataSource = list;
		}

     
		public void OnStartTest() 
		{
			this.AppendLog(RevizeResources.GetString("MergeTestStart"));
			if (StartTest != null) StartTest(this, EventArgs.Empty);
		}
		public void OnStartMerge() 
		{
			this.AppendLog(RevizeResources.GetString("MergeStart"));
			if (StartMerge != null) StartMerge(this, EventArgs.Empty);
		}
		public void OnFinishTest(bool hasErrors) 
		{
			// Brings the dialog to the front again, since the handlers may have activated other
			// windows.
			this.Activate();
			this.AppendLog(RevizeResources.GetString("MergeTestEnd"));
			// FinishMerge is raised after a test as well, so handlers cannot tell a test from a
			// merge by this event alone.
			if (FinishMerge != null) FinishMerge(this, EventArgs.Empty);

			// A test runs only once per dialog; a new test needs the dialog to be reopened.
			this.btnTest.Enabled = false;
			// With errors both buttons stay off after a test, so the dialog can only be closed.
			if (!hasErrors) this.btnMerge.Enabled = true;
		}
		public void OnFinishMerge() 
		{
			this.Activate();
			this.AppendLog(RevizeResources.GetString("MergeEnd"));
			if (FinishMerge != null) FinishMerge(this, EventArgs.Empty);
			
			// This flag is what makes Close return OK.
			this.mergeFinished   = true;
			// After a merge both buttons stay off; only closing remains.
			this.btnTest.Enabled = this.btnMerge.Enabled = false;
		}

     
		public RevizeMergeMode SelectedMode 
		{
			get 
			{
				// The radio index maps directly onto the enum values; Special is used if the
				// conversion throws.
				RevizeMergeMode value = RevizeMergeMode.Special;
				try 
				{
					// For example, the third radio item has index 2 and gives the enum member
					// whose value is 2.
					value = (RevizeMergeMode) Enum.ToObject(typeof(RevizeMergeMode), this.radioMode.SelectedIndex);
				}catch(Exception) {
					value = RevizeMergeMode.Special;
				}
				return value;
			}
		}

		/// <summary>
		/// The cast throws if the list was filled with objects of another type.
		/// </summary>
		public IDataChildWindow TargetDatabase 
		{
			get 
			{
				// Null when no database is selected in the list.
				return (IDataChildWindow) this.listBoxDatabases.SelectedItem;
			}
		}

		public IDataChildWindow SourceDatabase 
		{
			get 
			{
				return this.srcWindow;
			}
			set
			{
				// The source name is shown in a read-only text box, so the user cannot edit it.
				this.srcWindow             = value;
				// Requires a non-null window, since its FileName is read at once.
				this.textEditSourceDB.Text = this.srcWindow.FileName;
			}
		}

		private void btnTest_Click(object sender, System.EventArgs e) 
		{
			// Starting a test again disables Merge until that test reports its result.
			this.btnMerge.Enabled = false;
			this.OnStartTest();
		}

		private void btnMerge_Click(object sender, System.EventArgs e) 
		{
			// Both buttons are turned off before StartMerge is raised, so a second click during a
			// long merge cannot start it again.
			this.btnTest.Enabled = this.btnMerge.Enabled = false;
			this.OnStartMerge();
		}

		private void btnClose_Click(object sender, System.EventArgs e) 
		{
			// OK is returned only when a merge actually completed, so callers can tell whether the
			// target changed.
			this.DialogResult = this.mergeFinished ? DialogResult.OK : DialogResult.Cancel;
			this.Close();
		}



		/// <summary>
		/// Handles progress messages sent during a test or merge. e.Message is cast to
		/// RevizeMergeMessage, and a value with no case here adds no log line. Objects[0] is the
		/// first name shown, and Objects[1] is the second where a message involves two.
		/// </summary>
		public void DatabaseUpdateForm_AppendLog(object sender, RevizeMergeEventArgs e) 
		{

            switch ((RevizeMergeMessage)e.Message)
            {

                case RevizeMergeMessage.CustomerNotExists:
                    // Builds "> label 'name' status" from two resource strings around the quoted
                    // Objects[0]; the same pattern serves each NotExists, Added and Merged case.
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextCustomer"),
                        e.Objects[0],
                        RevizeResources.GetString("TextNotExists"));
                    break;
                case RevizeMergeMessage.PlaceNotExists:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextPlace"),
                        e.Objects[0],
                        RevizeResources.GetString("TextNotExists"));
                    break;
                case RevizeMergeMessage.EquipmentNotExists:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextEquipment"),
                        e.Objects[0],
                        RevizeResources.GetString("TextNotExists"));
                    break;

                case RevizeMergeMessage.CustomerAdded:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextCustomer"),
                        e.Objects[0],
                        RevizeResources.GetString("TextAdded"));
                    break;

                case RevizeMergeMessage.PlaceAdded:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextPlace"),
                        e.Objects[0],
                        RevizeResources.GetString("TextAdded"));
                    break;
                case RevizeMergeMessage.EquipmentAdded:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextEquipment"),
                        e.Objects[0],
                        RevizeResources.GetString("TextAdded"));
                    break;
                case RevizeMergeMessage.EquipmentMoved:
                    // The placeholders are out of order on purpose: the resource text {3} sits
                    // between the two object names, e.g. "> Equipment 'A' moved to place 'B'".
                    this.AppendLog("> {0} '{1}' {3} '{2}'",
                        RevizeResources.GetString("TextEquipment"),
                        e.Objects[0],
                        e.Objects[1],
                        RevizeResources.GetString("TextMovedToPlace"));
                    break;

                case RevizeMergeMessage.PlaceHasEquipments:
                    // Here and in the next case, only the resource text and the quoted Objects[0]
                    // are written.
                    this.AppendLog("> {0} '{1}'",
                        RevizeResources.GetString("TextCouldntAddPlacesToPlace"),
                        e.Objects[0]);
                    break;
                case RevizeMergeMessage.PlaceHasChilds:
                    this.AppendLog("> {0} '{1}'",
                        RevizeResources.GetString("TextCouldntAddEquipmentsToPlace"),
                        e.Objects[0]);
                    break;

                case RevizeMergeMessage.PlaceMerged:
                    this.AppendLog("> {0} '{1}' {2}",
                        RevizeResources.GetString("TextPlace"),
                        e.Objects[0],
                        RevizeResources.GetString("TextMerged"));
                    break;

                case RevizeMergeMessage.EquipmentNotCreated:
                    // As in EquipmentMoved, {3} is printed before {2}, so the place name in
                    // Objects[1] comes after the connecting resource text.
                    this.AppendLog("> {0} '{1}' {3} '{2}'",
                        RevizeResources.GetString("TextCouldntCreateEqpt"),
                        e.Objects[0],
                        e.Objects[1],
                        RevizeResources.GetString("TextAtPlace"));
                    break;

                case RevizeMergeMessage.EquipmentNotMoved:
                    this.AppendLog("> {0} '{1}' {3} '{2}'",
                        RevizeResources.GetString("TextCouldntMoveEqpt"),
                        e.Objects[0],
                        e.Objects[1],
                        RevizeResources.GetString("TextToPlace"));
                    break;
            }

		}

     
		/// <summary>
		/// Each call builds the whole Text again with the new line added; a call with no data still
		/// runs the message through String.Format.
		/// </summary>
		public void AppendLog(string message, params object[] data) 
		{
			// The message is a format string, so literal braces in it must be doubled.
			this.memoLog.Text += String.Format(message + "\r\n", data);
			
			// Puts the caret at the end and scrolls so the newest line stays visible.
			this.memoLog.Select(this.memoLog.Text.Length, this.memoLog.Text.Length);
			// Scrolling happens after the text is replaced, because setting Text can move the view
			// back to the top.
			this.memoLog.ScrollToCaret();
		}


		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the controls in Controls are disposed by
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets up the controls, most of whose text, size and position come from the form's
		/// resources, and wires the Click handlers of the three buttons. Items in the mode radio
		/// group are added in index order, and SelectedMode relies on that order.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseUpdateForm));
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.memoLog = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radioMode = new DevExpress.XtraEditors.RadioGroup();
            this.listBoxDatabases = new DevExpress.XtraEditors.ListBoxControl();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnMerge = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditSourceDB = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.memoLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSourceDB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl3
            // 
            this.labelControl3.AccessibleDescription = null;
            this.labelControl3.AccessibleName = null;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // memoLog
            // 
            resources.ApplyResources(this.memoLog, "memoLog");
            this.memoLog.BackgroundImage = null;
            this.memoLog.EditValue = null;
            this.memoLog.Name = "memoLog";
            this.memoLog.Properties.AccessibleDescription = null;
            this.memoLog.Properties.AccessibleName = null;
            this.memoLog.Properties.NullValuePrompt = resources.GetString("memoLog.Properties.NullValuePrompt");
            this.memoLog.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoLog.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // radioMode
            // 
            resources.ApplyResources(this.radioMode, "radioMode");
            this.radioMode.BackgroundImage = null;
            this.radioMode.Name = "radioMode";
            this.radioMode.Properties.AccessibleDescription = null;
            this.radioMode.Properties.AccessibleName = null;
            this.radioMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioMode.Properties.Items"), resources.GetString("radioMode.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioMode.Properties.Items2"), resources.GetString("radioMode.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioMode.Properties.Items4"), resources.GetString("radioMode.Properties.Items5"))});
            // 
            // listBoxDatabases
            // 
            this.listBoxDatabases.AccessibleDescription = null;
            this.listBoxDatabases.AccessibleName = null;
            resources.ApplyResources(this.listBoxDatabases, "listBoxDatabases");
            this.listBoxDatabases.BackgroundImage = null;
            this.listBoxDatabases.Name = "listBoxDatabases";
            // 
            // btnTest
            // 
            this.btnTest.AccessibleDescription = null;
            this.btnTest.AccessibleName = null;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.BackgroundImage = null;
            this.btnTest.Name = "btnTest";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMerge
            // 
            this.btnMerge.AccessibleDescription = null;
            this.btnMerge.AccessibleName = null;
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.BackgroundImage = null;
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.AccessibleDescription = null;
            this.labelControl4.AccessibleName = null;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // textEditSourceDB
            // 
            resources.ApplyResources(this.textEditSourceDB, "textEditSourceDB");
            this.textEditSourceDB.BackgroundImage = null;
            this.textEditSourceDB.EditValue = null;
            this.textEditSourceDB.Name = "textEditSourceDB";
            this.textEditSourceDB.Properties.AccessibleDescription = null;
            this.textEditSourceDB.Properties.AccessibleName = null;
            this.textEditSourceDB.Properties.AutoHeight = ((bool)(resources.GetObject("textEditSourceDB.Properties.AutoHeight")));
            this.textEditSourceDB.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditSourceDB.Properties.Mask.AutoComplete")));
            this.textEditSourceDB.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditSourceDB.Properties.Mask.BeepOnError")));
            this.textEditSourceDB.Properties.Mask.EditMask = resources.GetString("textEditSourceDB.Properties.Mask.EditMask");
            this.textEditSourceDB.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditSourceDB.Properties.Mask.IgnoreMaskBlank")));
            this.textEditSourceDB.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditSourceDB.Properties.Mask.MaskType")));
            this.textEditSourceDB.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditSourceDB.Properties.Mask.PlaceHolder")));
            this.textEditSourceDB.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditSourceDB.Properties.Mask.SaveLiteral")));
            this.textEditSourceDB.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditSourceDB.Properties.Mask.ShowPlaceHolders")));
            this.textEditSourceDB.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditSourceDB.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditSourceDB.Properties.NullValuePrompt = resources.GetString("textEditSourceDB.Properties.NullValuePrompt");
            this.textEditSourceDB.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditSourceDB.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditSourceDB.Properties.ReadOnly = true;
            // 
            // labelControl5
            // 
            this.labelControl5.AccessibleDescription = null;
            this.labelControl5.AccessibleName = null;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Name = "labelControl5";
            // 
            // DatabaseUpdateForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.textEditSourceDB);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.memoLog);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.radioMode);
            this.Controls.Add(this.listBoxDatabases);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.memoLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDatabases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSourceDB.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
