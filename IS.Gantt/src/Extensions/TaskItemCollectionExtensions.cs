/*
 * Runs a connected-components search and a topological sort over a set of tasks, and supplies a
 * comparer that orders tasks by TopoIndex.
 */
using System;
using System.Collections.Generic;
using IS.Foundation;
using IS.Gantt;

namespace IS.Gantt.Extensions
{
    public static class TaskItemCollectionExtensions
    {
        public static void CalcConnectedComponents(this IEnumerable<TaskItem> Tasks)
        {
            ConnectedComponentsIndexer indexer = new ConnectedComponentsIndexer();
            indexer.Search(Tasks);
        }

        public static bool TopoSort(this IEnumerable<TaskItem> Tasks)
        {
            TopoSort sorter = new TopoSort();
            // Reports the inverse of what TopoSort.Sort returns.
            return sorter.Sort(Tasks) == false;
        }
    }

    public class TaskItemComparerByTopoIndex : IComparer<TaskItem>
    {
        public int Compare(TaskItem item1, TaskItem item2)
        {
            // Equal topo indexes fall back to TaskItem's own comparison, so ties still get an
            // order.
            if (item1.TopoIndex == item2.TopoIndex)
            {
                return item1.CompareTo(item2);
            }

            return item1.TopoIndex.CompareTo(item2.TopoIndex);
        }
    }
}
