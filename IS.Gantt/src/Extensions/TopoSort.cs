/*
 * Assigns each task a TopoIndex starting at 1, so that every task comes after all predecessors of
 * its live dependencies. It does this by repeatedly removing the tasks whose predecessors have all
 * been placed already. A pass that places nothing means the remaining tasks form a cycle; they get
 * TopoIndex -1 and Sort returns false.
 */
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;


namespace IS.Gantt.Extensions
{
    public class TopoSort
    {
        private List<TaskItem> U;
        private int index;
        private HashSet<string> hashRemoved;
        private bool cycle;

        /// <summary>
        /// Reports whether the last Sort call stopped on a pass that placed no task.
        /// </summary>
        public bool IsCyclic { get { return cycle; } }

        public bool Sort(IEnumerable<TaskItem> tasks)
        {
            U = new List<TaskItem>(tasks);
            index = 0;
            hashRemoved = new HashSet<string>(System.StringComparer.Ordinal); 

            while (U.Count > 0)
            {
                cycle = true;
                // The list is scanned backwards so that RemoveAt in topo does not shift tasks that
                // are still to be visited. With [A, B], where B depends on A, the first pass skips
                // B and gives A index 1; the second pass gives B index 2.
                for (int i = U.Count - 1; i >= 0; i--)
                    topo(i);
                if (!cycle)
                    continue;

                foreach (TaskItem t in U)
                    t.TopoIndex = -1;
                return false;
            }

            U.Clear();
            hashRemoved.Clear();
            return true;
        }

        private void topo(int idx)
        {
            TaskItem T = U[idx];
            // Null or disposed tasks are dropped without an index and still count as progress for
            // this pass.
            if (T == null || T.IsDisposed)
            {
                U.RemoveAt(idx);
                cycle = false;
                return;
            }

            // Null or disposed dependencies, and dependencies without a predecessor, are ignored;
            // a task with no remaining dependencies is placed at once.
            bool isOk = T.Dependencies.Where(tr => tr != null && !tr.IsDisposed && tr.Predecessor != null).All(tr => hashRemoved.Contains(tr.Predecessor.Key));
            if (!isOk)
                return;

            index++;
            T.TopoIndex = index;
            hashRemoved.Add(T.Key);
            U.RemoveAt(idx);

            cycle = false;
        }
    }
}
