/*
 * Keeps a set of resource allocations keyed by task key, together with a date-range tree over them
 * that answers overlap queries and can sum duration days. The dictionary records membership, and
 * the tree is derived from it. In hot-swap mode each change rebuilds a fresh tree from the
 * dictionary and publishes it with Concurrency.LockFreeUpdate, so tree readers can skip the lock
 * behind a memory barrier. Otherwise items are added to and deleted from the tree in place, and
 * m_InSync tracks whether that is still possible, falling back to a full rebuild via Update.
 * Writers take SyncObject, and nested calls such as Add calling ContainsKey re-enter the same
 * monitor on one thread.
 */
using IS.Gantt.Solver;
using IS.Gantt.Trees;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using System.Threading;
using System.Data;
using System.Collections;

namespace IS.Gantt
{
    public class ResourceAllocationTree : DisposableObject
    {
        /// <summary>
        /// Holds one allocation per task key, compared ordinally; Add rejects a second allocation
        /// with a key already present.
        /// </summary>
        readonly Dictionary<string, IResourceAllocation> m_Dict;
        /// <summary>
        /// Not readonly because Update and Clear can replace the whole tree; in hot-swap mode a
        /// reader may still hold the previous instance while a new one is published.
        /// </summary>
        DateRangeKeyTree<IResourceAllocation> m_Tree;
        protected IGanttModelContext m_ModelContext;
        public IGanttModelContext ModelContext
        {
            get
            {
                return m_ModelContext;
            }
            set
            {
                if (value == m_ModelContext)
                    return;
                m_ModelContext = value;
                // Pushes the new context into each external allocation so those keep passing Add's
                // context check; other allocations keep the context they were created with.
                // Duration summing is switched on only for a SolverModelContext.
                if(!m_Dict.IsNullOrEmpty())
                    m_Dict.Values.OfType<ResourceAllocationExternal>().ToList().ForEach(ra => ra.ModelContext = m_ModelContext);
                m_Tree.SummarizeDurationDays = m_ModelContext is SolverModelContext;
            }
        }
        /// <summary>
        /// Returns the dictionary's live value collection, which also includes allocations that
        /// were kept out of the tree.
        /// </summary>
        public IEnumerable<IResourceAllocation> Items
        {
            get
            {
                lock (SyncObject)
                    return m_Dict.Values;
            }
        }

        /// <summary>
        /// Yields only allocations that made it into the tree; with hot swap the barrier lets the
        /// current tree be read without taking the lock.
        /// </summary>
        public IEnumerable<IResourceAllocation> ItemsTree
        {
            get
            {
                if(m_UseHotSwap)
                {
                    Thread.MemoryBarrier();
                    return m_Tree.Values;
                }

                lock (SyncObject)
                    return m_Tree.Values;
            }
        }

        /// <summary>
        /// Carries a sum only when the tree was built with duration summing, which the constructor,
        /// ModelContext and Update enable just for a SolverModelContext.
        /// </summary>
        public double SummarizedDurationDays
        {
            get
            {
                if (m_UseHotSwap)
                {
                    Thread.MemoryBarrier();
                    return m_Tree.SummarizedDurationDays;
                }

                lock (SyncObject)
                    return m_Tree.SummarizedDurationDays;
            }
        }

        public DateTime MinDate
        {
            get => m_Tree.MinValue;
        }

        public DateTime MaxDate
        {
            get => m_Tree.MaxValue;
        }

        public int Count
        {
            get
            {
                lock (SyncObject)
                    return m_Dict.Count;
            }
        }

        public ResourceAllocationTree(IGanttModelContext context)
        {
            m_ModelContext = context;
            m_Dict = new Dictionary<string, IResourceAllocation>(StringComparer.Ordinal);
            m_Tree = new DateRangeKeyTree<IResourceAllocation>();
            m_Tree.SummarizeDurationDays = context is SolverModelContext;
        }

        /// <summary>
        /// Skips null entries and entries without a task key before ordering with the given
        /// comparer; the query is deferred, so filtering and sorting run when the caller
        /// enumerates.
        /// </summary>
        public IEnumerable<IResourceAllocation> ItemsSorted(IComparer<IResourceAllocation> comparer)
        {
            lock (SyncObject)
                return m_Dict.Values.Where(v => v != null && v.TaskKey != null).OrderBy(s => s, comparer);
        }

