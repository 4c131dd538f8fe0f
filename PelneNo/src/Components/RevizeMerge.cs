/*
 * Copies customers, their place trees, equipment and measurements from a source data window into
 * the current NHibernate session, combining field values according to a RevizeMergeMode. MergeAll
 * drives the run. With two distinct windows it first imports the source's non-private reports,
 * suppliers, instruments and inspectors, and all its templates. Each of these fills a cache keyed
 * by source uid, which later lookups reuse. It then walks customers by Id, recursing from places
 * to equipment to measurements. Missing destination objects are created with Overwrite mode, and
 * existing ones are merged with the configured mode. A test run walks the same tree without
 * creating or merging, and only raises AppendLog messages and collects errors.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using PelneNo.Interfaces;
using PelneNo.Dao;
using NHibernate;
using NHibernate.Criterion;

namespace PelneNo.Components
{

	public class RevizeMerge
	{
		/// <summary>
		/// Raised once per processed item, such as an attachment, a shared record, a customer, a
		/// place, an equipment or a measurement. It carries no data, so listeners can only count
		/// calls.
		/// </summary>
		public event EventHandler Progress;


		private IDataChildWindow srcWindow;
		/// <summary>
		/// Null whenever no distinct destination was given, which puts the class in single-window
		/// mode; see the constructor.
		/// </summary>
		private IDataChildWindow destWindow;
		/// <summary>
		/// In single-window runs this is the helper's own session, so source and destination
		/// objects come from the same session.
		/// </summary>
		private ISession srcSession;
		/// <summary>
		/// Set by MergeAll. When true, the customer, place, equipment and measurement steps skip
		/// every create, save and merge, and only log and collect errors.
		/// </summary>
		private bool test;
		private RevizeMergeMode mode;
		/// <summary>
		/// Maps a source report uid to the destination report used for equipment. It is filled by
		/// MergeReports or lazily by the EquipmentBase merge.
		/// </summary>
		private Dictionary<int, Report> reportCache;
		/// <summary>
		/// Maps a source report uid to its private clone made for measurements in two-window runs.
		/// It is kept apart from reportCache so shared and private copies never mix.
		/// </summary>
		private Dictionary<int, Report> reportCachePriv;
		/// <summary>
		/// Shared by every owner of attachments, so one source attachment maps to a single
		/// destination object across customers, places, equipment and measurements.
		/// </summary>
		private Dictionary<int, Attachment> attachmentCache;
		private Dictionary<int, MeasuringInstrument> instrumentCache;
		/// <summary>
		/// Private instrument clones for measurements. The inspector and supplier caches below
		/// follow the same split between shared (filled by the Merge*s methods) and private copies.
		/// </summary>
		private Dictionary<int, MeasuringInstrument> instrumentCachePriv;
		private Dictionary<int, EngineeringInspector> inspectorCache;
		private Dictionary<int, EngineeringInspector> inspectorCachePriv;
		private Dictionary<int, Supplier> supplierCache;
		private Dictionary<int, Supplier> supplierCachePriv;
		/// <summary>
		/// Maps a source template uid to its destination template. Both MergeTemplates and the
		/// Equipment merge write to it.
		/// </summary>
		private Dictionary<int, EquipmentTemplate> templateCache;


		/// <summary>
		/// Holds the names of places and the Ids of equipment that could not be merged.
		/// TestMergeAll judges success by this list being empty.
		/// </summary>
		private IList errors = new ArrayList();
		/// <summary>
		/// Once set, MergeEquipments stops creating new equipment for the rest of the run. Updates
		/// of existing equipment still proceed.
		/// </summary>
		private bool equipmentLimitReached = false;




		/// <summary>
		/// Only prepares the empty caches. Windows, mode and the source session stay unset, so this
		/// constructor alone is not enough for MergeAll.
		/// </summary>
		public RevizeMerge()
		{
			test = false;

			reportCache = new Dictionary<int, Report>();
			reportCachePriv = new Dictionary<int, Report>();
			attachmentCache = new Dictionary<int, Attachment>();
			instrumentCache = new Dictionary<int, MeasuringInstrument>();
			instrumentCachePriv = new Dictionary<int, MeasuringInstrument>();
			inspectorCache = new Dictionary<int, EngineeringInspector>();
			inspectorCachePriv = new Dictionary<int, EngineeringInspector>();
			supplierCache = new Dictionary<int, Supplier>();
			supplierCachePriv = new Dictionary<int, Supplier>();
			templateCache = new Dictionary<int, EquipmentTemplate>();
		}

		public RevizeMerge(ChildForm srcWindow, RevizeMergeMode mode) : this((IDataChildWindow)srcWindow, null, mode)
		{
		}

		public RevizeMerge(ChildForm srcWindow, ChildForm destWindow, RevizeMergeMode mode) : this((IDataChildWindow)srcWindow, (IDataChildWindow)destWindow, mode)
		{
		}

		public RevizeMerge(IDataChildWindow srcWindow, IDataChildWindow destWindow, RevizeMergeMode mode) : this()
		{
			this.srcWindow = srcWindow;
			// A destination equal to the source collapses to single-window mode. HasTwoWindows is
			// then false, referenced objects are shared rather than cloned, and files are copied
			// within the source directory.
			if(destWindow == null || destWindow == srcWindow)
			{
				this.destWindow = null;
			}
			else
			{
				this.destWindow = destWindow;
			}
			this.mode = mode;
		}



		/// <summary>
		/// MergeReports, MergeTemplates, MergeSuppliers, MergeInstruments and MergeInspectors read
		/// through srcSession. This method or MergeAll must therefore run before any of them is
		/// called directly.
		/// </summary>
		public void OpenSourceSession()
		{
			srcSession = NHibernateHelper.OpenSession(this.srcWindow.Factory);
		}

		private void OnProgress()
		{
			if(Progress != null)
			{
				Progress(this, EventArgs.Empty);
			}
		}

		public event RevizeMergeEventHandler AppendLog;

		private void OnAppendLog(object obj, RevizeMergeMessage msg)
		{
			if(AppendLog != null)
			{
				AppendLog(this, new RevizeMergeEventArgs(new object[]{obj}, msg));
			}
		}

		private void OnAppendLog(object[] objs, RevizeMergeMessage msg)
		{
			if(AppendLog != null)
			{
				AppendLog(this, new RevizeMergeEventArgs(objs, msg));
			}
		}



		/// <summary>
		/// Decides whether referenced reports, instruments, inspectors, suppliers and attachments
		/// are reused as they are or cloned as private copies, and which directory copyFile writes
		/// into.
		/// </summary>
		public bool HasTwoWindows
		{
			get
			{
				return destWindow != null && !srcWindow.Equals(destWindow);
			}
		}



		public RevizeMergeMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}








		/// <summary>
		/// Since &amp;&amp; binds tighter than ||, there are three cases that take the source.
		/// Special takes it only when the source is non-empty and the destination empty, Update
		/// whenever the source is non-empty, and Overwrite always, even when the source is empty.
		/// For example, Special with src "A" and dest "" yields "A", but with dest "B" it yields
		/// "B". The result reaches the caller only through the return value.
		/// </summary>
		public string Merge(string srcValue, string destValue, RevizeMergeMode mode)
		{
			if(mode == RevizeMergeMode.Special && !string.IsNullOrEmpty(srcValue) && string.IsNullOrEmpty(destValue) || mode == RevizeMergeMode.Update && !string.IsNullOrEmpty(srcValue) || mode == RevizeMergeMode.Overwrite)
			{
				destValue = srcValue;
				return srcValue;
			}
			return destValue;
		}

		/// <summary>
		/// A bool has no empty state. Every mode except Special therefore takes the source, and
		/// Special always keeps the destination.
		/// </summary>
		public bool Merge(bool srcValue, bool destValue, RevizeMergeMode mode)
		{
			if(mode != RevizeMergeMode.Special)
			{
				destValue = srcValue;
				return srcValue;
			}
			return destValue;
		}

		/// <summary>
		/// Works like the string rule with null as the empty value. Boxed value types are never
		/// null, so for a short Year, Special with src 2010 and dest 0 keeps 0. Update and
		/// Overwrite take 2010.
		/// </summary>
		public object Merge(object srcValue, object destValue, RevizeMergeMode mode)
		{
			if(mode == RevizeMergeMode.Special && srcValue != null && destValue == null || mode == RevizeMergeMode.Update && srcValue != null || mode == RevizeMergeMode.Overwrite)
			{
				destValue = srcValue;
				return srcValue;
			}
			return destValue;
		}

		/// <summary>
		/// Both addresses must be non-null. Each component follows the string rule independently,
		/// so Special can fill a missing city while keeping an existing street.
		/// </summary>
		public void Merge(Address srcAddress, Address destAddres, RevizeMergeMode mode)
		{
			destAddres.Street		= Merge(srcAddress.Street, destAddres.Street, mode);
			destAddres.City			= Merge(srcAddress.City, destAddres.City, mode);
			destAddres.Country		= Merge(srcAddress.Country, destAddres.Country, mode);
			destAddres.Postcode		= Merge(srcAddress.Postcode, destAddres.Postcode, mode);
		}

		public void Merge(Contact srcContact, Contact destContact, RevizeMergeMode mode)
		{
			destContact.Email		= Merge(srcContact.Email, destContact.Email, mode);
			destContact.Fax			= Merge(srcContact.Fax, destContact.Fax, mode);
			destContact.Telephone	= Merge(srcContact.Telephone, destContact.Telephone, mode);
		}

		public void Merge(Report srcReport, Report destReport, RevizeMergeMode mode)
		{
			destReport.Name			= Merge(srcReport.Name, destReport.Name, mode);
			destReport.FilePath		= Merge(srcReport.FilePath, destReport.FilePath, mode);
			destReport.IsPrivate	= (bool)Merge(srcReport.IsPrivate, destReport.IsPrivate, mode);
		}

		public void Merge(Supplier srcSupplier, Supplier destSupplier, RevizeMergeMode mode)
		{
			destSupplier.FirstName	= Merge(srcSupplier.FirstName, destSupplier.FirstName, mode);
			destSupplier.SecondName	= Merge(srcSupplier.SecondName, destSupplier.SecondName, mode);
			destSupplier.Firm		= Merge(srcSupplier.Firm, destSupplier.Firm, mode);
			destSupplier.ICO		= Merge(srcSupplier.ICO, destSupplier.ICO, mode);
			destSupplier.DIC		= Merge(srcSupplier.DIC, destSupplier.DIC, mode);
			destSupplier.IsPrivate	= (bool)Merge(srcSupplier.IsPrivate, destSupplier.IsPrivate, mode);
			Merge(srcSupplier.Address, destSupplier.Address, mode);
			Merge(srcSupplier.Contact, destSupplier.Contact, mode);
		}

		public void Merge(EngineeringInspector srcInspector, EngineeringInspector destInspector, RevizeMergeMode mode)
		{
			destInspector.FirstName			= Merge(srcInspector.FirstName, destInspector.FirstName, mode);
			destInspector.SecondName		= Merge(srcInspector.SecondName, destInspector.SecondName, mode);
			destInspector.LicenseNumber		= Merge(srcInspector.LicenseNumber, destInspector.LicenseNumber, mode);
			destInspector.IsPrivate			= (bool)Merge(srcInspector.IsPrivate, destInspector.IsPrivate, mode);
		}

		public void Merge(MeasuringInstrument srcMeasInst, MeasuringInstrument destMeasInst, RevizeMergeMode mode)
		{
			destMeasInst.SerialNumber			= Merge(srcMeasInst.SerialNumber, destMeasInst.SerialNumber, mode);
			destMeasInst.Type					= Merge(srcMeasInst.Type, destMeasInst.Type, mode);
			destMeasInst.CalibrationNumber		= Merge(srcMeasInst.CalibrationNumber, destMeasInst.CalibrationNumber, mode);
			destMeasInst.CalibrationExpiration	= Merge(srcMeasInst.CalibrationExpiration, destMeasInst.CalibrationExpiration, mode);
			destMeasInst.IsPrivate				= (bool)Merge(srcMeasInst.IsPrivate, destMeasInst.IsPrivate, mode);
		}



		/// <summary>
		/// Scalar fields follow the per-type rules. The nested address and contact are merged in
		/// place, and user values and attachments go through their list helpers.
		/// </summary>
		public void Merge(Customer srcObject, Customer destObject, RevizeMergeMode mode)
		{
			destObject.Firm		= Merge(srcObject.Firm, destObject.Firm, mode);
			destObject.FirstName= Merge(srcObject.FirstName, destObject.FirstName, mode);
			destObject.SecondName= Merge(srcObject.SecondName, destObject.SecondName, mode);
			destObject.ICO		= Merge(srcObject.ICO, destObject.ICO, mode);
			destObject.DIC		= Merge(srcObject.DIC, destObject.DIC, mode);
			destObject.SortingKey= Merge(srcObject.SortingKey, destObject.SortingKey, mode);
			destObject.Note		= Merge(srcObject.Note, destObject.Note, mode);
			Merge(srcObject.Address, destObject.Address, mode);
			Merge(srcObject.Contact, destObject.Contact, mode);
			MergeUserValues(srcObject.UserValues, destObject.UserValues, mode);
			MergeAttachments(srcObject.Attachments, destObject.Attachments, mode);
		}

		public void Merge(Place srcObject, Place destObject, RevizeMergeMode mode)
		{
			destObject.Name		= Merge(srcObject.Name, destObject.Name, mode);
			destObject.SortingKey= Merge(srcObject.SortingKey, destObject.SortingKey, mode);
			destObject.Note		= Merge(srcObject.Note, destObject.Note, mode);
			MergeUserValues(srcObject.UserValues, destObject.UserValues, mode);
			MergeAttachments(srcObject.Attachments, destObject.Attachments, mode);
		}

		/// <summary>
		/// Shared by templates and equipment. Year, CordLength and RevisionInterval go through the
		/// object overload, so the boxed-value rule applies to them.
		/// </summary>
		public void Merge(EquipmentBase srcObject, EquipmentBase destObject, RevizeMergeMode mode)
		{
			destObject.Name					= Merge(srcObject.Name, destObject.Name, mode);
			destObject.SortingKey			= Merge(srcObject.SortingKey, destObject.SortingKey, mode);
			destObject.InvertoryNumber		= Merge(srcObject.InvertoryNumber, destObject.InvertoryNumber, mode);
			destObject.SerialNumber			= Merge(srcObject.SerialNumber, destObject.SerialNumber, mode);
			destObject.UseAsWizard			= (bool)Merge(srcObject.UseAsWizard, destObject.UseAsWizard, mode);
			destObject.Year					= (short)Merge((object)srcObject.Year, (object)destObject.Year, mode);
			destObject.CordLength			= (float)Merge((object)srcObject.CordLength, (object)destObject.CordLength, mode);
			destObject.RevisionInterval		= (byte)Merge((object)srcObject.RevisionInterval, (object)destObject.RevisionInterval, mode);
			destObject.Group				= Merge(srcObject.Group, destObject.Group, mode);
			destObject.ProtectionClass		= Merge(srcObject.ProtectionClass, destObject.ProtectionClass, mode);
			destObject.Category				= Merge(srcObject.Category, destObject.Category, mode);
			destObject.EquipmentClass		= Merge(srcObject.EquipmentClass, destObject.EquipmentClass, mode);
			destObject.ConnectionMethod		= Merge(srcObject.ConnectionMethod, destObject.ConnectionMethod, mode);

			// The condition reduces to the source having a report, so the destination report is
			// replaced in every mode, including Special, whenever the source has one.
			if(mode == RevizeMergeMode.Special && srcObject.Report != null && destObject.Report == null || srcObject.Report != null)
			{
				if(reportCache.ContainsKey(srcObject.Report.uid))
				{
					destObject.Report	= reportCache[srcObject.Report.uid];
				}
				else
				{
					// A report with the same name in the destination is reused. Otherwise a clone
					// gets a new file path and the source report file is copied to it.
					Report destReport	= ReportDao.FindByName(srcObject.Report.Name, false);
					if(destReport == null)
					{
						destReport = ReportDao.Clone(srcObject.Report);
						destReport.GetNewFilePath();
						this.copyFile(srcObject.Report.FullPath, destReport.FullPath);
					}
					destObject.Report = destReport;
					// Add is safe here because the key was just checked as absent, so later
					// equipment with the same source report reuses this destination report.
					reportCache.Add(srcObject.Report.uid, destReport);
				}
			}

			MergeUserValues(srcObject.UserValues, destObject.UserValues, mode);
			MergeAttachments(srcObject.Attachments, destObject.Attachments, mode);
			MergeMeasuredValues(srcObject.MeasuredValues, destObject.MeasuredValues, mode);
		}

		public void Merge(EquipmentTemplate srcObject, EquipmentTemplate destObject, RevizeMergeMode mode)
		{
			Merge((EquipmentBase)srcObject, (EquipmentBase)destObject, mode);
			destObject.TemplateName			= Merge(srcObject.TemplateName, destObject.TemplateName, mode);
		}

		/// <summary>
		/// Merges the EquipmentBase fields first, then resolves the template the same way reports
		/// are resolved, matching by TemplateName.
		/// </summary>
		public void Merge(Equipment srcObject, Equipment destObject, RevizeMergeMode mode)
		{
			Merge((EquipmentBase)srcObject, (EquipmentBase)destObject, mode);

			if(mode == RevizeMergeMode.Special && srcObject.Template != null && destObject.Template == null || srcObject.Template != null)
			{
				if(templateCache.ContainsKey(srcObject.Template.uid))
				{
					destObject.Template	= templateCache[srcObject.Template.uid];
				}
				else
				{
					EquipmentTemplate newTemplate = EquipmentTemplateDao.FindByName(srcObject.Template.TemplateName);
					if(newTemplate == null)
					{
						newTemplate = new EquipmentTemplate();
						// A new template always receives every source field through Overwrite,
						// whatever mode the caller uses. It is saved before being cached.
						Merge(srcObject.Template, newTemplate, RevizeMergeMode.Overwrite);
						BrabeTroDao<EquipmentTemplate>.Save(newTemplate);
					}
					destObject.Template = newTemplate;
					templateCache[srcObject.Template.uid] = newTemplate;
				}
			}
			destObject.Note					= Merge(srcObject.Note, destObject.Note, mode);
			// Nullable DateTime values box to null when unset, so Special fills Revision and the
			// planned dates only when the destination has none.
			destObject.Revision				= (DateTime?)Merge((object)srcObject.Revision, (object)destObject.Revision, mode);
			// TakenIntoEvidence is a non-nullable DateTime, so it is never null once boxed.
			// Special always keeps the destination value.
			destObject.TakenIntoEvidence	= (DateTime)Merge((object)srcObject.TakenIntoEvidence, (object)destObject.TakenIntoEvidence, mode);
			destObject.PlannedRevisionBegin	= (DateTime?)Merge((object)srcObject.PlannedRevisionBegin, (object)destObject.PlannedRevisionBegin, mode);
			destObject.PlannedRevisionEnd	= (DateTime?)Merge((object)srcObject.PlannedRevisionEnd, (object)destObject.PlannedRevisionEnd, mode);
			destObject.Status				= Merge(srcObject.Status, destObject.Status, mode);
			destObject.Archive				= Merge(srcObject.Archive, destObject.Archive, mode);
		}

		public void Merge(Measurement srcObject, Measurement destObject, RevizeMergeMode mode)
		{
			destObject.MeasurementNote		= Merge(srcObject.MeasurementNote, destObject.MeasurementNote, mode);
			destObject.InspectionNote		= Merge(srcObject.InspectionNote, destObject.InspectionNote, mode);
			destObject.TestOperationNote	= Merge(srcObject.TestOperationNote, destObject.TestOperationNote, mode);
			destObject.Note					= Merge(srcObject.Note, destObject.Note, mode);

			destObject.Date					= (DateTime)Merge((object)srcObject.Date, (object)destObject.Date, mode);
			destObject.Status				= Merge(srcObject.Status, destObject.Status, mode);
			destObject.ChangedByUser		= Merge(srcObject.ChangedByUser, destObject.ChangedByUser, mode);

			// The three status fields are copied directly in every mode except Special, which
			// leaves the destination values untouched.
			if(mode != RevizeMergeMode.Special)
			{
				destObject.MeasurementStatus = srcObject.MeasurementStatus;
				destObject.InspectionStatus = srcObject.InspectionStatus;
				destObject.TestOperationStatus = srcObject.TestOperationStatus;
			}

			if(mode == RevizeMergeMode.Special && srcObject.Report != null && destObject.Report == null || srcObject.Report != null)
			{
				// In single-window mode the report object is shared as is. With two windows each
				// source report becomes one private clone per merge run, with its own file copied
				// across.
				if(!HasTwoWindows)
				{
					destObject.Report = srcObject.Report;
				}
				else if(reportCachePriv.ContainsKey(srcObject.Report.uid))
				{
					destObject.Report = reportCachePriv[srcObject.Report.uid];
				}
				else
				{
					Report destReport	= ReportDao.Clone(srcObject.Report);
					destReport.IsPrivate = true;
					destReport.GetNewFilePath();
					destObject.Report	= destReport;
					this.copyFile(srcObject.Report.FullPath, destReport.FullPath);
					reportCachePriv.Add(srcObject.Report.uid, destReport);
				}
			}

			// The instrument list is replaced wholesale when the destination has none or the mode
			// is not Special. Special keeps a non-empty destination list untouched.
			if(srcObject.Instruments.Count > 0)
			{
				if(destObject.Instruments.Count == 0 || mode != RevizeMergeMode.Special)
				{
					destObject.Instruments.Clear();
					foreach(MeasuringInstrument inst in srcObject.Instruments)
					{
						if(!HasTwoWindows)
						{
							destObject.Instruments.Add(inst);
						}
						else if(instrumentCachePriv.ContainsKey(inst.uid))
						{
							destObject.Instruments.Add(instrumentCachePriv[inst.uid]);
						}
						else
						{
							MeasuringInstrument newInst = MeasuringInstrumentDao.Clone(inst);
							newInst.IsPrivate = true;
							destObject.Instruments.Add(newInst);
							instrumentCachePriv.Add(inst.uid, newInst);
						}
					}
				}
			}

			// The inspector and supplier below follow the report pattern. They are shared in
			// single-window mode and otherwise replaced by cached private clones.
			if(mode == RevizeMergeMode.Special && srcObject.Inspector != null && destObject.Inspector == null || srcObject.Inspector != null)
			{
				if(!HasTwoWindows)
				{
					destObject.Inspector = srcObject.Inspector;
				}
				else if(inspectorCachePriv.ContainsKey(srcObject.Inspector.uid))
				{
					destObject.Inspector = inspectorCachePriv[srcObject.Inspector.uid];
				}
				else
				{
					EngineeringInspector newInst = EngineeringInspectorDao.Clone(srcObject.Inspector);
					newInst.IsPrivate = true;
					destObject.Inspector = newInst;
					inspectorCachePriv.Add(srcObject.Inspector.uid, newInst);
				}
			}

			if(mode == RevizeMergeMode.Special && srcObject.Supplier != null && destObject.Supplier == null || srcObject.Supplier != null)
			{
				if(!HasTwoWindows)
				{
					destObject.Supplier = srcObject.Supplier;
				}
				else if(supplierCachePriv.ContainsKey(srcObject.Supplier.uid))
				{
					destObject.Supplier = supplierCachePriv[srcObject.Supplier.uid];
				}
				else
				{
					Supplier newInst = SupplierDao.Clone(srcObject.Supplier);
					newInst.IsPrivate = true;
					destObject.Supplier = newInst;
					supplierCachePriv.Add(srcObject.Supplier.uid, newInst);
				}
			}

			MergeAttachments(srcObject.Attachments, destObject.Attachments, mode);
			MergeMeasuredValues(srcObject.Values, destObject.Values, mode);
		}







		/// <summary>
		/// Pairs entries by index, so dest must hold at least as many user values as src. Special
		/// updates only destination entries that report IsEmpty.
		/// </summary>
		public void MergeUserValues(IList src, IList dest, RevizeMergeMode mode)
		{
			for(int i = 0; i < src.Count; i++)
			{
				if(mode != RevizeMergeMode.Special)
				{
					((UserValue)dest[i]).Update((UserValue)src[i], false);
				}
				else if(((UserValue)dest[i]).IsEmpty)
				{
					((UserValue)dest[i]).Update((UserValue)src[i], true);
				}
			}
		}

		/// <summary>
		/// The destination dictionary is rebuilt with integer keys 0..n-1 in insertion order, and
		/// every entry is a fresh clone. Special rebuilds only an empty destination, and Overwrite
		/// always replaces it.
		/// </summary>
		public void MergeMeasuredValues(IDictionary src, IDictionary dest, RevizeMergeMode mode)
		{
			if(src.Count > 0)
			{
				// Update puts source values first, then keeps destination values whose Key is
				// absent from the source. For example, src keys {U, I} and dest keys {I, R} become
				// 0:U, 1:I (from src), 2:R.
				if(mode == RevizeMergeMode.Update)
				{
					// The snapshot is taken before Clear, so the original destination values
					// survive the rebuild.
					ArrayList destList = new ArrayList(dest.Values);
					ArrayList srcList = new ArrayList();
					dest.Clear();
					foreach(MeasuredValue val in src.Values)
					{
						dest.Add(dest.Count, MeasurementDao.Clone(val));
						srcList.Add(val.Key);
					}
					//Copy dest vals to dest, but only those that are not present in src
					foreach(MeasuredValue val in destList)
					{
						if(srcList.IndexOf(val.Key) < 0)
						{
							dest.Add(dest.Count, MeasurementDao.Clone(val));
						}
					}
				}
				else if(dest.Count == 0 || mode != RevizeMergeMode.Special)
				{
					dest.Clear();
					foreach(MeasuredValue val in src.Values)
					{
						dest.Add(dest.Count, MeasurementDao.Clone(val));
					}
				}
			}
		}

		/// <summary>
		/// The list is replaced when the destination is empty or the mode is not Special. A cached
		/// mapping wins first. Otherwise, in single-window mode the source attachment itself is
		/// used, and with two windows a clone gets its own file path and a copy of the file.
		/// </summary>
		public void MergeAttachments(IList src, IList dest, RevizeMergeMode mode)
		{
			if(src.Count > 0)
			{
				if(dest.Count == 0 || mode != RevizeMergeMode.Special)
				{
					dest.Clear();
					foreach(Attachment att in src)
					{
						if(attachmentCache.ContainsKey(att.uid))
						{
							dest.Add(attachmentCache[att.uid]);
						}
						else if(!HasTwoWindows)
						{
							dest.Add(att);
							attachmentCache.Add(att.uid, att);
						}
						else
						{
							Attachment newAtt = AttachmentDao.Clone(att);
							newAtt.GetFilePath();
							this.copyFile(att.FullPath, newAtt.FullPath);
							dest.Add(newAtt);
							attachmentCache.Add(att.uid, newAtt);
						}
						OnProgress();
					}
				}
			}
		}

		/// <summary>
		/// Matches every non-private source report by name. Missing ones are cloned, saved and get
		/// their file copied, and existing ones are left unchanged. Each source uid is added once,
		/// so reportCache must not already hold it.
		/// </summary>
		public void MergeReports(RevizeMergeMode mode)
		{
			IList srcList = srcSession.CreateCriteria(typeof(Report)).Add(Restrictions.Eq("IsPrivate", false)).List();
			foreach(Report srcRep in srcList)
			{
				Report destRep = ReportDao.FindByName(srcRep.Name, false);
				if(destRep == null)
				{
					destRep = ReportDao.Clone(srcRep);
					destRep.GetNewFilePath();
					BrabeTroDao<Report>.Save(destRep);
					this.copyFile(srcRep.FullPath, destRep.FullPath);
				}
				reportCache.Add(srcRep.uid, destRep);
					
				OnProgress();
			}
		}

		/// <summary>
		/// Covers all source templates, private or not, matched by TemplateName. New ones are
		/// filled with Overwrite and saved, and existing templates are not modified.
		/// </summary>
		public void MergeTemplates(RevizeMergeMode mode)
		{
			IList srcList = srcSession.CreateCriteria(typeof(EquipmentTemplate)).List();
			foreach(EquipmentTemplate srcTmp in srcList)
			{
				EquipmentTemplate destTmp = EquipmentTemplateDao.FindByName(srcTmp.TemplateName);
				if(destTmp == null)
				{
					destTmp = new EquipmentTemplate();
					Merge(srcTmp, destTmp, RevizeMergeMode.Overwrite);
					BrabeTroDao<EquipmentTemplate>.Save(destTmp);
				}
				templateCache.Add(srcTmp.uid, destTmp);
				OnProgress();
			}
		}

		/// <summary>
		/// Suppliers are matched by ICO. Missing ones are cloned and saved, and existing ones are
		/// merged with the given mode. Inspectors and instruments below do the same, keyed by
		/// license number and serial number.
		/// </summary>
		public void MergeSuppliers(RevizeMergeMode mode)
		{
			IList srcList = srcSession.CreateCriteria(typeof(Supplier)).Add(Restrictions.Eq("IsPrivate", false)).List();
			foreach(Supplier srcSup in srcList)
			{
				Supplier destSup = SupplierDao.FindByICO(srcSup.ICO, false);
				if(destSup == null)
				{
					destSup = SupplierDao.Clone(srcSup);
					BrabeTroDao<Supplier>.Save(destSup);
				}
				else
				{
					Merge(srcSup, destSup, mode);
				}
				supplierCache.Add(srcSup.uid, destSup);
				OnProgress();
			}
		}

		public void MergeInspectors(RevizeMergeMode mode)
		{
			IList srcList = srcSession.CreateCriteria(typeof(EngineeringInspector)).Add(Restrictions.Eq("IsPrivate", false)).List();
			foreach(EngineeringInspector srcIns in srcList)
			{
				EngineeringInspector destIns = EngineeringInspectorDao.FindByLicense(srcIns.LicenseNumber, false);
				if(destIns == null)
				{
					destIns = EngineeringInspectorDao.Clone(srcIns);
					BrabeTroDao<EngineeringInspector>.Save(destIns);
				}
				else
				{
					Merge(srcIns, destIns, mode);
				}
				inspectorCache.Add(srcIns.uid, destIns);
				OnProgress();
			}
		}

		public void MergeInstruments(RevizeMergeMode mode)
		{
			IList srcList = srcSession.CreateCriteria(typeof(MeasuringInstrument)).Add(Restrictions.Eq("IsPrivate", false)).List();
			foreach(MeasuringInstrument srcInst in srcList)
			{
				MeasuringInstrument destInst = MeasuringInstrumentDao.FindBySerial(srcInst.SerialNumber, false);
				if(destInst == null)
				{
					destInst = MeasuringInstrumentDao.Clone(srcInst);
					BrabeTroDao<MeasuringInstrument>.Save(destInst);
				}
				else
				{
					Merge(srcInst, destInst, mode);
				}
				instrumentCache.Add(srcInst.uid, destInst);
				OnProgress();
			}
		}

		/// <summary>
		/// An empty orderby skips ordering. The query always runs against the source session.
		/// </summary>
		private IList findAll(Type T, string orderby, bool asc)
		{
			ICriteria crit = srcSession.CreateCriteria(T);
			if(orderby != "")
			{
				Order order = (asc) ? Order.Asc(orderby) : Order.Desc(orderby);
				crit.AddOrder(order);
			}
			return crit.List();
		}

		/// <summary>
		/// Paths are joined by plain string concatenation with no separator inserted. An existing
		/// target file is overwritten.
		/// </summary>
		private void copyFile(string srcFile, string destFile)
		{
			if(HasTwoWindows)
			{
				System.IO.File.Copy(srcWindow.Directory+srcFile, destWindow.Directory+destFile, true);
			}
			else
			{
				System.IO.File.Copy(srcWindow.Directory+srcFile, srcWindow.Directory+destFile, true);
			}
		}





		/// <summary>
		/// Clears earlier errors, then runs a test walk. It returns true only if no place conflict
		/// or uncreatable equipment was recorded.
		/// </summary>
		public bool TestMergeAll()
		{
			errors.Clear();
			this.MergeAll(true);
			return errors.Count == 0;
		}

		/// <summary>
		/// The default helper session is the destination. With two windows a separate source
		/// session is opened, and in non-test runs the shared records are imported first so the
		/// caches are filled before any customer is merged.
		/// </summary>
		public void MergeAll(bool test)
		{
			this.test = test;

			NHibernateHelper.OpenSession();
			if(HasTwoWindows)
			{
				srcSession = NHibernateHelper.OpenSession(this.srcWindow.Factory);
				if(!test)
				{
					MergeReports(mode);
					MergeTemplates(mode);
					MergeSuppliers(mode);
					MergeInstruments(mode);
					MergeInspectors(mode);
				}
			}
			else
			{
				srcSession = NHibernateHelper.Session;
			}

			// Customers are taken in Id order and matched to destination customers by the same Id.
			IList srcCustomers = findAll(typeof(Customer), "Id", true);
			foreach(Customer srcCust in srcCustomers)
			{
    			Customer destCust = CustomerDao.GetByIdText(srcCust.Id);
				MergeCustomers(srcCust, ref destCust);
				OnProgress();
			}

			// Only the separate source session is closed here. In single-window runs srcSession is
			// the helper's own session, which is flushed and closed next.
			if(HasTwoWindows)
			{
				NHibernateHelper.CloseSession(srcSession);
			}
			NHibernateHelper.Session.Flush();
			NHibernateHelper.CloseSession();
		}

		/// <summary>
		/// A missing customer is created under the source Id with Overwrite. In test mode it stays
		/// null, so its places are never visited. An existing customer is merged with the
		/// configured mode. The ref parameter lets the caller see a created customer.
		/// </summary>
		public void MergeCustomers(Customer sourceCust, ref Customer targetCust)
		{
			if(targetCust == null)
			{
				if(!test)
				{
					targetCust = CustomerDao.Create(sourceCust.Id);
					Merge(sourceCust, targetCust, RevizeMergeMode.Overwrite);
					BrabeTroDao<Customer>.Save(targetCust);
					OnAppendLog(targetCust, RevizeMergeMessage.CustomerAdded);
				}
				else
				{
					OnAppendLog(sourceCust, RevizeMergeMessage.CustomerNotExists);
				}
			}
			else
			{
				if(!test)
				{
					Merge(sourceCust, targetCust, mode);
				}
			}
			if(targetCust != null)
			{
				synchronizePlaces(sourceCust.RootPlaces, null, targetCust);
			}
			if(!test)
			{
				// Flush writes the pending inserts and updates before the customer's tree indexes
				// are recalculated.
				NHibernateHelper.Session.Flush();
				OnProgress();
				PlaceDao.RecalculateTreeIndexes(targetCust);
			}
		}

		/// <summary>
		/// At the root level the customer is the parent, and below that the parent place. Places
		/// are matched by name under their parent, not by id.
		/// </summary>
		private void synchronizePlaces(IList sourceChilds, Place parentPlace, Customer targetCustomer)
		{
			object parent = (parentPlace == null) ? (object)targetCustomer : parentPlace;

			foreach(Place srcPlace in sourceChilds)
			{
				Place destPlace = PlaceDao.GetByParentAndName(targetCustomer, parentPlace, srcPlace.Name);
				MergePlaces(srcPlace, ref destPlace, parent);
				OnProgress();
			}
		}

		/// <summary>
		/// New places get Overwrite values and are attached to their parent before saving. Existing
		/// places are merged with the mode and re-parented.
		/// </summary>
		public void MergePlaces(Place sourcePlace, ref Place targetPlace, object parent)
		{
			if(targetPlace == null)
			{
				if(!test)
				{
					targetPlace = new Place();
					Merge(sourcePlace, targetPlace, RevizeMergeMode.Overwrite);
					PlaceDao.CanCreatePlace(parent, targetPlace);
					PlaceDao.ChangeParent(targetPlace, parent, false);
					BrabeTroDao<Place>.Save(targetPlace);
					OnAppendLog(targetPlace, RevizeMergeMessage.PlaceAdded);
				}
				else
				{
					OnAppendLog(sourcePlace, RevizeMergeMessage.PlaceNotExists);
				}
			}
			else
			{
				if(!test)
				{
					Merge(sourcePlace, targetPlace, mode);
					PlaceDao.CanCreatePlace(parent, targetPlace);
					PlaceDao.ChangeParent(targetPlace, parent, true);
				}
			}

			// A place may hold either child places or equipment, not both. If the source shape
			// conflicts with the target, for example the source has children but the target holds
			// equipment, the conflict is logged and the place name recorded. Nothing below that
			// place is merged.
			if(targetPlace != null && sourcePlace.Childs.Count > 0 && targetPlace.Equipments.Count > 0)
			{
				OnAppendLog(targetPlace, RevizeMergeMessage.PlaceHasEquipments);
				errors.Add(targetPlace.Name);
			}
			else if(targetPlace != null && sourcePlace.Equipments.Count > 0 && targetPlace.Childs.Count > 0)
			{
				OnAppendLog(targetPlace, RevizeMergeMessage.PlaceHasChilds);
				errors.Add(targetPlace.Name);
			}
			else if(targetPlace != null)
			{
				// Otherwise the merge descends into the child places, or, for a leaf place, into
				// its equipment.
				if(sourcePlace.Childs.Count > 0)
				{
					synchronizePlaces(sourcePlace.Childs, targetPlace, null);
				}
				else
				{
					synchronizeEquipments(sourcePlace.Equipments, targetPlace);
				}
			}
		}

		/// <summary>
		/// Equipment is matched by Id regardless of place, so existing equipment can be moved here.
		/// Any exception is caught for that item only: it is logged, the Id is recorded and the
		/// loop continues.
		/// </summary>
		private void synchronizeEquipments(IList sourceEquipments, Place targetPlace)
		{
			foreach(Equipment srcObj in sourceEquipments)
			{
				Equipment destObj = EquipmentDao.GetByIdText(srcObj.Id);
				try
				{
					MergeEquipments(srcObj, ref destObj, targetPlace);
				}
				catch(Exception ex)
				{
					// A failed creation of this type stops further creations for the rest of the
					// run.
					if(ex is PelneNo.Exceptions.EquipmentCreationFailedException)
					{
						equipmentLimitReached = true;
					}
					OnAppendLog(new object[]{srcObj, targetPlace}, RevizeMergeMessage.EquipmentNotCreated);
					errors.Add(srcObj.Id);
				}
				OnProgress();
			}
		}

		/// <summary>
		/// Creation checks the location, creates the equipment under the place owner, fills it with
		/// Overwrite, then saves it and sets its location. In test mode a missing item under a
		/// place that has children is recorded as an error, since it could not be created there.
		/// </summary>
		public void MergeEquipments(Equipment sourceEquipment, ref Equipment targetEquipment, Place location)
		{
			if(targetEquipment == null)
			{
				if(!test)
				{
					if(this.equipmentLimitReached)
					{
						return;
					}
					EquipmentDao.CanCreateEquipment(location);
					targetEquipment = EquipmentDao.Create(sourceEquipment.Id, location.Owner);
					Merge(sourceEquipment, targetEquipment, RevizeMergeMode.Overwrite);
					EquipmentDao.Save(targetEquipment);
					EquipmentDao.ChangeLocation(targetEquipment, location);
					OnAppendLog(targetEquipment, RevizeMergeMessage.EquipmentAdded);
				}
				else
				{
					OnAppendLog(sourceEquipment, RevizeMergeMessage.EquipmentNotExists);
					if(location != null && location.Childs.Count > 0)
					{
						OnAppendLog(new object[]{sourceEquipment, location}, RevizeMergeMessage.EquipmentNotCreated);
						errors.Add(sourceEquipment.Id);
					}
				}
			}
			else
			{
				if(!test)
				{
					Merge(sourceEquipment, targetEquipment, mode);
					// Existing equipment in another place is moved only if the target place has no
					// child places. Otherwise it stays and EquipmentNotMoved is logged.
					if(targetEquipment.Location.uid != location.uid)
					{
						if(targetEquipment == sourceEquipment)
						{
							targetEquipment.Location = null;
						}
						if(location.Childs.Count > 0)
						{
							OnAppendLog(new object[]{targetEquipment, location}, RevizeMergeMessage.EquipmentNotMoved);
						}
						else
						{
							EquipmentDao.ChangeLocation(targetEquipment, location);
							OnAppendLog(new object[]{targetEquipment, location}, RevizeMergeMessage.EquipmentMoved);
						}
					}
				}
			}

			// Measurements are walked whenever a target equipment exists, including test runs, and
			// OnMeasurementChanged is invoked afterwards in both cases.
			if(targetEquipment != null)
			{
				this.synchronizeMeasurements(sourceEquipment.Measurements, targetEquipment);
				targetEquipment.OnMeasurementChanged();
			}
		}

		private void synchronizeMeasurements(IList sourceMeasurements, Equipment targetEquipment)
		{
			foreach(Measurement srcObj in sourceMeasurements)
			{
				// Measurements are matched by their equipment and exact Date.
				Measurement destObj = MeasurementDao.GetByEquipmentAndDate(targetEquipment, srcObj.Date);
				MergeMeasurements(srcObj, ref destObj, targetEquipment);
				OnProgress();
			}
		}

		/// <summary>
		/// A new measurement is filled with Overwrite and attached to the equipment before it is
		/// saved. Test runs neither log nor change anything here.
		/// </summary>
		public void MergeMeasurements(Measurement sourceMeasurement, ref Measurement targetMeasurement, Equipment targetEquipment)
		{
			if(targetMeasurement == null)
			{
				if(!test)
				{
					targetMeasurement = new Measurement();
					Merge(sourceMeasurement, targetMeasurement, RevizeMergeMode.Overwrite);
					targetEquipment.AddMeasurement(targetMeasurement);
					BrabeTroDao<Measurement>.Save(targetMeasurement);
				}
			}
			else
			{
				if(!test)
				{
					Merge(sourceMeasurement, targetMeasurement, mode);
				}
			}
		}
	}
}
