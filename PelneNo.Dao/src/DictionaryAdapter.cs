using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace PelneNo.Dao
{
    /// <summary>
    /// Non-generic IDictionary over a generic map, for callers that use the IDictionary members.
    /// NHibernate 5 persists only generic maps and swaps in its own instance, so the map is read
    /// through the delegate on every call. Enumeration runs over a copy, in the map's order.
    /// </summary>
    internal class DictionaryAdapter<TKey, TValue> : IDictionary
    {
        private readonly Func<IDictionary<TKey, TValue>> map;

        public DictionaryAdapter(Func<IDictionary<TKey, TValue>> map)
        {
            this.map = map;
        }

        private ListDictionary Copy()
        {
            ListDictionary copy = new ListDictionary();
            foreach (KeyValuePair<TKey, TValue> pair in map())
            {
                copy.Add(pair.Key, pair.Value);
            }
            return copy;
        }

        public object this[object key]
        {
            get { TValue value; return key is TKey && map().TryGetValue((TKey)key, out value) ? (object)value : null; }
            set { map()[(TKey)key] = (TValue)value; }
        }

        public ICollection Keys { get { return new List<TKey>(map().Keys); } }
        public ICollection Values { get { return new List<TValue>(map().Values); } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public int Count { get { return map().Count; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }

        public void Add(object key, object value) { map().Add((TKey)key, (TValue)value); }
        public void Clear() { map().Clear(); }
        public bool Contains(object key) { return key is TKey && map().ContainsKey((TKey)key); }
        public void Remove(object key) { if (key is TKey) map().Remove((TKey)key); }
        public void CopyTo(Array array, int index) { Copy().CopyTo(array, index); }
        public IDictionaryEnumerator GetEnumerator() { return Copy().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
