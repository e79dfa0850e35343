/*
 * Permissive business logic with no rules: it allows nearly every task edit, and its change hooks
 * do nothing. CanSplitTask and ShouldAddProjectStartBaseline are the only members here that answer
 * false. Every member is virtual, so a subclass can override just the rules it needs, as the
 * default logic does.
 */
namespace IS.Gantt {
    public class GanttModelNilBusinessLogic : IGanttModelBusinessLogic {
        #region Ctor
        /// <summary>
        /// Set from outside; this class only stores the context and never reads it.
        /// </summary>
        public IGanttModelContext ModelContext { get; set; }
        #endregion


        #region Handling di TaskItem.DeleteAction
        public virtual bool CanDeleteTask(TaskItem task) {
            return true;
        }

        public virtual void AlternateDeleteActionForTask(TaskItem task) { }
        #endregion


        #region Handling di TaskItem
        /// <summary>
        /// Without rules, splitting is refused rather than allowed.
        /// </summary>
        public virtual bool CanSplitTask(TaskItem task) {
            return false;
        }
        #endregion


        #region Handling di TaskItem.BreakdownTaskAction
        public virtual bool CanBreakDownTask(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di TaskItem.PushAction
        public virtual bool CanBePushed(TaskItem task) {
            return true;
        }

        public virtual bool CanPushOther(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di TaskItem.SetAsGroupAction
        public virtual bool CanSetGroup(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di TaskItem.AddParentAction e TaskItem.AddDependencyAction 
        public virtual bool CanSetDependency(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di IProjectItem.CalculateProjectSchedulingAction
        public virtual bool CanComputeTaskState(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di TaskItem.PercentDone
        public virtual bool CanSetPercentDone(TaskItem task, double newValue) {
            return true;
        }

        /// <summary>
        /// The hooks are empty, so changes to PercentDone and Status trigger no follow-up updates
        /// here.
        /// </summary>
        public virtual void OnSetPercentDone(TaskItem task, double oldValue, double newValue) { }
        #endregion


        #region Handling di TaskItem.Status
        public virtual bool CanSetStatus(TaskItem task, TaskItem.TaskStates newValue) {
            return true;
        }

        public virtual void OnSetStatus(TaskItem task, TaskItem.TaskStates oldValue, TaskItem.TaskStates newValue) { }
        #endregion


        #region Handling di TaskItem.Duration
        public virtual bool CanSetDuration(TaskItem task) {
            return true;
        }
        #endregion


        #region Baselines
        /// <summary>
        /// No baseline is ever requested.
        /// </summary>
        public virtual bool ShouldAddProjectStartBaseline() {
            return false;
        }
        #endregion

        /// <summary>
        /// Returns a new instance without the current ModelContext.
        /// </summary>
        public virtual IGanttModelBusinessLogic Clone() {
            return new GanttModelNilBusinessLogic();
        }
    }
}
