/*
 * Counts nested suspensions of item layout for one Gantt. The outermost SuspendItemLayout suspends
 * events on the model lists and on ItemFlagsProvider, clears the deferred-work flags and can show
 * a wait cursor; nested calls only raise the count. While suspended, other code records pending
 * work through the OnResume methods: scroll bar setup, an items-changed event and a selection
 * change. ResumeItemLayout lowers the count, and at zero it performs the layout update, resumes
 * list events and then runs the recorded work. The count is changed under a Monitor lock on
 * SyncObject, and the thread-static InResume flag stops calls that re-enter during a resume.
 */
using System;
using IS.Foundation;
using IS.Gantt.Calendars;

namespace IS.Gantt.Controller
{
    public class SuspensionControllerClass : GanttSubControllerClass, ISuspensionControllerClass
    {
        public bool IsItemLayoutSuspended
        {
            get
            {
                // The Initializing status counts as suspended whatever the counter says.
                return this.iItemLayoutSuspended > 0 || this.ControllerStatus == "Initializing";
            }
        }

        private bool bRaiseItemsChangedDuringSuspend = false;
        /// <summary>
        /// These flags are cleared by the outermost suspend and consumed by the final resume.
        /// </summary>
        public void RaiseItemsChangedOnResume()
        {
            bRaiseItemsChangedDuringSuspend = true;
        }

        private bool bSelectionChangedDuringSuspend = false;
        public void SelectionChangedOnResume()
        {
            bSelectionChangedDuringSuspend = true;
        }
        public void ResetSelectionChangedOnResume()
        {
            bSelectionChangedDuringSuspend = false;
        }
        private bool SetupVScrollBarCalledDuringSuspend = false;
        public void SetupVScrollBarOnResume()
        {
            SetupVScrollBarCalledDuringSuspend = true;
        }
        private bool SetupHScrollBarCalledDuringSuspend = false;
        public void SetupHScrollBarOnResume()
        {
            SetupHScrollBarCalledDuringSuspend = true;
        }

        public void SuspendListEvents()
        {
            // Assumes the model is a ModelClass. ResumeListEvents resumes the same five lists in
            // the same order.
            var model = (this.MainController.Model as ModelClass);
            model.Tasks.SuspendEvents();
            model.Groups.SuspendEvents();
            model.Resources.SuspendEvents();
            model.Skills.SuspendEvents();
            model.CalendarList.SuspendEvents();
        }

        public void ResumeListEvents()
        {
            var model = (this.MainController.Model as ModelClass);
            model.Tasks.ResumeEvents();
            model.Groups.ResumeEvents();
            model.Resources.ResumeEvents();
            model.Skills.ResumeEvents();
            model.CalendarList.ResumeEvents();
        }

        public void SuspendItemLayout()
        {


            // The parameterless overload always shows the wait cursor.
            this.SuspendItemLayout(true);
        }


