/*
 * Holds a measured variable's key and byte code. Both are set through the two-argument constructor
 * and exposed through get-only properties.
 */
namespace PelneNo.Dao {
	public class MeasuredVariable {

		protected string key;
		protected byte code;

		public MeasuredVariable() {
		}

		public MeasuredVariable(string key, byte code) : this() {
			this.key = key;
			this.code = code;
		}

		public virtual string Key {
			get { return key; }
		}

		public virtual byte Code {
			get { return code; }
		}
	}
}
