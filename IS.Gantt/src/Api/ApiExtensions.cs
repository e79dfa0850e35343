using System;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Collections;
using IS.Gantt.Extensions;

namespace IS.Gantt.Api
{
    /// <summary>
    /// These Extensions provide simple access via the API
    /// </summary>
    public static class ApiExtensions
    {
        #region Baseline
        /// <summary>
        /// Adds or updates a Baseline. Add a baseline that already exists with the same Key values to update the existing Baseline.
        /// </summary>
        /// <param name="coll"></param>
        /// <param name="key">Identification Key</param>
        /// <param name="type">The BaselineType (Draft, Archived, Active, Master)</param>
        /// <param name="text">The display text for this Baseline</param>
        /// <param name="description">An optional description</param>
        /// <param name="visible">Defines if the Baseline is visible in GanttChart area</param>
        /// <returns></returns>
        public static ProjectBaseline AddOrUpdateBaseline(this ProjectBaselineCollection coll, string key, ProjectBaselineTypes type = ProjectBaselineTypes.Draft, string text = "", string description = "", bool visible = true)
        {
            // An existing baseline with this key is updated in place instead of adding a second
            // one.
            var baseline = coll.FindItemByKey(key);
            if (baseline == null)
            {
                // A new baseline is created in the collection's model context, given the key, and
                // added before its other fields are set.
                baseline = new ProjectBaseline(coll.ModelContext);
                baseline.Key = key;
                coll.Add(baseline);
            }
            // Every call overwrites all four fields. Updating only the text therefore also resets
            // the type to Draft and visibility to true unless those are passed.
            baseline.Text = text;
            baseline.Description = description;
            baseline.BaselineType = type;
            baseline.Visible = visible;
            return baseline;
        }

        #endregion

