/*
 * Shows every customer in an editable banded grid and keeps a selection dictionary and a shared
 * CustomerEdit in step with what the user focuses or selects. ReloadData fills the bound customer
 * list from the database, and the unbound-column handler maps address, contact and the nine user
 * name/value pairs onto each customer. An edit starts when a cell changes or when NewCust adds a
 * row, and it ends in gridCustomerView_ValidateRow. That method asks whether to save, validates
 * every field and raises CustomerSave or CustomerUpdate. Each database access opens and closes a
 * session while holding NHibernateHelper.LockObject, and the flags isNew, isEdit and isError link
 * these handlers together.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using log4net;
using PelneNo.Dao;
using PelneNo.BussinessObjects;
using PelneNo.Events;

namespace PelneNo.Components
{
	public partial class TableViewCustomerControl : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// The list behind bindingSourceCustomer. Row handles from getRowHandle and data-source
		/// indexes are used as indexes into it, so it must keep the order the grid was bound with.
		/// </summary>
		private IList customers = new List<Customer>();
		/// <summary>
		/// True from NewCust until the row is saved or discarded. While it is set, focus and
		/// selection handlers do nothing, and the new-customer and context menu actions are
		/// blocked.
		/// </summary>
		private bool isNew = false;
		/// <summary>
		/// Customers the user is working on. SelectionChanged keys it by row handle,
		/// FocusedRowChanged by data-source row index, and NewCust by 0. EditSelected reads each
		/// key back as an index into customers.
		/// </summary>
		private Dictionary<int, Customer> customerSelect = new Dictionary<int, Customer>();
		
		/// <summary>
		/// Last customer loaded for focus or created by NewCust. GetFocusedObject, DeSelect,
		/// handleChange and printing use it.
		/// </summary>
		private Customer actualCustomer = null;
		/// <summary>
		/// Set whenever the selection or the row set changes, and cleared only by
		/// GetSelectedCustomers, so a caller can poll IsSelectionChanged and then fetch the
		/// selection.
		/// </summary>
		private bool selChanged = false;
		/// <summary>
		/// Stored by SetTimeout; nothing in this class reads it.
		/// </summary>
		private int timeout;
		protected TableViewControl tableControl;
		/// <summary>
		/// Set by UndoChanges, which a CustomerSave or CustomerUpdate handler can call to report
		/// failure. ValidateRow then restores the row and resets the flag.
		/// </summary>
		private bool isError;
		/// <summary>
		/// True from the first cell change or NewCust until ValidateRow completes or handleChange
		/// discards the edit. BeforeLeaveRow uses it to decide whether leaving the row needs
		/// validation.
		/// </summary>
		private bool isEdit;
		/// <summary>
		/// Set by editorsKeyDown when Ctrl+V is meant for the internal node clipboard, so that
		/// textEdit1_EditValueChanging rejects the one edit that paste would cause.
		/// </summary>
		private bool pasteCancel;
		protected ImageCollection treeIcons;
		/// <summary>
		/// Aggregates the loaded customer, and merges any further selected ones. checkUniqueID and
		/// setRowBack read its IsMultiple and Count. DeleteObjects sets it to null when the list
		/// becomes empty, and FocusedRowChanged recreates it.
		/// </summary>
		private CustomerEdit ce = new CustomerEdit(new Customer());
		
		public event CustomerUpdateEventHandler CustomerUpdate;
		public event CustomerSaveEventHandler CustomerSave;
		
		public TableViewCustomerControl()
		{
			// bindingSourceCustomer is created inside InitializeComponent, so initBindings has to
			// run after it.
			InitializeComponent();
			initBindings();
		}
		
		
		#region Properties
		/// <summary>
		/// Most methods dereference this without a check, so it must be assigned before data is
		/// loaded or the grid is used.
		/// </summary>
		[Category("Appearance")]
		public TableViewControl TableViewControl
		{
			get
			{
				return tableControl;
			}
			set
			{
				tableControl = value;
			}
		}
		
		/// <summary>
		/// Image list for the icon column. loadIcons calls tableControl.SetIcons when it is still
		/// null.
		/// </summary>
		[Category("Appearance")]
		public ImageCollection TreeIcons
		{
			get
			{
				return treeIcons;
			}
			set
			{
				treeIcons = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Rebuilds the icon column editor with a single item whose value is 0 and whose image
		/// index is 0. The unbound icon column always yields 0, so every row shows that first
		/// image.
		/// </summary>
		private void loadIcons()
		{
			imageComboBox1.Items.Clear();
			// Before SmallImages is set, the owning table control gets a chance to supply icons.
			if ((treeIcons == null))
			{
				tableControl.SetIcons();
			}
			imageComboBox1.SmallImages = treeIcons;
			imageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {new ImageComboBoxItem("",0, 0)});
		}
		
		/// <summary>
		/// Binds the grid through the BindingSource, so ReloadData and DeleteObjects only need to
		/// swap the source's DataSource.
		/// </summary>
		private void initBindings()
		{
			gridControlCustomers.DataSource = bindingSourceCustomer;
		}
		
		/// <summary>
		/// Clears the list, the focus and the selection first, so that no stale customer from the
		/// previous load survives even when the query returns nothing.
		/// </summary>
		public void ReloadData()
		{
			TimeSpan t;
			DateTime startTime = DateTime.Now;
			
			this.customers.Clear();
			actualCustomer = null;
			customerSelect.Clear();
			
			// Lets pending UI messages run before the load starts, and the timer is restarted so
			// the logged load time covers only icons and the query.
			System.Windows.Forms.Application.DoEvents();
			startTime = System.DateTime.Now;
			
			loadIcons();
			
			// The whole load and bind happens inside one session under the shared lock, so lazy
			// properties read while binding and best-fitting can still reach the database.
			lock (PelneNo.Dao.NHibernateHelper.LockObject)
			{
				PelneNo.Dao.NHibernateHelper.OpenSession();
				
				foreach (Customer c in CustomerDao.FindAll()) {
					customers.Add(c);
				}
				
				// An empty result replaces the list with a fresh List<Customer> instead of binding
				// the cleared one.
				if (customers.Count == 0)
				{
					customers = new List<Customer>();
				}
				t = DateTime.Now - startTime;
				// Logs the count and the elapsed seconds rounded to two decimals. For example,
				// 1.2345 s is logged as 1.23.
				tableControl.ChildForm.AppendLog(">TABLE: Customer's count: {0}, load time = {1} s", customers.Count, Math.Round(t.TotalSeconds, 2));
				
				//set data source to customer
				bindingSourceCustomer.DataSource = customers;
				gridCustomerView.RefreshData();
				gridControlCustomers.Invalidate();
				
				// With at least one row, the first customer is focused and SelectionChanged is
				// called by hand. That fills customerSelect and ce without waiting for a grid
				// event.
				if (customers.Count > 0)
				{
					btnMultiEdit.Enabled = true;
					SetFocus(customers[0] as Customer, false);
					
					gridCustomerView_SelectionChanged(gridCustomerView, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, getRowHandle(customers[0] as Customer)));
				}
				
				System.Windows.Forms.Application.DoEvents();
				
				gridCustomerView.BestFitColumns();
				PelneNo.Dao.NHibernateHelper.CloseSession();
			}
			
			tableControl.ChildForm.AppendLog("TABLE: End loading customers");
			// Marks the selection as new for anyone polling IsSelectionChanged.
			selChanged = true;
		}
		
		/// <summary>
		/// Supplies and stores the values of the unbound columns. The lookup goes by the column's
		/// Name, not by its FieldName, so both names must stay in step in the designer.
		/// colUserNameN and colUserValueN map to UserValues[N-1], so colUserValue3 reads and writes
		/// UserValues[2].Value.
		/// </summary>
		private void gridCustomerView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			BandedGridView view = sender as BandedGridView;
			Customer customer = (Customer) view.GetRow(e.RowHandle);
			
			// Rows without a customer object, such as a row that is not yet bound, get no value.
			if (customer == null)
			{
				return;
			}
			int count = 0;
			// Touching UserValues can throw on a customer whose session has closed. The catch
			// reloads the customer by uid in a fresh session and uses that instance for the rest
			// of the call.
			try
			{
				count = customer.UserValues.Count;
			}
			catch
			{
				lock (NHibernateHelper.LockObject)
				{
					NHibernateHelper.OpenSession();
					customer = BrabeTroDao<Customer>.Load(customer.uid);
					// The cells below read UserValues, so it is loaded before the session closes.
					count = customer.UserValues.Count;
					NHibernateHelper.CloseSession();
				}
			}
			// Get requests fill e.Value from the nested Address, Contact and UserValues objects.
			// Column names that match none of the branches leave the value unset.
			if (e.IsGetData)
			{
				string tempWith = e.Column.Name;
				if (tempWith.Equals("columnStreet"))
				{
					e.Value = customer.Address.Street;
				}
				else if (tempWith.Equals("columnTown"))
				{
					e.Value = customer.Address.City;
				}
				else if (tempWith.Equals("columnPostCode"))
				{
					e.Value = customer.Address.Postcode;
				}
				else if (tempWith.Equals("columnPhone"))
				{
					e.Value = customer.Contact.Telephone;
				}
				else if (tempWith.Equals("columnFax"))
				{
					e.Value = customer.Contact.Fax;
				}
				else if (tempWith.Equals("columnEmail"))
				{
					e.Value = customer.Contact.Email;
				}
				else if (tempWith.Equals("colUserName1"))
				{
					e.Value = ((UserValue) customer.UserValues[0]).Name;
				}
				else if (tempWith.Equals("colUserValue1"))
				{
					e.Value = ((UserValue) customer.UserValues[0]).Value;
				}
				else if (tempWith.Equals("colUserName2"))
				{
					e.Value = ((UserValue) customer.UserValues[1]).Name;
				}
				else if (tempWith.Equals("colUserValue2"))
				{
					e.Value = ((UserValue) customer.UserValues[1]).Value;
				}
				else if (tempWith.Equals("colUserName3"))
				{
					e.Value = ((UserValue) customer.UserValues[2]).Name;
				}
				else if (tempWith.Equals("colUserValue3"))
				{
					e.Value = ((UserValue) customer.UserValues[2]).Value;
				}
				else if (tempWith.Equals("colUserName4"))
				{
					e.Value = ((UserValue) customer.UserValues[3]).Name;
				}
				else if (tempWith.Equals("colUserValue4"))
				{
					e.Value = ((UserValue) customer.UserValues[3]).Value;
				}
				else if (tempWith.Equals("colUserName5"))
				{
					e.Value = ((UserValue) customer.UserValues[4]).Name;
				}
				else if (tempWith.Equals("colUserValue5"))
				{
					e.Value = ((UserValue) customer.UserValues[4]).Value;
				}
				else if (tempWith.Equals("colUserName6"))
				{
					e.Value = ((UserValue) customer.UserValues[5]).Name;
				}
				else if (tempWith.Equals("colUserValue6"))
				{
					e.Value = ((UserValue) customer.UserValues[5]).Value;
				}
				else if (tempWith.Equals("colUserName7"))
				{
					e.Value = ((UserValue) customer.UserValues[6]).Name;
				}
				else if (tempWith.Equals("colUserValue7"))
				{
					e.Value = ((UserValue) customer.UserValues[6]).Value;
				}
				else if (tempWith.Equals("colUserName8"))
				{
					e.Value = ((UserValue) customer.UserValues[7]).Name;
				}
				else if (tempWith.Equals("colUserValue8"))
				{
					e.Value = ((UserValue) customer.UserValues[7]).Value;
				}
				else if (tempWith.Equals("colUserName9"))
				{
					e.Value = ((UserValue) customer.UserValues[8]).Name;
				}
				else if (tempWith.Equals("colUserValue9"))
				{
					e.Value = ((UserValue) customer.UserValues[8]).Value;
				}
				else if (tempWith.Equals("columnIcon"))
				{
					e.Value = 0;
				}
			}
			
			// Set requests cast the edited value to string and write it straight into the same
			// nested objects. The icon column is not handled here because it is read-only.
			if (e.IsSetData)
			{
				string tempWith2 = e.Column.Name;
				if (tempWith2.Equals("columnStreet"))
				{
					customer.Address.Street = (string) e.Value;
				}
				else if (tempWith2.Equals("columnTown"))
				{
					customer.Address.City = (string) e.Value;
				}
				else if (tempWith2.Equals("columnPostCode"))
				{
					customer.Address.Postcode = (string) e.Value;
				}
				else if (tempWith2.Equals("columnPhone"))
				{
					customer.Contact.Telephone = (string) e.Value;
				}
				else if (tempWith2.Equals("columnFax"))
				{
					customer.Contact.Fax = (string) e.Value;
				}
				else if (tempWith2.Equals("columnEmail"))
				{
					customer.Contact.Email = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName1"))
				{
					((UserValue) customer.UserValues[0]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue1"))
				{
					((UserValue) customer.UserValues[0]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName2"))
				{
					((UserValue) customer.UserValues[1]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue2"))
				{
					((UserValue) customer.UserValues[1]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName3"))
				{
					((UserValue) customer.UserValues[2]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue3"))
				{
					((UserValue) customer.UserValues[2]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName4"))
				{
					((UserValue) customer.UserValues[3]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue4"))
				{
					((UserValue) customer.UserValues[3]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName5"))
				{
					((UserValue) customer.UserValues[4]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue5"))
				{
					((UserValue) customer.UserValues[4]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName6"))
				{
					((UserValue) customer.UserValues[5]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue6"))
				{
					((UserValue) customer.UserValues[5]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName7"))
				{
					((UserValue) customer.UserValues[6]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue7"))
				{
					((UserValue) customer.UserValues[6]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName8"))
				{
					((UserValue) customer.UserValues[7]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue8"))
				{
					((UserValue) customer.UserValues[7]).Value = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserName9"))
				{
					((UserValue) customer.UserValues[8]).Name = (string) e.Value;
				}
				else if (tempWith2.Equals("colUserValue9"))
				{
					((UserValue) customer.UserValues[8]).Value = (string) e.Value;
				}
			}
		}
		
		/// <summary>
		/// Ignored while a new row is pending, so the unsaved row keeps its selection. Otherwise
		/// the focused customer is reloaded by uid, when it has one, into ce and becomes the only
		/// entry in customerSelect, and the table control is notified.
		/// </summary>
		private void gridCustomerView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (isNew == true)
			{
				return;
			}
			Customer c = ((GridView) sender).GetRow(e.FocusedRowHandle) as Customer;
			if (c == null)
			{
				return;
			}
			lock (NHibernateHelper.LockObject)
			{
				NHibernateHelper.OpenSession();
				// A uid of 0 or less marks a customer that has not been stored yet, so the
				// in-memory object is used as it is.
				if (c.uid > 0)
				{
					c = BrabeTroDao<Customer>.Load(c.uid);
				}
				// ce is null after DeleteObjects empties the list, so it is recreated from the
				// focused customer; otherwise it is loaded in place.
				if (ce == null)
				{
					ce = new CustomerEdit(c);
				}
				else
				{
					ce.Load(c);
				}
				actualCustomer = c;
				customerSelect.Clear();
				customerSelect.Add(((GridView) sender).GetDataSourceRowIndex(e.FocusedRowHandle), c);
				NHibernateHelper.CloseSession();
			}
			tableControl.OnSelectedObjectChanged();
		}
		
		/// <summary>
		/// Returns true when another stored customer already has the same Id text. A match whose
		/// uid equals the edited customer's uid is that customer itself and does not count. During
		/// a multiple edit the check is skipped and the result is false.
		/// </summary>
		private bool checkUniqueID(Customer cust)
		{
			if (ce.IsMultiple == true)
			{
				return false;
			}
			lock (NHibernateHelper.LockObject)
			{
				NHibernateHelper.OpenSession();
				Customer customer = CustomerDao.GetByIdText(cust.Id);
				NHibernateHelper.CloseSession();
				if (customer != null)
				{
					if (customer.uid.Equals(cust.uid) == false)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Any cell change marks the row as edited and runs validation right away, so column error
		/// icons update while typing. Saving waits for ValidateRow.
		/// </summary>
		private void gridCustomerView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			isEdit = true;
			ColumnView view = (ColumnView) sender;
			ValidateRowEventArgs valEvent = new ValidateRowEventArgs(e.RowHandle, view.GetRow(e.RowHandle));
			validateValues(valEvent);
		}
		
		
		/// <summary>
		/// Adds an unsaved customer to the bound list and focuses it. The flags make the focus and
		/// selection handlers ignore further row changes until the row is saved or discarded.
		/// </summary>
		public void NewCust(Customer c)
		{
			actualCustomer = c;
			bindingSourceCustomer.Add(c);
			SetFocus(c, true);
			isNew = true;
			isEdit = true;
			customerSelect = new Dictionary<int, Customer>();
			customerSelect.Add(0, c);
		}
		
		/// <summary>
		/// Reading the selection resets selChanged, so IsSelectionChanged reports true again only
		/// after the next change.
		/// </summary>
		public Dictionary<int, Customer> GetSelectedCustomers()
		{
			selChanged = false;
			return customerSelect;
		}
		
		/// <summary>
		/// Wraps each selected customer with RevizeNode.Create, in dictionary order.
		/// </summary>
		public IList GetSelectedRevizeNodes()
		{
			IList l = new ArrayList();
			foreach (Customer c in customerSelect.Values) {
				l.Add(RevizeNode.Create(c));
			}
			return l;
		}
		
		/// <summary>
		/// Prefers actualCustomer and falls back to the grid's focused row. An empty list clears
		/// actualCustomer first, so a deleted customer is never returned.
		/// </summary>
		public object GetFocusedObject()
		{
			if (customers.Count == 0)
			{
				actualCustomer = null;
			}
			if (actualCustomer != null)
			{
				return actualCustomer;
			}
			return gridCustomerView.GetFocusedRow() as Customer;
		}
		
		private void unselectAll()
		{
			int[] rows = gridCustomerView.GetSelectedRows();
			foreach (int i in rows) {
				gridCustomerView.UnselectRow(i);
			}
		}
		
		/// <summary>
		/// Linear search by uid over the visible row handles. When nothing matches it returns 0,
		/// the first row, so callers get a valid handle even for a customer that is not shown.
		/// </summary>
		private int getRowHandle(Customer c)
		{
			for (int i = 0; i < gridCustomerView.RowCount; i++) {
				Customer row = (Customer) gridCustomerView.GetRow(i);
				if (c.uid.Equals(row.uid))
				{
					return i;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Ignored while a new row or an edit is pending, so validation is not disturbed. Otherwise
		/// the first selected row is loaded into ce and each further row is merged into it, which
		/// lets ce represent a multiple selection for checkUniqueID and setRowBack.
		/// </summary>
		private void gridCustomerView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (isNew == true)
			{
				return;
			}
			if (isEdit)
			{
				return;
			}
			int[] rows = ((GridView) sender).GetSelectedRows();
			if (rows.Length == 0)
			{
				return;
			}
			Customer c;
			// Both the database lock and the table control's placeLock are held, so the loading
			// and merging cannot interleave with other users of either lock.
			lock (NHibernateHelper.LockObject)
			lock (tableControl.placeLock)
			{
				c = ((GridView) sender).GetRow(rows[0]) as Customer;
				if (c == null)
				{
					return;
				}
				
				NHibernateHelper.OpenSession();
				if (c.uid > 0)
				{
					c = BrabeTroDao<Customer>.Load(c.uid);
				}
				ce.Load(c);
				customerSelect.Clear();
				// Keys are row handles. ContainsKey skips a handle that is already present instead
				// of letting Add throw.
				customerSelect.Add(rows[0], c);
				
				System.Windows.Forms.Application.DoEvents();
				for (int i = 1; i < rows.Length; i++) {
					c = ((GridView) sender).GetRow(rows[i]) as Customer;
					if (c.uid > 0)
					{
						c = BrabeTroDao<Customer>.Load(c.uid);
					}
					ce.Merge(c);
					if (customerSelect.ContainsKey(rows[i]) == false)
					{
						customerSelect.Add(rows[i], c);
					}
				}
				btnMultiEdit.Enabled = rows.Length > 0;
				
				selChanged = true;
				NHibernateHelper.CloseSession();
			}
		}
		
		public bool IsSelectionChanged()
		{
			return selChanged;
		}
		
		/// <summary>
		/// Lets a save or update handler mark the current change as failed. OnChanged and
		/// ValidateRow read the flag right after raising the event.
		/// </summary>
		public void UndoChanges()
		{
			isError = true;
		}
		
		/// <summary>
		/// Finds the listed instance by uid, removes it through the BindingSource, and then selects
		/// and focuses the row above the removed one.
		/// </summary>
		public void RemoveRow(Customer cust)
		{
			Customer c = null;
			foreach (Customer row in customers) {
				if (cust.uid.Equals(row.uid))
				{
					c = row;
					break;
				}
			}
			
			if (c != null)
			{
				int rowHandle = getRowHandle(c);
				gridControlCustomers.BeginUpdate();
				bindingSourceCustomer.Remove(c);
				gridControlCustomers.EndUpdate();
				
				gridCustomerView.Invalidate();
				System.Windows.Forms.Application.DoEvents();
				selChanged = true;
				
				// Moves the selection to the previous row. Removing handle 3 selects handle 2.
				// Removing handle 0 while rows remain turns into 1 - 1 = 0, so the new first row
				// is selected.
				if (rowHandle == 0 && customers.Count > 0)
				{
					rowHandle = 1;
				}
				gridCustomerView.BeginSelection();
				unselectAll();
				gridCustomerView.SelectRow(rowHandle - 1);
				// Setting the focus can throw, for example when the list is empty and the target
				// handle is -1. The exception is only logged.
				try
				{
					gridCustomerView.FocusedRowHandle = rowHandle - 1;
				}
				catch (Exception ex)
				{
					tableControl.ChildForm.AppendLog("ERR: {0}", ex.Message);
				}
				gridCustomerView.EndSelection();
			}
		}
		
		/// <summary>
		/// Removes the given customers from the list, rebinds it, and then selects a neighbour of
		/// the row that had focus.
		/// </summary>
		public void DeleteObjects(Dictionary<int, Customer> cust)
		{
			tableControl.ChildForm.AppendLog(RevizeResources.GetString("DeletingMeasurements"));
			gridCustomerView.BeginDataUpdate();
			int rowIndex = gridCustomerView.FocusedRowHandle;
			
			foreach (Customer c in cust.Values) {
				customers.Remove(c);
			}
			
			selChanged = true;
			bindingSourceCustomer.DataSource = customers;
			
			gridCustomerView.EndDataUpdate();
			
			System.Windows.Forms.Application.DoEvents();
			// The focused handle is first clamped to the new count, then 1 is subtracted. For
			// example, focus on handle 5 with 4 customers left gives 4 and then selects handle 3.
			// Focus on handle 2 with 4 left selects handle 1.
			if (rowIndex == 0 && customers.Count > 0)
			{
				rowIndex = 1;
			}
			if (rowIndex > customers.Count)
			{
				rowIndex = customers.Count;
			}
			
			gridCustomerView.BeginSelection();
			unselectAll();
			gridCustomerView.SelectRow(rowIndex - 1);
			try
			{
				gridCustomerView.FocusedRowHandle = rowIndex - 1;
			}
			catch (Exception ex)
			{
				tableControl.ChildForm.AppendLog("ERR: {0}", ex.Message);
			}
			gridCustomerView.EndSelection();
			
			// Once the list is empty, the selection is cleared and ce is dropped.
			// FocusedRowChanged recreates it the next time a row is focused.
			if (customers.Count == 0)
			{
				customerSelect.Clear();
				ce = null;
			}
			gridControlCustomers.Invalidate();
		}
		
		/// <summary>
		/// A pending new customer raises CustomerSave and stays new only if the handler called
		/// UndoChanges. Any other change raises CustomerUpdate.
		/// </summary>
		protected virtual void OnChanged(CustomerControlEventArgs e)
		{
			if (isNew == true)
			{
				CustomerSave(this, e);
				isNew = !isError;
			}
			else
			{
				CustomerUpdate(this, e);
			}
		}
		
		/// <summary>
		/// Restores a single edited customer from the database. Nothing happens when ce covers more
		/// or fewer than one customer.
		/// </summary>
		private void setRowBack(Customer cust)
		{
			gridCustomerView.BeginDataUpdate();
			
			if (ce.Count != 1)
			{
				gridCustomerView.EndDataUpdate();
				return;
			}
			
			int rowHandle = getRowHandle(cust);
			int index = gridCustomerView.GetDataSourceRowIndex(rowHandle);
			// Only a stored customer can be reloaded. The fresh instance replaces the list entry
			// only if the entry at that data-source index has the same uid.
			if (cust.uid > 0)
			{
				cust = PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Customer>.Get(cust.uid);
				if (((Customer) customers[index]).uid.Equals(cust.uid))
				{
					customers[index] = cust;
				}
			}
			
			// The owner directory is set before the reloaded customer is handed to ce.Save.
			ce.ownerDirectory = tableControl.ChildForm.Directory;
			ce.Save(cust);
			
			gridCustomerView.EndDataUpdate();
		}
		#region Edit multiple events
		
		
		/// <summary>
		/// Lets Escape close the popup editor from either the form or the hosted CustomerControl.
		/// </summary>
		private void popup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				(sender as PopupEditForm).Close();
			}
		}
		
		private void btnMultiEdit_Click(System.Object sender, System.EventArgs e)
		{
			EditSelected();
		}
		#endregion
		
		/// <summary>
		/// Opens a modal editor over every selected customer. An empty selection does nothing.
		/// </summary>
		public void EditSelected()
		{
			if (customerSelect.Count == 0)
			{
				return;
			}
			
			PopupEditForm f = new PopupEditForm(RevizeResources.GetString("TableViewControlCustomersControlEditCustomers"));
			f.KeyDown += popup_KeyDown;
			
			
			CustomerControl cp = new CustomerControl();
			cp.Owner = tableControl.ChildForm;
			cp.KeyDown += popup_KeyDown;
			
			f.AddControl(cp);
			f.Data = customerSelect;
			
			// The editor is capped at the screen's working area, and the control is sized to the
			// form's client height minus 60 pixels before auto-sizing.
			f.MaximumSize = SystemInformation.WorkingArea.Size;
			Size s = cp.Size;
			s.Height = f.ClientSize.Height - 60;
			cp.Size = s;
			f.AutoSize = true;
			
			//Show form
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the edited dictionary replaces the selection and the change is raised.
				// When no handler reports an error, each edited customer replaces the list entry
				// at its key, but only if the uid there still matches.
				customerSelect = (Dictionary<int, Customer>) f.Data;
				OnChanged(new CustomerControlEventArgs(customerSelect, isNew));
				if (isError == false)
				{
					//Update dataSource
					gridCustomerView.BeginDataUpdate();
					foreach (KeyValuePair<int, Customer> val in customerSelect) {
						Customer c = customers[val.Key] as Customer;
						if (c.uid.Equals(val.Value.uid))
						{
							customers[val.Key] = val.Value;
						}
					}
					gridCustomerView.EndDataUpdate();
				}
			}
		}
		#region Edit events
		/// <summary>
		/// Checks each field through a temporary CustomerEdit and sets or clears the matching
		/// column error. It returns true when any field has an error. Each check gets a fresh
		/// ErrorInfo, so one field's message never leaks into the next.
		/// </summary>
		private bool validateValues(ValidateRowEventArgs e)
		{
			Customer c = e.Row as Customer;
			ErrorInfo ei = new ErrorInfo();
			
			bool hasError = false;
			bool hasErrorAct = false;
			
			CustomerEdit ceTemp = new CustomerEdit(c);
			ceTemp.GetPropertyError("FirstName", c.FirstName, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnName, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("SecondName", c.SecondName, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnSecondName, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("Id", c.Id, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnId, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			
			// The uniqueness check runs only when the Id field itself is valid, and a duplicate is
			// always reported as critical with its own message.
			if (ei.ErrorText == string.Empty)
			{
				string errorMsg = RevizeResources.GetString("TableViewControlWrongID");
				hasError |= hasErrorAct = checkUniqueID(c);
				gridCustomerView.SetColumnError(columnId, (hasErrorAct ? errorMsg : null), ErrorType.Critical);
			}
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("Firm", c.Firm, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnFirm, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("SortingKey", c.SortingKey, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnSortKey, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("AddressCity", c.Address.City, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnTown, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("AddressPostcode", c.Address.Postcode, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnPostCode, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("AddressStreet", c.Address.Street, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnStreet, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("ICO", c.ICO, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnICO, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("DIC", c.DIC, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnDIC, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("ContactTelephone", c.Contact.Telephone, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnPhone, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("ContactFax", c.Contact.Fax, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnFax, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("ContactEmail", c.Contact.Email, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnEmail, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			ei = new ErrorInfo();
			ceTemp.GetPropertyError("Note", c.Note, ei);
			hasError |= hasErrorAct = ei.ErrorText != string.Empty;
			gridCustomerView.SetColumnError(columnNote, (hasErrorAct ? ei.ErrorText : null), ei.ErrorType);
			
			return hasError;
		}
		
		/// <summary>
		/// Runs only for a real row that has been edited. If the user agrees to save, the row is
		/// validated, the change is raised, and the row is restored when a handler reports an
		/// error. If the user declines, handleChange has already discarded the edit.
		/// </summary>
		private void gridCustomerView_ValidateRow(System.Object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
		{
			if (e.Row == null || isEdit == false)
			{
				return;
			}
			if (handleChange())
			{
				if (validateValues(e))
				{
					// Marks the row invalid so the grid keeps the user on it. InvalidRowException
					// suppresses the grid's own message, so only this one is shown.
					e.Valid = false;
					XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"), RevizeResources.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				
				//If it's called from Leaverow, the selection could be lost
				if (customerSelect.Count == 0)
				{
					gridCustomerView_SelectionChanged(sender, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, e.RowHandle));
				}
				OnChanged(new CustomerControlEventArgs(customerSelect, isNew));
				if (isError == true)
				{
					setRowBack(e.Row as Customer);
				}
				// Once the change has been handed on, all edit flags are reset, so the next change
				// starts clean.
				isEdit = false;
				isError = false;
				isNew = false;
			}
		}
		
		/// <summary>
		/// Blocks focus from leaving the grid while the current row has a column error.
		/// UpdateCurrentRow first commits the value being edited, so its error is included.
		/// </summary>
		private void gridControlCustomers_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			ColumnView view = gridControlCustomers.MainView as ColumnView;
			view.UpdateCurrentRow();
			string valError = view.GetColumnError(null);
			if ((valError != string.Empty) && (valError != null))
			{
				//Cancel the validating event
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Keeps the user on a row that still has an error. For an edited row it runs the save
		/// flow, and it allows leaving only when that flow cleared isEdit. A declined save prompt
		/// clears isEdit as well, so the row can be left.
		/// </summary>
		private void gridCustomerView_BeforeLeaveRow(System.Object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
		{
			ColumnView view = gridControlCustomers.MainView as ColumnView;
			view.UpdateCurrentRow();
			string valError = view.GetColumnError(null);
			// A column error blocks leaving the row even when nothing has been edited since.
			if (valError != string.Empty)
			{
				e.Allow = false;
				return;
			}
			if ((isEdit == true))
			{
				//Validate row
				gridCustomerView_ValidateRow(sender, new ValidateRowEventArgs(e.RowHandle, gridCustomerView.GetRow(e.RowHandle)));
				System.Windows.Forms.Application.DoEvents();
				e.Allow = !(isEdit);
			}
		}
		
		/// <summary>
		/// Stops the grid from showing its own invalid-row dialog, because ValidateRow has already
		/// told the user.
		/// </summary>
		private void gridCustomerView_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
		{
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
		}
		
		#endregion
		/// <summary>
		/// Selects and focuses the customer's row. A customer that is not found falls back to
		/// handle 0. With focusView the selection changes are batched and keyboard focus moves into
		/// the grid.
		/// </summary>
		public void SetFocus(Customer customer, bool focusView)
		{
			int rowHandle = getRowHandle(customer);
			if (focusView)
			{
				gridCustomerView.BeginSelection();
			}
			unselectAll();
			gridCustomerView.SelectRow(rowHandle);
			gridCustomerView.FocusedRowHandle = rowHandle;
			System.Windows.Forms.Application.DoEvents();
			if (focusView)
			{
				gridCustomerView.EndSelection();
				gridCustomerView.Focus();
			}
		}
		
		/// <summary>
		/// Keyboard shortcuts for the grid. Most actions go to the owning form; only editing,
		/// select-all, escape and printing are handled here.
		/// </summary>
		private void gridCustomerView_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ILog log = LogManager.GetLogger("PelneNo");
			string s = "TableView {0} pressed: Customer, {1}";
			
			if (e.Control && e.KeyCode == Keys.E)
			{
				log.InfoFormat(s, "CTRL+E", "Start edit");
				e.Handled = true;
				EditSelected();
			}
			else if (e.Control && e.KeyCode == Keys.N)
			{
				log.InfoFormat(s, "CTRL+N", "Create new object");
				e.Handled = true;
				// A new customer is only requested when no unsaved new row is pending.
				if (isNew != true)
				{
					tableControl.ChildForm.NewCustomer();
				}
			}
			else if (e.Control && e.KeyCode == Keys.C)
			{
				log.InfoFormat(s, "CTRL+C", "Copy");
				e.Handled = true;
				tableControl.ChildForm.EditCopy(false);
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				log.InfoFormat(s, "CTRL+V", "Paste");
				e.Handled = true;
				tableControl.ChildForm.EditPaste();
			}
			else if (e.Control && e.KeyCode == Keys.X)
			{
				log.InfoFormat(s, "CTRL+X", "Cut");
				e.Handled = true;
				tableControl.ChildForm.EditCopy(true);
			}
			else if (e.KeyCode == Keys.Delete)
			{
				log.InfoFormat(s, "Del", "Delete");
				e.Handled = true;
				tableControl.ChildForm.EditDelete();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				log.InfoFormat(s, "Esc", "Discard changes");
				e.Handled = true;
				// Escape on an edited row runs the same save-or-discard prompt as leaving the row.
				if (isEdit)
				{
					gridCustomerView_ValidateRow(gridCustomerView, new ValidateRowEventArgs(getRowHandle(gridCustomerView.GetFocusedRow() as Customer), gridCustomerView.GetFocusedRow()));
				}
			}
			else if (e.Control && e.KeyCode == Keys.A)
			{
				log.InfoFormat(s, "CTRL+A", "Select all");
				e.Handled = true;
				SelectAll();
			}
			else if (e.Control && e.KeyCode == Keys.P)
			{
				log.InfoFormat(s, "CTRL+P", "Print auto");
				e.Handled = true;
				// The first argument is true when Shift is not held.
				tableControl.PrintAuto(e.Shift == false, RevizeNode.Create(actualCustomer));
			}
			else if (e.KeyCode == Keys.F6)
			{
				log.InfoFormat(s, "F6", "Send data");
				tableControl.ChildForm.SendData();
			}
			else if (e.KeyCode == Keys.F7)
			{
				log.InfoFormat(s, "F7", "Receive data");
				tableControl.ChildForm.ReceiveData();
			}
		}
		
		/// <summary>
		/// Asks whether to save. Yes returns true and leaves the edit for ValidateRow to finish. No
		/// removes a pending new row or restores the edited one from the database, clears both
		/// flags and returns false. Any other answer also returns false and keeps the flags.
		/// </summary>
		private bool handleChange()
		{
			System.Windows.Forms.DialogResult r = XtraMessageBox.Show(RevizeResources.GetString("QuestionSaveChanges"), "BrabeTro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (r == DialogResult.Yes)
			{
				return true;
			}
			else if (r == DialogResult.No)
			{
				if (isNew == true)
				{
					RemoveRow(actualCustomer);
				}
				else
				{
					setRowBack(actualCustomer);
				}
				
				isEdit = false;
				isNew = false;
			}
			return false;
		}
		
		public void SetTimeout(int p)
		{
			timeout = p;
		}
		
		private void gridControlCustomers_Load(object sender, EventArgs e)
		{
			gridCustomerView.Focus();
		}
		
		/// <summary>
		/// Shared KeyDown for the text and memo editors. Ctrl+V is swallowed when the internal node
		/// clipboard holds nodes, and Ctrl+C or Ctrl+X empties that clipboard, so that text copied
		/// in a cell wins over copied nodes.
		/// </summary>
		private void editorsKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.Control == true && e.KeyCode == Keys.V))
			{
				if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
				{
					e.Handled = true;
					// The flag makes textEdit1_EditValueChanging cancel the value change this
					// paste would cause.
					pasteCancel = true;
				}
			}
			else if (e.Control == true)
			{
				if ((e.KeyCode == Keys.C) || (e.KeyCode == Keys.X))
				{
					if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
					{
						RevizeNodesClippBoard.Instance.Clear();
					}
				}
			}
			// When no cell editor is open, every key is marked handled here.
			if (gridCustomerView.IsEditing == false)
			{
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Reloads one customer by uid and swaps it into the list at its data-source index if the
		/// uid there matches, then redraws only that row. A customer that cannot be loaded leaves
		/// the grid unchanged.
		/// </summary>
		public void ReloadObject(object obj)
		{
			Customer cust;
			lock (PelneNo.Dao.NHibernateHelper.LockObject)
			{
				PelneNo.Dao.NHibernateHelper.OpenSession();
				cust = PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Customer>.Load((obj as Customer).uid);
				PelneNo.Dao.NHibernateHelper.CloseSession();
			}
			if (cust == null)
			{
				return;
			}
			int rowHandle = getRowHandle(cust);
			int index = gridCustomerView.GetDataSourceRowIndex(rowHandle);
			if (((Customer) customers[index]).uid.Equals(cust.uid))
			{
				customers[index] = cust;
			}
			gridCustomerView.RefreshRow(rowHandle);
		}
		
		/// <summary>
		/// Returns true when there are no customers to show.
		/// </summary>
		public bool DisableView()
		{
			if (customers.Count != 0)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Shows the display text of the cell under the mouse as its tooltip. e.Info is assigned in
		/// the finally block, so outside a cell, or when the hit test throws, the tooltip is
		/// cleared.
		/// </summary>
		private void toolTipController1_GetActiveObjectInfo(System.Object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if ((e.SelectedControl == gridControlCustomers))
			{
				DevExpress.Utils.ToolTipControlInfo info = null;
				try{
					DevExpress.XtraGrid.Views.Grid.GridView view = gridControlCustomers.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
					if (view == null)
						return;
					GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
					if (hi.InRowCell)
					{
						info = new DevExpress.Utils.ToolTipControlInfo(new CellToolTipInfo(hi.RowHandle, hi.Column, "cell"), GetCellHintText(view, hi.RowHandle, hi.Column));
					}
				}finally{
					e.Info = info;
				}
			}
			
		}
		
		private string GetCellHintText(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, GridColumn column)
		{
			return view.GetRowCellDisplayText(rowHandle, column);
		}
		
		public void SelectAll()
		{
			gridCustomerView.SelectAll();
		}
		
		public void DeSelect()
		{
			unselectAll();
			SetFocus(actualCustomer, true);
		}
		
		/// <summary>
		/// Rejects exactly one value change after a swallowed paste, then resets the flag.
		/// </summary>
		private void textEdit1_EditValueChanging(System.Object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if (pasteCancel)
			{
				e.Cancel = true;
				pasteCancel = false;
			}
		}
		
		/// <summary>
		/// Right-click opens the context menu, except while a new row is pending. Deselect needs at
		/// least two selected rows. Send also needs the communication status to report Link1Ok or
		/// Link2Ok.
		/// </summary>
		private void gridControlCustomers_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button.Equals(MouseButtons.Right) && !isNew)
			{
				barButtSelAll.Enabled = barButtDelete.Enabled = gridCustomerView.RowCount > 0;
				barButtSaveRev.Enabled = gridCustomerView.SelectedRowsCount > 0;
				barButtDeselect.Enabled = gridCustomerView.SelectedRowsCount > 1;
				PelneNo.Components.Comunication.ComStatus status = PelneNo.Components.Comunication.Instance.GetRevexInitStatus();
				barButtSend.Enabled = ((gridCustomerView.SelectedRowsCount > 0) && (status == PelneNo.Components.Comunication.ComStatus.Link1Ok | status == PelneNo.Components.Comunication.ComStatus.Link2Ok));
				
				popupMenuCustomer.ShowPopup(gridControlCustomers.PointToScreen(e.Location));
			}
		}
		
		/// <summary>
		/// Creates a customer only when no unsaved new row is pending.
		/// </summary>
		private void barButCust_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!isNew)
			{
				tableControl.ChildForm.NewCustomer();
			}
		}
		
		private void barButtDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tableControl.ChildForm.EditDelete();
		}
		
		private void barButtSelAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tableControl.ChildForm.EditSelectAll();
		}
		
		private void barButtDeselect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tableControl.ChildForm.EditDeselect();
		}
		
		private void barButtSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tableControl.ChildForm.SendData();
		}
		
		private void barButtSaveRev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tableControl.ChildForm.SaveBinaryData();
		}
		
		/// <summary>
		/// Takes a snapshot of the widths of every visible data column. The icon and Id columns are
		/// not included.
		/// </summary>
		public TableViewSettingsCustomers GetTableSettings()
		{
			TableViewSettingsCustomers ts = new TableViewSettingsCustomers();
			ts.ColDIC = columnDIC.Width;
			ts.ColEmail = columnEmail.Width;
			ts.ColFax = columnFax.Width;
			ts.ColFirm = columnFirm.Width;
			ts.ColIC = columnICO.Width;
			ts.ColName = columnName.Width;
			ts.ColNote = columnNote.Width;
			ts.ColPhone = columnPhone.Width;
			ts.ColPostCode = columnPostCode.Width;
			ts.ColSecondName = columnSecondName.Width;
			ts.ColSortKey = columnSortKey.Width;
			ts.ColStreet = columnStreet.Width;
			ts.ColTown = columnTown.Width;
			ts.ColUName1 = colUserName1.Width;
			ts.ColUName2 = colUserName2.Width;
			ts.ColUName3 = colUserName3.Width;
			ts.ColUName4 = colUserName4.Width;
			ts.ColUName5 = colUserName5.Width;
			ts.ColUName6 = colUserName6.Width;
			ts.ColUName7 = colUserName7.Width;
			ts.ColUName8 = colUserName8.Width;
			ts.ColUName9 = colUserName9.Width;
			ts.ColUValue1 = colUserValue1.Width;
			ts.ColUValue2 = colUserValue2.Width;
			ts.ColUValue3 = colUserValue3.Width;
			ts.ColUValue4 = colUserValue4.Width;
			ts.ColUValue5 = colUserValue5.Width;
			ts.ColUValue6 = colUserValue6.Width;
			ts.ColUValue7 = colUserValue7.Width;
			ts.ColUValue8 = colUserValue8.Width;
			ts.ColUValue9 = colUserValue9.Width;
			return ts;
		}
		
		/// <summary>
		/// Applies the saved widths. A null argument applies the defaults of a new settings object
		/// instead.
		/// </summary>
		public void SetTableSettings(TableViewSettingsCustomers ts)
		{
			if (ts == null)
			{
				ts = new TableViewSettingsCustomers();
			}
			columnDIC.Width = ts.ColDIC;
			columnEmail.Width = ts.ColEmail;
			columnFax.Width = ts.ColFax;
			columnFirm.Width = ts.ColFirm;
			columnICO.Width = ts.ColIC;
			columnName.Width = ts.ColName;
			columnNote.Width = ts.ColNote;
			columnPhone.Width = ts.ColPhone;
			columnPostCode.Width = ts.ColPostCode;
			columnSecondName.Width = ts.ColSecondName;
			columnSortKey.Width = ts.ColSortKey;
			columnStreet.Width = ts.ColStreet;
			columnTown.Width = ts.ColTown;
			colUserName1.Width = ts.ColUName1;
			colUserName2.Width = ts.ColUName2;
			colUserName3.Width = ts.ColUName3;
			colUserName4.Width = ts.ColUName4;
			colUserName5.Width = ts.ColUName5;
			colUserName6.Width = ts.ColUName6;
			colUserName7.Width = ts.ColUName7;
			colUserName8.Width = ts.ColUName8;
			colUserName9.Width = ts.ColUName9;
			colUserValue1.Width = ts.ColUValue1;
			colUserValue2.Width = ts.ColUValue2;
			colUserValue3.Width = ts.ColUValue3;
			colUserValue4.Width = ts.ColUValue4;
			colUserValue5.Width = ts.ColUValue5;
			colUserValue6.Width = ts.ColUValue6;
			colUserValue7.Width = ts.ColUValue7;
			colUserValue8.Width = ts.ColUValue8;
			colUserValue9.Width = ts.ColUValue9;
		}
	}
}
