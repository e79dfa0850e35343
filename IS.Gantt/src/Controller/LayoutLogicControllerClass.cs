namespace IS.Gantt.Controller
{
    using System;
    using Extensions;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using IS.Foundation;

    /// <summary>
    /// Gantt layout based on start, until y, row index
    /// </summary>
    public class LayoutLogicControllerClass : GanttSubControllerClass
    {
        internal TaskLayoutUserModes m_TaskLayoutUserMode = TaskLayoutUserModes.Automatic;
        /// <summary>
        /// These count pending requests. Only whether a count is above zero matters.
        /// </summary>
        private int iNeedsRowsUpdate;
        private int iNeedsItemsUpdate;

        /// <summary>
        /// TaskLayoutUserMode
        /// The default is Automatic, and this is the one we want for web. In the Windows version, this  
        /// flag selects whether the system should automatically update the task ASAP/ALAP reference times or not.
        /// When the user selects 'Automatic' from the Gantt View >> Tasks pulldown, the ASAP/ALAP properties are
        /// continuously recalculated every time a task is modified.
        /// </summary>

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TaskLayoutUserModes TaskLayoutUserMode
        {
            get { return this.m_TaskLayoutUserMode; }
            set
            {
                // Only a real change has any effect. Switching to Automatic forces a full items
                // update with task layout and raises the mode-change notification. Switching away
                // from Automatic does neither.
                if (this.m_TaskLayoutUserMode != value)
                {
                    this.m_TaskLayoutUserMode = value;
                    if (value == TaskLayoutUserModes.Automatic)
                    {
                        this.iNeedsItemsUpdate = 1;
                        this.PerformUpdate();
                        GanttParentController.OnTaskLayoutUserModeChanged();
                    }
                }
            }
        }

        private bool CanPerformTaskLayout
        {
            get {
                // With dependencies disabled, task layout never runs. Otherwise it runs in
                // Automatic mode, or in any mode while the controller is initializing, rewiring,
                // updating data or loading.
                if (!((IGanttModelContext)this.MainController.Model).AllowDependencies)
                {
                    return false;
                }
                if ((this.TaskLayoutUserMode == TaskLayoutUserModes.Automatic) ||
                    (this.ControllerStatus == "Initializing") ||
                    (this.ControllerStatus == "Rewiring") ||
                    (this.ControllerStatus == "UpdatingData") ||
                    (this.ControllerStatus == "Loading"))
                {
                    return true;
                }

                return false;
            }
        }

        private bool ReadyForUpdate()
        {
            // A null GanttControl does not block an update. Only a control that exists but is not
            // yet created does.
            if (this.GanttControl != null && !this.GanttControl.Created)
            {
                return false;
            }
            if (this.ControllerStatus == "Initializing")
            {
                return false;
            }
            if (this.SuspensionController.IsItemLayoutSuspended)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update the row layout
        /// </summary>
        public void NeedsRowsUpdate()
        {
            this.iNeedsRowsUpdate++;
        }

        /// <summary>
        /// Update the items and rows via PerformItemsAndRowsUpdate
        /// </summary>
        public void NeedsItemsUpdate()
        {
            this.iNeedsItemsUpdate++;
        }

        /// <summary>
        /// PerformUpdate. if needed perform itemsrowsupdate or rows update
        /// </summary>
        public void PerformUpdate()
        {
            // An items update also rebuilds rows, so a rows update only runs when no items update
            // is pending. Both counters are cleared first, so a request deferred by the update is kept.
            bool needsItems = this.iNeedsItemsUpdate > 0;
            bool needsRows = this.iNeedsRowsUpdate > 0;
            this.iNeedsItemsUpdate = 0;
            this.iNeedsRowsUpdate = 0;
            if (needsItems)
            {
                this.PerformItemsAndRowsUpdate(null);
            }
            else if (needsRows)
            {
                this.PerformRowsUpdate();
            }
        }

        /// <summary>
        /// PerformFirstPaint
        /// </summary>
        public void PerformFirstPaint()
        {
            // Status is restored before updating because ReadyForUpdate and CanPerformTaskLayout
            // both read ControllerStatus.
            this.MainController.RestoreControllerStatus();
            this.PerformUpdate();
        }

        /// <summary>
        /// PerformRowsUpdate
        /// </summary>
        public void PerformRowsUpdate()
        {
            // When not ready, the request is recorded so a later PerformUpdate can carry it out.
            if (!this.ReadyForUpdate())
            {
                this.NeedsRowsUpdate();
                return;
            }
            this.BeforeItemsRowsUpdate();
            if (this.ViewModel != null)
            {
                this.ViewModel.ResetItems(true);
            }
            this.AfterItemsRowsUpdate();
        }

        /// <summary>
        /// PerformItemsAndRowsUpdate
        /// </summary>
        /// <param name="SelectedTasks"></param>
    	public void PerformItemsAndRowsUpdate(IEnumerable<TaskItem> SelectedTasks = null)
        {
            if (!this.ReadyForUpdate())
            {
                this.NeedsItemsUpdate();
                return;
            }
            this.BeforeItemsRowsUpdate();
            if (this.CanPerformTaskLayout)
            {
                this.Model.PerformTaskLayout(this.Model.Tasks, SelectedTasks);
            }
            if (this.ViewModel != null)
            {
                this.ViewModel.ResetItems(true);
            }
            this.AfterItemsRowsUpdate();
        }

        /// <summary>
        /// AlignProjectASAP
        /// </summary>
        public void AlignProjectASAP()
        {
            // Layout is suspended so aligning each task does not trigger a layout per task. If the
            // minimum date is undefined, every task is left as it was.
            this.GanttParentController.SuspensionController.SuspendItemLayout();
            this.GanttParentController.Model.Tasks.CalcMinMaxDate();
            DateTime minDate = this.GanttParentController.Model.Tasks.MinDate;
            if (minDate.IsDefined())
            {
                this.GanttParentController.Model.Tasks.ForEach(delegate(TaskItem task)
                {
                    task.AlignTaskASAP(minDate);
                });
                this.LayoutLogicController.NeedsItemsUpdate();
            }
            this.SuspensionController.ResumeItemLayout();
        }

        private void BeforeItemsRowsUpdate()
        {
            GanttParentController.BeginCriticalSection();
        }

        /// <summary>
        /// AfterItemsRowsUpdate
        /// </summary>
        private void AfterItemsRowsUpdate()
        {
            // Metrics are refreshed before the critical section ends. Listeners are only notified
            // when a control exists.
            base.GanttParentController.MetricsController.UpdateMetrics();
            GanttParentController.EndCriticalSection();
            if (GanttControl != null)
            {
                GanttParentController.OnLayoutPerformed();
            }
        }
        /// <summary>
        /// ResetItemDisplayCache
        /// </summary>
        public void ResetItemDisplayCache(bool rebuild = true)
        {
            // Skipped entirely during initialization or while item layout is suspended. The layout
            // version is only bumped when the reset actually runs.
            if ((this.ControllerStatus != "Initializing") && !this.SuspensionController.IsItemLayoutSuspended)
            {
                if (this.ViewModel != null)
                {
                    this.ViewModel.ResetItems(rebuild);
                }
                this.MainController.Model.NextLayoutVersion();
            }
        }

        /// <summary>
        /// When a new project model is starting to load, make sure that we automatically 
        /// lay out tasks else we could have a nasty situation where the ASAP dates are
        /// not controlled correctly by the project.
        /// </summary>
        public override void Clear()
        {
            //// Dependency Task Layout Mode
            this.TaskLayoutUserMode = TaskLayoutUserModes.Automatic;
        }
    }

}
