// Stands in for Pfz.Collections.ThreadSafeDictionary<TKey, TValue> (Pfz library): a dictionary whose every
// call is thread-safe. Add throws ArgumentException for a key already there, TryAdd returns false for it,
// and a null key throws ArgumentNullException.
using System;
using System.Collections.Concurrent;

namespace Pfz.Collections
{
    public class ThreadSafeDictionary<TKey, TValue>
    {
        private readonly ConcurrentDictionary<TKey, TValue> m_items = new ConcurrentDictionary<TKey, TValue>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public bool ContainsKey(TKey key)
        {
            return m_items.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return m_items.TryGetValue(key, out value);
        }

        public bool TryAdd(TKey key, TValue value)
        {
            return m_items.TryAdd(key, value);
        }

        public void Add(TKey key, TValue value)
        {
            if (!m_items.TryAdd(key, value))
            {
                throw new ArgumentException("An item with the same key has already been added.", "key");
            }
        }

        public bool Remove(TKey key)
        {
            TValue removed;
            return m_items.TryRemove(key, out removed);
        }

        public void Clear()
        {
            m_items.Clear();
        }
    }
}
