/*
 * Edits one or more Place objects at once through a single PlaceEdit bound to the name, sorting
 * key, note and user-value editors. LoadObjects or NewObject stores the dictionary, and ReloadData
 * merges every place into a fresh PlaceEdit. The OK path commits the bindings, checks that the
 * name is unique, copies the edits back into each place with SaveObjects, and raises PlaceSave or
 * PlaceUpdate. Edits enable OK and Storno unless tableMode is set; SetDataObject sets it when the
 * control is driven through IPopupEditControl. Binding validation and the uniqueness check both
 * record errors in dxErrorProvider1, whose HasErrors decides whether a save goes ahead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.BussinessObjects;
using PelneNo.Events;
using PelneNo.Dao;
using NHibernate;
using System.Linq;
using PelneNo.Interfaces;
namespace PelneNo.Components
{
	public partial class PlaceControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl
	{
		#region members
		/// <summary>
		/// Stays true until ReloadData completes, so edit_Leave ignores focus changes caused by
		/// loading. It also stays true when ReloadData returns early.
		/// </summary>
		private bool isLoading = true;
		private Dictionary<int, Place> places;
		private PlaceEdit placeEdit;
	    private bool isNew;
		/// <summary>
		/// Shared by edit_Enter and binding_BindingComplete; the latter overwrites it with the
		/// bound control's current value.
		/// </summary>
		private object editValue;
		/// <summary>
		/// Set by SetDataObject and cleared by GetDataObject; while it is true, edits never enable
		/// the buttons.
		/// </summary>
		private bool tableMode;
		private ChildForm owner;	    
		#endregion
		
		#region Constructor
		public PlaceControl()
		{
			InitializeComponent();
			//init
			InitBindings();
		}
		public PlaceControl(ChildForm owner) : this()
		{
			this.owner = owner;			
		}
		#endregion
		
		#region properties
		
		public ChildForm Owner {
			// Prefers the hosting form when that form is a ChildForm, otherwise the form passed to
			// the constructor, which is null if the parameterless constructor was used.
			get { return (this.ParentForm is ChildForm)?this.ParentForm as ChildForm : owner; }
		}		
		
		#endregion
		private void InitBindings()
		{
			this.textEditName.DataBindings.Add("EditValue",this.bindingSource1,"Name",true);
			this.textEditSortingKey.DataBindings.Add("EditValue",this.bindingSource1,"SortingKey",true);
			this.memoNote.DataBindings.Add("EditValue",this.bindingSource1,"Note",true);
			// Covers the three bindings just added. NullValue = null makes an empty editor write
			// null, and BindingComplete revalidates the member after each transfer.
			foreach(Binding b in this.BindingContext[this.bindingSource1].Bindings)
			{
				b.NullValue = null;
				b.BindingComplete += binding_BindingComplete;
			}
			userValuesControl1.DataSource = this.bindingSource1;
			userValuesControl1.DataMember= "UserValues";
		}
		#region events
		public event PlaceUpdateEventHandler PlaceUpdate;
		public event PlaceSaveEventHandler PlaceSave;
		public event PlaceCancelEditEventHandler PlaceCancelEdit;
		
		protected virtual void OnChanged(PlaceControlEventArgs e)
		{
			// A new object raises PlaceSave once and then counts as existing, so later saves raise
			// PlaceUpdate.
			if (isNew)
			{
				PlaceSave(this, e);
				isNew = false;
			}
			else
			{
				PlaceUpdate(this, e);
			}
		}
		#endregion
		#region load and update
		public void NewObject(Place place)
		{
			LoadObjects(new Dictionary<int, Place>{{0, place}});
			// Set after LoadObjects because LoadObjects resets isNew to false; the buttons are
			// enabled afterwards because ReloadData disables them.
			isNew = true;
			btnOk.Enabled = btnStorno.Enabled = true;
		}
		
		public void LoadObjects(Dictionary<int, Place> places)
		{
			isNew = false;
			this.places = places;
			ReloadData();
	    	
		}
		
		private void ReloadData()
		{
			isLoading = true;
			// The first entry seeds PlaceEdit and every later entry is merged into it; for three
			// places that is one constructor call and two Merge calls. For an empty dictionary,
			// Current is the default pair with a null Value, so the method returns early.
			Dictionary<int, Place>.Enumerator my_enumarator = places.GetEnumerator();
			my_enumarator.MoveNext();
			if (my_enumarator.Current.Value == null)
			{
				return;
			}
			placeEdit = new PlaceEdit(my_enumarator.Current.Value);
			while (my_enumarator.MoveNext())
			{
				placeEdit.Merge(my_enumarator.Current.Value);
			}
			// The name is locked while several places are merged.
			this.textEditName.Enabled = !placeEdit.IsMultiple;
			this.labelMain.Text = " " + placeEdit.Text;
			this.labelMain.Appearance.Image = placeEdit.Icon;
			bindingSource1.DataSource = placeEdit;
			this.dxErrorProvider1.ContainerControl = this;
			isLoading = false;
			this.btnOk.Enabled = btnStorno.Enabled = false;
		}
		
		public void SaveObjects()
		{
			// The same PlaceEdit values are written into every place in the dictionary.
			foreach (Place place in places.Values)
			{
				placeEdit.Save(place);
			}
			this.labelMain.Text = " " + placeEdit.Text;
			this.btnOk.Enabled = btnStorno.Enabled = false;
		}
		#endregion
		#region validation
		private bool EditValueChanged(object sender)
		{
			BaseEdit b = sender as BaseEdit;
			return b.EditValue != b.OldEditValue;
		}
		
		private void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
		{
			DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
			if (e.Binding.Control is DevExpress.XtraEditors.BaseEdit)
			{
				// For a control that is not a BaseEdit, editValue keeps whatever value it last
				// held. DBNull is normalised to null before it reaches GetPropertyError.
				editValue = (e.Binding.Control as DevExpress.XtraEditors.BaseEdit).EditValue;
			}
			if (editValue == DBNull.Value)
			{
				editValue = null;
			}
			placeEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember,editValue,errorInfo);
			this.dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
			this.dxErrorProvider1.SetIconAlignment(e.Binding.Control,ErrorIconAlignment.MiddleRight);
		}
		#endregion
			
		#region event handling
		/// <summary>
		/// save value to compare if it was changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void edit_Enter(object sender, System.EventArgs e)
		{
			BaseEdit b = sender as BaseEdit;
			editValue = b.EditValue;
		}
		
		private void edit_Leave(object sender, System.EventArgs e)
		{
			if (isLoading
			    || !EditValueChanged(sender)
			    || tableMode)
			{
				return;
			}
			this.btnOk.Enabled = btnStorno.Enabled = true;
		}
		private void checkUniqueID()
		{
			// Uniqueness is checked only for a single new place or a renamed one. The owner and
			// parent are reattached with LockMode.None so the lookup can use them in the new
			// session. A different place with the same parent and name puts a critical error on
			// the name field, which makes btnOk_Click refuse to save.
			if (placeEdit.IsMultiple) // is not problem in multiple edit
			{
				return;
			}
			Place place = places.Values.ToList()[0];
			if (isNew || !placeEdit.Name.Equals(place.Name))
			{
				NHibernateHelper.OpenSession();

				if (place.Owner != null)
				{
					NHibernateHelper.Session.Lock(place.Owner, LockMode.None);
				}
				if (place.Parent != null)
				{
					NHibernateHelper.Session.Lock(place.Parent, LockMode.None);
				}
				Place p = PlaceDao.GetByParentAndName(place.Owner, place.Parent, placeEdit.Name);
				if ((p != null) && (p != place))
				{
					this.dxErrorProvider1.SetError(
						this.textEditName,
						RevizeResources.GetString("ErrorNameNotUnique"),
						DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
					this.dxErrorProvider1.SetIconAlignment(this.textEditName,ErrorIconAlignment.MiddleRight);
				}
				NHibernateHelper.CloseSession();
			}
		}
		#endregion
		private void showPopupAttachements()
		{
			PopupEditForm pupup = new PopupEditForm(RevizeResources.GetString("AttachmetsTitle"));
			AttachmentsControl attcont = new AttachmentsControl(Owner.Directory);
			attcont.IsMultiple = placeEdit.IsMultiple;
			pupup.AddControl(attcont);
			pupup.Data = placeEdit.Attachments;
			placeEdit.ownerDirectory = Owner.Directory;
		    pupup.MaximumSize = SystemInformation.WorkingArea.Size;
		    Size sizeControl = attcont.Size;
		    // Fits the attachments editor to the popup height minus 60 pixels.
		    sizeControl.Height = pupup.ClientSize.Height - 60;
		    attcont.Size = sizeControl;
		    
			pupup.AutoSize = true;
			if (pupup.ShowDialog() == DialogResult.OK)
			{
				// Attachments are replaced only when the popup is confirmed with OK.
				placeEdit.Attachments = (ArrayList) pupup.Data;
				if (tableMode) return;
				this.btnOk.Enabled = btnStorno.Enabled = true;
			}
		}
		#region button handling
		void btnOk_Click(object sender, EventArgs e)
		{
			// EndEdit pushes pending editor values into placeEdit and fires BindingComplete
			// validation before HasErrors is read.
			bindingSource1.EndEdit();
			checkUniqueID();
			if (!this.dxErrorProvider1.HasErrors)
			{
				this.SaveObjects();
				// isNew is passed while it is still true, so listeners can tell a creation from an
				// update.
				this.OnChanged(new PlaceControlEventArgs(this.places,this.isNew));
				this.isNew = false;
			}
			else
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
			}
		}
		void btnStorno_Click(object sender, EventArgs e)
		{
			// Rebuilds placeEdit from the unchanged places, which discards the edits and disables
			// the buttons.
			ReloadData();
			this.PlaceCancelEdit(this, new PlaceControlEventArgs(this.places,this.isNew));
		}		
		#endregion
		#region user value control
		void userValuesControl1_DataChanged(object sender, EventArgs e)
		{
			if (!this.tableMode)
			{
				this.btnOk.Enabled = btnStorno.Enabled = true;
			}
		}
		#endregion
		#region dropdown handling
		private void dropDownAttachements_Click(object sender, EventArgs e)
		{
			showPopupAttachements();
		}		
		#endregion
		
		#region IPopupEditControl
		public object GetDataObject()
		{
			// Leaves table mode, writes the edits into the places and returns the same dictionary.
			this.tableMode = false;
			this.SaveObjects();
			return this.places;
		}
		
		public void SetDataObject(object dataObject)
		{
			this.btnOk.Visible = this.btnStorno.Visible = false;
			this.tableMode = true;
			this.LoadObjects((Dictionary<int, Place>)dataObject);
		}
		
		public bool ObjectChanged
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		
		public bool OnOkClick()
		{
			
			// Commits the bindings and reports whether validation passed; unlike btnOk_Click, it
			// neither checks name uniqueness nor saves.
			bindingSource1.EndEdit();
			if (!dxErrorProvider1.HasErrors)
			{
				return true;
			}
			DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
			return false;
		}
		public bool OnStornoClick()
		{
			return true;
		}
		
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// F2 saves only while OK is enabled, so it does nothing when nothing changed or in
			// table mode, where the buttons stay disabled. Only the key-down message (WM_KEYDOWN,
			// 0x0100) counts.
			if (m.Msg == 0x0100 && m.WParam.ToInt32() == (int)Keys.F2 && btnOk.Enabled)
			{
				btnOk_Click(this,EventArgs.Empty);
				return true;
			}
			return base.ProcessKeyPreview(ref m);
		}
		#endregion
	}
}
