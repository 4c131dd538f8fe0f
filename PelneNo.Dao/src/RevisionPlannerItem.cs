/*
 * Snapshot of an equipment's revision-planning data for editing. The constructor copies the uid,
 * id text and dates. UpdateEquipment writes back only the two planned revision dates, so edits to
 * the other properties never reach the equipment.
 */
using System;
using NHibernate.Criterion;
using NHibernate;

namespace PelneNo.Dao {
	public class RevisionPlannerItem {
		protected int id;
		protected string idText;
		protected DateTime takenIntoEvidence;
		protected DateTime nextRevision;
		protected DateTime rPEnd;
		protected DateTime? plannedRevisionBegin;
		protected DateTime? plannedRevisionEnd;

		/// <summary>
		/// Id holds the equipment's numeric uid, while IdText holds its Id string.
		/// </summary>
		public RevisionPlannerItem(Equipment equipment) {
			id = equipment.uid;
			idText = equipment.Id;
			takenIntoEvidence = equipment.TakenIntoEvidence;
			nextRevision = equipment.NextRevision;
			rPEnd = equipment.RPEnd;
			plannedRevisionBegin = equipment.PlannedRevisionBegin;
			plannedRevisionEnd = equipment.PlannedRevisionEnd;
		}

		public void UpdateEquipment(Equipment equipment) {
			// Null planned dates are assigned as null.
			equipment.PlannedRevisionBegin = plannedRevisionBegin;
			equipment.PlannedRevisionEnd = plannedRevisionEnd;
		}

		public virtual int Id {
			get { return id; }
			set { id = value; }
		}

		public virtual string IdText {
			get { return idText; }
			set { idText = value; }
		}

		public virtual DateTime TakenIntoEvidence {
			get { return takenIntoEvidence; }
			set { takenIntoEvidence = value; }
		}

		public virtual DateTime NextRevision {
			get { return nextRevision; }
			set { nextRevision = value; }
		}

		public virtual DateTime RPEnd {
			get { return rPEnd; }
			set { rPEnd = value; }
		}

		public virtual DateTime? PlannedRevisionBegin {
			get { return plannedRevisionBegin; }
			set { plannedRevisionBegin = value; }
		}

		public virtual DateTime? PlannedRevisionEnd {
			get { return plannedRevisionEnd; }
			set { plannedRevisionEnd = value; }
		}
	}
}