        public IEnumerable<IResourceAllocation> OverlappingItems(DateTime StartDate, DateTime EndDate)
        {
            if(m_UseHotSwap)
            {
                Thread.MemoryBarrier();
                // A reversed range yields nothing, while equal start and end dates still query the
                // tree, for example a single instant.
                if (StartDate > EndDate)
                    return Enumerable.Empty<IResourceAllocation>();

                return m_Tree.GetIntervalsOverlappingWith(StartDate, EndDate);
            }

            lock (SyncObject)
            {
                if (StartDate > EndDate)
                    return Enumerable.Empty<IResourceAllocation>();

                return m_Tree.GetIntervalsOverlappingWith(StartDate, EndDate);
            }
        }

        public void AddAllocation(TaskItem Task, double Unit)
        {
            lock (SyncObject)
            {
                if (Task == null)
                    throw new ArgumentNullException("Task must not be null in AddAllocation");

                // The allocation is built with this tree's context so that Add's context check
                // passes; its key and dates are copied from the task.
                ResourceAllocation r = new ResourceAllocation(m_ModelContext);

                r.TaskKey = Task.Key;
                r.Unit = Unit;
                r.StartDate = Task.StartDate;
                r.EndDate = Task.EndDate;

                this.Add(r);
            }
        }

        public void AddAllocationExternal(ResourceAllocationExternal rae)
        {
            lock (SyncObject)
            {
                if (rae == null)
                    return;

                // The clone is made for this tree's context; a null rae is ignored, and if the
                // clone is not a ResourceAllocationExternal the cast gives null, which Add
                // rejects.
                Add(rae.Clone(m_ModelContext) as ResourceAllocationExternal);
            }
        }

        public void AddAllocationExternal(TaskItem Task, double Unit, string ProjectKey, string ProjectText)
        {
            lock (SyncObject)
            {
                ResourceAllocationExternal r = new ResourceAllocationExternal(m_ModelContext);

                r.ProjectKey = ProjectKey;
                r.TaskKey = Task.Key;
                r.TaskCalendarKey = Task.CalendarKey;
                r.TaskCalendarCombinationMode = Task.ProjectCalendarCombinationMode;
                r.StartDate = Task.StartDate;
                r.EndDate = Task.EndDate;
                r.Unit = Unit;
                r.TaskText = Task.Text;
                r.ProjectText = ProjectText;

                // Add refuses a duplicate task key or a context mismatch, and the unused
                // allocation is then disposed here.
                if (!Add(r))
                    r.Dispose();
            }
        }

