/*
 * Caches all RevizeSequence rows and hands out numbers from them. A sequence is matched by type
 * and customer uid, with a fallback to the type's sequence that has no customer. Each number taken
 * or stepped back is saved and flushed at once.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PelneNo.Dao {
	public class RevizeSequenceRepository {

		private System.Collections.IList sequences = new ArrayList();

		public RevizeSequenceRepository() {
			sequences = BrabeTroDao<RevizeSequence>.FindAll("Type", true);
		}

		public void Add(RevizeSequence seq) {
			BrabeTroDao<RevizeSequence>.Save(seq);
			this.sequences.Add(seq);
		}

		public RevizeSequence Add(RevizeSequenceType type, object cust, string formatString, int startNumber, int increment) {
			RevizeSequence seq = new RevizeSequence(type, cust, formatString, startNumber, increment);
			this.Add(seq);
			return seq;
		}

		public RevizeSequence Get(RevizeSequenceType type, object cust) {
			foreach (RevizeSequence seq in this.sequences) {
				if (seq.Type == type) {
					// Matches when both customers are null or their uids are equal. cust is cast
					// with as, so a non-null object that is not a Customer throws a
					// NullReferenceException here.
					if ((cust == null && seq.Customer == null) || (cust != null && seq.Customer != null && (cust as Customer).uid == seq.Customer.uid))
						return seq;
				}
			}
			return null;
		}

		public string GetNextString(RevizeSequenceType type, object cust) {
			RevizeSequence seq = this.Get(type, cust);
			// Example: with no sequence for the given customer, the type's customer-less sequence
			// is used; null is returned when neither exists.
			if (seq == null && cust != null) {
				seq = this.Get(type, null);
			}
			if (seq == null)
				return null;
			string nextString = seq.GetNextString();
			// The advanced counter is written and flushed right away, so it is stored even if the
			// caller saves nothing.
			BrabeTroDao<RevizeSequence>.UpdateAndFlush(seq);
			return nextString;
		}

		public void GoBack(RevizeSequenceType type, Customer cust) {
			RevizeSequence seq = this.Get(type, cust);
			// Same fallback as GetNextString, so the step back hits the sequence that handed out
			// the number.
			if (seq == null && cust != null)
				seq = this.Get(type, null);
			if (seq == null)
				return;
			seq.GoBack();
			BrabeTroDao<RevizeSequence>.UpdateAndFlush(seq);
		}

		public IList Values {
			get {
				return sequences;
			}
		}
	}
}
