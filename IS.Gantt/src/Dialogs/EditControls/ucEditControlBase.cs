/*
 * Base for the edit panels: InitData hands a panel the gantt control and the item it edits, and
 * subclasses override IsValid, SaveValues and EnableControls. A private dirty flag is raised
 * through SetModified, which also fires ModifiedChanged. Calls made between SuspendModifiedEvents
 * and ResumeModifiedEvents are ignored, so values loaded from code are not counted as user edits.
 * IsModified combines a panel's own flag with those of nested edit panels, so a container reports
 * changes made in any child.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Extensions;

namespace IS.Gantt.Dialogs.EditControls
{
  public class ucEditControlBase : UserControl
  {
    protected GanttControl m_GanttControl;
    protected FoundationItemText m_Item;
    /// <summary>
    /// Set only by SetModified while events are not suspended, and cleared only by ResetModified.
    /// </summary>
    private bool m_Dirty;
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsNew;

    protected override bool ScaleChildren
    {
      get { return true; }
    }

    #region "Modified"

    public virtual bool Modified
    {
      get { return m_Dirty; }
    }

    public bool IsModified
    {
      get
      {
        // A nested panel counts when its virtual Modified is true, so a panel that overrides
        // Modified changes what its container reports.
        return m_Dirty || this.EnumerateDeepChildrenByBaseClass<ucEditControlBase>().Any(c => c.Modified);
      }
    }

    public event EventHandler ModifiedChanged;

    /// <summary>
    /// Suspensions nest. Two calls to SuspendModifiedEvents need two calls to ResumeModifiedEvents
    /// before SetModified takes effect again.
    /// </summary>
    private int m_EventsSuspendCounter;

    public bool IsModifiedEventsSuspended
    {
      get
      {
        return m_EventsSuspendCounter > 0;
      }
    }



    #endregion // Modified region

    #region "Common Code"
    public ucEditControlBase()
    {

      //This call is required by the designer.
      InitializeComponent();

      //Add any initialization after the InitializeComponent() call.
      SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

    }


    protected override void OnLayout(LayoutEventArgs levent)
    {
      // Layout is skipped until the control and its window handle exist.
      if (Created && IsHandleCreated)
      {
        base.OnLayout(levent);
      }
    }

    #endregion // Common code region

    #region "DataEntry Controls"

    public virtual void InitData(GanttControl ganttControl, FoundationItemText item)
    {
      m_GanttControl = ganttControl;
      m_Item = item;
    }

    /// <summary>
    /// The default panel has nothing to write and always succeeds. FinalSave is only for overrides.
    /// </summary>
    public virtual bool SaveValues(bool FinalSave)
    {

      return true;
    }

    public virtual bool IsValid()
    {
      return true;
    }

    public virtual void ResetModified()
    {
      m_Dirty = false;
    }

    public void SuspendModifiedEvents()
    {
      m_EventsSuspendCounter++;
    }

    public void ResumeModifiedEvents()
    {
      // Clamped at zero, so an extra resume does not leave the counter negative.
      if (m_EventsSuspendCounter > 0)
      {
        m_EventsSuspendCounter--;
      }
    }

    public virtual void SetModified()
    {
      // While suspended, the call is dropped entirely: the flag stays unchanged and no event
      // fires.
      if (!IsModifiedEventsSuspended)
      {
        m_Dirty = true;
        // The event fires on every call that is not suspended, even when the flag was already set.
        // ResetModified does not fire it.
        if (ModifiedChanged!=null)
          ModifiedChanged(this, EventArgs.Empty);
      }
    }

   

    #endregion // DataEntry controls region

    #region "Designer generated routines"
    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;
    //  NOTE: The following procedure is required by the Windows Form Designer
    //  It can be modified using the Windows Form Designer.  
    //  Do not modify it using the code editor.

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      SuspendLayout();
      // 
      // ucEditControlBase
      // 
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = SystemColors.Window;
      this.Name = "ucEditControlBase";
      Size = new System.Drawing.Size(313, 262);
      ResumeLayout(false);

    }
    #endregion

    public virtual void EnableControls()
    {

    }
  }
}
