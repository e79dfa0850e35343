/*
 * Declares a model's rule set: yes/no checks for task edits, hooks that receive old and new
 * values, and a settable model context.
 */
namespace IS.Gantt
{
    /// <summary>
    /// The rules of a model that decide which edits of tasks are allowed and what follows from
    /// them.
    /// </summary>
    public interface IGanttModelBusinessLogic
    {
        IGanttModelContext ModelContext { get; set; }

        bool CanDeleteTask(TaskItem task);
        void AlternateDeleteActionForTask(TaskItem task);
        bool CanSplitTask(TaskItem task);
        bool CanBreakDownTask(TaskItem task);
        bool CanBePushed(TaskItem task);
        bool CanPushOther(TaskItem task);
        bool CanSetGroup(TaskItem task);
        bool CanSetDependency(TaskItem task);
        bool CanComputeTaskState(TaskItem task);
        /// <summary>
        /// Percent done and status each have a check given the proposed value and a hook given both
        /// the old and the new value.
        /// </summary>
        bool CanSetPercentDone(TaskItem task, double newValue);
        void OnSetPercentDone(TaskItem task, double oldValue, double newValue);
        bool CanSetStatus(TaskItem task, TaskItem.TaskStates newValue);
        void OnSetStatus(TaskItem task, TaskItem.TaskStates oldValue, TaskItem.TaskStates newValue);
        bool CanSetDuration(TaskItem task);
        bool ShouldAddProjectStartBaseline();
        /// <summary>
        /// Returns another rule set; since ModelContext is settable, a copy can be pointed at a
        /// different model.
        /// </summary>
        IGanttModelBusinessLogic Clone();
    }
}
