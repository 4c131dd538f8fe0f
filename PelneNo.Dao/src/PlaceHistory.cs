/*
 * Records a place's path as a colon-joined string, along with the time the record was created.
 * PrintPath splits on colons and rejoins with any separator; for example, A:B prints as A > B.
 */
using System;

namespace PelneNo.Dao {
	public class PlaceHistory {
		protected DateTime date;
		protected string path = "";
		
		public PlaceHistory() {
			this.date = DateTime.Now;
		}

		public PlaceHistory(Place place) : this() {
			this.path = place.PrintPath(":", true);
		}

		public virtual string Path {
			get { return path; }
			set { path = value; }
		}

		public virtual DateTime Date {
			get { return date; }
			set { date = value; }
		}

		public virtual string PrintPath(string separator) {
			return string.Join(separator, this.path.Split(':'));
		}

		public override string ToString() {
			return this.PrintPath(" > ");
		}
	}
}
