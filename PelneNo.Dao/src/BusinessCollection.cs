/*
 * Wraps a non-generic IList and forwards every list operation to an inner list. The inner list is
 * created empty on first access, or it can be replaced through Elements. SyncRoot returns the
 * wrapper itself, while IsSynchronized and IsReadOnly are read from the inner list.
 */
using System.Collections;

namespace PelneNo.Dao
{
	/// <summary>
	/// Summary description for BusinessCollection.
	/// </summary>
	public class BusinessCollection : IList
	{
		#region IList RtDao objects

		/// <summary>
		/// Backing list, which stays null until Elements is first read or assigned.
		/// </summary>
		private IList elements;

		/// <summary>
		/// Business elements of equipment collection
		/// </summary>
		public virtual IList Elements
		{
			get
			{
				// Lazy creation means that assigning null to Elements yields a fresh empty list on
				// the next access.
				if ( elements == null ) elements = new System.Collections.Generic.List<object>();
				return elements;
			}
			set
			{
				// The assigned list becomes the storage itself; its items are not copied, so later
				// operations act on it directly.
				elements = value;
			}
		}
		#endregion

		public virtual bool IsFixedSize
		{
			// Reports false whatever the inner list is.
			get{ return false; }
		}

		public virtual int IndexOf(object item)
		{
			return Elements.IndexOf(item);
		}

		public virtual void Insert(int index, object item)
		{
			Elements.Insert(index, item);
		}

		public virtual void RemoveAt(int index)
		{
			Elements.RemoveAt(index);
		}

		public virtual object this[int index]
		{
			get{ return Elements[index]; }
			set{ Elements[index] = value; }
		}

		public virtual int Add(object item)
		{
			return Elements.Add(item);
		}

		public virtual void Clear()
		{
			Elements.Clear();
		}

		public virtual bool Contains(object item)
		{
			return Elements.Contains(item);
		}

		public virtual void CopyTo(System.Array array, int arrayIndex)
		{
			Elements.CopyTo(array, arrayIndex);
		}

		public virtual int Count
		{
			get{ return Elements.Count; }
		}

		public virtual bool IsReadOnly
		{
			// Unlike IsFixedSize, this comes from the current inner list, so it changes if
			// Elements is replaced.
			get{ return Elements.IsReadOnly; }
		}
		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return Elements.IsSynchronized;
			}
		}

		public virtual void Remove(object item)
		{
			Elements.Remove(item);
		}

		public object SyncRoot
		{
			get
			{
				// Locks taken on SyncRoot use the wrapper object, not the inner list.
				return this;
			}
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Explicit implementation only, so foreach over the wrapper enumerates the inner list
			// through this method.
			return Elements.GetEnumerator();
		}

		#endregion
	}
}
