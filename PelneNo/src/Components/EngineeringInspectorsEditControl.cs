/*
 * A WinForms editor for a list of EngineeringInspector objects, bound through a BindingSource to a
 * list box, a DataNavigator and a detail editor. Moving the current row loads that item into the
 * detail editor. The navigator's append, end-edit, cancel and remove buttons are handled here
 * against the database rather than left to the navigator. When not in global mode, a button
 * replaces every inspector in the config session with clones of the listed ones.
 */
namespace PelneNo.Components
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using PelneNo.Dao;

    public class EngineeringInspectorsEditControl : XtraUserControl
    {
        /// <summary>
        /// Set after an end-edit save or a remove attempt and never cleared in this class; read
        /// through Changed.
        /// </summary>
        private bool changed = false;
        private bool globalMode;
        private IContainer components;
        private DevExpress.XtraEditors.DataNavigator inspectorsNavigator;
        private ListBoxControl list;
        private BindingSource bindingInspectors;
        private EngineeringInspectorControl inspector;
        private SimpleButton btnSaveDefaults;

        public EngineeringInspectorsEditControl()
        {
            this.InitializeComponent();
        }

        [Category("Data")]
        public object DataSource
        {
            get
            {
                return this.bindingInspectors.DataSource;
            }
            set
            {
                this.bindingInspectors.DataSource = value;
            }
        }

        public bool GlobalMode
        {
            get
            {
                return this.globalMode;
            }
            set
            {
                this.globalMode = value;
                // The save-defaults button is hidden in global mode, and its handler also returns
                // early there.
                this.btnSaveDefaults.Visible = !this.globalMode;
            }
        }

        public bool  Changed
        {
            get { return this.changed; }
        }

        private void bindingInspectors_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the list is empty, so nothing is loaded.
            if (this.bindingInspectors.Current != null)
                this.inspector.LoadObject((EngineeringInspector)this.bindingInspectors.Current);
        }

        private void inspectorsNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Captured before any branch runs; EndEdit uses it to find and replace the edited row.
            int currentPosition = this.bindingInspectors.Position;
            switch (e.Button.ButtonType)
            {
                case DevExpress.XtraEditors.NavigatorButtonType.Append:
                    {
                        EngineeringInspector inspector = new EngineeringInspector();
                        inspector.FirstName = RevizeResources.GetString("TextFirstName");
                        inspector.SecondName = RevizeResources.GetString("TextSecondName");
                        inspector.IsPrivate = false;
                        // Add returns the new item's index, and setting Position there makes it
                        // the current row.
                        currentPosition = this.bindingInspectors.Add(inspector);
                        this.bindingInspectors.Position = currentPosition;
                        // Mono raises no CurrentChanged when the first row is added to an empty list.
                        this.inspector.LoadObject(inspector);
                        e.Handled = true;
                        break;
                    }
                case DevExpress.XtraEditors.NavigatorButtonType.EndEdit:
                    {
                        // If the detail editor rejects its input, nothing is saved and e.Handled
                        // stays unset.
                        if (!this.inspector.OnOkClick())
                            return;

                        EngineeringInspector inspector = (EngineeringInspector)this.bindingInspectors[currentPosition];
                        // A saved record (uid above zero) that is still assigned is kept, marked
                        // private, while the edits go into a new non-private record. That record
                        // replaces it in the list, leaving the existing assignments on the old,
                        // unchanged data.
                        if (inspector.uid > 0 && EngineeringInspectorDao.AssignedCount(inspector) > 0)
                        {
                            inspector.IsPrivate = true;
                            BrabeTroDao<EngineeringInspector>.Update(inspector);
                            inspector = new EngineeringInspector();
                            inspector.IsPrivate = false;
                            this.inspector.SaveObjectTo(inspector);
                        }
                        else
                        {
                            // An unsaved or unassigned record is replaced by the object the detail
                            // editor returns.
                            inspector = (EngineeringInspector)this.inspector.GetDataObject();
                        }
                        BrabeTroDao<EngineeringInspector>.SaverOrUpdateAndFlush(inspector);
                        // The list slot now holds the saved object, which may be the newly created
                        // one.
                        this.bindingInspectors[currentPosition] = inspector;
                        changed = true;
                        e.Handled = true;
                        break;
                    }
                case DevExpress.XtraEditors.NavigatorButtonType.CancelEdit:
                    this.inspector.LoadObject((EngineeringInspector)this.bindingInspectors.Current);
                    e.Handled = true;
                    break;

                case DevExpress.XtraEditors.NavigatorButtonType.Remove:
                    // Deletion happens only when nothing is assigned to the inspector; otherwise a
                    // message is shown and the row stays.
                    if (EngineeringInspectorDao.AssignedCount((EngineeringInspector)this.bindingInspectors.Current) == 0)
                    {
                        BrabeTroDao<EngineeringInspector>.DeleteAndFlush((EngineeringInspector)this.bindingInspectors.Current);
                        this.bindingInspectors.RemoveCurrent();
                    }
                    else
                    {
                        XtraMessageBox.Show(RevizeResources.GetString("MessageCouldntDeleteRecord"));
                    }
                    // Set in both branches, including when deletion was refused.
                    changed = true;
                    e.Handled = true;
                    break;
            }
        }

        private void btnSaveDefaults_Click(object sender, System.EventArgs e)
        {
            if (this.globalMode) return;

            NHibernate.ISession session = NHibernateHelper.OpenConfigSession();
            // Every EngineeringInspector row in the config session is removed before the listed
            // ones are written back.
            session.CreateQuery("delete EngineeringInspector s").ExecuteUpdate();
            foreach (EngineeringInspector inspector in this.bindingInspectors)
            {
                // Clones are saved so the bound objects are not attached to the config session.
                EngineeringInspector copy = EngineeringInspectorDao.Clone(inspector);
                session.Save(copy);
            }
            session.Flush();
            NHibernateHelper.CloseSession(session);
            XtraMessageBox.Show(RevizeResources.GetString("MessageGlobalSettingUpdated"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EngineeringInspectorsEditControl));
            this.inspectorsNavigator = new DevExpress.XtraEditors.DataNavigator();
            this.bindingInspectors = new System.Windows.Forms.BindingSource(this.components);
            this.list = new DevExpress.XtraEditors.ListBoxControl();
            this.btnSaveDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.inspector = new PelneNo.Components.EngineeringInspectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingInspectors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // inspectorsNavigator
            // 
            this.inspectorsNavigator.Buttons.NextPage.Enabled = false;
            this.inspectorsNavigator.Buttons.NextPage.Visible = false;
            this.inspectorsNavigator.Buttons.PrevPage.Visible = false;
            this.inspectorsNavigator.DataSource = this.bindingInspectors;
            resources.ApplyResources(this.inspectorsNavigator, "inspectorsNavigator");
            this.inspectorsNavigator.Name = "inspectorsNavigator";
            this.inspectorsNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.inspectorsNavigator_ButtonClick);
            // 
            // bindingInspectors
            // 
            this.bindingInspectors.CurrentChanged += new System.EventHandler(this.bindingInspectors_CurrentChanged);
            // 
            // list
            // 
            this.list.DataSource = this.bindingInspectors;
            this.list.DisplayMember = "Text";
            resources.ApplyResources(this.list, "list");
            this.list.Name = "list";
            this.list.ValueMember = "uid";
            // 
            // btnSaveDefaults
            // 
            resources.ApplyResources(this.btnSaveDefaults, "btnSaveDefaults");
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // inspector
            // 
            resources.ApplyResources(this.inspector, "inspector");
            this.inspector.GlobalMode = false;
            this.inspector.MinimumSize = new System.Drawing.Size(300, 0);
            this.inspector.Name = "inspector";
            // 
            // EngineeringInspectorsEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.inspector);
            this.Controls.Add(this.inspectorsNavigator);
            this.Controls.Add(this.list);
            this.MinimumSize = new System.Drawing.Size(441, 0);
            this.Name = "EngineeringInspectorsEditControl";
            ((System.ComponentModel.ISupportInitialize)(this.bindingInspectors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
