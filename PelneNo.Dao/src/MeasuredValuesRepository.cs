/*
 * Caches all measured value types and measured variables in memory, loaded in the constructor, and
 * saves new value types through BrabeTroDao. Adding a type first resolves its variable by key. The
 * cached variable is reused, or a new one is saved and cached. This way types with the same
 * variable key end up referencing one object.
 */
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate;
using System.Collections;
using log4net;

namespace PelneNo.Dao {
	public class MeasuredValuesRepository {

		protected IList types;
		protected IList variables;

		public MeasuredValuesRepository() {
			this.types = BrabeTroDao<MeasuredValueType>.FindAll("", false);
			this.variables = BrabeTroDao<MeasuredVariable>.FindAll("", false);
		}

		public void Add(MeasuredValueType mval) {
			if (mval.MeasuredVariable != null) {
				// pokud tam není, pak vlož
				MeasuredVariable var = this.GetVariableByKey(mval.MeasuredVariable.Key);
				if (var == null) {
					BrabeTroDao<MeasuredVariable>.Save(mval.MeasuredVariable);
					this.variables.Add(mval.MeasuredVariable);
				} else {
					// Swap the caller's variable for the cached instance, so the saved type points
					// at the row already stored rather than a second copy.
					mval.MeasuredVariable = var;
				}
			}

			BrabeTroDao<MeasuredValueType>.Save(mval);
			this.types.Add(mval);
		}

		public MeasuredValueType GetValueTypeByKey(string key) {
			if (key == "")
				return null;
			// Linear scan that returns the first cached type with an equal key, or null when none
			// matches.
			for (int i = 0; i < types.Count; i++) {
				if (((MeasuredValueType)types[i]).Key == key)
					return ((MeasuredValueType)types[i]);
			}
			return null;
		}

		public MeasuredVariable GetVariableByKey(string key) {
			// Unlike GetValueTypeByKey, this lookup has no empty-key check and simply scans for
			// the first equal key.
			for (int i = 0; i < variables.Count; i++) {
				if (((MeasuredVariable)variables[i]).Key == key)
					return ((MeasuredVariable)variables[i]);
			}
			return null;
		}

		public IList MeasuredValueTypes {
			get {
				return types;
			}
		}

		public IList MeasuredVariables {
			get {
				return variables;
			}
		}
	}
}