        /// <summary>
        /// Nesting depth of suspensions, where 0 means not suspended.
        /// </summary>
        private int iItemLayoutSuspended = 0;
        public override void OnControllerStatusChanged(string oldStatus, string newStatus)
        {
            // Moving from Initializing to Interactive starts layout unsuspended by resetting the
            // count.
            if(this.ControllerStatus == "Interactive" && oldStatus == "Initializing")
            {
                this.iItemLayoutSuspended = 0;
            }
            base.OnControllerStatusChanged(oldStatus, newStatus);
        }
        /// <summary>
        /// Suspends the automatic layout of items in the editor. This helps to increase performance
        /// when a large number of updates need to be performed.
        /// </summary>
        public void SuspendItemLayout(bool WaitCursor)
        {
            // Skipped when the control's handle is not yet created or during Initializing. The
            // count then stays unchanged.
            if ((this.GanttControl != null && !this.GanttControl.Created) || this.ControllerStatus == "Initializing")
                return;
            System.Threading.Monitor.Enter(this.SyncObject);
            // InResume is shared by all instances on the same thread. A suspend from any controller
            // during a resume on this thread is therefore dropped and logged.
            if (InResume)
            {
                Logging.LogError(this, "Re-Entry in SuspendItemLayout() {SuspensionCount}", new object[] { this.iItemLayoutSuspended });
                System.Threading.Monitor.Exit(this.SyncObject);
                return;
            }
            try
            {
                // Start with updates suspended
                if (iItemLayoutSuspended == 0)
                {
                    
                    // Only the outermost call suspends events. For example, three nested suspends
                    // suspend events once and leave the count at 3.
                    this.SuspendListEvents();
                    this.Model.ItemFlagsProvider.SuspendEvents();
                    // Reset flags
                    bRaiseItemsChangedDuringSuspend = false;
                    bSelectionChangedDuringSuspend = false;
                    SetupVScrollBarCalledDuringSuspend = false;
                    SetupHScrollBarCalledDuringSuspend = false;
                    if (WaitCursor)
                        Helpers.CursorWait();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Incremented in finally, so the count goes up even if suspending events throws.
                iItemLayoutSuspended++;
                System.Threading.Monitor.Exit(this.SyncObject);
            }
        }

        /// <summary>
        /// Each thread has its own flag, shared by every instance on that thread.
        /// </summary>
        [ThreadStatic]
        private static bool InResume;


        public void ResumeItemLayout(bool triggerPerformLayout = false)
        {

            // During Initializing a resume returns without lowering the count.
            if (this.ControllerStatus == "Initializing")
                return;
            System.Threading.Monitor.Enter(this.SyncObject);
            if (InResume)
            {
                Logging.LogError(this, "Re-Entry in ResumeItemLayout() {SuspensionCount}", new object[] { this.iItemLayoutSuspended });
                System.Threading.Monitor.Exit(this.SyncObject);
                return;
            }
            // Set before the layout update, so suspend or resume calls made on this thread during
            // PerformUpdate or the deferred work are dropped and logged.
            InResume = true;
            try
            {
                // Only marks items for update; the update itself runs when the count reaches zero.
                if (triggerPerformLayout)
                    this.LayoutLogicController.NeedsItemsUpdate();


                // An unmatched resume is clamped: a count of 0 becomes -1, is reset to 0, and
                // still triggers PerformUpdate and ResumeListEvents.
                this.iItemLayoutSuspended--;
                if (this.iItemLayoutSuspended < 0)
                    this.iItemLayoutSuspended = 0;
                if (this.iItemLayoutSuspended == 0)
                {

                    try
                    {
                        this.LayoutLogicController.PerformUpdate();
                    }
                    finally
                    {
                        // List events resume even if PerformUpdate throws. Such exceptions are
                        // shown in a message box and not rethrown.
                        this.ResumeListEvents();
                    }
                }

            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
            }
            finally
            {
                // The lock is released before the deferred work, so the scroll bar, items-changed
                // and selection handlers run outside it while InResume is still set.
                System.Threading.Monitor.Exit(this.SyncObject);
                if (this.iItemLayoutSuspended == 0)
                {
                    Helpers.CursorDefault();
                    if (SetupVScrollBarCalledDuringSuspend == true)
                    {
                        GanttParentController.SetupVScrollBar(false);
                        SetupVScrollBarCalledDuringSuspend = false;
                    }
                    if (SetupHScrollBarCalledDuringSuspend == true)
                    {
                        GanttParentController.SetupHScrollBar(false);
                        SetupHScrollBarCalledDuringSuspend = false;
                    }

                    if (this.bRaiseItemsChangedDuringSuspend == true)
                    {
                        GanttParentController.RaiseItemsChanged();
                        bRaiseItemsChangedDuringSuspend = false;
                    }
                    if (bSelectionChangedDuringSuspend == true)
                    {
                        // The flag is cleared before the call, so a selection change recorded
                        // during the handler is kept for the next resume.
                        bSelectionChangedDuringSuspend = false;
                        this.GanttParentController.OnSelectionChanged();
                    }
                    // Item flag events resume last, after the deferred notifications.
                    GanttParentController.Model.ItemFlagsProvider.ResumeEvents(false);

                }
                InResume = false;
                // The control is invalidated on every resume, nested ones included.
                if (this.GanttControl != null)
                    this.GanttControl.Invalidate();
                // When the split view's slave has focus, the master repaints at once and the slave
                // is invalidated too.
                if(this.GanttParentController.SplitViewController != null && this.GanttParentController.SplitViewController.SlaveGanttControl != null && this.GanttParentController.SplitViewController.SlaveGanttControl.Focused)
                {
                    if (this.GanttControl != null)
                        this.GanttControl.Update();
                    this.GanttParentController.SplitViewController.SlaveGanttControl.Invalidate();
                }
                  
            }
        }
       
    }
}
