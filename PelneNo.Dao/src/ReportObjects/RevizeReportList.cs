/*
 * Builds a deduplicated tree of printable customers, places, equipment and measurements for
 * reports, starting from any of those four entity types. Each create method checks a uid list
 * first, so an entity met again returns the object already built. A place needs its owner customer
 * loaded first, and an equipment needs its location place, because those lookups index into the
 * earlier lists. Progress fires once per create call, including calls for entries already known.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace PelneNo.Dao.ReportObjects {
	/// <summary>
	/// Zabývá se načítáním zpráv
	/// </summary>
	public class RevizeReportList {
		/// <summary>
		/// Parallel lists: position i in customers_i, customers and customers_b refers to the same
		/// customer, and likewise for places and equipments.
		/// </summary>
		private List<int> customers_i, places_i, equipments_i;
		private List<CustomerPrint> customers;
		private List<PlacePrint> places;
		private List<EquipmentPrint> equipments;

		private List<CustomerPrintBrowsable> customers_b;
		private List<PlacePrintBrowsable> places_b;
		private List<EquipmentPrintBrowsable> equipments_b;
		/// <summary>
		/// Measurements have no uid list; every createMeasurement call appends one.
		/// </summary>
		private List<MeasurementPrint> measurements_b;

		// variables
		private IList valueTypes;

		public RevizeReportList() {
			this.customers_i = new List<int>();
			this.places_i = new List<int>();
			this.equipments_i = new List<int>();

			this.customers = new List<CustomerPrint>();
			this.places = new List<PlacePrint>();
			this.equipments = new List<EquipmentPrint>();

			this.customers_b = new List<CustomerPrintBrowsable>();
			this.places_b = new List<PlacePrintBrowsable>();
			this.equipments_b = new List<EquipmentPrintBrowsable>();
			this.measurements_b = new List<MeasurementPrint>();

			// Value types come from the shared repository cache and are handed to every
			// MeasurementPrint.
			this.valueTypes = RepositoryHelper.Repository.MeasuredValues.MeasuredValueTypes;
		}

		public event EventHandler Progress;
		private void OnProgress() {
			if (Progress != null)
				Progress(this, new EventArgs());
		}

		public List<CustomerPrintBrowsable> Customers {
			get { return customers_b; }
		}

		public List<PlacePrintBrowsable> Places {
			get { return places_b; }
		}

		public List<EquipmentPrintBrowsable> Equipments {
			get { return equipments_b; }
		}

		public List<MeasurementPrint> Measurements {
			get { return measurements_b; }
		}

		private CustomerPrintBrowsable createCustomer(Customer cust) {
			CustomerPrintBrowsable cp = new CustomerPrintBrowsable(cust);
			// Example: loading the customer with uid 5 a second time returns the first browsable
			// object and appends nothing.
			int index = customers_i.IndexOf(cust.uid);
			if (index > -1) {
				// pokud existuje, odkazuje na stejný objekt jako v parentových zprávách
				cp = this.customers_b[index];
			} else {
				cp = new CustomerPrintBrowsable(cust);

				customers_i.Add(cust.uid);
				customers.Add(new CustomerPrint(cust));
				customers_b.Add(cp);
			}

			OnProgress();

			return cp;
		}

		private PlacePrintBrowsable createPlace(Place place, CustomerPrintBrowsable cp) {
			PlacePrintBrowsable pp;
			int index = places_i.IndexOf(place.uid);
			if (index > -1) {
				// pokud existuje, odkazuje na stejný objekt jako v parentových zprávách
				pp = this.places_b[index];
			} else {
				// The owner is the customer print object, found by uid, and must already be in
				// customers. Only a new place is added to cp.Places.
				pp = new PlacePrintBrowsable(place);
				// owner
				pp.Owner = this.customers[customers_i.IndexOf(place.Owner.uid)];
				// parent
				cp.Places.Add(pp);

				PlacePrint p = new PlacePrint(place);
				p.Owner = pp.Owner;

				places_i.Add(place.uid);
				places.Add(p);
				places_b.Add(pp);
			}

			OnProgress();

			return pp;
		}

		/// <summary>
		/// A missing customer is taken from the place's owner or from the location's owner, and a
		/// missing place from the location. An equipment already loaded returns its existing
		/// browsable object. Progress fires even then.
		/// </summary>
		private EquipmentPrintBrowsable createEquipment(Equipment equip, CustomerPrintBrowsable cp, PlacePrintBrowsable pp) {
			if (equip == null)
				return null;

			// customers and customers_b share indices, so the index of the place's print owner
			// selects the browsable customer.
			if (cp == null && pp != null)
				cp = this.customers_b[this.customers.IndexOf(pp.Owner)];
			else if (cp == null)
				cp = createCustomer(equip.Location.Owner);
			if (pp == null)
				pp = createPlace(equip.Location, cp);

			int index = equipments_i.IndexOf(equip.uid);
			if (index > -1) {
				// pokud existuje, odkazuje na stejný objekt jako v parentových zprávách
				OnProgress();
				return this.equipments_b[index];
			}

			// Both branches above have put equip.Location into places, so the lookup below finds
			// it.
			EquipmentPrintBrowsable ep = new EquipmentPrintBrowsable(equip);
			// percistent location
			ep.Location = this.places[places_i.IndexOf(equip.Location.uid)];
			// parents
			pp.Equipments.Add(ep);
			cp.Equipments.Add(ep);

			EquipmentPrint e = new EquipmentPrint(equip);
			e.Location = ep.Location;

			equipments_i.Add(equip.uid);
			equipments.Add(e);
			equipments_b.Add(ep);

			OnProgress();

			return ep;
		}

		private MeasurementPrint createMeasurement(Measurement meas, EquipmentPrintBrowsable ep) {
			// A null measurement, such as equipment without a LastRevision, adds nothing and fires
			// no progress.
			if (meas == null) return null;

			MeasurementPrint mp = new MeasurementPrint(meas, valueTypes);
			ep.Measurements.Add(mp);
			measurements_b.Add(mp);

			OnProgress();

			return mp;
		}

		public void LoadData(object obj) {
			Type type = obj.GetType();
			// A proxy type whose name contains Proxy after its first character is mapped to its
			// base type, so the entity name picks the overload. Other types are ignored.
			if (type.Name.IndexOf("Proxy") > 0) {
				type = type.BaseType;
			}

			switch (type.Name) {
				case "Customer":
					LoadData((Customer)obj);
					break;

				case "Place":
					LoadData((Place)obj);
					break;

				case "Equipment":
					LoadData((Equipment)obj);
					break;

				case "Measurement":
					LoadData((Measurement)obj);
					break;

				default:
					break;
			}
		}

		public void LoadData(Customer cust) {
			CustomerPrintBrowsable cp = createCustomer(cust);
			// Every end place of the customer is added, even one that holds no equipment.
			IList places = PlaceDao.GetEndPlaces(cust, null, "Name");

			foreach (Place place in places) {
				createPlace(place, cp);
			}

			// ReturnArchive is a shared static switch: it is set to false for this query and back
			// to true after the loop.
			EquipmentDao.ReturnArchive = false;
			foreach (Equipment equip in EquipmentDao.GetEquipmentsByCustomer(cust)) {
				EquipmentPrintBrowsable ep = createEquipment(equip, cp, null);
				createMeasurement(equip.LastRevision, ep);
			}
			EquipmentDao.ReturnArchive = true;
		}

		public void LoadData(Place place) {

			CustomerPrintBrowsable cp = createCustomer(place.Owner);

			// A place with children contributes its end places, while a leaf place contributes
			// itself.
			if (place.Childs.Count > 0) {
				foreach (Place p in PlaceDao.GetEndPlaces(place.Owner, place, "Name")) {
					createPlace(p, cp);
				}
			} else {
				createPlace(place, cp);
			}

			EquipmentDao.ReturnArchive = false;
			foreach (Equipment equip in EquipmentDao.GetEquipmentsByPlaceChilds(place, true)) {
				// Each equipment is attached under its own location, which may be a descendant of
				// the queried place.
				PlacePrintBrowsable pp = createPlace(equip.Location, cp);
				EquipmentPrintBrowsable ep = createEquipment(equip, cp, pp);
				createMeasurement(equip.LastRevision, ep);
			}
			EquipmentDao.ReturnArchive = true;
		}

		public void LoadData(Equipment equip) {
			EquipmentPrintBrowsable ep = createEquipment(equip, null, null);
			createMeasurement(equip.LastRevision, ep);
		}

		public void LoadData(Measurement meas) {
			// Parents are built from the measurement's equipment; then this measurement is added
			// instead of LastRevision.
			EquipmentPrintBrowsable ep = createEquipment(meas.Equipment, null, null);
			createMeasurement(meas, ep);
		}
	}
}
