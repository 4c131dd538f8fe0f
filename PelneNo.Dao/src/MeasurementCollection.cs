/*
 * Makes a BusinessCollection usable as a typed list in data binding. Its columns are the public
 * properties of Measurement, under the list name Measurements.
 */
using System.ComponentModel;

namespace PelneNo.Dao {
	public class MeasurementCollection : BusinessCollection, ITypedList {

		public System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors) {
			return System.ComponentModel.TypeDescriptor.GetProperties(typeof(Measurement));
		}

		public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors) {
			return "Measurements";
		}
	}
}
