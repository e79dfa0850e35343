using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace IS.Foundation
{
    /// <summary>
    /// The keyed collection of model items. Items are found by key through a key cache (one item per
    /// key: an item whose key is already present is not added). Added items are attached to the
    /// collection's model context; removed ones are cleaned up and disposed when
    /// CleanUpAndDisposeItems is set (Clear only disposes them: a whole collection is swapped out on
    /// load, undo and redo, and cleaning up would drop the links of the other collections' items). While TrackChanges is set, the keys of added and removed items
    /// are recorded until ResetModified. CollectionChanged is held back between SuspendEvents and
    /// ResumeEvents, which then reports one Reset. Each change also reports PropertyChanged for
    /// "Count" and "Item[]", on which the bound grids refresh.
    /// </summary>
    [Serializable]
    public abstract class FoundationItemCollection<T> : Collection<T>, IFoundationItemCollection, INotifyCollectionChanged, INotifyPropertyChanged where T : FoundationItem
    {
        #region Fields

        [NonSerialized]
        private object m_SyncObject = new object();
        [NonSerialized]
        private Dictionary<string, T> m_KeyCache;
        [NonSerialized]
        protected internal IModelContext m_ModelContext;
        protected internal bool m_TrackChanges;
        [NonSerialized]
        protected internal Lazy<HashSet<string>> m_ItemKeysAdded = new Lazy<HashSet<string>>();
        [NonSerialized]
        private Lazy<HashSet<string>> m_ItemKeysRemoved = new Lazy<HashSet<string>>();
        private string[] m_SerializedKeysAdded;
        private string[] m_SerializedKeysRemoved;
        private bool m_CleanUpAndDisposeItems;
        private bool m_Modified;
        [NonSerialized]
        private int m_EventsSuspended;
        [NonSerialized]
        private bool m_ChangedWhileSuspended;

        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        protected FoundationItemCollection()
        {
            InitializeCollections();
        }

        protected FoundationItemCollection(IModelContext context, bool disposeItemsOnRemove)
            : this()
        {
            m_ModelContext = context;
            m_CleanUpAndDisposeItems = disposeItemsOnRemove;
        }

        #endregion

        #region Properties

        public object SyncObject
        {
            get { return m_SyncObject; }
        }

        public IModelContext ModelContext
        {
            get { return m_ModelContext; }
            set
            {
                lock (m_SyncObject)
                {
                    m_ModelContext = value;
                    foreach (T item in Items)
                    {
                        if (!ReferenceEquals(item.ModelContext, value))
                        {
                            item.ModelContext = value;
                        }
                    }
                }
            }
        }

        public bool CleanUpAndDisposeItems
        {
            get { return m_CleanUpAndDisposeItems; }
            set { m_CleanUpAndDisposeItems = value; }
        }

        public bool TrackChanges
        {
            get { return m_TrackChanges; }
            set { m_TrackChanges = value; }
        }

        /// <summary>
        /// True after an item was added or removed, or while any item is modified.
        /// </summary>
        public virtual bool Modified
        {
            get
            {
                lock (m_SyncObject)
                {
                    return m_Modified || Items.Any(t => t.Modified);
                }
            }
        }

        public List<string> ItemKeysAdded
        {
            get { lock (m_SyncObject) { return m_ItemKeysAdded.Value.ToList(); } }
        }

        public List<string> ItemKeysRemoved
        {
            get { lock (m_SyncObject) { return m_ItemKeysRemoved.Value.ToList(); } }
        }

        /// <summary>
        /// Keys of modified items; while changes are tracked, items listed as added are left out.
        /// </summary>
        public virtual List<string> ItemKeysUpdated
        {
            get
            {
                lock (m_SyncObject)
                {
                    return Items.Where(t => t.Modified && !(m_TrackChanges && m_ItemKeysAdded.Value.Contains(GetKeyForItem(t))))
                        .Select(GetKeyForItem).ToList();
                }
            }
        }

        public T this[string key]
        {
            get { return FindItemByKey(key); }
        }

        #endregion

        #region Methods

        public T FindItemByKey(string key)
        {
            T item;
            lock (m_SyncObject)
            {
                return key != null && m_KeyCache.TryGetValue(key, out item) ? item : null;
            }
        }

        public bool ContainsKey(string key)
        {
            lock (m_SyncObject)
            {
                return key != null && m_KeyCache.ContainsKey(key);
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            lock (m_SyncObject)
            {
                foreach (T item in items.ToList())
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Adds a clone of every item, made in the given context.
        /// </summary>
        public void AddRangeCloned(IEnumerable<T> items, IModelContext clonedItemsContext)
        {
            if (items == null)
            {
                return;
            }
            lock (m_SyncObject)
            {
                foreach (T item in items.ToList())
                {
                    Add((T)item.Clone(clonedItemsContext));
                }
            }
        }

        /// <summary>
        /// Adds the item unless its key is present; true when it was added.
        /// </summary>
        public bool AddIfNotExist(T item)
        {
            lock (m_SyncObject)
            {
                if (ContainsKey(GetKeyForItem(item)))
                {
                    return false;
                }
                int count = Count;
                Add(item);
                return Count > count;
            }
        }

        /// <summary>
        /// Puts the item in place of the one with the same key, or adds it when there is none.
        /// </summary>
        public void AddOrUpdate(T item)
        {
            lock (m_SyncObject)
            {
                T existing = FindItemByKey(GetKeyForItem(item));
                if (existing == null)
                {
                    Add(item);
                }
                else
                {
                    this[IndexOf(existing)] = item;
                }
            }
        }

        public bool Remove(string key)
        {
            lock (m_SyncObject)
            {
                T item = FindItemByKey(key);
                return item != null && Remove(item);
            }
        }

        /// <summary>
        /// Gives a contained item a new key (the item's own Key too, where that is its collection
        /// key).
        /// </summary>
        public void ChangeItemKey(T item, string newKey)
        {
            lock (m_SyncObject)
            {
                string oldKey = GetKeyForItem(item);
                if (oldKey == newKey)
                {
                    return;
                }
                if (oldKey == null || !m_KeyCache.TryGetValue(oldKey, out T cached) || !ReferenceEquals(cached, item))
                {
                    throw new ArgumentException("The item is not in the collection.", "item");
                }
                if (newKey != null && m_KeyCache.ContainsKey(newKey))
                {
                    throw new ArgumentException("An item with the same key is already in the collection.", "newKey");
                }
                m_KeyCache.Remove(oldKey);
                if (oldKey == item.Key)
                {
                    item.Key = newKey;
                }
                if (newKey != null)
                {
                    m_KeyCache.Add(newKey, item);
                }
                TrackKey(m_ItemKeysRemoved, oldKey);
                TrackKey(m_ItemKeysAdded, newKey);
                m_Modified = true;
            }
        }

        public void Sort(IComparer<T> comparer)
        {
            lock (m_SyncObject)
            {
                SetOrder(Items.OrderBy(t => t, comparer).ToList());
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Sort<TKey>(Func<T, TKey> keySelector, bool descending)
        {
            lock (m_SyncObject)
            {
                SetOrder((descending ? Items.OrderByDescending(keySelector) : Items.OrderBy(keySelector)).ToList());
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void SetOrder(List<T> sorted)
        {
            for (int i = 0; i < sorted.Count; i++)
            {
                Items[i] = sorted[i];
            }
        }

        public void SuspendEvents()
        {
            lock (m_SyncObject)
            {
                m_EventsSuspended++;
            }
        }

        public void ResumeEvents()
        {
            bool raise;
            lock (m_SyncObject)
            {
                if (m_EventsSuspended > 0)
                {
                    m_EventsSuspended--;
                }
                raise = m_EventsSuspended == 0 && m_ChangedWhileSuspended;
                if (raise)
                {
                    m_ChangedWhileSuspended = false;
                }
            }
            if (raise)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            lock (m_SyncObject)
            {
                if (m_EventsSuspended > 0)
                {
                    m_ChangedWhileSuspended = true;
                    return;
                }
            }
            CollectionChanged?.Invoke(this, e);
            if (e.Action != NotifyCollectionChangedAction.Replace && e.Action != NotifyCollectionChangedAction.Move)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        }

        public void SetModified()
        {
            m_Modified = true;
        }

        /// <summary>
        /// Clears the modified state of the collection and its items and forgets the recorded
        /// added and removed keys.
        /// </summary>
        public virtual void ResetModified()
        {
            lock (m_SyncObject)
            {
                m_Modified = false;
                foreach (T item in Items)
                {
                    item.Modified = false;
                }
                m_ItemKeysAdded.Value.Clear();
                m_ItemKeysRemoved.Value.Clear();
            }
        }

        /// <summary>
        /// After loading: every item gets the collection's context, the key cache is rebuilt, then
        /// every item rewires itself.
        /// </summary>
        public virtual void FinalizeDeSerialization()
        {
            lock (m_SyncObject)
            {
                List<T> items = Items.ToList();
                foreach (T item in items)
                {
                    if (m_ModelContext != null && !ReferenceEquals(item.ModelContext, m_ModelContext))
                    {
                        item.ModelContext = m_ModelContext;
                    }
                }
                RebuildKeyCache();
                foreach (T item in items)
                {
                    item.Rewire();
                }
            }
        }

        public void FixConsistency()
        {
            lock (m_SyncObject)
            {
                foreach (T item in Items.ToList())
                {
                    item.FixConsistency();
                }
            }
        }

        protected virtual string GetKeyForItem(T item)
        {
            return item.Key;
        }

        /// <summary>
        /// Called for every item that comes in: attaches it to the collection's context.
        /// </summary>
        protected virtual void SetUpItem(T item)
        {
            if (m_ModelContext != null && !ReferenceEquals(item.ModelContext, m_ModelContext))
            {
                item.ModelContext = m_ModelContext;
            }
        }

        /// <summary>
        /// Called for every item that leaves (after it is out of the list): drops the references
        /// other items hold to it when the collection owns its items.
        /// </summary>
        protected virtual void CleanUpItem(T item)
        {
            if (m_CleanUpAndDisposeItems)
            {
                item.CleanUp();
            }
        }

        /// <summary>
        /// Creates the non-serialized helpers; runs in the constructor and after deserialization.
        /// </summary>
        protected virtual void InitializeCollections()
        {
            if (m_KeyCache == null)
            {
                m_KeyCache = new Dictionary<string, T>(StringComparer.Ordinal);
            }
        }

        /// <summary>
        /// Runs last after binary deserialization.
        /// </summary>
        protected virtual void AfterDeserialized()
        {
        }

        /// <summary>
        /// Enters the item's key in the key cache; false (and the item is not added) when the key is
        /// taken. Items without a key are kept but not cached.
        /// </summary>
        protected virtual bool AddItemToKeyCache(T item)
        {
            string key = GetKeyForItem(item);
            if (key == null)
            {
                return true;
            }
            if (m_KeyCache.ContainsKey(key))
            {
                return false;
            }
            m_KeyCache.Add(key, item);
            return true;
        }

        protected virtual bool RemoveItemFromKeyCache(T item)
        {
            string key = GetKeyForItem(item);
            T cached;
            return key != null && m_KeyCache.TryGetValue(key, out cached) && ReferenceEquals(cached, item) && m_KeyCache.Remove(key);
        }

        /// <summary>
        /// Fills the key cache again from the items (the first item wins a key).
        /// </summary>
        protected virtual void RebuildKeyCache()
        {
            m_KeyCache.Clear();
            foreach (T item in Items)
            {
                string key = GetKeyForItem(item);
                if (key != null && !m_KeyCache.ContainsKey(key))
                {
                    m_KeyCache.Add(key, item);
                }
            }
        }

        private void TrackKey(Lazy<HashSet<string>> keys, string key)
        {
            if (m_TrackChanges && key != null)
            {
                keys.Value.Add(key);
            }
        }

        private void Release(T item)
        {
            if (m_CleanUpAndDisposeItems)
            {
                item.Dispose();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            lock (m_SyncObject)
            {
                if (!AddItemToKeyCache(item))
                {
                    return;
                }
                base.InsertItem(index, item);
                SetUpItem(item);
                m_Modified = true;
                TrackKey(m_ItemKeysAdded, GetKeyForItem(item));
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            T item;
            lock (m_SyncObject)
            {
                item = Items[index];
                RemoveItemFromKeyCache(item);
                base.RemoveItem(index);
                m_Modified = true;
                TrackKey(m_ItemKeysRemoved, GetKeyForItem(item));
                CleanUpItem(item);
                Release(item);
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        /// <summary>
        /// Replaces an item; a replacement under the same key is an update, so the old item is not
        /// cleaned up as a removal (only disposed when the collection owns its items).
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            T old;
            lock (m_SyncObject)
            {
                old = Items[index];
                RemoveItemFromKeyCache(old);
                if (!AddItemToKeyCache(item))
                {
                    AddItemToKeyCache(old);
                    return;
                }
                base.SetItem(index, item);
                SetUpItem(item);
                m_Modified = true;
                string oldKey = GetKeyForItem(old);
                string newKey = GetKeyForItem(item);
                if (oldKey != newKey)
                {
                    TrackKey(m_ItemKeysRemoved, oldKey);
                    TrackKey(m_ItemKeysAdded, newKey);
                    CleanUpItem(old);
                }
                if (!ReferenceEquals(old, item))
                {
                    Release(old);
                }
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, old, index));
        }

        protected override void ClearItems()
        {
            lock (m_SyncObject)
            {
                List<T> items = Items.ToList();
                m_KeyCache.Clear();
                base.ClearItems();
                if (items.Count > 0)
                {
                    m_Modified = true;
                }
                foreach (T item in items)
                {
                    TrackKey(m_ItemKeysRemoved, GetKeyForItem(item));
                    Release(item);
                }
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            m_SerializedKeysAdded = m_ItemKeysAdded.Value.ToArray();
            m_SerializedKeysRemoved = m_ItemKeysRemoved.Value.ToArray();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            m_SyncObject = new object();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (m_ModelContext == null)
            {
                m_ModelContext = context.Context as IModelContext;
            }
            m_ItemKeysAdded = new Lazy<HashSet<string>>(() => new HashSet<string>(m_SerializedKeysAdded ?? new string[0]));
            m_ItemKeysRemoved = new Lazy<HashSet<string>>(() => new HashSet<string>(m_SerializedKeysRemoved ?? new string[0]));
            InitializeCollections();
            RebuildKeyCache();
            AfterDeserialized();
        }

        #endregion
    }
}
