using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// List kept in the order of the comparer it is given (the default comparer of T without one):
    /// Add finds the place by binary search. AddLast and Insert place an item where the caller says,
    /// for callers that already add in order. Reads take a read lock and changes a write lock;
    /// derived classes that hold RWLock themselves read through UnlockedItemByIndex. Enumeration
    /// runs over a snapshot, so the list may be changed inside a foreach.
    /// </summary>
    public class BinarySortedList<T> : IEnumerable<T>
    {
        #region Fields

        private readonly List<T> m_Items;
        private readonly IComparer<T> m_Comparer;
        protected readonly ReaderWriterLockSlim RWLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion

        #region Constructors

        public BinarySortedList()
            : this(null)
        {
        }

        public BinarySortedList(IComparer<T> comparer)
        {
            m_Items = new List<T>();
            m_Comparer = comparer ?? Comparer<T>.Default;
        }

        public BinarySortedList(int capacity)
        {
            m_Items = new List<T>(capacity);
            m_Comparer = Comparer<T>.Default;
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return m_Items.Count; }
        }

        public T this[int index]
        {
            get
            {
                RWLock.EnterReadLock();
                try
                {
                    return m_Items[index];
                }
                finally
                {
                    RWLock.ExitReadLock();
                }
            }
        }

        public T Last
        {
            get
            {
                RWLock.EnterReadLock();
                try
                {
                    return m_Items[m_Items.Count - 1];
                }
                finally
                {
                    RWLock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Methods

        protected T UnlockedItemByIndex(int index)
        {
            return m_Items[index];
        }

        /// <summary>
        /// Binary search: index of the first item the comparer puts after <paramref name="item"/>
        /// (or, unless <paramref name="afterEqual"/>, equal to it); Count when there is none.
        /// </summary>
        private int Search(T item, bool afterEqual)
        {
            int lo = 0;
            int hi = m_Items.Count;
            while (lo < hi)
            {
                int mid = lo + ((hi - lo) >> 1);
                int order = m_Comparer.Compare(m_Items[mid], item);
                if (order < 0 || (afterEqual && order == 0))
                {
                    lo = mid + 1;
                }
                else
                {
                    hi = mid;
                }
            }
            return lo;
        }

        /// <summary>
        /// Inserts the item at its sorted place, after the items that compare equal to it.
        /// </summary>
        public void Add(T item)
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.Insert(Search(item, true), item);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds the item, or moves it to its new sorted place when it is already in the list.
        /// </summary>
        public void AddOrUpdate(T item)
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.Remove(item);
                Add(item);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public void AddLast(T item)
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.Add(item);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public void Insert(int index, T item)
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.Insert(index, item);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public bool Remove(T item)
        {
            RWLock.EnterWriteLock();
            try
            {
                return m_Items.Remove(item);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public void RemoveLast()
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.RemoveAt(m_Items.Count - 1);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public void RemoveAll(Predicate<T> match)
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.RemoveAll(match);
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public void Clear()
        {
            RWLock.EnterWriteLock();
            try
            {
                m_Items.Clear();
            }
            finally
            {
                RWLock.ExitWriteLock();
            }
        }

        public int IndexOf(T item)
        {
            RWLock.EnterReadLock();
            try
            {
                return m_Items.IndexOf(item);
            }
            finally
            {
                RWLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Binary search for the first item at or after <paramref name="item"/> in sort order; Count
        /// when every item lies before it. With row bottoms {20, 45, 70}, 30 gives 1 and 45 gives 1.
        /// </summary>
        public int IndexOfElementOrSuccessor(T item)
        {
            RWLock.EnterReadLock();
            try
            {
                return Search(item, false);
            }
            finally
            {
                RWLock.ExitReadLock();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            T[] snapshot;
            RWLock.EnterReadLock();
            try
            {
                snapshot = m_Items.ToArray();
            }
            finally
            {
                RWLock.ExitReadLock();
            }
            return ((IEnumerable<T>)snapshot).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
