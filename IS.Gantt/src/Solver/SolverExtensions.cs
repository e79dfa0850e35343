/*
 * Numbers every task with a consecutive solver rank starting at 1, ordering tasks by topological
 * position inside one connected component and otherwise by their component's longest slacked
 * duration.
 */
using IS.Foundation;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.Gantt.Solver
{
    public class SolverRankComparer : IComparer<TaskItem>
    {
        double[] ranks;
        public SolverRankComparer(IEnumerable<TaskItem> tasks)
        {
            // Holds each component's longest MaxSlackedDurationDays. Compare looks it up by
            // ConnectedComponentIndex - 1, which assumes components are numbered from 1.
            ranks = tasks.GroupBy(t => t.ConnectedComponentIndex).Select(t => t.Max(d => d.MaxSlackedDurationDays())).ToArray();
        }

        public int Compare(TaskItem x, TaskItem y)
        {
            if (x.ConnectedComponentIndex == y.ConnectedComponentIndex && x.TopoIndex>=0 && y.TopoIndex >= 0)
            {
                return x.TopoIndex.CompareTo(y.TopoIndex);
            }
            // Different components or a negative TopoIndex fall back to component rank, so a
            // component whose longest task is 3 days sorts before one of 5 days.
            return ranks[x.ConnectedComponentIndex - 1].CompareTo(ranks[y.ConnectedComponentIndex - 1]);
        }
    }

    public static class TaskItemExtensions
    {
        /// <summary>Tag with solver rank uses topological sorting and rank the tasks in the collection.</summary>
        public static void TagWithSolverRank(this TaskItemCollection coll)
        {
            int rank = 1;
            // Both indexes must exist before the comparer is built, because its constructor reads
            // them.
            coll.TopoSort();
            coll.CalcConnectedComponents();
            coll.OrderBy(t=>t, new SolverRankComparer(coll)).ForEach(task => task.solver_rank = rank++);
        }
    }
}
