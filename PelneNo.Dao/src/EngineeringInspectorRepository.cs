/*
 * Keeps an in-memory list of engineering inspectors, filled once in the constructor. Each addition
 * or update is saved through BrabeTroDao first, and only then applied to the list.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;

namespace PelneNo.Dao {
	public class EngineeringInspectorRepository {

		protected IList inspectors;

		public EngineeringInspectorRepository() {
			inspectors = EngineeringInspectorDao.FindAllPublic();
		}

		public void Add(EngineeringInspector inspector) {
			BrabeTroDao<EngineeringInspector>.Save(inspector);
			this.inspectors.Add(inspector);
		}

		/// <summary>
		/// The index is a position in the loaded list, not a database id.
		/// </summary>
		public void Update(int index, EngineeringInspector inspector) {
			BrabeTroDao<EngineeringInspector>.Update(inspector);
			this.inspectors[index] = inspector;
		}

		public EngineeringInspector GetByIndex(int index) {
			return (EngineeringInspector)this.inspectors[index];
		}

		public EngineeringInspector GetByName(string firstName, string secondName) {
			// Linear scan that returns the first inspector whose first and second names both equal
			// the arguments exactly (C# string == is ordinal); null when none matches.
			for (int i = 0; i < this.inspectors.Count; i++) {
				EngineeringInspector inspector = (EngineeringInspector)this.inspectors[i];
				if (inspector.FirstName == firstName && inspector.SecondName == secondName)
					return inspector;
			}
			return null;
		}

		public IList Values {
			get { return inspectors; }
		}
	}
}
