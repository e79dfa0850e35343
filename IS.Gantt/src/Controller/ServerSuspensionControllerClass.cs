/*
 * Counts nested layout suspensions and runs the layout update once a resume brings the count back
 * to zero. While the status is "Initializing", layout counts as suspended and neither suspend nor
 * resume changes the count; when the status changes from "Initializing" to "Interactive", the
 * count is reset to zero. SuspendListEvents suspends events on the model's lists, while
 * ResumeListEvents and the resume notification methods do nothing. A static flag rejects a suspend
 * or resume made while any instance is in the middle of a resume.
 */
using IS.Foundation;
using IS.Gantt.Calendars;
using System;
using System.ComponentModel.Design;
using System.Threading;
using System.Windows.Forms;

namespace IS.Gantt.Controller
{
  public class ServerSuspensionControllerClass : GanttSubControllerClass, ISuspensionControllerClass
  {
    int iItemLayoutSuspended;
    /// <summary>
    /// Static, so the re-entry guard is shared by every instance, not kept per controller.
    /// </summary>
    static bool InResume = false;
    public bool IsItemLayoutSuspended => (iItemLayoutSuspended > 0 || ControllerStatus == "Initializing");
    public void SuspendListEvents()
    {
      // Requires the main model to be a ModelClass.
      var m = MainController.Model as ModelClass;
      m.Tasks.SuspendEvents();
      m.Groups.SuspendEvents();
      m.Resources.SuspendEvents();
      m.Skills.SuspendEvents();
      m.CalendarList.SuspendEvents();
      m.ProjectBaselines.SuspendEvents();
      m.FormatStyleTemplates.SuspendEvents();
    }

    public void RaiseItemsChangedOnResume()
    {
    }
    public void SelectionChangedOnResume()
    {
    }
    public void ResetSelectionChangedOnResume()
    {
    }
    public void SetupVScrollBarOnResume()
    {
    }
    public void SetupHScrollBarOnResume()
    {
    }
    public void ResumeListEvents()
    {
    }
    public void SuspendItemLayout()
    {
      SuspendItemLayout(true);
    }

    public override void OnControllerStatusChanged(string oldStatus, string newStatus)
    {
      if (ControllerStatus == "Interactive" && oldStatus == "Initializing")
      {
        iItemLayoutSuspended = 0;
      }
      base.OnControllerStatusChanged(oldStatus, newStatus);
    }

    public void SuspendItemLayout(bool WaitCursor)
    {
      if (ControllerStatus == "Initializing")
      {
      }
      else
      {
        lock (SyncObject)
        {
          // A suspend requested during a resume is logged and ignored, so the count is not raised.
          if (InResume)
          {
            Logging.LogError(this, "Re-Entry in SuspendItemLayout() {SuspensionCount}", iItemLayoutSuspended);
            return;
          }
          iItemLayoutSuspended++;
        }
      }
    }

    public void ResumeItemLayout(bool triggerPerformLayout=false)
    {
      if (ControllerStatus == "Initializing")
      {
        return;
      }
      // The monitor is entered explicitly so that the re-entry path can release it before
      // returning; otherwise the finally block releases it.
      Monitor.Enter(SyncObject);
      if (InResume)
      {
        Logging.LogError(this, "Re-Entry in ResumeItemLayout() {SuspensionCount}", iItemLayoutSuspended);
        Monitor.Exit(SyncObject);
        return;
      }
      InResume = true;

      try
      {
        // The update request is recorded before the decrement so that the PerformUpdate below
        // picks it up when the count reaches zero.
        if (triggerPerformLayout) LayoutLogicController.NeedsItemsUpdate();
        iItemLayoutSuspended--;
        // Extra resumes are clamped: at 1 the count drops to 0 and the update runs; at 0 it would
        // become -1, is set back to 0, and the update runs again.
        if (iItemLayoutSuspended < 0) iItemLayoutSuspended = 0;
        if (iItemLayoutSuspended == 0)
        {
          LayoutLogicController.PerformUpdate();
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        // Any exception from the update is swallowed, and the flag and lock are always released.
        InResume = false;
        Monitor.Exit(SyncObject);
      }
    }
  }
}
