/*
 * Shows customers, places, equipment and measurements as four tabbed grids and keeps them linked:
 * opening the place, equipment or measurement page reloads it from the selection on the pages
 * before it whenever that selection changed. Save and update events from the grids are written
 * through NHibernateHelper's shared session inside a transaction; the steps run in the order open
 * session, begin transaction, work, commit, flush, close. Delete, copy/paste through the
 * RevizeNodesClippBoard singleton (also between windows, using a second session), path building
 * and grid settings go through the same grids. While any of these writes runs, canValidatePage is
 * false and Validating is cancelled. PlaceUsedUID and EquipUsedUID tell the save handlers which
 * parent a new equipment or measurement belongs to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using log4net;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views;
using NHibernate;
using PelneNo.Dao;
using PelneNo.Events;
using PelneNo.Exceptions;
using DevExpress.XtraGrid.Views.Card;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraTab;
using System.ComponentModel;
namespace PelneNo.Components
{
	/// <summary>
	/// A user control that owns the four grid controls and sits between them and the owning
	/// ChildForm for logging, progress display, the modified flag and customer refreshes.
	/// </summary>
	public class TableViewControl : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// One image collection shared by all child grids. It is pushed to them by the constructor,
		/// SetIcons and the Load handler.
		/// </summary>
		protected ImageCollection treeIcons;
		/// <summary>
		/// Many handlers call into this form without a null check, so it must be set before the
		/// grids raise save, update or page events.
		/// </summary>
		protected ChildForm childForm;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Mirrors canValidatePage, so it is false while a save, update or delete is in progress.
		/// </summary>
		public bool CanChangePage
		{
			get { return canValidatePage; }
		}

		/// <summary>
		/// Records the tab page last activated by the page-change handler or by
		/// SelectExpiredEquipments.
		/// </summary>
		private object lastPage;
		/// <summary>
		/// Backing delegate for SelectedObjectChanged. The custom add and remove accessors combine
		/// and remove handlers on this field directly, and OnSelectedObjectChanged invokes it.
		/// </summary>
		private System.EventHandler selectedObjectChanged;
		public event System.EventHandler SelectedObjectChanged
		{
			add
			{
				this.selectedObjectChanged = (System.EventHandler)System.Delegate.Combine(this.selectedObjectChanged, value);
			}
			remove
			{
				this.selectedObjectChanged =
					(System.EventHandler)System.Delegate.Remove(this.selectedObjectChanged, value);
			}
		}
		public object placeLock = new object();
		public object equipLock = new object();
		public object measLock = new object();
		/// <summary>
		/// Starts true. Each persistence operation sets it to false and back to true on every path
		/// shown, and TableViewControl_Validating cancels validation while it is false.
		/// </summary>
		private bool canValidatePage = true;
		/// <summary>
		/// Uid of the place that EquipmentSave loads as the location of a new equipment. It is read
		/// and written only through PlaceUsedUID.
		/// </summary>
		private int placeUID;
		/// <summary>
		/// Uid of the equipment that MeasurementSave loads to attach a new measurement to. It is
		/// read and written only through EquipUsedUID.
		/// </summary>
		private int equipUID;

		/// <summary>
		/// InitializeComponent sets each grid's TableViewControl and TreeIcons to null. The
		/// back-references and icons must therefore be assigned after it. The measurement grid gets
		/// its icons later, in SetIcons or the Load handler.
		/// </summary>
		public TableViewControl()
		{
			InitializeComponent();
			lastPage = pageCustomer;
			tableViewCustomerControl1.TableViewControl = this;
			tableViewCustomerControl1.TreeIcons = this.treeIcons;

			tableViewPlaceControl1.TableViewControl = this;
			tableViewPlaceControl1.TreeIcons = this.treeIcons;

			tableViewEquipmentControl1.TableViewControl = this;
			tableViewEquipmentControl1.TreeIcons = this.treeIcons;

			tableViewMeasurementControl1.TableViewControl = this;
		}

		/// <summary>
		/// When no collection is set, ChildForm.SetIcons is asked for one first. Whatever treeIcons
		/// then holds, even null, is pushed to all four grids, including the measurement grid that
		/// the constructor skips.
		/// </summary>
		public void SetIcons()
		{
			if (this.treeIcons == null) ChildForm.SetIcons();

			tableViewCustomerControl1.TreeIcons = this.treeIcons;
			tableViewPlaceControl1.TreeIcons = this.treeIcons;
			tableViewEquipmentControl1.TreeIcons = this.treeIcons;
			tableViewMeasurementControl1.TreeIcons = this.treeIcons;
		}

		public int PlaceUsedUID
		{
			get { return placeUID; }
			set { placeUID = value; }
		}
		public int EquipUsedUID
		{
			get { return equipUID; }
			set { equipUID = value; }
		}

		/// <summary>
		/// The customer page is selected before the reload. If that changes the page, the
		/// page-change handler runs first and the reload comes after it; the two log lines bracket
		/// the whole step.
		/// </summary>
		public void ReloadTableData()
		{
			ChildForm.AppendLog(RevizeResources.GetString("StartLoadTable"));
			xtraTabControl1.SelectedTabPage = pageCustomer;
			tableViewCustomerControl1.ReloadData();
			ChildForm.AppendLog(RevizeResources.GetString("EndLoadTable"));
		}

		/// <summary>
		/// Brings obj into view by focusing its ancestors first, top down, so each dependent grid
		/// holds the right rows. It then selects the matching page. A null obj does nothing.
		/// </summary>
		public void SetFocus(object obj)
		{
			if (obj == null) return;
			tableViewEquipmentControl1.SetTimeout(0);
			tableViewCustomerControl1.SetTimeout(0);
			tableViewPlaceControl1.SetTimeout(0);
			object o = GetSelectedObject();
			// The customer grid is refocused only when the current selection is not a Customer
			// with the same uid. For example, if customer 5 is selected and obj is customer 5,
			// only the page switch happens.
			if (obj is Customer)
			{
				if (!(o is Customer) || (o as Customer).uid.Equals((obj as Customer).uid) == false)
					tableViewCustomerControl1.SetFocus((Customer)obj, true);
				xtraTabControl1.SelectedTabPage = pageCustomer;
			}
			else if (obj is Place)
			{
				// Moves within the place grid only when the current selection is a Place. The
				// current place is reloaded in the shared session to read its owner. With the same
				// owner, the target place is focused directly. Otherwise the owning customer is
				// focused first and the code waits for the place grid to finish loading.
				if (o is Place)
				{
					NHibernateHelper.OpenSession();
					Place parent = BrabeTroDao<Place>.Load((o as Place).uid);
					if (parent.Owner.uid.Equals((obj as Place).Owner.uid))
					{
						if ((o as Place).uid.Equals((obj as Place).uid) == false)
							tableViewPlaceControl1.SetFocus(obj as Place);
					}
					else
					{
						tableViewPlaceControl1.SetStartSelection();
						tableViewCustomerControl1.SetFocus((obj as Place).Owner, false);
						// Pumps UI messages until the place grid reports that the selection
						// started by SetStartSelection has finished. Only then does focusing the
						// target place find its row.
						while (tableViewPlaceControl1.IsSelection())
						{
							Application.DoEvents();
						}
						tableViewPlaceControl1.SetFocus(obj as Place);
					}
				}
				xtraTabControl1.SelectedTabPage = pagePlace;
			}
			else if (obj is Equipment)
			{
				// Returns early when no customer is focused. In that case neither the page switch
				// nor the page-change handler at the end runs.
				Customer c = tableViewCustomerControl1.GetFocusedObject() as Customer;
				if (c == null) return;
				// When the equipment belongs to another customer, both downstream selections are
				// restarted and that customer is focused, so the place and equipment grids reload
				// for it.
				if ((obj as Equipment).Location.Owner.uid.Equals(c.uid) == false)
				{
					tableViewPlaceControl1.SetStartSelection();
					tableViewEquipmentControl1.SetStartSelection();
					tableViewCustomerControl1.SetFocus((obj as Equipment).Location.Owner, false);
				}
				object p = tableViewPlaceControl1.GetFocusedObject();
				// Empty branch: the focused place already is the equipment's location, so no place
				// refocus is needed.
				if (p is Place && (p as Place).uid.Equals((obj as Equipment).Location.uid))
				{
				}
				else
				{
					tableViewPlaceControl1.SetStartSelection();
					tableViewEquipmentControl1.SetStartSelection();
					tableViewPlaceControl1.SetFocus((obj as Equipment).Location);
				}
				// Waits until the equipment grid finishes any selection started above, then
				// focuses the equipment itself.
				while (tableViewEquipmentControl1.IsSelection())
				{
					Application.DoEvents();
				}
				tableViewEquipmentControl1.SetFocus(obj as Equipment, true);
				xtraTabControl1.SelectedTabPage = pageEquipment;
			}
			else if (obj is Measurement)
			{
				// The whole chain is focused unconditionally, with no equality checks and no
				// waiting between the steps.
				tableViewCustomerControl1.SetFocus((obj as Measurement).Equipment.Location.Owner, false);
				tableViewPlaceControl1.SetFocus((obj as Measurement).Equipment.Location);
				tableViewEquipmentControl1.SetFocus((obj as Measurement).Equipment, false);
				tableViewMeasurementControl1.SetFocus(obj as Measurement, true);
				xtraTabControl1.SelectedTabPage = pageMeasurement;
			}
			// Calls the page-change handler directly with the current page. This way the cascading
			// reload and SelectedObjectChanged also happen when SelectedTabPage was already that
			// page and no event fired.
			xtraTabControl1_SelectedPageChanged(new object(), new TabPageChangedEventArgs(xtraTabControl1.SelectedTabPage, xtraTabControl1.SelectedTabPage));
		}

		/// <summary>
		/// Designer-visible reference to the owning form.
		/// </summary>
		[Category("Appearance")]
		public ChildForm ChildForm
		{
			set { childForm = value; }
			get { return childForm; }
		}
		[Category("Appearance")]
		public ImageCollection TreeIcons
		{
			set { treeIcons = value; }
			get { return treeIcons; }
		}

		/// <summary>
		/// Returns whatever the active page's grid reports as selected; EditDelete tells the entity
		/// kind from the returned type, a Dictionary&lt;int, T&gt;. It returns null when no known
		/// page is active.
		/// </summary>
		public object GetSelectedDictObjects()
		{
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				return tableViewCustomerControl1.GetSelectedCustomers();
			else if (xtraTabControl1.SelectedTabPage == pagePlace)
				return tableViewPlaceControl1.GetSelectedPlaces();
			else if (xtraTabControl1.SelectedTabPage == pageEquipment)
				return tableViewEquipmentControl1.GetSelectedEqpt();
			else if (xtraTabControl1.SelectedTabPage == pageMeasurement)
				return tableViewMeasurementControl1.GetSelectedMeas();
			return null;
		}
		/// <summary>
		/// Turns each selected node into an entity by loading it by uid through BrabeTroDao,
		/// choosing the type from the node's Entity. Nodes of any other kind are skipped. Results
		/// keep the order of GetSelectedNodes.
		/// </summary>
		public IList GetSelectedObjects()
		{
			IList result = new ArrayList();
			foreach (RevizeNode rn in GetSelectedNodes())
			{
				switch (rn.Entity)
				{
					case RevizeNodeType.Customer:
						Customer c = BrabeTroDao<Customer>.Load(rn.Uid);
						result.Add(c);
						break;
					case RevizeNodeType.Place:
						Place p = BrabeTroDao<Place>.Load(rn.Uid);
						result.Add(p);
						break;
					case RevizeNodeType.Equipment:
						Equipment e = BrabeTroDao<Equipment>.Load(rn.Uid);
						result.Add(e);
						break;
					case RevizeNodeType.Measurement:
						Measurement m = BrabeTroDao<Measurement>.Load(rn.Uid);
						result.Add(m);
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// Starts with an empty list, so a page that matches none of the four yields an empty list,
		/// not null.
		/// </summary>
		public IList GetSelectedNodes()
		{
			IList result = new ArrayList();
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				result = tableViewCustomerControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pagePlace)
				result = tableViewPlaceControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pageEquipment)
				result = tableViewEquipmentControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pageMeasurement)
				result = tableViewMeasurementControl1.GetSelectedRevizeNodes();
			return result;
		}

		/// <summary>
		/// Falls back to the parent page's focused object when the active grid has none. For
		/// example, on the equipment page with no equipment focused, it returns the focused Place.
		/// The customer page has no fallback and may return null.
		/// </summary>
		public object GetSelectedObject()
		{
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				return tableViewCustomerControl1.GetFocusedObject();
			else if (xtraTabControl1.SelectedTabPage == pagePlace)
			{
				object o = tableViewPlaceControl1.GetFocusedObject();
				if (o == null)
					o = tableViewCustomerControl1.GetFocusedObject();
				return o;
			}
			else if (xtraTabControl1.SelectedTabPage == pageEquipment)
			{
				object o = tableViewEquipmentControl1.GetFocusedObject();
				if (o == null)
					o = tableViewPlaceControl1.GetFocusedObject();
				return o;
			}
			else if (xtraTabControl1.SelectedTabPage == pageMeasurement)
			{
				object o = tableViewMeasurementControl1.GetFocusedObject();
				if (o == null)
					o = tableViewEquipmentControl1.GetFocusedObject();
				return o;
			}
			return null;
		}

		/// <summary>
		/// Adds the row first and then switches page. The other New methods switch first, so any
		/// reload caused by the page change happens before their row is added.
		/// </summary>
		public void NewCustomer(Customer cust)
		{
			tableViewCustomerControl1.NewCust(cust);
			xtraTabControl1.SelectedTabPage = pageCustomer;
		}
		public void NewPlace(Place place, object obj)
		{
			xtraTabControl1.SelectedTabPage = pagePlace;
			tableViewPlaceControl1.NewPlace(place, obj);
		}
		public void NewEquipment(Equipment equip)
		{
			xtraTabControl1.SelectedTabPage = pageEquipment;
			tableViewEquipmentControl1.NewEquipment(equip);
		}

		/// <summary>
		/// Inserts one new customer in its own transaction. On failure the transaction is rolled
		/// back if not yet committed, the error is logged, the row is removed from the grid and a
		/// message is shown. canValidatePage is restored in finally whatever happens.
		/// </summary>
		private void tableViewCustomerControl1_CustomerSave(object sender, CustomerControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			Customer updated = e.NewCustomer;
			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			canValidatePage = false;
			try
			{
				NHibernateHelper.Session.Save(updated);
				tx.Commit();
				// Any exception thrown by Commit is caught by the catch below.
				ChildForm.OnModified(true);
			}
			catch (Exception ex)
			{
				if (tx != null && !tx.WasCommitted) tx.Rollback();
				log.Error(ex);
				tableViewCustomerControl1.RemoveRow(updated);
				XtraMessageBox.Show(RevizeResources.GetString("MessageCannotSaveCustomer") + " " + string.Format("{0}: - {1}", updated, ex.Message));
			}
			finally { canValidatePage = true; }
			// Flush and close run after both success and failure, leaving no session open for the
			// next handler.
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
		}

		/// <summary>
		/// Writes every edited customer of the grid in one transaction, with the control disabled
		/// so no new edits arrive. DoEvents keeps the window painting during long batches.
		/// </summary>
		private void tableViewCustomerControl1_CustomerUpdate(object sender, CustomerControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			childForm.StartProgress(RevizeResources.GetString("SaveObject"));
			// Taken once, so every customer of this batch gets the same ModifiedDate.
			DateTime date = DateTime.Now;
			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			Enabled = false;
			canValidatePage = false;
			// Each changed customer is updated inside one shared transaction; the first failure
			// undoes the grid edits and returns before the commit, so no row of the batch is
			// committed.
			foreach (System.Collections.Generic.KeyValuePair<int, Customer> item in e.ChangedCustomers)
			{
				Application.DoEvents();
				Customer changed = item.Value;
				try
				{
					NHibernateHelper.Session.Update(changed);
					changed.ModifiedDate = date;
					Application.DoEvents();
					ChildForm.OnModified(true);
				}
				catch (Exception ex)
				{	
					log.Error(ex);
					tableViewCustomerControl1.UndoChanges();
					XtraMessageBox.Show(string.Format("{0} {1}: - {2}", RevizeResources.GetString("MessageCouldntUpdateCustomer"), changed, ex.Message));
					NHibernateHelper.CloseSession();
					childForm.EndProgress();
					Enabled = true;
					canValidatePage = true;
					return;
				}
			}
			// Reached only when every item succeeded. Commit, flush and close then run in that
			// order before the control is re-enabled.
			tx.Commit();
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
			Enabled = true;
			canValidatePage = true;
			childForm.EndProgress();
		}

		/// <summary>
		/// Inserts one new place under the object the place grid reports as its parent, either a
		/// Customer or a Place. That parent is reloaded by uid into the current session before
		/// CanCreatePlace and ChangeParent run. An exception from either rolls back and undoes the
		/// grid edit.
		/// </summary>
		private void tableViewPlaceControl1_PlaceSave(object sender, PlaceControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

			Place created = e.NewPlace;
			// Stays 0 unless the commit succeeds. Only a positive value triggers the customer
			// refresh below; for example, a failed save leaves 0 and nothing is refreshed.
			int customerUID = 0;

			object obj = null;
			object parent = null;

			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			canValidatePage = false;
			try
			{
				obj = tableViewPlaceControl1.GetParentObject();
				if (obj is Customer)
				{
					parent = BrabeTroDao<Customer>.Load((obj as Customer).uid);
				}
				else
				{
					// Anything other than a Customer is cast to Place. A null parent therefore
					// raises an exception that the catch below handles.
					parent = BrabeTroDao<Place>.Load((obj as Place).uid);
				}
				PlaceDao.CanCreatePlace(parent, created);
				PlaceDao.ChangeParent(created, parent, false);
				tx.Commit();
				customerUID = created.Owner.uid;
				ChildForm.OnModified(true);
			}
			catch (Exception ex)
			{
				if (tx != null && !tx.WasCommitted) tx.Rollback();
				log.Error(ex);
				tableViewPlaceControl1.UndoChanges();
				XtraMessageBox.Show(string.Format("{0} {1}: - {2}", RevizeResources.GetString("MessageCouldntSavePlace"), created, ex.Message));
			}
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
			canValidatePage = true;
			if (customerUID > 0)
			{
				ChildForm.UpdateCustomers(new ArrayList(new object[] { customerUID }));
			}
		}

		/// <summary>
		/// Same batch pattern as the customer update: one shared timestamp, one transaction, and an
		/// early return on the first failing place.
		/// </summary>
		private void tableViewPlaceControl1_PlaceUpdate(object sender, PlaceControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			childForm.StartProgress(RevizeResources.GetString("SaveObject"));
			DateTime date = DateTime.Now;
			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			Enabled = false;
			canValidatePage = false;
			foreach (System.Collections.Generic.KeyValuePair<int, Place> item in e.ChangedPlaces)
			{
				Place changed = item.Value;
				try
				{
					NHibernateHelper.Session.Update(changed);
					changed.ModifiedDate = date;
					Application.DoEvents();
					ChildForm.OnModified(true);
				}
				catch (Exception ex)
				{
					log.Error(ex);
					tableViewPlaceControl1.UndoChanges();
					XtraMessageBox.Show(string.Format("{0} {1}: - {2}", RevizeResources.GetString("MesageCouldntUpdatePlace"), changed, ex.Message));
					// Like the other update handlers, this failure path closes the session and
					// ends progress.
					NHibernateHelper.CloseSession();
					childForm.EndProgress();
					Enabled = true;
					canValidatePage = true;
					return;
				}
			}
			tx.Commit();
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
			canValidatePage = true;
			Enabled = true;
			childForm.EndProgress();
		}

		/// <summary>
		/// The new equipment's location is loaded from PlaceUsedUID. After the commit the grid row
		/// is reloaded so it shows the persisted state.
		/// </summary>
		private void tableViewEquipmentControl1_EquipmentSave(object sender, EquipmentControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			Equipment created = e.NewEquipment;

			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			canValidatePage = false;
			try
			{
				// If PlaceUsedUID was never set it is 0, and the load for uid 0 runs inside the
				// try, so any exception from it is handled by the catch.
				Place loca = BrabeTroDao<Place>.Load(this.PlaceUsedUID);
				EquipmentDao.CanCreateEquipment(loca);
				EquipmentDao.ChangeLocation(created, loca);
				tx.Commit();
				tableViewEquipmentControl1.ReloadObject(created);
				ChildForm.OnModified(true);
			}
			catch (Exception ex)
			{
				if (tx != null && !tx.WasCommitted) tx.Rollback();
				log.Error(ex);
				tableViewEquipmentControl1.UndoChanges();
				XtraMessageBox.Show(string.Format(" {0}: {1} - {2}", RevizeResources.GetString("MessageCouldntSaveEquipment"), created, ex.Message));
			}
			canValidatePage = true;
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
		}

		/// <summary>
		/// Like the other batch updates, but each equipment also has OnMeasurementChanged called
		/// after its ModifiedDate is stamped.
		/// </summary>
		private void tableViewEquipmentControl1_EquipmentUpdate(object sender, EquipmentControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			childForm.StartProgress(RevizeResources.GetString("SaveObject"));
			DateTime date = DateTime.Now;
			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			Enabled = false;
			canValidatePage = false;
			foreach (System.Collections.Generic.KeyValuePair<int, Equipment> item in e.ChangedEquipments)
			{
				Application.DoEvents();
				Equipment changed = item.Value;
				try
				{
					NHibernateHelper.Session.Update(changed);
					changed.ModifiedDate = date;
					changed.OnMeasurementChanged();
					Application.DoEvents();
					ChildForm.OnModified(true);
				}
				catch (Exception ex)
				{
					log.Error(ex);
					tableViewEquipmentControl1.UndoChanges();

					XtraMessageBox.Show(string.Format("{0}: {1} - {2}", RevizeResources.GetString("MessageCouldntUpdateEquipment"), changed, ex.Message));
					NHibernateHelper.CloseSession();
					childForm.EndProgress();
					Enabled = true;
					canValidatePage = true;
					return;
				}
			}
			tx.Commit();
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
			Enabled = true;
			canValidatePage = true;
			childForm.EndProgress();
		}

		/// <summary>
		/// Reloads each page only when the selection upstream of it changed. For example, going
		/// from customers straight to measurements after picking another customer clears the
		/// measurement rows, reloads places, then reloads equipment if the place selection changed,
		/// then measurements if the equipment selection changed.
		/// </summary>
		private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			if (e.Page == pageCustomer)
			{
				this.lastPage = pageCustomer;
				this.tableViewCustomerControl1.Focus();
			}
			else if (e.Page == pagePlace)
			{
				try
				{
					// Place rows depend only on whether the customer selection changed since the
					// last reload.
					if (this.tableViewCustomerControl1.IsSelectionChanged())
						this.tableViewPlaceControl1.ReloadData(this.tableViewCustomerControl1.GetSelectedCustomers());
				}
				finally
				{
					// EndProgress runs in finally, so a progress indicator ends even when a reload
					// throws.
					childForm.EndProgress();
				}
				this.lastPage = pagePlace;
				this.tableViewPlaceControl1.Focus();
			}
			else if (e.Page == pageEquipment)
			{
				try
				{
					if (this.tableViewCustomerControl1.IsSelectionChanged())
						this.tableViewPlaceControl1.ReloadData(this.tableViewCustomerControl1.GetSelectedCustomers());
					if (this.tableViewPlaceControl1.IsSelectionChanged())
						tableViewEquipmentControl1.ReloadData(this.tableViewPlaceControl1.GetSelectedRows());
				}
				finally
				{
					childForm.EndProgress();
				}
				this.lastPage = pageEquipment;
				this.tableViewEquipmentControl1.Focus();
			}
			else if (e.Page == pageMeasurement)
			{
				try
				{
					if (this.tableViewCustomerControl1.IsSelectionChanged())
					{
						// Measurements are cleared whenever an upstream selection changed, so no
						// rows remain for equipment that is no longer loaded.
						this.tableViewMeasurementControl1.RemoveAllRows();
						this.tableViewPlaceControl1.ReloadData(this.tableViewCustomerControl1.GetSelectedCustomers());
					}
					if (this.tableViewPlaceControl1.IsSelectionChanged())
					{
						this.tableViewMeasurementControl1.RemoveAllRows();
						this.tableViewEquipmentControl1.ReloadData(this.tableViewPlaceControl1.GetSelectedRows());
					}
					if (this.tableViewEquipmentControl1.IsSelectionChanged())
						this.tableViewMeasurementControl1.ReloadData(this.tableViewEquipmentControl1.GetSelectedEqpt());
				}
				finally
				{
					childForm.EndProgress();
				}
				this.lastPage = pageMeasurement;
				this.tableViewMeasurementControl1.Focus();
			}
			// Raised on every call, including for the customer page, so subscribers always see the
			// page change.
			this.OnSelectedObjectChanged();
		}

		/// <summary>
		/// Attaches a new measurement to the equipment with uid EquipUsedUID. saveok guards the
		/// grid reloads after the catch, because after a failure eqpt may still be null.
		/// </summary>
		private void tableViewMeasurementControl1_MeasurementSave(object sender, MeasurementControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			Measurement created = e.NewMeasurement;
			bool saveok = true;
			Equipment eqpt = null;

			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			canValidatePage = false;
			try
			{
				eqpt = BrabeTroDao<Equipment>.Load(EquipUsedUID);
				eqpt.AddMeasurement(created);
				tx.Commit();
				ChildForm.OnModified(true);
			}
			catch (Exception ex)
			{
				if (tx != null && !tx.WasCommitted) tx.Rollback();
				log.Error(ex);
				tableViewMeasurementControl1.UndoChanges();
				saveok = false;
				XtraMessageBox.Show(string.Format("{0}: {1} - {2}", RevizeResources.GetString("MessageCouldntSaveMeasurement"), created, ex.Message));
			}

			if (saveok)
			{
				tableViewEquipmentControl1.ReloadObject(eqpt);
				tableViewMeasurementControl1.ReloadObject(created);
			}
			canValidatePage = true;
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
		}

		/// <summary>
		/// For each edited measurement, the owning equipment is reloaded in the shared session and
		/// told its measurements changed. Both grid rows are refreshed before the commit. Any
		/// failure undoes the grid edits and returns without committing.
		/// </summary>
		private void tableViewMeasurementControl1_MeasurementUpdate(object sender, MeasurementControlEventArgs e)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			childForm.StartProgress(RevizeResources.GetString("SaveObject"));
			DateTime date = DateTime.Now;
			NHibernateHelper.OpenSession();
			ITransaction tx = NHibernateHelper.Session.BeginTransaction();
			Enabled = false;
			canValidatePage = false;
			foreach (System.Collections.Generic.KeyValuePair<int, Measurement> item in e.ChangedMeasurements)
			{
				Application.DoEvents();
				Measurement changed = item.Value;
				try
				{
					NHibernateHelper.Session.Update(changed);
					changed.ModifiedDate = date;
					Equipment eqpt = BrabeTroDao<Equipment>.Load(changed.Equipment.uid);
					eqpt.OnMeasurementChanged();
					Application.DoEvents();
					tableViewEquipmentControl1.ReloadObject(eqpt);
					tableViewMeasurementControl1.ReloadObject(changed);
					ChildForm.OnModified(true);
				}
				catch (Exception ex)
				{
					log.Error(ex);
					tableViewMeasurementControl1.UndoChanges();
					XtraMessageBox.Show(string.Format("{0}: {1} - {2}", RevizeResources.GetString("MessageCouldntUpdateMeasurement"), changed, ex.Message));
					NHibernateHelper.CloseSession();
					childForm.EndProgress();
					Enabled = true;
					canValidatePage = true;
					return;
				}
			}
			tx.Commit();
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
			Enabled = true;
			canValidatePage = true;
			childForm.EndProgress();
		}

		/// <summary>
		/// Only the equipment and measurement grids get icons here, and only when a collection
		/// exists. The page-change handler is then run once for the customer page to set focus and
		/// raise SelectedObjectChanged.
		/// </summary>
		private void TableViewControl_Load(object sender, System.EventArgs e)
		{
			if (treeIcons != null)
			{
				tableViewEquipmentControl1.TreeIcons = treeIcons;
				tableViewMeasurementControl1.TreeIcons = treeIcons;
			}
			xtraTabControl1_SelectedPageChanged(sender, new TabPageChangedEventArgs(pageCustomer, xtraTabControl1.SelectedTabPage));
		}

		/// <summary>
		/// Deletes the selection of the active page after a Yes/No prompt. The work runs under
		/// NHibernateHelper.LockObject in one transaction. Each dictionary is copied before
		/// iterating, so grid changes during the loop cannot affect the enumeration. An empty
		/// selection returns from inside the try, so the finally block still closes the session and
		/// re-enables the grids.
		/// </summary>
		public void EditDelete()
		{
			object obj = GetSelectedDictObjects();
			if (obj == null) return;

			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			DialogResult dr = XtraMessageBox.Show(RevizeResources.GetString("QuestionDeleteData"), "BrabeTro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dr == DialogResult.No) return;

			// Collects the owner uids of deleted places for UpdateCustomers at the end. Other
			// entity kinds leave it empty. The uids are boxed ints, and the default comparer
			// compares them by value, so each owner appears once.
			HashSet<object> customers = new HashSet<object>();
			HashSet<object> customersForReload = new HashSet<object>();

			canValidatePage = false;

			childForm.StartProgress(RevizeResources.GetString("DeleteObject"));
			lock (NHibernateHelper.LockObject)
			{
				NHibernateHelper.OpenSession();
				ITransaction tx = NHibernateHelper.Session.BeginTransaction();
				Application.DoEvents();
				try
				{
					Enabled = false;
					if (obj is Dictionary<int, Customer>)
					{
						Dictionary<int, Customer> dictCust = new Dictionary<int, Customer>(obj as Dictionary<int, Customer>);
						if (dictCust.Count == 0) return;
						tableViewCustomerControl1.Enabled = false;
						foreach (Customer c in dictCust.Values)
						{
							// A uid of 0 or less is not deleted from the database but stays in the
							// dictionary passed to DeleteObjects.
							if (c.uid <= 0) continue;
							Customer cust = BrabeTroDao<Customer>.Load(c.uid);
							Application.DoEvents();
							CustomerDao.Delete(cust);
						}
						tx.Commit();
						ChildForm.StartProgress(RevizeResources.GetString("DeleteObject"));
						tableViewCustomerControl1.DeleteObjects(dictCust);
						tableViewCustomerControl1.Refresh();
					}
					else if (obj is Dictionary<int, Place>)
					{
						Dictionary<int, Place> dictPlace = new Dictionary<int, Place>(obj as Dictionary<int, Place>);
						if (dictPlace.Count == 0) return;
						tableViewPlaceControl1.Enabled = false;
						foreach (Place p in dictPlace.Values)
						{
							if (p.uid <= 0) continue;
							Place pla = BrabeTroDao<Place>.Load(p.uid);
							if (customers.Contains(pla.Owner.uid) == false)
								customers.Add(pla.Owner.uid);
							PlaceDao.Delete(pla);
							// Place rows are removed one by one before the commit. The other kinds
							// remove their rows with DeleteObjects after the commit.
							tableViewPlaceControl1.RemoveRow(pla);
						}
						tx.Commit();
						ChildForm.StartProgress(RevizeResources.GetString("DeleteObject"));
						tableViewCustomerControl1.Refresh();
					}
					else if (obj is Dictionary<int, Equipment>)
					{
						Dictionary<int, Equipment> dictEquip = new Dictionary<int, Equipment>(obj as Dictionary<int, Equipment>);
						if (dictEquip.Count == 0) return;
						int i = 0;
						tableViewMeasurementControl1.Enabled = false;
						foreach (Equipment e in dictEquip.Values)
						{
							if (e.uid <= 0) continue;
							// The counter is shown before it is incremented, and skipped items do
							// not advance it. For 3 saved items the progress reads 0/3, 1/3, 2/3.
							ChildForm.StartProgress(string.Format("{0}  {1}/{2}", RevizeResources.GetString("DeleteObject"), i++, dictEquip.Values.Count));
							Equipment equip = BrabeTroDao<Equipment>.Load(e.uid);
							EquipmentDao.Delete(equip);
							Application.DoEvents();
						}
						Application.DoEvents();
						tx.Commit();
						ChildForm.StartProgress(RevizeResources.GetString("DeleteObject"));
						tableViewEquipmentControl1.DeleteObjects(dictEquip);
						tableViewPlaceControl1.Refresh();
					}
					else if (obj is Dictionary<int, Measurement>)
					{
						Dictionary<int, Measurement> dictMeasur = new Dictionary<int, Measurement>(obj as Dictionary<int, Measurement>);
						if (dictMeasur.Count == 0) return;
						tableViewMeasurementControl1.Enabled = false;
						int i = 0;
						foreach (Measurement m in dictMeasur.Values)
						{
							if (m.uid <= 0) continue;
							ChildForm.StartProgress(string.Format("{0}  {1}/{2}", RevizeResources.GetString("DeleteObject"), i++, dictMeasur.Values.Count));
							Measurement meas = BrabeTroDao<Measurement>.Load(m.uid);
							// The equipment is captured before the measurement is deleted, so its
							// row can be reloaded afterwards.
							Equipment equip = meas.Equipment;
							MeasurementDao.Delete(meas);
							tableViewEquipmentControl1.ReloadObject(equip);
						}
						System.Windows.Forms.Application.DoEvents();
						tx.Commit();
						ChildForm.StartProgress(RevizeResources.GetString("DeleteObject"));
						tableViewMeasurementControl1.DeleteObjects(dictMeasur);
						tableViewEquipmentControl1.Refresh();
					}
					ChildForm.OnModified(true);
				}
				catch (Exception ex)
				{
					// Rollback is attempted only when WasCommitted is false.
					if (tx != null && !tx.WasCommitted) tx.Rollback();
					log.Error(ex);
					XtraMessageBox.Show(string.Format("{0}: {1}", RevizeResources.GetString("MessageCannotDeleteObject"), ex.Message));
				}
				finally
				{
					// Runs on success, failure and early return. It flushes and closes the session
					// and re-enables every grid and the control itself.
					NHibernateHelper.Session.Flush();
					NHibernateHelper.CloseSession();
					tableViewMeasurementControl1.Enabled = true;
					tableViewEquipmentControl1.Enabled = true;
					tableViewPlaceControl1.Enabled = true;
					tableViewCustomerControl1.Enabled = true;
					Enabled = true;
					canValidatePage = true;
				}
			}
			Application.DoEvents();
			// For deletions other than places, the list passed here is empty.
			ChildForm.UpdateCustomers(new ArrayList(new List<object>(customers)));
			childForm.EndProgress();
		}

		public void NewMeasurement(Measurement meas)
		{
			xtraTabControl1.SelectedTabPage = pageMeasurement;
			tableViewMeasurementControl1.NewMeasurement(meas);
		}

		#region OnSelectedObjectChanged Event

		/// <summary>
		/// Invokes every handler combined through the SelectedObjectChanged accessors, with this
		/// control as sender. It does nothing when none are attached.
		/// </summary>
		public void OnSelectedObjectChanged()
		{
			if (selectedObjectChanged != null) selectedObjectChanged(this, EventArgs.Empty);
		}
		#endregion

		/// <summary>
		/// Builds the chain of node paths from the root customer down to the selected object: the
		/// customer, each place in the location's Path, then the equipment and the measurement. For
		/// example, a measurement under places A and B gives five entries. If the object's type
		/// does not match the active page (a Customer matches any page), the result is empty.
		/// </summary>
		public string[] GetPath()
		{
			string[] result;
			try
			{
				ArrayList ar = new ArrayList();
				object o = GetSelectedObject();
				if (o is Customer)
					ar.Add(RevizeNode.Create(o as Customer).Path);
				else if (o is Place && xtraTabControl1.SelectedTabPage == pagePlace)
				{
					Place p = o as Place;
					ar.Add(RevizeNode.Create(p.Owner).Path);
					foreach (Place l in p.Path)
					{
						ar.Add(RevizeNode.Create(l).Path);
					}
				}
				else if (o is Equipment && xtraTabControl1.SelectedTabPage == pageEquipment)
				{
					Equipment e = o as Equipment;
					if (e.Location == null)
						return new string[0];
					ar.Add(RevizeNode.Create(e.Location.Owner).Path);
					foreach (Place l in e.Location.Path)
					{
						ar.Add(RevizeNode.Create(l).Path);
					}
					ar.Add(RevizeNode.Create(e).Path);
				}
				else if (o is Measurement && xtraTabControl1.SelectedTabPage == pageMeasurement)
				{
					Measurement m = o as Measurement;
					if (m.Equipment == null)
						return new string[0];
					ar.Add(RevizeNode.Create(m.Equipment.Location.Owner).Path);
					foreach (Place l in m.Equipment.Location.Path)
						ar.Add(RevizeNode.Create(l).Path);
					ar.Add(RevizeNode.Create(m.Equipment).Path);
					ar.Add(RevizeNode.Create(m).Path);
				}
				result = (string[])ar.ToArray(typeof(string));
			}
			catch (Exception ex)
			{
				// Any failure while walking the chain is logged to the child form, and an empty
				// array is returned instead of throwing.
				childForm.AppendLog("{0}: {1}", RevizeResources.GetString("LogGetPathFail"), ex.Message);
				result = new string[0];
			}
			return result;
		}

		/// <summary>
		/// Puts the active page's selected nodes into the clipboard singleton, together with the
		/// owning window and the move flag. An empty selection leaves the clipboard unchanged.
		/// </summary>
		public void EditCopy(bool move)
		{
			IList ar = new ArrayList();
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				ar = tableViewCustomerControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pagePlace)
				ar = tableViewPlaceControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pageEquipment)
				ar = tableViewEquipmentControl1.GetSelectedRevizeNodes();
			else if (xtraTabControl1.SelectedTabPage == pageMeasurement)
				ar = tableViewMeasurementControl1.GetSelectedRevizeNodes();
			if (ar.Count > 0)
				RevizeNodesClippBoard.Instance.Fill(ChildForm, ar, move);
		}

		public void EditPaste()
		{
			if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
			{
				// A move is honoured only when the nodes were cut in this same window; pasting
				// into another window always copies.
				bool move = RevizeNodesClippBoard.Instance.Moving && RevizeNodesClippBoard.Instance.SourceWindow == ChildForm;
				doCopyAction(RevizeNodesClippBoard.Instance.SelectedNodes, GetSelectedObject(), move);
				// After a move, the clipboard is cleared whatever doCopyAction returned.
				if (move) RevizeNodesClippBoard.Instance.Clear();
			}
		}

		/// <summary>
		/// Pastes the nodes into targetObj. The first node's Entity chooses the copy routine for
		/// the whole list. It returns false when the user cancels a move, when nothing is left to
		/// paste, when the first node is of a kind not handled below, or when a copy routine
		/// reports failed nodes.
		/// </summary>
		private bool doCopyAction(IList sel, object targetObj, bool move)
		{
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			if (move)
				if (XtraMessageBox.Show(RevizeResources.GetString("MoveQuestion"), "BrabeTro", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					return false;

			// With no target, RevizeNode.None is used, which only the customer-copy branch
			// accepts.
			RevizeNode target = targetObj != null ? getRevizeNode(targetObj) : RevizeNode.None;
			// The target cannot be pasted into itself, so it is dropped from the selection. If it
			// was the only node, nothing happens.
			if (targetObj != null && sel.Contains(target))
			{
				if (sel.Count == 1)
					return false;
				sel.Remove(target);
			}
			// A clipboard without a source window counts as the same window, so the entities are
			// loaded from this window's session.
			bool sameWindow = RevizeNodesClippBoard.Instance.SourceWindow == null || RevizeNodesClippBoard.Instance.SourceWindow.Equals(ChildForm);
			bool exitImmediately = false;
			if (sel.Count == 0) return false;
			RevizeNode rn = (RevizeNode)sel[0];

			ChildForm.StartProgress(RevizeResources.GetString("ProgressCopyObject"));

			try
			{
				switch (rn.Entity)
				{
					case RevizeNodeType.Customer:
						// Customers pasted onto nothing or onto a customer become customers.
						// Pasted onto a place, each customer becomes a place under it. Any other
						// target raises an exception that carries the nodes.
						if (target.Entity == RevizeNodeType.None || target.Entity == RevizeNodeType.Customer)
						{
							copyCustomers(sel, move, sameWindow);
						}
						else if (target.Entity == RevizeNodeType.Place)
						{
							copyCustomersToPlace(sel, targetObj, move, sameWindow);
						}
						else throw new TreeListException(RevizeResources.GetString("ExceptionCustomerWrongDestination")) { Data = { { "nodes", sel } } };
						break;
					case RevizeNodeType.Place:
						if (target.Entity == RevizeNodeType.Place || target.Entity == RevizeNodeType.Customer)
						{
							copyPlaces(sel, targetObj, move, sameWindow);
						}
						else throw new TreeListException(RevizeResources.GetString("ExceptionPlaceWrongDestination")) { Data = { { "nodes", sel } } };
						break;
					case RevizeNodeType.Equipment:
						if (target.Entity == RevizeNodeType.Place)
						{
							copyEquipments(sel, targetObj as Place, move, sameWindow);
						}
						else if (target.Entity == RevizeNodeType.Equipment)
						{
							// An equipment target is resolved to its location, so the pasted
							// equipment goes beside it.
							Equipment e = BrabeTroDao<Equipment>.Load(target.Uid);
							Place p = BrabeTroDao<Place>.Load(e.Location.uid);
							copyEquipments(sel, p, move, sameWindow);
						}
						else throw new TreeListException(RevizeResources.GetString("ExceptionEquipmentWrongDestination")) { Data = { { "nodes", sel } } };
						break;
					default:
						exitImmediately = true;
						break;
				}
			}
			catch (TreeListException tle)
			{
				IList ar = (IList)tle.Data["nodes"];
				log.Error(tle);
				XtraMessageBox.Show(tle.Message, "BrabeTro");
				exitImmediately = true;
			}
			ChildForm.EndProgress();
			return !exitImmediately;

		}

		/// <summary>
		/// Builds the node for a Customer, Place, Equipment or Measurement. For any other object it
		/// returns default(RevizeNode).
		/// </summary>
		private RevizeNode getRevizeNode(object targetObj)
		{
			if (targetObj is Customer)
				return RevizeNode.Create(targetObj as Customer);
			else if (targetObj is Place)
				return RevizeNode.Create(targetObj as Place);
			else if (targetObj is Equipment)
				return RevizeNode.Create(targetObj as Equipment);
			else if (targetObj is Measurement)
				return RevizeNode.Create(targetObj as Measurement);
			else return default(RevizeNode);
		}

		/// <summary>
		/// Copies each customer in its own transaction, so one failure does not undo the others.
		/// Within the same window a copy is created with CustomerDao.CreateCopy and saved. From
		/// another window the source is read through a session on that window's factory and merged.
		/// Failed nodes are collected and thrown together at the end.
		/// </summary>
		private void copyCustomers(IList sourceNodes, bool move, bool sameWindow)
		{
			IList errorNodes = new ArrayList();
			Customer source = null;

			ISession sourceSession = null;
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			if (!sameWindow)
			{
				sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
			}
			RevizeMerge merge = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow, ChildForm, RevizeMergeMode.Special);
			NHibernateHelper.OpenSession();

			foreach (RevizeNode node in sourceNodes)
			{
				if (sameWindow)
				{
					source = BrabeTroDao<Customer>.Load(node.Uid);
				}
				else
				{
					source = sourceSession.Get<Customer>(node.Uid);
				}
				if (source.RootPlaces.Count > 0 || sameWindow==false) move = false;
				// A new transaction for each node: a rollback here affects only the current
				// customer.
				ITransaction tx =NHibernateHelper.Session.BeginTransaction();
				try
				{
					Customer created = null;
					if (!sameWindow)
					{
						merge.MergeCustomers(source, ref created);
					}
					else
					{
						created = CustomerDao.CreateCopy(source, true);
						BrabeTroDao<Customer>.Save(created);
					}
					tx.Commit();
					NHibernateHelper.Session.Flush();
					// After each success the customer page is reloaded and the new customer
					// focused, so the last successful copy ends up selected.
					xtraTabControl1.SelectedTabPage = pageCustomer;
					tableViewCustomerControl1.ReloadData();
					tableViewCustomerControl1.SetFocus(created, true);
				}
				catch (Exception ex)
				{
					if (tx != null && !tx.WasCommitted) tx.Rollback();
					log.Error(ex);
					childForm.AppendLog("{2}: {0} - {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotMoveCustomer"));
					errorNodes.Add(node);
				}
			}
			NHibernateHelper.CloseSession();
			// sourceSession is still null when copying within the same window.
			NHibernateHelper.CloseSession(sourceSession);

			if (errorNodes.Count > 0)
			{
				TreeListException tl = new TreeListException(RevizeResources.GetString("ExceptionCustomerCopyError"));
				tl.Data.Add("nodes", errorNodes);
				// The window is marked modified when at least one node succeeded. For example, 3
				// nodes with 1 failure marks it; 3 failures of 3 does not.
				if (errorNodes.Count != sourceNodes.Count)
					ChildForm.OnModified(true);
				throw tl;
			}
			ChildForm.OnModified(true);
		}

		/// <summary>
		/// Turns each pasted customer into a new place named after the customer's Id, under the
		/// target place or, in the else branch, under a customer. A name already present under that
		/// parent counts as a failed node and is not overwritten.
		/// </summary>
		private void copyCustomersToPlace(IList sourceNodes, object targetObj, bool move, bool sameWindow)
		{
			IList errorNodes = new ArrayList();
			HashSet<object> customersForReload = new HashSet<object>();
			object parentNode = null;
			Place parentPlace = null;
			Customer parentCustomer = null;
			ISession sourceSession = null;
			Customer source = null;
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			RevizeNode target = getRevizeNode(targetObj);

			NHibernateHelper.OpenSession();
			if (target.Entity == RevizeNodeType.Place)
			{
				parentPlace = BrabeTroDao<Place>.Load(target.Uid);
				parentCustomer = parentPlace.Owner;
				parentNode = parentPlace;
			}
			else
			{
				parentPlace = null;
				parentCustomer = BrabeTroDao<Customer>.Load(target.Uid);
				parentNode = parentCustomer;
			}
			// The target customer is always included in the refresh list, even if every node
			// fails.
			customersForReload.Add(parentCustomer.uid);
			if (!sameWindow)
			{
				sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
			}
			foreach (RevizeNode node in sourceNodes)
			{
				if (sameWindow)
				{
					source = BrabeTroDao<Customer>.Load(node.Uid);
				}
				else
				{
					source = sourceSession.Get<Customer>(node.Uid);
				}
				Place found = PlaceDao.GetByParentAndName(parentCustomer, parentPlace, source.Id);
				if (found == null)
				{
					ITransaction tx =NHibernateHelper.Session.BeginTransaction();
					// A customer that still has root places is never moved, only copied into a
					// place.
					if (source.RootPlaces.Count > 0) move = false;
					try
					{
						Place created = new Place(source.Id);
						PlaceDao.CanCreatePlace(parentNode, created);
						PlaceDao.ChangeParent(created, parentNode, false);
						BrabeTroDao<Place>.Save(created);
						// The source customer is deleted only when move and sameWindow are both
						// true. Example: a same-window move of a customer without root places
						// creates the place and deletes the customer in the same transaction.
						if (move == false || sameWindow)
						{
							if (move) CustomerDao.Delete(source);
						}
						tx.Commit();
						NHibernateHelper.Session.Flush();
						xtraTabControl1.SelectedTabPage = pagePlace;
						tableViewPlaceControl1.ReloadData(tableViewCustomerControl1.GetSelectedCustomers());
						tableViewPlaceControl1.SetFocus(created);
					}
					catch (Exception ex)
					{
						if (tx != null && !tx.WasCommitted) tx.Rollback();
						log.Error(ex);
						childForm.AppendLog("{2}: '{0}' - {1}", source, ex.Message, RevizeResources.GetString("CouldNotCreatePlace"));
						errorNodes.Add(node);
					}
				}
				else
				{
					childForm.AppendLog("{1}: '{0}'. {2}", source.Id, RevizeResources.GetString("CouldNotCreatePlace"), RevizeResources.GetString("PlaceExistInParent"));
					errorNodes.Add(node);
				}
			}
			NHibernateHelper.CloseSession();
			NHibernateHelper.CloseSession(sourceSession);
			ChildForm.UpdateCustomers(new ArrayList(new List<object>(customersForReload)));

			if (errorNodes.Count > 0)
			{
				// Only the failed nodes are put back on the clipboard, so a later paste retries
				// just them.
				RevizeNodesClippBoard.Instance.SetSelectedNodes(errorNodes);
				TreeListException tl = new TreeListException(RevizeResources.GetString("ExceptionCustomerCopyError"));
				tl.Data.Add("nodes", errorNodes);
				if (errorNodes.Count != sourceNodes.Count)
					ChildForm.OnModified(true);
				throw tl;
			}
			ChildForm.OnModified(true);
		}

		/// <summary>
		/// Pastes places under a customer or a place, one transaction per node. If a place with the
		/// same name already exists there, the source is merged into it (a move is rejected).
		/// Otherwise a same-window move reparents the source, and any other case creates a copy.
		/// Owners of affected places are refreshed afterwards.
		/// </summary>
		private void copyPlaces(IList sourceNodes, object targetNode, bool move, bool sameWindow)
		{
			IList errorNodes = new ArrayList();
			HashSet<object> customersForReload = new HashSet<object>();
			Customer parentCustomer = null;
			Place parentPlace = null;
			object parentObj = null;
			Place source = null;
			ISession sourceSession = null;
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			RevizeNode target = getRevizeNode(targetNode);
			NHibernateHelper.OpenSession();
			if (target.Entity == RevizeNodeType.Place)
			{
				parentPlace = BrabeTroDao<Place>.Load(target.Uid);
				parentCustomer = parentPlace.Owner;
				parentObj = parentPlace;
			}
			else if (target.Entity == RevizeNodeType.Customer)
			{
				parentPlace = null;
				parentCustomer = BrabeTroDao<Customer>.Load(target.Uid);
				parentObj = parentCustomer;
			}
			else throw new TreeListException(RevizeResources.GetString("ExceptionPlaceWrongDestination")) { Data = { { "nodes", sourceNodes } } };

			if (!sameWindow)
			{
				sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
			}
			RevizeMerge merge = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow, ChildForm, RevizeMergeMode.Special);
			foreach (RevizeNode node in sourceNodes)
			{
				if (sameWindow)
				{
					source = BrabeTroDao<Place>.Load(node.Uid);
				}
				else
				{
					source = sourceSession.Get<Place>(node.Uid);
				}
				ITransaction tx =NHibernateHelper.Session.BeginTransaction();
				try
				{
					Place found = PlaceDao.GetByParentAndName(parentCustomer, parentPlace, source.Name);
					if (found != null)
					{
						// Within one session NHibernate returns a single instance per id. In the
						// same window, reference equality therefore detects pasting a place back
						// under the parent it already has.
						if (found == source) throw new ArgumentException("Same parent");
						if (move) throw new ArgumentException("Place already exists in target");
						merge.MergePlaces(source, ref found, parentObj);
						tx.Commit();
						NHibernateHelper.Session.Flush();
						customersForReload.Add(found.Owner.uid);
					}
					else
					{
						// A same-window move keeps the source entity and only changes its parent,
						// after the CanCreatePlace check.
						if (move && sameWindow)
						{
							PlaceDao.CanCreatePlace(parentObj, source);
							PlaceDao.ChangeParent(source, parentObj, false);
							tx.Commit();
							NHibernateHelper.Session.Flush();
							customersForReload.Add(source.Owner.uid);
						}
						else
						{
							Place created = null;
							if (!sameWindow)
							{
								merge.MergePlaces(source, ref created, parentObj);
							}
							else
							{
								PlaceDao.CanCreatePlace(parentObj, source);
								created = PlaceDao.CreateCopy(source, parentObj, true);
								BrabeTroDao<Place>.Save(created);
							}
							tx.Commit();
							NHibernateHelper.Session.Flush();
						}
						xtraTabControl1.SelectedTabPage = pagePlace;
						tableViewPlaceControl1.ReloadData(tableViewCustomerControl1.GetSelectedCustomers());
						tableViewPlaceControl1.SetFocus(source);
					}
				}
				catch (Exception ex)
				{
					if (tx != null && !tx.WasCommitted) tx.Rollback();
					log.Error(ex);
					childForm.AppendLog("{2}: '{0}' - {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotMovePlace"));
					errorNodes.Add(node);
				}
			}
			NHibernateHelper.CloseSession();
			NHibernateHelper.CloseSession(sourceSession);
			// The target's customer is added after the loop, so the refresh covers it even when
			// every node failed.
			customersForReload.Add(parentCustomer.uid);
			ChildForm.UpdateCustomers(new ArrayList(new List<object>(customersForReload)));
			if (errorNodes.Count > 0)
			{
				RevizeNodesClippBoard.Instance.SetSelectedNodes(errorNodes);
				TreeListException tl = new TreeListException(RevizeResources.GetString("ExceptionPlaceCopyError"));
				tl.Data.Add("nodes", errorNodes);
				if (errorNodes.Count != sourceNodes.Count)
					ChildForm.OnModified(true);
				throw tl;
			}
			ChildForm.OnModified(true);
		}

		/// <summary>
		/// Pastes equipment under one place, which is reloaded by uid in the shared session. A
		/// same-window move changes the location of the source. Otherwise the source is merged from
		/// another window or copied after CanCreateEquipment, and the equipment grid is reloaded
		/// from the current place selection.
		/// </summary>
		private void copyEquipments(IList sourceNodes, Place targetNode, bool move, bool sameWindow)
		{
			IList errorNodes = new ArrayList();
			Equipment source = null;
			ISession sourceSession = null;
			ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
			NHibernateHelper.OpenSession();
			Place parent = BrabeTroDao<Place>.Load(targetNode.uid);
			if (!sameWindow)
			{
				sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
			}
			RevizeMerge merge = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow, ChildForm, RevizeMergeMode.Special);
			foreach (RevizeNode node in sourceNodes)
			{
				if (sameWindow)
				{
					source = BrabeTroDao<Equipment>.Load(node.Uid);
				}
				else
				{
					source = sourceSession.Get<Equipment>(node.Uid);
				}
				ITransaction tx =NHibernateHelper.Session.BeginTransaction();
				try
				{

					if (move && sameWindow)
					{
						EquipmentDao.ChangeLocation(source, parent);
						tx.Commit();
						NHibernateHelper.Session.Flush();
					}
					else
					{
						Equipment created = null;
						if (!sameWindow)
						{
							merge.MergeEquipments(source, ref created, parent);
						}
						else
						{
							EquipmentDao.CanCreateEquipment(parent);
							created = EquipmentDao.CreateCopy(source, parent, true);
							EquipmentDao.Save(created);
						}
						tx.Commit();
						NHibernateHelper.Session.Flush();
					}
					xtraTabControl1.SelectedTabPage = pageEquipment;
					tableViewEquipmentControl1.ReloadData(tableViewPlaceControl1.GetSelectedRows());
					tableViewEquipmentControl1.SetFocus(source, true);
				}
				catch (Exception ex)
				{
					if (tx != null && !tx.WasCommitted) tx.Rollback();
					log.Error(ex);
					childForm.AppendLog("{2}: '{0}' - {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotCopyEquipment"));
					errorNodes.Add(node);
				}
			}
			NHibernateHelper.CloseSession();
			NHibernateHelper.CloseSession(sourceSession);
			if (errorNodes.Count > 0)
			{
				RevizeNodesClippBoard.Instance.SetSelectedNodes(errorNodes);
				TreeListException tl = new TreeListException(RevizeResources.GetString("ExceptionEquipmentCopyError"));
				tl.Data.Add("nodes", errorNodes);
				if (errorNodes.Count != sourceNodes.Count)
					ChildForm.OnModified(true);
				throw tl;
			}
			ChildForm.OnModified(true);
		}

		/// <summary>
		/// Selects all rows of the active page's grid. No other page is touched.
		/// </summary>
		public void EditSelectAll()
		{
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				tableViewCustomerControl1.SelectAll();
			else if (this.xtraTabControl1.SelectedTabPage == this.pagePlace)
				this.tableViewPlaceControl1.SelectAll();
			else if (this.xtraTabControl1.SelectedTabPage == this.pageEquipment)
				tableViewEquipmentControl1.SelectAll();
			else if (this.xtraTabControl1.SelectedTabPage == this.pageMeasurement)
				tableViewMeasurementControl1.SelectAll();
		}

		/// <summary>
		/// Clears the selection of the active page's grid only.
		/// </summary>
		public void EditDeselect()
		{
			if (xtraTabControl1.SelectedTabPage == pageCustomer)
				tableViewCustomerControl1.DeSelect();
			else if (this.xtraTabControl1.SelectedTabPage == this.pagePlace)
				this.tableViewPlaceControl1.DeSelect();
			else if (this.xtraTabControl1.SelectedTabPage == this.pageEquipment)
				this.tableViewEquipmentControl1.DeSelect();
			else if (this.xtraTabControl1.SelectedTabPage == this.pageMeasurement)
				this.tableViewMeasurementControl1.DeSelect();
		}

		/// <summary>
		/// Only showPreview is passed on; printing is done by the owning form.
		/// </summary>
		public void PrintAuto(bool showPreview, RevizeNode rn)
		{

			childForm.FilePrintAuto(showPreview);
		}


		/// <summary>
		/// Equipment rows are cleared before the page switch, then the expiry filter with the given
		/// number of days is applied. EndProgress runs even if the filter throws.
		/// </summary>
		public void SelectExpiredEquipments(int days)
		{
			childForm.StartProgress(RevizeResources.GetString("ProgressLoadExpiredRevisions"));
			try
			{
				tableViewEquipmentControl1.ClearAllRows();
				lastPage = pageEquipment;
				xtraTabControl1.SelectedTabPage = pageEquipment;
				tableViewEquipmentControl1.SetExpiredFilter(days);
				System.Windows.Forms.Application.DoEvents();
			}
			finally
			{
				childForm.EndProgress();
			}
		}

		/// <summary>
		/// Chooses the grid by the tab page's Name string, which InitializeComponent sets. Renaming
		/// a page breaks this dispatch silently.
		/// </summary>
		public void EditSelected()
		{
			switch (((Control)xtraTabControl1.SelectedTabPage).Name)
			{
				case "pageCustomer":
					tableViewCustomerControl1.EditSelected();
					break;
				case "pagePlace":
					tableViewPlaceControl1.EditSelected();
					break;
				case "pageEquipment":
					tableViewEquipmentControl1.EditSelected();
					break;
				case "pageMeasurement":
					tableViewMeasurementControl1.EditSelected();
					break;
			}
		}

		/// <summary>
		/// Gathers each grid's own settings into one object, so SetTableViewSettings can restore
		/// them together.
		/// </summary>
		public TableViewSettings GetTableViewSettings()
		{
			return new TableViewSettings
			{
				TableViewSettingsCustomer = this.tableViewCustomerControl1.GetTableSettings(),
				TableViewSettingsPlaces = this.tableViewPlaceControl1.GetTableSettings(),
				TableViewSettingsEquipments = this.tableViewEquipmentControl1.GetTableSettings(),
				TableViewSettingsMeasurements = this.tableViewMeasurementControl1.GetTableSettings()
			};
		}

		/// <summary>
		/// ts must not be null. Each grid receives only its own part.
		/// </summary>
		public void SetTableViewSettings(TableViewSettings ts)
		{
			this.tableViewCustomerControl1.SetTableSettings(ts.TableViewSettingsCustomer);
			this.tableViewPlaceControl1.SetTableSettings(ts.TableViewSettingsPlaces);
			this.tableViewEquipmentControl1.SetTableSettings(ts.TableViewSettingsEquipments);
			this.tableViewMeasurementControl1.SetTableSettings(ts.TableViewSettingsMeasurements);
		}

		/// <summary>
		/// Keeps focus in this control while a save, update or delete is running, by cancelling
		/// validation.
		/// </summary>
		private void TableViewControl_Validating(object sender, CancelEventArgs e)
		{
			if (canValidatePage == false)
				e.Cancel = true;
		}

		#region Component Designer generated code
		/// <summary>
		/// The four pages below are compared by reference against SelectedTabPage throughout this
		/// class to decide which grid is active.
		/// </summary>
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage pageCustomer;
		private DevExpress.XtraTab.XtraTabPage pagePlace;
		private DevExpress.XtraTab.XtraTabPage pageEquipment;
		private DevExpress.XtraTab.XtraTabPage pageMeasurement;
		private TableViewCustomerControl tableViewCustomerControl1;
		private TableViewPlaceControl tableViewPlaceControl1;
		private TableViewEquipmentControl tableViewEquipmentControl1;
		private TableViewMeasurementControl tableViewMeasurementControl1;
		#endregion

		#region Dispose and InitializeComponent

		/// <summary>
		/// Disposes the designer component container when one exists, then lets the base class
		/// dispose the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tab control with its four pages and connects each grid's save and update
		/// events to the handlers above. It also subscribes Load and Validating. The grids'
		/// TableViewControl and TreeIcons are left null here, and the constructor fills them
		/// afterwards.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TableViewControl));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageCustomer = new DevExpress.XtraTab.XtraTabPage();
            this.tableViewCustomerControl1 = new PelneNo.Components.TableViewCustomerControl();
            this.pagePlace = new DevExpress.XtraTab.XtraTabPage();
            this.tableViewPlaceControl1 = new PelneNo.Components.TableViewPlaceControl();
            this.pageEquipment = new DevExpress.XtraTab.XtraTabPage();
            this.tableViewEquipmentControl1 = new PelneNo.Components.TableViewEquipmentControl();
            this.pageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            this.tableViewMeasurementControl1 = new PelneNo.Components.TableViewMeasurementControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.pageCustomer.SuspendLayout();
            this.pagePlace.SuspendLayout();
            this.pageEquipment.SuspendLayout();
            this.pageMeasurement.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.pageCustomer;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageCustomer,
            this.pagePlace,
            this.pageEquipment,
            this.pageMeasurement});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // pageCustomer
            // 
            this.pageCustomer.Controls.Add(this.tableViewCustomerControl1);
            this.pageCustomer.Name = "pageCustomer";
            resources.ApplyResources(this.pageCustomer, "pageCustomer");
            // 
            // tableViewCustomerControl1
            // 
            resources.ApplyResources(this.tableViewCustomerControl1, "tableViewCustomerControl1");
            this.tableViewCustomerControl1.Name = "tableViewCustomerControl1";
            this.tableViewCustomerControl1.TableViewControl = null;
            this.tableViewCustomerControl1.TreeIcons = null;
            this.tableViewCustomerControl1.CustomerSave += new PelneNo.Events.CustomerSaveEventHandler(this.tableViewCustomerControl1_CustomerSave);
            this.tableViewCustomerControl1.CustomerUpdate += new PelneNo.Events.CustomerUpdateEventHandler(this.tableViewCustomerControl1_CustomerUpdate);
            // 
            // pagePlace
            // 
            this.pagePlace.Controls.Add(this.tableViewPlaceControl1);
            this.pagePlace.Name = "pagePlace";
            resources.ApplyResources(this.pagePlace, "pagePlace");
            // 
            // tableViewPlaceControl1
            // 
            resources.ApplyResources(this.tableViewPlaceControl1, "tableViewPlaceControl1");
            this.tableViewPlaceControl1.Name = "tableViewPlaceControl1";
            this.tableViewPlaceControl1.TableViewControl = null;
            this.tableViewPlaceControl1.TreeIcons = null;
            this.tableViewPlaceControl1.PlaceSave += new PelneNo.Events.PlaceSaveEventHandler(this.tableViewPlaceControl1_PlaceSave);
            this.tableViewPlaceControl1.PlaceUpdate += new PelneNo.Events.PlaceUpdateEventHandler(this.tableViewPlaceControl1_PlaceUpdate);
            // 
            // pageEquipment
            // 
            this.pageEquipment.Controls.Add(this.tableViewEquipmentControl1);
            this.pageEquipment.Name = "pageEquipment";
            resources.ApplyResources(this.pageEquipment, "pageEquipment");
            // 
            // tableViewEquipmentControl1
            // 
            resources.ApplyResources(this.tableViewEquipmentControl1, "tableViewEquipmentControl1");
            this.tableViewEquipmentControl1.Name = "tableViewEquipmentControl1";
            this.tableViewEquipmentControl1.TableViewControl = null;
            this.tableViewEquipmentControl1.TreeIcons = null;
            this.tableViewEquipmentControl1.EquipmentUpdate += new PelneNo.Events.EquipmentUpdateEventHandler(this.tableViewEquipmentControl1_EquipmentUpdate);
            this.tableViewEquipmentControl1.EquipmentSave += new PelneNo.Events.EquipmentSaveEventHandler(this.tableViewEquipmentControl1_EquipmentSave);
            // 
            // pageMeasurement
            // 
            this.pageMeasurement.Controls.Add(this.tableViewMeasurementControl1);
            this.pageMeasurement.Name = "pageMeasurement";
            resources.ApplyResources(this.pageMeasurement, "pageMeasurement");
            // 
            // tableViewMeasurementControl1
            // 
            resources.ApplyResources(this.tableViewMeasurementControl1, "tableViewMeasurementControl1");
            this.tableViewMeasurementControl1.Name = "tableViewMeasurementControl1";
            this.tableViewMeasurementControl1.TableViewControl = null;
            this.tableViewMeasurementControl1.TreeIcons = null;
            this.tableViewMeasurementControl1.MeasurementSave += new PelneNo.Events.MeasurementSaveEventHandler(this.tableViewMeasurementControl1_MeasurementSave);
            this.tableViewMeasurementControl1.MeasurementUpdate += new PelneNo.Events.MeasurementUpdateEventHandler(this.tableViewMeasurementControl1_MeasurementUpdate);
            // 
            // TableViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "TableViewControl";
            this.Load += new System.EventHandler(this.TableViewControl_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.TableViewControl_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.pageCustomer.ResumeLayout(false);
            this.pagePlace.ResumeLayout(false);
            this.pageEquipment.ResumeLayout(false);
            this.pageMeasurement.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}

}
