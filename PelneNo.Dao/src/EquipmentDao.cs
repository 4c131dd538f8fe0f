using System;
using System.Reflection;
using PelneNo.Exceptions;
using log4net;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;
using System.IO;
using System.Collections.Generic;

namespace PelneNo.Dao
{
	/// <summary>
	/// Summary description for EquipmentDao.
	/// </summary>
	public class EquipmentDao:BrabeTroDao<Equipment>
	{
		/// <summary>
		/// Process-wide switch, shared by every caller. It has to be set through InitDemoMode
		/// before equipment is created.
		/// </summary>
		private static bool demoMode = false;

		public const int DemoMaxEquipmentsCount = 10;

		public static void InitDemoMode(bool enabled)
		{
			demoMode = enabled;
		}

		public static bool IsDemoMode()
		{
			return demoMode;
		}

		/// <summary>
		/// defines if the deleted equipment will be visible in lists
		/// </summary>
		private static bool returnArchive = true;
		/// <summary>
		/// defines if the deleted equipment will be visible in lists
		/// </summary>
		public static bool ReturnArchive
		{
			get { return returnArchive; }
			set { returnArchive = value; }
		}

		public static Equipment Clone(Equipment equipment, bool all)
		{
			// Keeps the same Id and Location, giving an in-memory duplicate rather than a new
			// record. With all set, measurements are cloned as well.
			Equipment clonedEq = new Equipment(equipment.Id);
			clonedEq.Location = equipment.Location;
			Copy(equipment, clonedEq);

			if (all)
			{
				clonedEq.HasMeasurements = equipment.Measurements.Count > 0;
				foreach (Measurement meas in equipment.Measurements)
				{
					clonedEq.AddMeasurement(MeasurementDao.Clone(meas, true));
				}
			}

			return clonedEq;
		}

		public static Equipment CreateCopy(Equipment equipment, Place targetPlace, bool all)
		{
			// Unlike Clone, the copy gets a free Id based on the source Id and is moved to
			// targetPlace, so it appears in that place's Equipments.
			Equipment clonedEq = EquipmentDao.Create(equipment.Id, targetPlace.Owner);
			Copy(equipment, clonedEq);
			ChangeLocation(clonedEq, targetPlace);

			if (all)
			{
				clonedEq.HasMeasurements = equipment.Measurements.Count > 0;
				foreach (Measurement meas in equipment.Measurements)
				{
					clonedEq.AddMeasurement(MeasurementDao.Clone(meas, true));
				}
			}

			return clonedEq;
		}

		public static Equipment Create(string nextId, object owner)
		{
			return new Equipment(EquipmentDao.GetNewId(nextId, owner));
		}

		/// <summary>
		/// Copies equipment data from source object to destination object
		/// </summary>
		public static void Copy(EquipmentBase srcObject, EquipmentBase destObject)
		{
			destObject.Name = srcObject.Name;
			destObject.SortingKey = srcObject.SortingKey;
			destObject.InvertoryNumber = srcObject.InvertoryNumber;
			destObject.SerialNumber = srcObject.SerialNumber;
			destObject.Year = srcObject.Year;
			destObject.CordLength = srcObject.CordLength;
			destObject.RevisionInterval = srcObject.RevisionInterval;
			destObject.UseAsWizard = srcObject.UseAsWizard;
			destObject.Group = srcObject.Group;
			destObject.ProtectionClass = srcObject.ProtectionClass;
			destObject.Category = srcObject.Category;
			destObject.EquipmentClass = srcObject.EquipmentClass;
			destObject.ConnectionMethod = srcObject.ConnectionMethod;

			// A null source Report leaves the destination's Report unchanged.
			if (srcObject.Report != null)
			{
				destObject.Report = srcObject.Report;
			}

			// Existing destination user values are updated in place and missing ones are appended.
			// Extra destination values beyond the source count are kept.
			for (int i = 0; i < srcObject.UserValues.Count; i++)
			{
				if (destObject.UserValues.Count - 1 >= i)
				{
					((UserValue)destObject.UserValues[i]).Update((UserValue)srcObject.UserValues[i], false);
				}
				else
				{
					destObject.UserValues.Add(((UserValue)srcObject.UserValues[i]).Clone());
				}
			}

			// Kopirovani priloh
			destObject.Attachments.Clear();
			// Attachment objects are shared, not cloned, while measured values below are cloned.
			foreach (Attachment a in srcObject.Attachments)
			{
				destObject.Attachments.Add(a);
			}

			destObject.MeasuredValues.Clear();
			foreach (MeasuredValue mV in srcObject.MeasuredValues.Values)
			{
				destObject.AddValue(MeasurementDao.Clone(mV));
			}
		}


