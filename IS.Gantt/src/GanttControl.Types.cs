/*
 * Adds the nested event-handler delegates and option enums to the partial GanttControl class,
 * together with several unrelated members. Dispose releases the scroll bars, dialogs, timers,
 * tooltip manager and controller that the control owns. SpeedUpMsgPackLoad configures the shared
 * MsgPack serialization context and warms up serializers on a background task. BreakDownTask
 * splits one task into a chain of tasks under a new group inside a single layout suspension. The
 * AddProjectBaseLine overloads let the user edit a baseline in a dialog before the model stores
 * it, and the focus overrides reset mouse state or notify the controller.
 */
using BitMiracle.LibTiff.Classic;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using IS.Gantt.Properties;
using IS.Gantt.Solver;
using Serilog;
using Serilog.Context;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IS.Gantt
{
    public partial class GanttControl : Control, ISupportInitialize
    {
        #region Constructor / Destructor
        
        public delegate void AfterAddDependencyEventHandler(object sender, GanttItemTargetEventArgs e);

        public delegate void AfterAddItem2GroupEventHandler(object sender, GanttItemTargetEventArgs e);

        public delegate void AfterDrawHeaderEventHandler(object sender, GanttDrawEventArgs e);

        public delegate void AfterRemoveDependencyEventHandler(object sender, GanttItemTargetEventArgs e);

        public delegate void AfterRemoveItemFromGroupEventHandler(object sender, GanttItemTargetEventArgs e);

        // ReSharper disable once UnusedMember.Global
        public enum BarStyles
        {
            Normal = 0,
            Rounded = 1,
        }

        /// <summary>
        /// The Before* handlers take the cancel variants of the argument types, while the matching
        /// After* handlers declared above take the plain variants.
        /// </summary>
        public delegate void BeforeAddDependencyEventHandler(object sender, GanttItemTargetCancelEventArgs e);

        public delegate void BeforeAddEventHandler(object sender, GanttCancelEventArgs e);

        public delegate void BeforeAddItem2GroupEventHandler(object sender, GanttItemTargetCancelEventArgs e);

        public delegate void BeforeDeleteEventHandler(object sender, GanttCancelEventArgs e);

        public delegate void BeforeDrawHeaderEventHandler(object sender, GanttDrawEventArgs e);

        public delegate void BeforeRemoveDependencyEventHandler(object sender, GanttItemTargetCancelEventArgs e);

        public delegate void BeforeRemoveItemFromGroupEventHandler(object sender, GanttItemTargetCancelEventArgs e);

        public delegate void DeletingItemEventHandler(object sender, GanttItemCancelEventArgs e);

        public enum DiagramTypes
        {
            Gantt = 0,
            ResourcePlan = 1
        }

        public enum ItemTextDisplayModes
        {
            None = 0,
            Text = 1,
            TextAndResources = 2,
            Custom = 3,
        }

        public enum MouseWheelModes
        {
            Zoom = 0,
            Scroll = 1,
        }

        public enum ResizeModes
        {
            Zoom = 0,
            Scale = 1
        }

        internal enum ResourceBarDrawModes
        {
            Full = 0,
            WorkingDays = 1,
            WorkingHours = 2,
            Auto = 3
        }

        internal enum ResourceBarStyleModes
        {
            KeepBarColor = 0,
            UseDefaultBarStyle = 1,
            UseResourceBarStyle = 2
        }

        public enum ResourceViewFilters
        {
            AllResources = 0,
            AssignedResources = 1
        }

        public enum SelectionModes
        {
            NoSelection = 0,
            SingleSelection = 1,
            MultipleSelection = 2
        }

        public delegate void ShowContextMenuEventHandler(object sender, GanttItemMouseEventArgs e);

        /// <summary>
        /// Each member's number is set explicitly, so reordering the members does not change the
        /// value stored for any of them.
        /// </summary>
        public enum TooltipDisplayOptions
        {
            None = 0,
            Text = 1,
            Description = 2,
            TextAndDescription = 3,
            TextAndDate = 4,
            TextAndDateAndDescription = 5,
            Custom = 6
        }

        public enum ViewModes
        {
            Tasks = 0,
            Resources = 1
        }

        public enum ZoomLevels
        {
            Granularity = 0,
            Minute = 1,
        }

        /// <summary>
        /// Managed children are released only when disposing is true; base.Dispose runs in both
        /// cases so the underlying window is still cleaned up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ScrollBuddy = null;
                if (MainControllerObserver != null)
                {
                    MainControllerObserver.Dispose();
                }

                // The solver dialog is closed and disposed only if it is not already disposed or
                // in the middle of disposing, which avoids a second dispose.
                if (m_SolverDlg != null && !m_SolverDlg.IsDisposed && !m_SolverDlg.Disposing)
                {
                    m_SolverDlg.Close();
                    m_SolverDlg.Dispose();
                }
                if (vScrollBar != null)
                {
                    // Handlers are detached before the scroll bar is disposed so that it holds no
                    // delegates pointing back to this control.
                    vScrollBar.ValueChanged -= vScrollBar_ValueChanged;
                    vScrollBar.MouseEnter -= ScrollBar_MouseEnter;
                    vScrollBar.VisibleChanged -= vScrollBar_VisibleChanged;
                    vScrollBar.Dispose();
                }

                if (hScrollBar != null)
                {
                    hScrollBar.Scroll -= hScrollBar_Scroll;
                    hScrollBar.MouseEnter -= ScrollBar_MouseEnter;
                    hScrollBar.Dispose();
                }

                if (m_TooltipManager != null)
                {
                    // Only a ToolTipManager instance is disposed and cleared; a tooltip manager of
                    // any other type stays assigned.
                    if (m_TooltipManager is ToolTipManager)
                    {
                        ((ToolTipManager)m_TooltipManager).Dispose();
                        m_TooltipManager = null;
                    }
                }

                if (tmrToolTip != null)
                {
                    // The timers are set to null after disposal so that later code checking for
                    // null skips them.
                    tmrToolTip.Dispose();
                    tmrToolTip = null;
                }

                if (tmrMove != null)
                {
                    tmrMove.Dispose();
                    tmrMove = null;
                }

                if (m_Controller != null)
                {
                    m_Controller.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void SpeedUpMsgPackLoad()
        {
            // Nothing happens unless the global setting enables MsgPack for mementos.
            if (GlobalSettings.UseMsgPackForMemento)
            {
                // supply faster code generation mode
                MsgPack.Serialization.SerializationContext.Default.GeneratorOption = MsgPack.Serialization.SerializationMethodGeneratorOption.Fast;
                MsgPack.Serialization.SerializationContext.Default.CompatibilityOptions.PackerCompatibilityOptions = MsgPack.PackerCompatibilityOptions.None;
                // These defaults change SerializationContext.Default for the whole process: enums
                // are written as numbers and objects as arrays, so they must be set before any
                // serializer is created and must match between writing and reading.
                MsgPack.Serialization.SerializationContext.Default.EnumSerializationMethod = MsgPack.Serialization.EnumSerializationMethod.ByUnderlyingValue;
                MsgPack.Serialization.SerializationContext.Default.SerializationMethod = MsgPack.Serialization.SerializationMethod.Array;
                // The task is not awaited; requesting each serializer on the thread pool generates
                // its code early so the first real save or load does not pay that cost.
                Task.Run(() =>
                {
                    // pre jit the generated msgPack reader/writer code 
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<TaskItemCollection>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<GroupItemCollection>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<ResourceItemCollection>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<SkillItemCollection>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<Calendars.CalendarCollection>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<BarFormatStyle>();
                    MsgPack.Serialization.SerializationContext.Default.GetSerializer<Calendars.ResourceCalendar>();
                });
            }
        }
        #endregion Constructor / Destructor

        /// <summary>
        /// Assumption is that task is Normal, not group and not milestone!
        /// </summary>
        public void BreakDownTask(TaskItem task, int n, string groupSuffix = null, bool SetHistoryPoint = true)
        {
            // n equal to 1 is allowed: the task is only wrapped in a new group and renamed with "
            // [1]", and its successors are left unchanged.
            if (n <= 0) throw new ArgumentException("n must be greater or equal 1");
            // If the business logic refuses the breakdown, the method returns silently without an
            // undo point or any change.
            if (!Model.BusinessLogic.CanBreakDownTask(task)) return;

            if (groupSuffix.IsNullOrEmpty()) groupSuffix = Properties.Resources.TaskBreakDownGroupSuffix;

            // Layout stays suspended until ResumeItemLayout(true) near the end, and the undo point
            // is set before any change so that undo restores the task as it was before the split.
            SuspendItemLayout();
            if (SetHistoryPoint)
            {
                HistorySetUndoPoint();
            }

            // Integer tick division drops any remainder before CeilTimeSpan applies the model
            // granularity; for example, 10 days split 3 ways gives 3 days 8 hours before rounding.
            var duration = GranularityHelpers.CeilTimeSpan(TimeSpan.FromTicks(task.Duration.Ticks / n), Model.Granularity);
            // The successors are copied into a list because the loop below removes dependencies on
            // this task, which would otherwise change the collection while it is being enumerated.
            var successors = task.Successors.Where(s => s.Successor!=null).ToList();
            // The old parent is read before the task is moved under the group, so the group can
            // take the task's former place.
            var parentItem = task.ParentItem;
            task.Duration = duration;
            task.Recalculate(false);
            var group = AddGroup(task.Text + " " + groupSuffix);
            task.ParentItem = group;
            group.ParentItem = parentItem;
            group.Selected = true;
            // With manual WBS numbering, the group takes over the task's number and the task gets
            // the first child number below it.
            if (Model.WbsNumberingMode == WbsNumberingModes.Manual && task.WbsNumber != null)
            {
                group.WbsNumber = new WbsNumber(task.WbsNumber);
                task.WbsNumber = group.WbsNumber.ExpandGroup(1);
            }

            var prevTask = task;
            // The loop creates tasks 2 through n, each spanning the shortened task's dates, and
            // links each one to the previous task so they form a finish-to-start chain.
            for (var i = 1; i < n; i++)
            {
                // we use emd date because Duration = EMD-SMD
                var newTask = AddTask(task.StartDate, task.EndDate, task.Text + " [" + (i + 1) + "]", task.TaskType);
                newTask.AddOrUpdateDependency(prevTask);
                task.Resources.ForEach(r =>
                {
                    newTask.AddOrUpdateResource(r.Resource, r.Unit, r.Responsible);
                });
                // The work entries are cloned and then given fresh GUID keys so the copies never
                // share a key with the original's entries.
                newTask.m_Works.Clear();
                newTask.m_Works.AddRangeCloned(task.Works, (IModelContext)Model);
                newTask.m_Works.ForEach(w => newTask.m_Works.ChangeItemKey(w, Guid.NewGuid().ToString()));
                newTask.Selected = true;
                newTask.ParentItem = group;
                if (Model.WbsNumberingMode == WbsNumberingModes.Manual && prevTask.WbsNumber != null)
                {
                    // Each new WBS number is the previous task's number increased by one,
                    // continuing from the original task's child number.
                    newTask.WbsNumber = prevTask.WbsNumber.Increase();
                }
                prevTask = newTask;
            }
            // The original is renamed only after the loop, because the loop builds the new names
            // from task.Text; renaming first would produce names like "X [1] [2]".
            task.Text = task.Text + $" [{1}]";
            // The successors are moved to the last task in the chain, keeping their delay and
            // relation mode. This is skipped for n equal to 1, because then prevTask is the task
            // itself and the RemoveDependency call would delete the link just added.
            if (n > 1)
            {
                successors.ForEach(tr =>
                {
                    tr.Successor.AddOrUpdateDependency(prevTask, tr.DelayDays, tr.TaskRelationMode);
                    tr.Successor.RemoveDependency(task);
                });
            }

            successors.Clear();

            // Each child task is recalculated only after all dependencies are in place, so the
            // dates reflect the finished chain.
            group.ChildItems.OfType<TaskItem>().ForEach(t => t.Recalculate(true));

            ResumeItemLayout(true);
            // The group and every new task were marked selected, so this scrolls the whole new
            // block into view.
            EnsureSelectedItemsVisible();

        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Clearing the mouse-moving flag means no drag state survives after focus moves
            // elsewhere, and Invalidate repaints the control without it.
            m_MouseMoving = false;
            Invalidate();
        }
        /// <summary>
        ///   Adds a new project baseline and calculates its values.
        /// </summary>
        public void AddProjectBaseLine()
        {
            // This baseline is only an edit buffer for the dialog; the model creates its own
            // baseline from the values the user enters, and the buffer is disposed afterwards on
            // both the OK and cancel paths.
            var newBaseline = new ProjectBaseline(Model)
            {
                Text = Properties.Resources.DefaultProjectBaselineTitle,
                Visible = true
            };
            // The initial baseline type follows the project state, and any state other than
            // Planning or Tracking gives Draft.
            switch (Model.Project.ProjectState)
            {
                case ProjectStates.Planning:
                    newBaseline.BaselineType = ProjectBaselineTypes.Planning;
                    break;
                case ProjectStates.Tracking:
                    newBaseline.BaselineType = ProjectBaselineTypes.Tracking;
                    break;
                default:
                    newBaseline.BaselineType = ProjectBaselineTypes.Draft;
                    break;
            }
            var dlg = new ProjectBaselineDialog();
            dlg.Edit(this, newBaseline);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Helpers.CursorWait();
                AddProjectBaseLine(newBaseline.Text, newBaseline.Description, newBaseline.BaselineType, true);
            }
            dlg.Dispose(); dlg = null;

            newBaseline.Dispose();
        }

        /// <summary>
        /// This overload skips the dialog and passes the values straight to the model, so code can
        /// add a baseline without user interaction.
        /// </summary>
        public void AddProjectBaseLine(string text, string description, ProjectBaselineTypes baselineType, bool baselineVisible)
        {
            Model.AddProjectBaseline(text, description, baselineType, baselineVisible);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The controller, if one is attached, is told which Gantt control now has focus.
            if (this.Controller != null) this.Controller.OnGanttControlFocused(this);
        }


        /// <summary>
        /// Appends the control's Name in parentheses, so instances can be told apart in logs.
        /// </summary>
        public override string ToString() => base.ToString() + " (" + this.Name + ")";
    }
}
