/*
 * Enumerates split tasks: either a task together with its split children, or all the split
 * children of the root that a task belongs to. A null task, or a null children collection, gives
 * an empty or shorter sequence instead of an error.
 */
using System.Collections.Generic;
using IS.Foundation;

namespace IS.Gantt.Extensions
{
    public static class TaskSplittingExtensions
    {
        /// <summary>
        /// The task itself comes first, followed by its split children in collection order.
        /// </summary>
        public static IEnumerable<TaskItem> WithSplitChildren(this TaskItem task)
        {
            if (task == null)
                yield break;

            yield return task;

            if (task.SplitChildren == null)
                yield break;

            foreach (TaskItem splitChild in task.SplitChildren)
              yield return splitChild;
        }

        /// <summary>
        /// Yields only the root's split children, not the root itself. If the split root cannot be
        /// resolved, nothing is yielded.
        /// </summary>
        public static IEnumerable<TaskItem> SplitGroup(this TaskItem task)
        {
            if (task == null)
                yield break;

            if (!task.SplitRootItemKey.IsNullOrEmpty())
                task = task.SplitRootItem;

            if (task == null || task.SplitChildren == null)
                yield break;
            
            foreach (TaskItem splitChild in task.SplitChildren)
                yield return splitChild;
        }

    }
}
