/*
 * Splits the model's tasks into partitions that can be laid out separately and joins them back.
 * Deconstruct groups tasks by connected component, gives each large component its own
 * Decomposition and pools the small ones into one last Decomposition; Reconstruct yields every
 * task again in decomposition order.
 */
using IS.Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
namespace IS.Gantt.CompositeLayout
{
    public class Composition : IComposition
    {
        public IGanttModelContext ModelContext { get; private set; }
        private TaskItemCollection Tasks { get { return ModelContext.Tasks; } }
        public bool IsCyclic { get; private set; }
        public List<Decomposition> Decompositions { get; private set; }

        public Composition(IGanttModelContext context)
        {
            ModelContext = context;
            Decompositions = new List<Decomposition>();
        }

        public void Deconstruct()
        {
            Decomposition dec;
            // Component indices and topological order are computed first, since the grouping and
            // sorting below read them.
            CalcConnectedComponents(Tasks);
            this.IsCyclic = TopoSort(Tasks);
            var tsks = new List<TaskItem>();
            var maxRange = 0;
            Tasks.GroupBy(t => t.ConnectedComponentIndex).ForEach(lst =>
            {
                // Components of fewer than five tasks are pooled. Example: components 0, 1, 2 with
                // 3, 7 and 2 tasks give a rank 1 partition of 7 tasks and a pooled rank 3
                // partition of 5 tasks.
                if (lst.Count() < 5) tsks.AddRange(lst);
                else
                {
                    var tasks = new List<TaskItem>(lst);
                    tasks.Sort(new TaskItemComparerByTopoIndex());
                    Extensions.ModelExtensions.CalcCriticalPath(tasks);
                    dec = new Decomposition(this, new GanttPartition(tasks, lst.Key) as IGanttPartition);
                    this.Decompositions.Add(dec);
                }
                if (lst.Key > maxRange) maxRange = lst.Key;
            });
            tsks.Sort(new TaskItemComparerByRowIndex());
            Extensions.ModelExtensions.CalcCriticalPath(tsks);
            // The pooled partition is always added, ranked one above the highest component key,
            // even when empty; Decompositions is appended to and not cleared here.
            dec = new Decomposition(this, new GanttPartition(tsks, maxRange + 1) as IGanttPartition);
            this.Decompositions.Add(dec);
        }
        public IEnumerable<TaskItem> Reconstruct()
        {
            foreach (var d in Decompositions) foreach (var task in d.Partition.Tasks) yield return task;

        }

        #region Helpers
        private void CalcConnectedComponents(IEnumerable<TaskItem> Tasks)
        {
            var components = new Extensions.ConnectedComponentsIndexer();
            components.Search(this.ModelContext.Tasks);
        }


        private bool TopoSort(IEnumerable<TaskItem> Tasks)
        {
            var sorter = new Extensions.TopoSort();
            // IsCyclic is the negation of the sorter's result.
            return !sorter.Sort(Tasks);
        }
        #endregion
    }
}
