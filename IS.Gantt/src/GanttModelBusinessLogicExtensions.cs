/*
 * Status checks on tasks used by the business logic classes. Each returns false for a null task,
 * so callers that negate a check treat null as allowed.
 */
namespace IS.Gantt {
    public static class GanttModelBusinessLogicExtensions {
        public static bool IsRunning(this TaskItem task) {
            if (task != null) {
                // Running means partly done: PercentDone is strictly between 0 and 1, so 0 and 1
                // both give false whatever the Status.
                if (task.PercentDone > 0d && task.PercentDone < 1d)
                    return true;
            }
            return false;
        }

        public static bool IsCanceled(this TaskItem task) {
            if (task != null) {
                if (task.Status == TaskItem.TaskStates.Cancelled)
                    return true;
            }
            return false;
        }

        public static bool IsDone(this TaskItem task) {
            if (task != null) {
                // A task is done either by Status or by reaching 100 percent, so a task at
                // PercentDone 1 with Status Running still counts as done.
                if (task.Status == TaskItem.TaskStates.Done || task.PercentDone >= 1d)
                    return true;
            }
            return false;
        }

        public static bool IsCanceledOrDone(this TaskItem task) {
            return IsCanceled(task) || IsDone(task);
        }

        public static bool IsRunningOrCancelledOrDone(this TaskItem task) {
            return IsRunning(task) || IsCanceledOrDone(task);
        }

        public static bool IsSplitGroupTask(this TaskItem task) {
            if (task != null) {
                if (task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem) || task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent))
                    return true;
            }
            return false;
        }
    }
}
