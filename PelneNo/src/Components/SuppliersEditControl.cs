/*
 * Edits a list of Supplier records held in one BindingSource that both the list box and the
 * navigator are bound to. Each time the current row changes, the SupplierControl editor is
 * reloaded with that record. Navigator button clicks are handled here: saves and deletions go
 * through SupplierDao and set the Changed flag. Outside global mode, an extra button overwrites
 * the Supplier table of the config session with copies of the bound list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NHibernate;
using PelneNo.Dao;


namespace PelneNo.Components
{
    public class SuppliersEditControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set by any EndEdit or Remove click, even one whose delete is refused, and never cleared
        /// here; read through Changed.
        /// </summary>
        private bool changed = false;
        private bool globalMode = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DataNavigator suppliersNavigator;
        private SupplierControl supplier;
        private DevExpress.XtraEditors.ListBoxControl list;
        private System.Windows.Forms.BindingSource bindingSuppliers;
        private DevExpress.XtraEditors.SimpleButton btnSaveDefaults;

        public SuppliersEditControl()
        {
            InitializeComponent();
        }

        [Category("Data")]
        public object DataSource
        {
            get { return bindingSuppliers.DataSource; }
            set { bindingSuppliers.DataSource = value; }
        }

        /// <summary>
        /// Only toggles the save-defaults button; the embedded SupplierControl keeps the GlobalMode
        /// false set in InitializeComponent.
        /// </summary>
        public bool GlobalMode
        {
            get { return globalMode; }
            set
            {
                globalMode = value;
                btnSaveDefaults.Visible = !globalMode;
            }
        }

        public bool Changed 
        { 
            get { return changed; }
        }

        private void bindingSuppliers_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the list is empty, for example after the last row is removed.
            if (bindingSuppliers.Current != null)
                supplier.LoadObject((Supplier)bindingSuppliers.Current);
        }

        private void suppliersNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // Captured before the switch so EndEdit writes back into the row that was being
            // edited.
            int position = bindingSuppliers.Position;

            switch (e.Button.ButtonType)
            {
                case DevExpress.XtraEditors.NavigatorButtonType.Append:
                    // The new supplier is only added to the list here; it reaches the database on
                    // EndEdit.
                    Supplier supplierInsert = new Supplier();
                    supplierInsert.Firm = RevizeResources.GetString(@"SuppliersNewFirm");
                    supplierInsert.IsPrivate = false;
                    position = bindingSuppliers.Add(supplierInsert);
                    bindingSuppliers.Position = position;
                    // Mono raises no CurrentChanged when the first row is added to an empty list.
                    supplier.LoadObject(supplierInsert);
                    e.Handled = true;
                    break;

                case DevExpress.XtraEditors.NavigatorButtonType.EndEdit:
                    // When the editor rejects its input, nothing is saved and e.Handled stays
                    // unset.
                    if (!supplier.OnOkClick())
                    {
                        return;
                    }
                    Supplier assignSupplier = (Supplier)bindingSuppliers[position];
                    Supplier save; 
                    // A stored supplier (uid above 0) with assignments is not overwritten: it is
                    // marked private and kept, and the edited values go into a fresh public
                    // Supplier that replaces it in the list. For example, uid 5 with two
                    // assignments stays as a private row, while the edits are saved as a new
                    // record.
                    if (assignSupplier.uid > 0 && SupplierDao.AssignedCount(assignSupplier) > 0)
                    {
                        assignSupplier.IsPrivate = true;
                        SupplierDao.Update(assignSupplier);
                        save = new Supplier();
                        save.IsPrivate = false;
                        supplier.SaveObjectTo(save);
                    }
                    else
                        save = (Supplier)supplier.GetDataObject();
                    SupplierDao.SaverOrUpdateAndFlush(save);
                    bindingSuppliers[position] = save;
                    changed = true;
                    e.Handled = true;
                    break;

                case DevExpress.XtraEditors.NavigatorButtonType.CancelEdit:
                    supplier.LoadObject((Supplier)bindingSuppliers.Current);
                    e.Handled = true;
                    break;

                case DevExpress.XtraEditors.NavigatorButtonType.Remove:
                    // Deletion is allowed only when no assignments reference the current supplier.
                    if (SupplierDao.AssignedCount((Supplier)bindingSuppliers.Current) == 0)
                    {
                        SupplierDao.DeleteAndFlush((Supplier)bindingSuppliers.Current);
                        bindingSuppliers.RemoveCurrent();
                    }
                    else
                        DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString(@"MessageCannotDeleteRecord"));
                    changed = true;
                    e.Handled = true;
                    break;
            }
        }

        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            if (globalMode)
                return;
            // The delete runs before the saves so the stored table ends up holding exactly the
            // clones of the bound list.
            ISession session = NHibernateHelper.OpenConfigSession();
            session.CreateQuery("delete Supplier s").ExecuteUpdate();
            foreach(Supplier sup in bindingSuppliers)
            {
                Supplier newSup = SupplierDao.Clone(sup);
                session.Save(newSup);
            }
            session.Flush();
            NHibernateHelper.CloseSession(session);
            DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString(@"MessageGlobalSettingUpdated"));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuppliersEditControl));
            this.suppliersNavigator = new DevExpress.XtraEditors.DataNavigator();
            this.bindingSuppliers = new System.Windows.Forms.BindingSource(this.components);
            this.list = new DevExpress.XtraEditors.ListBoxControl();
            this.btnSaveDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.supplier = new SupplierControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // suppliersNavigator
            // 
            this.suppliersNavigator.Buttons.NextPage.Enabled = false;
            this.suppliersNavigator.Buttons.NextPage.Visible = false;
            this.suppliersNavigator.Buttons.PrevPage.Visible = false;
            this.suppliersNavigator.DataSource = this.bindingSuppliers;
            resources.ApplyResources(this.suppliersNavigator, "suppliersNavigator");
            this.suppliersNavigator.Name = "suppliersNavigator";
            this.suppliersNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.suppliersNavigator_ButtonClick);
            // 
            // bindingSuppliers
            // 
            this.bindingSuppliers.CurrentChanged += new System.EventHandler(this.bindingSuppliers_CurrentChanged);
            // 
            // list
            // 
            this.list.DataSource = this.bindingSuppliers;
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
            // supplier
            // 
            resources.ApplyResources(this.supplier, "supplier");
            this.supplier.GlobalMode = false;
            this.supplier.MinimumSize = new System.Drawing.Size(300, 0);
            this.supplier.Name = "supplier";
            // 
            // SuppliersEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.supplier);
            this.Controls.Add(this.suppliersNavigator);
            this.Controls.Add(this.list);
            this.MinimumSize = new System.Drawing.Size(442, 370);
            this.Name = "SuppliersEditControl";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