        #region Task/Resource Assignments
        /// <summary>
        /// Removes a Task from a Resource. Updates all its Resource Relationships automatically.
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="taskKey"></param>
        /// <returns></returns>
        public static bool RemoveTask(this ResourceItem resource, string taskKey)
        {
            // Only tasks already among this resource's children are found. Otherwise nothing
            // changes and false is returned.
            var task = resource.FindChildTask(taskKey);
            if (task != null)
            {
                task.RemoveResource(resource);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a new Task to a Resource or assigns it to an existing one. Updates all its Resource Relationships automatically.
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="taskKey"></param>
        /// <param name="units"></param>
        /// <param name="responsible"></param>
        /// <returns></returns>
        public static ResourceRelation AddOrUpdateTask(this ResourceItem resource, string taskKey, double units = 1.0,
            bool responsible = true)
        {
            // Looks among the resource's own tasks first, then falls back to the whole model's
            // task list.
            var task = resource.FindChildTask(taskKey);
            if (task == null)
            {
                // Without a model context no lookup is possible, so null is returned.
                if (resource.ModelContext == null)
                    return null;

                task = resource.GanttModelContext.Tasks.FindItemByKey(taskKey);

                if (task == null)
                    return null;
            }

            // An existing relation is updated and handed back to the task rather than creating a
            // duplicate.
            var relation = task.FindResourceRelation(resource);
            if (relation != null)
            {
                relation.ProposedUnit = units;
                relation.Responsible = responsible;
                task.AddOrUpdateResource(relation);
                return relation;
            }

            // Returns null when the task does not allow this resource to be assigned.
            if (task.CanAssignResource(resource))
            {
                // The new relation is added inside BeginEdit/EndEdit, so EndEdit runs after the
                // relation exists.
                task.BeginEdit();
                relation = task.AddOrUpdateResource(resource, units, responsible);
                task.EndEdit();
                return relation;
            }

            return null;
        }

        /// <summary>
        /// Assigns a Task to this ResourceItem or updates Unit assignments
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="taskKey"></param>
        /// <param name="units"></param>
        /// <param name="responsible"></param>
        /// <returns></returns>
        public static bool AddTask(this ResourceItem resource, string taskKey, double units = 1.0,
            bool responsible = true)
        {
            // The task is looked up model-wide. False is returned if it is missing or cannot take
            // this resource.
            var task = resource.GanttModelContext.Tasks.FindItemByKey(taskKey);
            if (task != null && task.CanAssignResource(resource))
            {
                task.BeginEdit();
                task.AddOrUpdateResource(resource, units, responsible);
                task.EndEdit();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attempts to update the ResourceRelation but only if it exists.
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="taskKey"></param>
        /// <param name="units"></param>
        /// <param name="responsible"></param>
        public static void UpdateResourceRelation(this ResourceItem resource, string taskKey, double units = 1.0,
            bool responsible = true)
        {
            // Does nothing when the task or the relation does not exist. No new assignment is
            // created.
            var task = resource.GanttModelContext.Tasks.FindItemByKey(taskKey);
            if (task != null)
            {
                var relation = task.FindResourceRelation(resource);
                if (relation != null)
                {
                    relation.ProposedUnit = units;
                    relation.Responsible = responsible;
                    task.AddOrUpdateResource(relation);
                }
            }
        }
        #endregion

        #region Group Helper
        /// <summary>
        /// Returns the task itself for split task parents.
        /// Otherwise the containing SplitRootItem for split task items is returned, or null for all other tasks.
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public static TaskItem SplitParent(this TaskItem task)
        {
            // The parent flag is checked first, so an item carrying both flags returns itself.
            if (task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent))
                return task;

            if (task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem))
                return task.SplitRootItem;

            return null;
        }

        /// <summary>
        /// Sets the taskitem directly to the group and updates this also for the SplitRoot and all its SplitChildren if a split task
        /// </summary>
        /// <param name="task"></param>
        /// <param name="group"></param>
        public static void SetGroup(this TaskItem task, GroupItem group)
        {
            task.ParentItem = group;

            var splitRoot = task.SplitParent();
            // All split children of the root get the same group so the split pieces stay together.
            // A null or empty child list is skipped.
            if (splitRoot != null && !splitRoot.SplitChildren.IsNullOrEmpty())
            {
                splitRoot.SplitChildren.ForEach(t => { t.ParentItem = group; });
            }
        }

        /// <summary>
        /// Sets a GroupItem directly to the group, otherwise the default Parent would be the root.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="group"></param>
        public static void SetGroup(this GroupItem item, GroupItem group)
        {
            item.ParentItem = group;
        }

        public static void SetGroup(this ResourceItem item, GroupItem group)
        {
            item.ParentItem = group;
        }

        /// <summary>
        /// Sets a GanttItem directly to the group, otherwise the default Parent would be the root.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="group"></param>
        public static void SetGroup(this GanttItem item, GroupItem group)
        {
            // A null item is ignored. Item types other than the three below are left unchanged.
            if (item != null)
            {
                // Dispatches on ItemType so tasks reach the split-aware overload. The as-casts
                // rely on ItemType matching the runtime type.
                switch (item.ItemType)
                {
                    case GanttItemType.TaskItem:
                        (item as TaskItem).SetGroup(group);
                        break;
                    case GanttItemType.GroupItem:
                        (item as GroupItem).SetGroup(group);
                        break;
                    case GanttItemType.ResourceItem:
                        (item as ResourceItem).SetGroup(group);
                        break;
                }
            }
        }
        #endregion

        #region GanttControl Methods
        /// <summary>
        /// Simplified version of using a GanttControl SuspendItemLayout and ResumeItemLayout in a using block.
        /// </summary>
        /// <param name="gantt"></param>
        /// <param name="performLayout"></param>
        /// <param name="showWaitCursor"></param>
        /// <param name="setHistoryPoint"></param>
        /// <returns></returns>
        public static IDisposable GanttUpdateAction(this GanttControl gantt, bool performLayout = true,
            bool showWaitCursor = false, bool setHistoryPoint = false)
        {
            // The returned object must be disposed, normally by a using block, to resume layout.
            // Until then the control stays suspended.
            gantt.SuspendItemLayout(showWaitCursor);
            if (setHistoryPoint)
            {
                // The undo point is set after suspending and before any change made inside the
                // block.
                gantt.HistorySetUndoPoint();
            }
            return new UpdateActionTerminator(gantt, performLayout, showWaitCursor);
        }
        #endregion

        #region TaskItem Methods
        /// <summary>
        /// Calls BeginEdit() and since this returns an IDisposable, you can use it inside of a using statement
        /// exactly as with GanttUpdateAction,
        /// e.g.:     using (task.TaskUpdateAction()) { ..code.. }
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public static IDisposable TaskUpdateAction(this TaskItem task)
        {
            // Disposing the returned object calls EndEdit with keepDuration true and
            // TaskShiftModes.fromLeft.
            task.BeginEdit();
            return new TaskItemUpdateActionTerminator(task);
        }
        #endregion
    }


    /// <summary>
    /// Ends the edit started by TaskUpdateAction when disposed.
    /// </summary>
    public class TaskItemUpdateActionTerminator : DisposableObject
    {
        TaskItem m_Task;
        bool m_KeepDuration;

        public TaskItemUpdateActionTerminator(TaskItem task, bool keepDuration = true)
        {
            m_Task = task;
            m_KeepDuration = keepDuration;
        }

        protected override void CleanupManagedResources()
        {
            if (m_Task == null)
            {
                throw new InvalidOperationException("TaskItem must not be null.");
            }
            // Throws if the edit was already ended inside the using block, for example by a manual
            // EndEdit.
            if (!m_Task.IsEditing)
            {
                throw new InvalidOperationException("TaskItem is no longer in editing state.");
            }

            // trigger calculations
            m_Task.EndEdit(m_KeepDuration, GanttItem.TaskShiftModes.fromLeft, true);

            // Base cleanup runs only after EndEdit has completed.
            base.CleanupManagedResources();
        }
    }

    /// <summary>
    /// Resumes the item layout suspended by GanttUpdateAction when disposed.
    /// </summary>
    public class UpdateActionTerminator : DisposableObject
    {
        GanttControl m_GanttControl = null;
        bool m_PerformLayout;
        bool m_WaitCursor;

        public UpdateActionTerminator(GanttControl gantt,bool performLayout, bool waitCursor)
        {
            m_GanttControl = gantt;
            m_PerformLayout = performLayout;
            m_WaitCursor = waitCursor;
        }

        protected override void CleanupManagedResources()
        {
            if (m_GanttControl == null)
            {
                throw new InvalidOperationException("Gantt Control must not be null.");
            }
            // Throws if layout was already resumed inside the using block.
            if (!m_GanttControl.IsItemLayoutSuspended)
            {
                throw new InvalidOperationException("Gantt Control is no longer in suspended state.");
            }

            // trigger layouting and do it (and invalidate if needed)
            m_GanttControl.ResumeItemLayout(m_PerformLayout);

            // The cursor is reset only when a wait cursor was requested at suspension.
            if (m_WaitCursor)
            {
                Helpers.CursorDefault();
            }

            base.CleanupManagedResources();
        }
    }
}