		/// <summary>
		/// Copies equipment data from source object to destination object
		/// </summary>
		public static void Copy(Equipment srcObject, Equipment destObject)
		{
			Copy((EquipmentBase)srcObject, (EquipmentBase)destObject);

			destObject.Template = srcObject.Template;			
			destObject.Status = srcObject.Status;
			destObject.Revision = srcObject.Revision;			
			destObject.TakenIntoEvidence = srcObject.TakenIntoEvidence;
			destObject.PlannedRevisionBegin = srcObject.PlannedRevisionBegin;
			destObject.PlannedRevisionEnd = srcObject.PlannedRevisionEnd;	
			destObject.Note = srcObject.Note;
			destObject.Archive = srcObject.Archive;
		}

		/// <summary>
		/// Creates new equipment from template
		/// </summary>
		/// <returns></returns>
		public static Equipment CreateFromTemplate(EquipmentTemplate template, object owner, string newId)
		{
			Equipment newEquipment = new Equipment(EquipmentDao.GetNewId(newId, owner));
			Copy((EquipmentBase)template, (EquipmentBase)newEquipment);
			newEquipment.Template = template;

			return newEquipment;
		}

		/// <summary>
		/// Removes equipment from its place and deletes it
		/// </summary>
		/// <param name="removeEquip"></param>
		public static void Delete(Equipment removeEquip)
		{
			Place pl = removeEquip.Location;
			// Nothing happens when the place has no equipment. Location must be non-null,
			// otherwise this throws.
			if (pl.Equipments.Count > 0)
			{
				pl.RemoveEquipment(removeEquip);
				BrabeTroDao<Equipment>.Delete(removeEquip);
			}
		}


		public static void DeleteQueryByPlace(Place place)
		{
			// Child collections are cleared before the session delete, and the measurements are
			// removed by query first.
			foreach (Equipment eq in place.Equipments)
			{
				MeasurementDao.DeleteQueryByEquipment(eq);
				eq.UserValues.Clear();
				eq.LocationHistory.Clear();
				eq.MeasuredValues.Clear();
				eq.Attachments.Clear();
				eq.Measurements.Clear();
				NHibernateHelper.Session.Delete(eq);
			}
		}

		/// <summary>
		/// Vraci nove id pro nasledny bud dane.
		/// </summary>
		/// <returns></returns>
		public static string GetNewId(string nextId, object owner)
		{
			// Je-li nextId null, hleda se sekvencni podle revizni techniky.
			if (nextId == null)
			{
				nextId = RepositoryHelper.Repository.Sequences.GetNextString(RevizeSequenceType.Equipment, owner);
			}

			// Pokud zadane id je obsazeno, najde se prvni volne

			Equipment existingEq = GetByIdText(nextId);

			// The loop keeps taking sequence values until one is free. It stops only when the
			// sequence produces an unused Id.
			if (existingEq != null)
			{
				while (existingEq != null)
				{
					nextId = RepositoryHelper.Repository.Sequences.GetNextString(RevizeSequenceType.Equipment, owner);
					existingEq = GetByIdText(nextId);
				}
			}

			return nextId;
		}

		/// <summary>
		/// Verification if we can create new equipment - DEMO LIMITATIONS
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public static bool CanCreateEquipment(object parent)
		{
			// DEMO MODE - 10 equipment limit
			if (EquipmentDao.demoMode)
			{
				// In demo mode the count covers all equipment in the database, not only this
				// customer's. Creation fails once the count reaches 10.
				object count = NHibernateHelper.Session.CreateQuery("select count(*) from Equipment").SetCacheable(true).UniqueResult();
				int sum = Convert.ToInt32(count);
				if (sum >= EquipmentDao.DemoMaxEquipmentsCount)
				{
					throw new EquipmentCreationFailedException("Couldn't insert new equipment - DEMO mode");
				}
			}

			if (parent is Place)
			{
				Place srcParent = parent as Place;

				//Must check if we can add equipment into already used place
				if (srcParent.Childs.Count > 0)
				{
					throw new EquipmentCreationFailedException("Places already exists in parent place");
				}
				else
				{
					return true;
				}
			}
			else
			{
				// Any parent that is not a Place, including null, is rejected.
				throw new System.ArgumentException("Source object isn't place");
			}
		}

		/// <summary>
		/// Performs changing of equipment location
		/// On the decision of whether to change the location exactly is based, if there is an existing entry
		/// in the table of the old location with the current date. If not, this will be created
		/// If we have to return to a place where the equipment, then updated entry in the locations
		/// The table is repopulated so that the date will stay the current date so the records were history
		/// Permitted only according to the history of locations for only one point
		/// </summary>
		/// <param name="movedEquipment"></param>
		/// <param name="targetPlace"></param>
		public static void ChangeLocation(Equipment movedEquipment, Place targetPlace)
		{
			ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
			// An equipment not yet saved gets no history entry, so its Location is cleared before
			// the move.
			if (movedEquipment.uid == 0)
			{
				// Jestli se jedna o novy
				// Aby ID nebylo tak nastaveno na NULL
				movedEquipment.Location = null;
			}

			log.Info(string.Format("ChangeLocation of {0} to {1}", movedEquipment, targetPlace));

			if (movedEquipment.Location != null && !object.ReferenceEquals(movedEquipment.Location, targetPlace))
			{
				PlaceHistory lastLocation = movedEquipment.LastLocation;

				PlaceHistory h;

				//if lastLocation is null or <> today - create a new history
				if (lastLocation == null
					|| lastLocation.Date < DateTime.Now.Date)
				{
					h = new PlaceHistory(movedEquipment.Location);
					movedEquipment.LocationHistory.Add(h);
				}

				movedEquipment.Location.RemoveEquipment(movedEquipment);
			}

			// An equipment already listed in the target place (a move to its own place) is not added
			// again.
			if (!targetPlace.Equipments.Contains(movedEquipment))
				targetPlace.AddEquipment(movedEquipment);
		}

