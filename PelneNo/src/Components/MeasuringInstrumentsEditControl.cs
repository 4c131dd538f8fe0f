using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NHibernate;
using PelneNo.Dao;

namespace PelneNo.Components
{
    /// <summary>
    /// The measuring instruments tab of the settings: a list, its navigator and the detail of the
    /// selected instrument, as SuppliersEditControl does for suppliers.
    /// </summary>
    public class MeasuringInstrumentsEditControl : XtraUserControl
    {
        private bool changed = false;
        private bool globalMode = false;

        private System.ComponentModel.IContainer components = null;
        private DataNavigator instrumentsNavigator;
        private MeasuringInstrumentControl instrument;
        private ListBoxControl list;
        private BindingSource bindingInstruments;
        private SimpleButton btnSaveDefaults;

        public MeasuringInstrumentsEditControl()
        {
            InitializeComponent();
        }

        [Category("Data")]
        public object DataSource
        {
            get { return bindingInstruments.DataSource; }
            set { bindingInstruments.DataSource = value; }
        }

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

        private void bindingInstruments_CurrentChanged(object sender, EventArgs e)
        {
            if (bindingInstruments.Current != null)
                instrument.LoadObject((MeasuringInstrument)bindingInstruments.Current);
        }

        private void instrumentsNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            int position = bindingInstruments.Position;

            switch (e.Button.ButtonType)
            {
                case NavigatorButtonType.Append:
                    MeasuringInstrument instrumentInsert = new MeasuringInstrument();
                    instrumentInsert.Type = RevizeResources.GetString("TextMeasurementDevice");
                    instrumentInsert.IsPrivate = false;
                    bindingInstruments.Position = bindingInstruments.Add(instrumentInsert);
                    // Mono raises no CurrentChanged when the first row is added to an empty list.
                    instrument.LoadObject(instrumentInsert);
                    e.Handled = true;
                    break;

                case NavigatorButtonType.EndEdit:
                    if (!instrument.OnOkClick())
                    {
                        return;
                    }
                    MeasuringInstrument assigned = (MeasuringInstrument)bindingInstruments[position];
                    MeasuringInstrument save;
                    // An instrument already used by measurements keeps its stored row as a private
                    // one; the edited values go into a new public instrument.
                    if (assigned.uid > 0 && MeasuringInstrumentDao.AssignedCount(assigned) > 0)
                    {
                        assigned.IsPrivate = true;
                        MeasuringInstrumentDao.Update(assigned);
                        save = new MeasuringInstrument();
                        save.IsPrivate = false;
                        instrument.SaveObjectTo(save);
                    }
                    else
                        save = (MeasuringInstrument)instrument.GetDataObject();
                    MeasuringInstrumentDao.SaverOrUpdateAndFlush(save);
                    bindingInstruments[position] = save;
                    changed = true;
                    e.Handled = true;
                    break;

                case NavigatorButtonType.CancelEdit:
                    instrument.LoadObject((MeasuringInstrument)bindingInstruments.Current);
                    e.Handled = true;
                    break;

                case NavigatorButtonType.Remove:
                    if (MeasuringInstrumentDao.AssignedCount((MeasuringInstrument)bindingInstruments.Current) == 0)
                    {
                        MeasuringInstrumentDao.DeleteAndFlush((MeasuringInstrument)bindingInstruments.Current);
                        bindingInstruments.RemoveCurrent();
                    }
                    else
                        XtraMessageBox.Show(RevizeResources.GetString("MessageCannotDeleteRecord"));
                    changed = true;
                    e.Handled = true;
                    break;
            }
        }

        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            if (globalMode)
                return;
            ISession session = NHibernateHelper.OpenConfigSession();
            session.CreateQuery("delete MeasuringInstrument s").ExecuteUpdate();
            foreach (MeasuringInstrument mi in bindingInstruments)
            {
                session.Save(MeasuringInstrumentDao.Clone(mi));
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
            this.instrumentsNavigator = new DataNavigator();
            this.bindingInstruments = new BindingSource(this.components);
            this.list = new ListBoxControl();
            this.btnSaveDefaults = new SimpleButton();
            this.instrument = new MeasuringInstrumentControl();
            this.SuspendLayout();
            this.bindingInstruments.CurrentChanged += new EventHandler(this.bindingInstruments_CurrentChanged);
            this.instrumentsNavigator.Buttons.NextPage.Visible = false;
            this.instrumentsNavigator.Buttons.PrevPage.Visible = false;
            this.instrumentsNavigator.DataSource = this.bindingInstruments;
            this.instrumentsNavigator.Dock = DockStyle.Bottom;
            this.instrumentsNavigator.Height = 24;
            this.instrumentsNavigator.Name = "instrumentsNavigator";
            this.instrumentsNavigator.ButtonClick += new NavigatorButtonClickEventHandler(this.instrumentsNavigator_ButtonClick);
            this.list.DataSource = this.bindingInstruments;
            this.list.DisplayMember = "Text";
            this.list.ValueMember = "uid";
            this.list.Dock = DockStyle.Left;
            this.list.Width = 200;
            this.list.Name = "list";
            this.btnSaveDefaults.Text = "Uložit jako výchozí";
            this.btnSaveDefaults.Dock = DockStyle.Bottom;
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Click += new EventHandler(this.btnSaveDefaults_Click);
            this.instrument.Dock = DockStyle.Fill;
            this.instrument.Name = "instrument";
            this.Controls.Add(this.instrument);
            this.Controls.Add(this.list);
            this.Controls.Add(this.instrumentsNavigator);
            this.Controls.Add(this.btnSaveDefaults);
            this.MinimumSize = new System.Drawing.Size(442, 370);
            this.Name = "MeasuringInstrumentsEditControl";
            this.ResumeLayout(false);
        }
    }
}
