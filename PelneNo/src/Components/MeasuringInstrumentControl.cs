using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using PelneNo.Dao;
using PelneNo.BussinessObjects;
using PelneNo.Interfaces;

namespace PelneNo.Components
{
    /// <summary>
    /// <see cref="MeasInstrumentEdit"/> for editing MeasuringInstrument.
    /// </summary>
    public partial class MeasuringInstrumentControl : XtraUserControl, IPopupEditControl
    {

        /// <summary>
        /// An instance of <see cref="MeasuringInstrument"/> for editing.
        /// </summary>
        private MeasuringInstrument measInstrumentObject;

        /// <summary>
        /// Object for measInstrumentObject editing
        /// </summary>
        private MeasInstrumentEdit measInstrumentEdit;

        /// <summary>
        /// Refers EditValues on Controls.
        /// </summary>
        private object editValue;
        
        /// <summary>
        /// Indicates, if object was not selected before and can be entered general values.
        /// </summary>
        private bool globalMode;

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuringInstrumentControl"/> class.
        /// </summary>
        public MeasuringInstrumentControl()
        {
            InitializeComponent();

            InitBindings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuringInstrumentControl"/> class.
        /// </summary>
        /// <param name="globalMode">if set to <c>true</c> [global mode].</param>
        public MeasuringInstrumentControl(bool globalMode)
            : this()
        {
            this.globalMode = globalMode;
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether this part [global mode].
        /// <para>In global mode only text written in controls is edited by receiving 
        /// and passing IPartControl.GetDataObject() or IPartControl.SetDataObject(object dataObject)
        /// and errorProvider isn't rised.</para>
        /// </summary>
        /// <value><c>true</c> if [global mode]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.Category("Behavior")]
        public bool GlobalMode
        {
            get { return globalMode; }
            set { globalMode = value; }
        }


        /// <summary>
        /// Inits the bindings.
        /// </summary>
        private void InitBindings()
        {
            boxType.DataBindings.Add("EditValue", bindingSource1, "Type", true);
            boxSerNum.DataBindings.Add("EditValue", bindingSource1, "SerialNumber", true);
            boxCalNum.DataBindings.Add("EditValue", bindingSource1, "CalibrationNumber", true);
            boxCalExp.DataBindings.Add("EditValue", bindingSource1, "CalibrationExpiration", true);

            // BindingContext is used here, so the handler is attached only to bindings it returns
            // at construction time.
            foreach (Binding b in this.BindingContext[bindingSource1].Bindings)
            {
                b.BindingComplete += new BindingCompleteEventHandler(binding_BindingComplete);
            }
        }

        #region IPartControl Members

        /// <summary>
        /// Handles the BindingComplete event of the binding control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.BindingCompleteEventArgs"/> instance containing the event data.</param>
        private void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            ErrorInfo info = new ErrorInfo();

            // editValue is only refreshed for DevExpress editors; for any other control the value
            // from the previous event is validated again.
            if (e.Binding.Control is BaseEdit)
            {
                editValue = (e.Binding.Control as BaseEdit).EditValue;
            }

            // Database nulls are turned into null so the validator treats them like empty input.
            if (editValue == DBNull.Value)
                editValue = null;

            // Throws if this event fires before LoadObject has created measInstrumentEdit.
            measInstrumentEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, info);

            dxErrorProvider1.SetError(e.Binding.Control, info.ErrorText, info.ErrorType);
            dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Loads <see cref="MeasInstrumentEdit"/> object for editing.
        /// </summary>
        /// <param name="mi">An instance of <see cref="MeasuringInstrument"/>.</param>
        public void LoadObject(MeasuringInstrument mi)
        {
            measInstrumentObject = mi;
            measInstrumentEdit = new MeasInstrumentEdit(measInstrumentObject);
            bindingSource1.DataSource = measInstrumentEdit;
            dxErrorProvider1.ContainerControl = this;
        }

        /// <summary>
        /// Saves current values in active form.
        /// </summary>
        public void SaveObject()
        {
            measInstrumentEdit.Save(measInstrumentObject);
        }

        /// <summary>
        /// Saves current values in active form to specified targetObject.
        /// </summary>
        /// <param name="targetObject">Target object to save</param>
        public void SaveObjectTo(MeasuringInstrument targetObject)
        {
            measInstrumentEdit.Save(targetObject);
        }
        
        /// <summary>
        /// Gets the measInstrumentObject which can be accesed by passig values in control.
        /// </summary>
        /// <returns>A <see cref="MeasuringInstrument"/>with private values set from appropriate controls.</returns>
        public object GetDataObject()
        {
            // In global mode each call returns a new private instrument built only from the typed
            // values, so the loaded object is left unchanged.
            if (globalMode)
            {
                measInstrumentObject = new MeasuringInstrument();
                measInstrumentObject.IsPrivate = true;
            }
            SaveObject();
            return measInstrumentObject;
        }

        /// <summary>
        /// Sets the MeasuringInstrument object.
        /// </summary>
        /// <param name="dataObject">The constructor's parameter dataObject.</param>
        public void SetDataObject(object dataObject)
        {
            LoadObject((MeasuringInstrument)dataObject);
        }

        /// <summary>
        /// Change tracking is not supported by this control.
        /// </summary>
        public bool ObjectChanged
        {
            get { throw new NotSupportedException(); }
        }
        #endregion

        #region IPopupEditControl Members

        /// <summary>
        /// Action to be executed when OK button is clicked.
        /// </summary>
        /// <returns></returns>
        public bool OnOkClick()
        {
            // Pending edits are committed first so validation errors reflect the latest input.
            bindingSource1.EndEdit();
            if (!dxErrorProvider1.HasErrors)
            {
                // Only the modified date is stamped here; values are written to the object by a
                // separate SaveObject call.
                measInstrumentObject.ModifiedDate = DateTime.Now;
                return true;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"), "BrabeTro");
                return false;
            }
        }

        /// <summary>
        /// Action to be executed when Storno button is clicked.
        /// </summary>
        /// <returns></returns>
        public bool OnStornoClick()
        {
            return true;
        }

        #endregion
    }
}
