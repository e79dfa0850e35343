/*
 * Indexes gantt items in two ways: a dictionary of active links by item key that holds every added
 * item, and a date-range tree that holds only the visible links of the current model context, for
 * sorted and overlap queries. Add, Remove and UpdateItem change the dictionary under SyncObject,
 * then either edit the tree in place or rebuild it from the dictionary through Update. While hot
 * swap is on, the tree is never edited in place; each change builds a whole new tree, which
 * lock-free readers such as ItemsTree and OverlappingItems then query. m_InSync records whether
 * the tree matches the dictionary.
 */
namespace IS.Gantt
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;

    using IS.Foundation;
    using IS.Gantt.Trees;

    /// <summary>
    /// The active link range tree.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ActiveLinkRangeTree<T> : DisposableObject where T : GanttItem, IDateRangeKey, IComparable<IDateRange>
    {
        #region Variables

        /// <summary>
        /// Holds one link per item key, hidden items included; every rebuild reads from it.
        /// </summary>
        protected Dictionary<string, ActiveGanttLink<T>> m_Dict;
        protected DateRangeKeyTree<ActiveGanttLink<T>> m_Tree;

        protected IGanttModelContext m_ModelContext;
        /// <summary>
        /// False when the dictionary holds links the tree lacks; in-place deletes are tried only
        /// while this is true.
        /// </summary>
        private bool m_InSync = true;
        private bool m_UseHotSwap = true;

        #endregion

        #region Properties
        public IGanttModelContext ModelContext
        {
            get => m_ModelContext;
            set
            {
                // Changing the context drops and disposes every link, since the tree only keeps
                // links from the current context.
                if (value != m_ModelContext)
                {
                    m_ModelContext = value;
                    Clear();
                }
            }
        }

        /// <summary>
        /// Wrapper to get at the internal dictionary items... sorting is not guaranteed.
        /// </summary>
        public IEnumerable<T> Items
        {
            get
            {
                lock (SyncObject)
                {
                    // The result is copied inside the lock, so enumeration does not touch the dictionary.
                    return m_Dict.Values.Where(v => v != null && v.Item != null).Select(v => v.Item).Cast<T>().ToList();
                }
            }
        }

        /// <summary>
        /// Wrapper to get at the internal tree items... sorting is guaranteed.
        /// </summary>
        public IEnumerable<T> ItemsTree
        {
            get
            {
                IEnumerable<T> retVal;
                // With hot swap the tree reference is read without the lock after a memory
                // barrier; the query is built on the tree instance read here and is enumerated
                // lazily by the caller, unlike Items, which copies its result.
                if (m_UseHotSwap)
                {
                    System.Threading.Thread.MemoryBarrier();

                    retVal = m_Tree.Values.Where(v => v != null && v.Item != null).Select(v => v.Item).Cast<T>();
                }
                else
                {
                    lock (SyncObject)
                    {
                        retVal = m_Tree.Values.Where(v => v != null && v.Item != null).Select(v => v.Item).Cast<T>();
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// min date
        /// </summary>
        public DateTime MinDate => m_Tree.MinValue;

        /// <summary>
        /// max date
        /// </summary>
        public DateTime MaxDate => m_Tree.MaxValue;

        /// <summary>
        /// Count
        /// </summary>
        public int Count => m_Dict.Count;

        #endregion

        #region Constructors

        public ActiveLinkRangeTree()
        {
        }

        public ActiveLinkRangeTree(IGanttModelContext context)
        {
            m_ModelContext = context;

            m_Dict = new Dictionary<string, ActiveGanttLink<T>>(StringComparer.Ordinal);
            m_Tree = new DateRangeKeyTree<ActiveGanttLink<T>>();
        }

        #endregion

        #region Methods

        #region ItemsSorted

        public IEnumerable<T> ItemsSorted(IComparer<T> comparer)
        {
            lock (SyncObject)
            {
                return m_Dict.Values.Where(v => v != null && v.Item != null).Select(v => v.Item).Cast<T>().OrderBy(s => s, comparer).ToList();
            }
        }
        #endregion

        #region OverlappingItems

        public IEnumerable<T> OverlappingItems(DateTime StartDate, DateTime EndDate)
        {
            if (StartDate > EndDate) return Enumerable.Empty<T>();

            System.Threading.Thread.MemoryBarrier();
            // DefaultIfEmpty means a window with no overlaps yields one null element rather than
            // an empty sequence, so callers must skip nulls; a reversed window yields no elements
            // at all.
            return m_Tree.GetIntervalsOverlappingWith(StartDate, EndDate).Where(p => p != null && p.Item != null).Select(p => p.Item).Cast<T>().DefaultIfEmpty();
        }
        #endregion

        #region Add
        public void Add(T item)
        {
            lock (SyncObject)
            {
                // Null items and duplicate keys are ignored silently; the first link added for a
                // key stays until it is removed.
                if (item == null || ContainsKey(item.Key)) return;

                // The item is moved into this tree's context, matching the context its new link is
                // created with.
                if (item.ModelContext != m_ModelContext)
                {
                    item.ModelContext = ModelContext;
                }

                // add activelink to the dictionary
                var newAl = new ActiveGanttLink<T>(ModelContext, item);
                m_Dict.Add(item.Key, newAl);

                // add the active link ref to the tree
                if (newAl.Item != null && newAl.EndDate >= newAl.StartDate && item.Visible)
                {
                    // Only a visible item whose end date is not before its start date goes into
                    // the tree. While hot swap is on, the && short-circuits to false, so the link
                    // is never added in place and Update rebuilds the tree instead.
                    var success = !m_UseHotSwap && m_Tree.Add(newAl);
                    if (!success)
                    {
                        // If the tree is hot-swapped or rejects the link, the tree is rebuilt
                        // from the whole dictionary.
                        Update();
                    }
                    else
                    {
                        m_InSync = true;
                    }
                }
                else
                {
                    // do not add to the tree, and mark it out of sync!
                    m_InSync = false;
                }
            }
        }
        #endregion

        #region Remove
        public bool Remove(T item)
        {
            lock (SyncObject)
            {
                if (item != null && m_Dict.ContainsKey(item.Key))
                {
                    // remove from the tree
                    if (!m_UseHotSwap && m_InSync && m_Tree.Delete(m_Dict[item.Key]))
                    {
                        m_Dict[item.Key].Dispose();
                        m_Dict.Remove(item.Key);
                        m_InSync = true;
                    }
                    else
                    {
                        // hot-swapped or not in the tree: remove from the dict
                        m_Dict[item.Key].Dispose();
                        m_Dict.Remove(item.Key);
                        // The link is disposed before it is removed, so it must not be used after
                        // Remove; the tree is then rebuilt from the remaining links.
                        Update();
                    }

                    return true;
                }

                // A null or unknown item changes nothing but marks the tree out of sync and
                // returns false.
                m_InSync = false;
                return false;
            }
        }

        #endregion

        #region Update

        public void Update()
        {
            lock (SyncObject)
            {
                // Both branches rebuild with the same filter: links in the current context whose
                // item is non-null and visible. With hot swap, the new tree is built completely
                // before it is passed to LockFreeUpdate with the m_Tree reference.
                if (m_UseHotSwap)
                {
                    Foundation.Concurrency.LockFreeUpdate(ref m_Tree, new DateRangeKeyTree<ActiveGanttLink<T>>(m_Dict.Values.Where(t => t.ModelContext == m_ModelContext && t.Item != null && (t.Item as IActiveGanttLinkTarget).Visible), summarizeDurationDays: false));
                    m_InSync = true;
                }
                else
                {
                    // rebuild the tree using the visibility criteria from before
                    m_Tree = new DateRangeKeyTree<ActiveGanttLink<T>>(m_Dict.Values.Where(t => t.ModelContext == m_ModelContext && t.Item != null && (t.Item as IActiveGanttLinkTarget).Visible), summarizeDurationDays: false);
                    m_InSync = true;
                }
            }
        }
        #endregion

        #region UpdateItem

        /// <summary>
        /// Call after an item's dates or visibility change: its link is replaced by a new one bound
        /// to this tree's context, and the tree is refreshed. The item must not be null, because
        /// its Key is read first.
        /// </summary>
        public void UpdateItem(T item)
        {
            lock (SyncObject)
            {
                // remove old, insert new node
                if (ContainsKey(item.Key))
                {
                    // remove from the tree
                    if (!m_UseHotSwap && m_InSync && m_Tree.Delete(m_Dict[item.Key]))
                    {
                        m_Dict[item.Key].Dispose();
                        m_Dict.Remove(item.Key);

                        // insert the new item, it will only add if necessary
                        Add(item);
                    }
                    else
                    {
                        m_Dict[item.Key].Dispose();
                        m_Dict.Remove(item.Key);

                        // The new link is bound to m_ModelContext so that the context filter in
                        // Update keeps it.
                        m_Dict.Add(item.Key, new ActiveGanttLink<T>(m_ModelContext, item));
                        Update();
                    }
                }
                else
                {
                    // An item whose key is not present is not added here; only the existing links
                    // are rebuilt.
                    Update();
                }
            }
        }
        #endregion

        #region Clear

        public void Clear()
        {
            lock (SyncObject)
            {
                // A hot-swapped tree is replaced by an empty one, as lock-free readers may still
                // enumerate it.
                if (m_UseHotSwap)
                    Foundation.Concurrency.LockFreeUpdate(ref m_Tree, new DateRangeKeyTree<ActiveGanttLink<T>>());
                else
                    m_Tree.Clear();
                m_Dict.Values.DisposeListObjects();
                m_Dict.Clear();
                // An empty dictionary and an empty tree match, so the tree is marked in sync.
                m_InSync = true;
            }
        }
        #endregion

        #region Contains

        public bool Contains(T item)
        {
            if (item == null) return false;
            return m_Dict.ContainsKey(item.Key);
        }

        #endregion

        #region ContainsKey

        /// <summary>
        /// A null Key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public bool ContainsKey(string Key)
        {
            return m_Dict.ContainsKey(Key);
        }
        #endregion

        #region FindItemByKey

        /// <summary>
        /// Returns null for an unknown key, so callers can test the result instead of calling
        /// ContainsKey first.
        /// </summary>
        public T FindItemByKey(string Key)
        {
            if (ContainsKey(Key))
            {
                return m_Dict[Key].Item as T;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Disposing the tree clears it, which also disposes every link it still holds.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            Clear();
            base.CleanupManagedResources();
        }

        #endregion
    }
}
