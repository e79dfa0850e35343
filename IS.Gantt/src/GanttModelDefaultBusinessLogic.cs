/*
 * Default business rules for Gantt tasks, layered on the permissive base class. They decide which
 * edits a task allows from its progress and status, and the change hooks keep start and end
 * bounds, ASAP, Estimated, priority and project state consistent when PercentDone or Status
 * changes. PercentDone and Status drive each other, and resuming a paused task either moves it or
 * splits it. The hooks read ModelContext.Project, so ModelContext must be set before they run.
 */
using System;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt {
    public class GanttModelDefaultBusinessLogic : GanttModelNilBusinessLogic, IGanttModelBusinessLogic {
        #region Handling di TaskItem.DeleteAction
        public override bool CanDeleteTask(TaskItem task) {
            if (task != null) {
                // Only a task with no progress at all may be deleted; at 0.01 this returns false.
                if (task.PercentDone == 0d)
                    return true;
                return false;
            }
            return false;
        }

        public override void AlternateDeleteActionForTask(TaskItem task) {
            if (task != null) {
                task.Status = TaskItem.TaskStates.Cancelled;
            }
        }
        #endregion


        #region Handling di TaskItem.BreakDownAction
        public override bool CanBreakDownTask(TaskItem task) {
            // The extensions return false for null, so a null task is allowed here. Any started,
            // cancelled or done task is refused.
            return !task.IsRunningOrCancelledOrDone();
        }
        #endregion


        #region Handling di TaskItem.PushAction
        public override bool CanBePushed(TaskItem task) {
            return !task.IsRunningOrCancelledOrDone();
        }

        public override bool CanPushOther(TaskItem task) {
            // A running or done task may still push others; only a cancelled one may not.
            return !task.IsCanceled();
        }
        #endregion


        #region Handling di TaskItem.SetAsGroupAction
        public override bool CanSetGroup(TaskItem task) {
            return true;
        }
        #endregion


        #region Handling di TaskItem.AddParentAction e TaskItem.AddDependencyAction 
        public override bool CanSetDependency(TaskItem task) {
            // Split tasks and split parents never take dependencies, whatever their status.
            if (task.IsSplitGroupTask())
                return false;
            return !task.IsCanceledOrDone();
        }
        #endregion


        #region Handling di IProjectItem.CalculateProjectSchedulingAction
        public override bool CanComputeTaskState(TaskItem task) {
            return !task.IsCanceledOrDone();
        }
        #endregion


        #region Handling di TaskItem.PercentDone
        public override bool CanSetPercentDone(TaskItem task, double newValue) {
            if (task == null)
                return false;

            // A done task only accepts values that keep it complete: 1 is allowed, 0.5 is refused.
            // Cancelled tasks accept nothing, and any other status accepts every value.
            if (task.Status == TaskItem.TaskStates.Done)
                return newValue >= 1d;

            return task.Status != TaskItem.TaskStates.Cancelled;
        }

        public override void OnSetPercentDone(TaskItem task, double oldValue, double newValue) {
            if (task == null)
                return;

            if (newValue > 0d) {
                // Start bounds are pinned to the actual start when work first begins or completes.
                // A move from 0.4 to 0.6 leaves them as they are.
                if (oldValue == 0d || newValue >= 1d) {
                    task.EarliestStartDate = task.StartDate;
                    task.LatestStartDate = task.StartDate;
                }

                // A completed task's end bounds are pinned to EndDate, except for milestones.
                if (newValue >= 1d && !task.IsMilestone) {
                    task.EarliestEndDate = task.EndDate;
                    task.LatestEndDate = task.EndDate;
                }

                if (task.Status == TaskItem.TaskStates.Steady)
                    task.Status = TaskItem.TaskStates.Running;

                // Any progress moves a project still in Planning into Tracking.
                if (ModelContext.Project != null && ModelContext.Project.ProjectState == ProjectStates.Planning)
                    ModelContext.Project.ProjectState = ProjectStates.Tracking;
            }

            if (newValue > 0d) {
                task.ASAP = false;
            }

            // Split group tasks reach 100 percent without being marked Done here; other tasks
            // become Done and stop being estimates.
            if (newValue >= 1d && !task.IsSplitGroupTask()) {
                task.Status = TaskItem.TaskStates.Done;
                task.Estimated = false;
            }
        }
        #endregion


        #region Handling di TaskItem.Status
        public override bool CanSetStatus(TaskItem task, TaskItem.TaskStates newValue) {
            return true;
        }

        public override void OnSetStatus(TaskItem task, TaskItem.TaskStates oldValue, TaskItem.TaskStates newValue) {
            if (task == null)
                return;

            switch (newValue) {
                case TaskItem.TaskStates.Steady:
                    // Steady is replaced by Running when the task is partly done, so a task at 0.3
                    // ends up Running even if it is set to Steady.
                    if (task.IsRunning())
                        task.Status = TaskItem.TaskStates.Running;
                    break;

                case TaskItem.TaskStates.Done:
                    // Done forces PercentDone to 1 before freezing start and end bounds and
                    // clearing ASAP, Estimated and priority. Cancelled below does the same without
                    // touching progress.
                    if (task.PercentDone < 1d)
                        task.PercentDone = 1d;
                    task.EarliestStartDate = task.StartDate;
                    task.LatestStartDate = task.StartDate;
                    if (!task.IsMilestone) {
                        task.EarliestEndDate = task.EndDate;
                        task.LatestEndDate = task.EndDate;
                    }
                    task.ASAP = false;
                    task.Estimated = false;
                    task.Priority = TaskItem.TaskPriorities.Normal;
                    break;

                case TaskItem.TaskStates.Cancelled:
                    task.EarliestStartDate = task.StartDate;
                    task.LatestStartDate = task.StartDate;
                    if (!task.IsMilestone) {
                        task.EarliestEndDate = task.EndDate;
                        task.LatestEndDate = task.EndDate;
                    }
                    task.ASAP = false;
                    task.Estimated = false;
                    task.Priority = TaskItem.TaskPriorities.Normal;
                    break;

                case TaskItem.TaskStates.Running:
                    task.EarliestStartDate = task.StartDate;
                    task.LatestStartDate = task.StartDate;
                    task.ASAP = false;

                    if (ModelContext.Project != null && ModelContext.Project.ProjectState == ProjectStates.Planning)
                        ModelContext.Project.ProjectState = ProjectStates.Tracking;

                    // Switching to Running also ends any recorded pause through ResumePause.
                    if (task.PausedDate.IsDefined()) {
                        ResumePause(task);
                    }
                    break;

                case TaskItem.TaskStates.Waiting:
                case TaskItem.TaskStates.Paused:
                    // Only the first pause time is kept, so moving from Paused to Waiting keeps
                    // the earlier date. Start bounds are frozen only if work has begun.
                    if (!task.PausedDate.IsDefined())
                        task.PausedDate = DateTime.Now;

                    if (task.PercentDone > 0d) {
                        task.EarliestStartDate = task.StartDate;
                        task.LatestStartDate = task.StartDate;
                        task.ASAP = false;
                    }
                    break;
            }
        }
        #endregion


        #region Handling di TaskItem
        public override bool CanSplitTask(TaskItem task) {
            if (task == null)
                return false;
            // A task that is part of a split can be split again only at its tail piece; a task
            // outside any split always can.
            if (!task.SplitRootItemKey.IsNullOrEmpty())
                return task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskTail);
            return true;
        }

        public void ResumePause(TaskItem task) {
            if (task == null)
                return;

            // Outside Tracking, a pause is simply discarded and nothing is rescheduled.
            if (ModelContext.Project == null || ModelContext.Project.ProjectState != ProjectStates.Tracking) {
                task.PausedDate = DateTime.MinValue;
                return;
            }

            if (task.PausedDate.IsDefined()) {
                DateTime pausedDate = GranularityHelpers.RoundDate(task.PausedDate, task.Granularity);
                // With no progress, or with a start equal to the pause time rounded to the task
                // granularity, the whole task is moved to start now. Otherwise SplitTask is called
                // with the raw pause time and now, if splitting is allowed. The pause is cleared
                // in every case.
                if (task.PercentDone == 0d || task.StartDate.Equals(pausedDate)) {
                    task.BeginEdit();
                    task.StartDate = DateTime.Now;
                    task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, true);
                }
                else if (CanSplitTask(task)) {
                    task.SplitTask(task.PausedDate, DateTime.Now);
                }

                task.PausedDate = DateTime.MinValue;
            }
        }
        #endregion


        #region Handling di TaskItem.Duration
        public override bool CanSetDuration(TaskItem task) {
            return !task.IsCanceledOrDone();
        }
        #endregion


        #region Baselines
        public override bool ShouldAddProjectStartBaseline() {
            // Returns true only when ModelContext is a ModelClass whose project is in Planning and
            // has no project start baseline yet.
            if (ModelContext as ModelClass is ModelClass modelClass &&
                modelClass.Project.ProjectState == ProjectStates.Planning) {
                return !modelClass.HasProjectStartBaseline();
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Returns a fresh instance; ModelContext is not copied.
        /// </summary>
        public override IGanttModelBusinessLogic Clone() {
            return new GanttModelDefaultBusinessLogic();
        }
    }
}