        public bool Add(IResourceAllocation item)
        {
            lock (SyncObject)
            {
                // Items built for a different context are refused, as is a null item.
                if (item == null || item.ModelContext != m_ModelContext)
                    return false;

                if (!ContainsKey(item.TaskKey))
                {
                    m_Dict.Add(item.TaskKey, item);

                    // Entries enter the tree only when the end is on or after the start and the
                    // task is visible or the item is external; other entries live in the
                    // dictionary alone. Example: in hot-swap mode adding a fourth valid item
                    // rebuilds the tree from all four; otherwise it is inserted in place, and a
                    // failed tree insert forces a rebuild.
                    if (item.EndDate >= item.StartDate && (item.Task is { Visible: true } || item is ResourceAllocationExternal))
                    {
                        if (m_UseHotSwap || !m_Tree.Add(item))
                            Update();
                        else
                            m_InSync = true;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// False means the tree may no longer mirror the dictionary, so the next removal rebuilds
        /// instead of deleting in place.
        /// </summary>
        bool m_InSync = true;
        /// <summary>
        /// With hot swap, Add, Remove and Clear do not edit the tree in place; each change builds a
        /// new tree and swaps it in.
        /// </summary>
        bool m_UseHotSwap = true;

        public bool Remove(IResourceAllocation item)
        {
            lock (SyncObject)
            {
                if (item == null)
                    return false;

                return Remove(item.TaskKey);
            }
        }

        public bool Remove(string taskkey)
        {
            lock (SyncObject)
            {
                if (ContainsKey(taskkey))
                {
                    var count = m_Tree.Count;
                    // In-place deletion is tried only outside hot-swap mode and while in sync;
                    // when it is skipped or fails, the entry is still removed from the dictionary
                    // and the tree is rebuilt, so the key is gone either way.
                    if (!m_UseHotSwap && m_InSync && m_Tree.Delete(m_Dict[taskkey]))
                    {
                        m_Dict.Remove(taskkey);
                        m_InSync = true;
                    }
                    else
                    {
                        m_Dict.Remove(taskkey);
                        Update();
                    }

                    return true;
                }

                // A miss marks the tree out of sync, so the next successful removal takes the
                // rebuild path.
                m_InSync = false;
                return false;
            }
        }

        public void Update()
        {
            lock (SyncObject)
            {
                if (m_UseHotSwap)
                {
                    Thread.MemoryBarrier();
                    // The rebuild filters the dictionary with IsValidModelItem against the current
                    // context, reapplies the summing rule and then publishes the new tree.
                    Concurrency.LockFreeUpdate(ref m_Tree, new DateRangeKeyTree<IResourceAllocation>(m_Dict.Values.Where(t => t.IsValidModelItem(m_ModelContext)), m_ModelContext is SolverModelContext));
                    m_InSync = true;
                }
                else
                {
                    m_Tree = new DateRangeKeyTree<IResourceAllocation>(m_Dict.Values.Where(t => t.IsValidModelItem(m_ModelContext)), m_ModelContext is SolverModelContext);
                    m_InSync = true;
                }
            }
        }

        public void Clear()
        {
            lock (SyncObject)
            {
                // A hot-swapped tree is replaced by an empty one, as lock-free readers may still
                // enumerate it.
                if (m_UseHotSwap)
                    Concurrency.LockFreeUpdate(ref m_Tree, new DateRangeKeyTree<IResourceAllocation>(null, m_ModelContext is SolverModelContext));
                else
                    m_Tree.Clear();
                // Each allocation is disposed, so items handed in through Add or AddRange end
                // their life here.
                m_Dict.Values.ForEach(a => a.Dispose());
                m_Dict.Clear();
                m_InSync = true;
            }
        }

        public bool Contains(ResourceAllocation item)
        {
            lock (SyncObject)
            {
                if (item == null)
                    return false;

                return m_Dict.ContainsKey(item.TaskKey);
            }
        }

        public bool ContainsKey(string taskKey)
        {
            lock (SyncObject)
            {
                return m_Dict.ContainsKey(taskKey);
            }
        }

        public IResourceAllocation FindItemByKey(string taskKey)
        {
            lock (SyncObject)
            {
                if (m_Dict.ContainsKey(taskKey))
                    return m_Dict[taskKey];

                return null;
            }
        }

        public void ClearAllocations()
        {
            lock (SyncObject)
            {
                // Iterates a snapshot, because removing from the dictionary while enumerating its
                // values would throw; a single rebuild follows all the removals.
                m_Dict.Values.ToList().ForEach(ra => { m_Dict.Remove(ra.TaskKey); ra.Dispose(); });

                Update();
            }
        }

        public void ClearForeignAllocations()
        {
            lock (SyncObject)
            {
                // Removes and disposes only external allocations; the rest stay, and the tree is
                // rebuilt from them.
                m_Dict.Values.OfType<ResourceAllocationExternal>().ToList().ForEach(ra => { m_Dict.Remove(ra.TaskKey); ra.Dispose(); });
                Update();
            }
        }

        public virtual void AddRange(IEnumerable<IResourceAllocation> list)
        {
            lock (SyncObject)
            {
                if (list == null)
                    return;

                // Items that Add refuses, such as duplicates or items from another context, are
                // skipped without notice.
                list.ForEach(item => { this.Add(item); });
            }
        }

        public virtual void AddRangeCloned(IEnumerable<IResourceAllocation> list, IModelContext context)
        {
            lock (SyncObject)
            {
                if (list == null)
                    return;

                // Each item is cloned for the given context, and Add refuses the clone unless that
                // context is this tree's current one.
                list.ForEach(item => { this.Add((IResourceAllocation)(item as FoundationItem).Clone(context)); });
            }
        }

        protected override void CleanupManagedResources()
        {
            // Disposes all owned allocations before the base cleanup runs.
            Clear();
            base.CleanupManagedResources();
        }
    }
}