		public static int GetEquipmentsStatsForCustomer(Customer customer)
		{
			// The group by on one filtered Status yields at most one row. With no matching
			// equipment the result is null, which Convert turns into 0.
			Object count = NHibernateHelper.Session.CreateQuery(
						"select count(*) from Equipment as e join e.Location as p where e.Status = true and p.Owner.Id = :ownerId and e.Archive = false group by e.Status")
						.SetParameter("ownerId", customer.Id)
						.SetCacheable(true)
						.UniqueResult();

			return Convert.ToInt32(count);
		}

		public static int GetEquipmentsStatsForPlace(Place place)
		{
			// Counts equipment in the place and every place beneath it, using the nested-set range
			// Left to Right.
			Object count = NHibernateHelper.Session.CreateQuery(string.Format(
						"select count(*) from Equipment as e join e.Location as p where e.Status = true and p.Owner.Id = :ownerId and e.Archive = false and p.Left >= {0} and p.Right <= {1} group by e.Status",
						place.Left, place.Right))
						.SetParameter("ownerId", place.Owner.Id)
						.SetCacheable(true)
						.UniqueResult();

			return Convert.ToInt32(count);
		}

		public static IList GetEquipmentsByCustomer(Customer customer)
		{
			ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Equipment));
			// Workaround
			c.CreateAlias("Location", "place");

			c.Add(Expression.Eq("place.Owner", customer));

			if (returnArchive == false)
			{
				c.Add(Expression.Eq("Archive", false));
			}

			c.AddOrder(Order.Asc("Id"));
			return (IList)c.List<Equipment>();
		}

		public static IList GetEquipmentsByPlace(IList places)
		{
			ArrayList result = new ArrayList();

			// Runs one query per place, and results keep the order of the places list.
			foreach (Place place in places)
			{
				ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Equipment));

				c.Add(Expression.Eq("Location", place));

				if (returnArchive == false)
				{
					c.Add(Expression.Eq("Archive", false));
				}

				c.AddOrder(Order.Asc("Id"));

				result.AddRange((ICollection)c.List<Equipment>());
			}

			return result;
		}

		public static IList GetEquipmentsByPlaceChilds(Place place, bool includeRoot)
		{
			ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Equipment));

			// Workaround
			c.CreateAlias("Location", "place");

			if (returnArchive == false)
			{
				c.Add(Expression.Eq("Archive", false));
			}

			c.Add(Expression.Eq("place.Owner", place.Owner));

			// With includeRoot, places whose bounds equal the given place's are matched too.
			// Without it, only strict descendants are matched.
			if (includeRoot)
			{
				c.Add(Expression.Ge("place.Left", place.Left));
				c.Add(Expression.Le("place.Right", place.Right));
			}
			else
			{
				c.Add(Expression.Gt("place.Left", place.Left));
				c.Add(Expression.Lt("place.Right", place.Right));
			}

			c.AddOrder(Order.Asc("Id"));
			return (IList)c.List<Equipment>();
		}

		/// <summary>
		/// Gets equipment by it's ID data type from database
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static Equipment GetByIdText(object id)
		{
			ICriteria c = NHibernateHelper.Session.CreateCriteria(typeof(Equipment));
			c.Add(Expression.Eq("Id", id));
			Equipment result = (Equipment)c.SetFirstResult(0).SetMaxResults(1).UniqueResult();
			return result;
		}

		/// <summary>
		/// Gets all existing equipments from database
		/// </summary>
		/// <returns></returns>
		public static IList GetAllEquipments()
		{
			string hql = "from Equipment e inner join fetch e.Location"
							+ ((returnArchive == false) ? " where e.Archive = false" : "");

			IList dataList = NHibernateHelper.Session.CreateQuery(hql).List();
			return dataList;
		}

		public static IList GetExpired(int numDays)
		{
			// The window counts from the current time, so a negative numDays selects only
			// equipment already overdue by that many days.
			DateTime soon = DateTime.Now.AddDays(numDays);
			IList expired = new ArrayList();
			foreach (Equipment eq in GetAllEquipments())
			{
		         if (eq.NextRevision <= soon)
			        expired.Add(eq);
			}

			return expired;
		}

		/// <summary>
		/// Updates or inserts new equipment into database
		/// </summary>
		/// <param name="equip"></param>
		public new static void Save(Equipment equip)
		{
			BrabeTroDao<Equipment>.Save(equip);
		}
	}
}
