/*
 * Keeps a master and a slave GanttControl in step while the view is split. InitSlaveControl
 * records the pair and the mode and sets both controls to scale on resize. UpdateSlaveControl
 * copies the master's date range, zoom, scroll bar height and vertical offset to the slave. In
 * Vertical mode, OnScrollChanged and OnZoomChanged mirror changes in either direction. Messages
 * from the parent controller arrive through Observer, which subscribes once a parent is set: focus
 * messages update LastActiveGantt, and all other messages go to View. While UpdateSlaveControl is
 * copying values, IsSlaveAlive is false and messages are not forwarded, so the mirroring code
 * stays idle.
 */
using IS.Foundation;
using System;
using System.ComponentModel;

namespace IS.Gantt.Controller {
    public class SplitViewControllerClass : GanttSubControllerClass
    {
        public enum SplitViewModes
        {
            None, Vertical, Horizontal
        }

        /// <summary>
        /// Stays None until InitSlaveControl receives a non-None mode. ResetSplitter and
        /// StopSlavery set it back to None, and outside code can only read it.
        /// </summary>
        protected SplitViewModes m_SplitViewMode = SplitViewModes.None;
        public SplitViewModes SplitViewMode
        {
            get
            {
                return m_SplitViewMode;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Observable<MainControllerMessage>.Observer Observer { get; set; }


        public GanttControl MasterGanttControl
        {
            get;
            private set;
        }

        public GanttControl SlaveGanttControl
        {
            get;
            private set;
        }

        /// <summary>
        /// Set only in Vertical mode, from GanttControlFocused messages. Each InitSlaveControl call
        /// and cleanup clear it, and a message whose Data is not a GanttControl sets it to null
        /// through the as cast.
        /// </summary>
        public GanttControl LastActiveGantt  
        {
            get; 
            private set;
        }
        /// <summary>
        /// Reports the master control's own flag, not whether this controller has a slave. It is
        /// false while no master is set.
        /// </summary>
        public bool IsSlaveControl
        {
            get
            {
                if (MasterGanttControl != null)
                    return this.MasterGanttControl.IsSlaveControl;
                return false;
            }
        }


        public IS.Gantt.Dialogs.SplitViews.GanttMultiSplitView View
        {
            get;
            private set;
        }

        /// <summary>
        /// True after InitSlaveControl succeeds with a non-None mode. UpdateSlaveControl requires
        /// it, and a later None-mode call uses it to decide whether to tear down.
        /// </summary>
        bool m_WasInitialized = false;
        bool m_IsUpdatingSlaveControl = false;
        /// <summary>
        /// A slave counts as alive only when it exists, is visible and is not being updated by
        /// UpdateSlaveControl.
        /// </summary>
        private bool IsSlaveAlive { get {
                if (SlaveGanttControl != null && this.SlaveGanttControl.Visible)
                    return !m_IsUpdatingSlaveControl;
                return false;
            } }
        /// <summary>
        /// Only the mode is cleared and both controls stay referenced. Mirroring in OnScrollChanged
        /// and OnZoomChanged stops, but UpdateSlaveControl still copies values.
        /// </summary>
        public void ResetSplitter()
        {
            this.m_SplitViewMode = SplitViewModes.None;
        }
        
        public SplitViewControllerClass(IS.Gantt.Dialogs.SplitViews.GanttMultiSplitView view)
        {
            this.View = view;
            // The observer is created here, but it subscribes only in OnParentControllerChanged,
            // once a parent exists.
            Observer = new Observable<MainControllerMessage>.Observer(OnNext, OnError, OnCompleted);
        }



        protected override void OnParentControllerChanged()
        {
            if (ParentController != null)
            {
                try
                {
                    // The parent is cast with as, so a parent of another type is passed as null.
                    // Any exception from subscribing is logged and not propagated.
                    this.Observer.Subscribe(this.ParentController as MainGanttControllerClass);
                }
                catch (Exception ex)
                {
                    Logging.LogError(ex, "Inline");
                }
            }

        }

        public void OnNext(MainControllerMessage value)
        {
            // Null messages and messages that arrive after disposal are ignored.
            if (value == null || this.IsDisposed)
                return;
            try
            {
                // Focus messages are handled here and never reach View. Outside Vertical mode they
                // are dropped.
                if (value.Subject == "GanttControlFocused")
                {
                    if (this.SplitViewMode == SplitViewModes.Vertical)
                        LastActiveGantt = value.Data as GanttControl;
                }
                else
                {
                    
                    // While the slave is being updated, other messages are dropped rather than
                    // queued.
                    if (!this.m_IsUpdatingSlaveControl)
                        this.View.OnNext(value);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not passed back to the publishing controller.
                Logging.LogError(ex, "Inline");
            }

        }

        /// <summary>
        /// Errors and completion signals from the parent are ignored.
        /// </summary>
        public void OnError(Exception error)
        {

        }

        public void OnCompleted()
        {
            
        }

        /// <summary>
        /// Only the vertical offset is mirrored, and only in Vertical mode with a live slave. The
        /// sender is matched by reference, and any other sender is ignored.
        /// </summary>
        public void OnScrollChanged(object sender)
        {
            if (this.SplitViewMode == SplitViewModes.Vertical)
            {
                if(this.IsSlaveAlive)
                {
                    if (sender == MasterGanttControl)
                        SlaveGanttControl.ScrollOffsetY = this.GanttControl.ScrollOffsetY;
                    else if (sender == SlaveGanttControl)
                        MasterGanttControl.ScrollOffsetY = SlaveGanttControl.ScrollOffsetY;
                }
            }
        }

        

        /// <summary>
        /// The zoom of whichever control changed is copied to the other. For example, master
        /// PixelsPerDay set to 20 sets the slave to 20 as well.
        /// </summary>
        public void OnZoomChanged(object sender)
        {

     
            if (this.SplitViewMode == SplitViewModes.Vertical)
            {
                if (this.IsSlaveAlive)
                {
                    if (sender == MasterGanttControl)
                        SlaveGanttControl.PixelsPerDay = this.MasterGanttControl.PixelsPerDay;
                    else if (sender == SlaveGanttControl)
                        MasterGanttControl.PixelsPerDay = SlaveGanttControl.PixelsPerDay;
                }
            }
        }



        public void OnSelectionChanged()
        {


            // Both controls are invalidated and updated so they repaint at once, the unfocused one
            // first. If neither control has focus, nothing is repainted.
            if (this.IsSlaveAlive)
            {
                if (this.MasterGanttControl.Focused)
                {
                    SlaveGanttControl.Invalidate();
                    SlaveGanttControl.Update();
                    MasterGanttControl.Invalidate();
                    MasterGanttControl.Update();
                    return;
                }
                else if (this.SlaveGanttControl.Focused)
                {
                    MasterGanttControl.Invalidate();
                    MasterGanttControl.Update();
                    SlaveGanttControl.Invalidate();
                    SlaveGanttControl.Update();
                    return;
                }
            }
        }
     


        public virtual void InitSlaveControl(GanttControl slaveGanttControl, GanttControl masterGanttControl, SplitViewModes splitMode)
        {
            this.LastActiveGantt = null;
            // While status is Initializing, Closing or Requesting, the call only clears
            // LastActiveGantt.
            switch (this.ControllerStatus)
            {
                case "Initializing":
                    break;
                case "Closing":
                    break;
                case "Requesting":
                    break;
                default:
                    // A None mode tears down the split only if an earlier call initialized it.
                    if (splitMode == SplitViewModes.None)
                    {
                        if (m_WasInitialized == true)
                        {
                            this.StopSlavery();
                        }
                    }
                    else
                    {
                        this.m_SplitViewMode = splitMode;
                        SlaveGanttControl = slaveGanttControl;
                        MasterGanttControl = masterGanttControl;
                        // Both split modes currently give master and slave the Scale resize mode.
                        switch (SplitViewMode)
                        {
                            case SplitViewModes.Vertical:
                                this.MasterGanttControl.ResizeMode = GanttControl.ResizeModes.Scale;
                                this.SlaveGanttControl.ResizeMode = GanttControl.ResizeModes.Scale;
                                break;
                            case SplitViewModes.Horizontal:
                                this.MasterGanttControl.ResizeMode = GanttControl.ResizeModes.Scale;
                                this.SlaveGanttControl.ResizeMode = GanttControl.ResizeModes.Scale;
                                break;
                            default:
                                break;
                        }
                        // Always true in this branch, because splitMode is not None here.
                        m_WasInitialized = splitMode != SplitViewModes.None;
                    }
                    break;
            }
        }

        public virtual void UpdateSlaveControl()
        {
            if (m_WasInitialized && this.SlaveGanttControl != null)
            {

                // Raising the flag first makes IsSlaveAlive false and stops OnNext from forwarding
                // while the slave's properties change.
                m_IsUpdatingSlaveControl = true;
                // Layout is suspended around the copy, so the slave lays out once on resume
                // instead of after each property.
                SlaveGanttControl.SuspendItemLayout(false);
                // Needs MasterGanttControl to be non-null. InitSlaveControl sets it together with
                // the slave.
                SlaveGanttControl.SetStartAndEndDate(MasterGanttControl.StartDate, MasterGanttControl.EndDate);
                SlaveGanttControl.PixelsPerDay = this.MasterGanttControl.PixelsPerDay;
                SlaveGanttControl.HScrollBarHeight = MasterGanttControl.HScrollBarHeight;
                SlaveGanttControl.ScrollOffsetY = this.MasterGanttControl.ScrollOffsetY;               
                SlaveGanttControl.ResumeItemLayout(false);
                m_IsUpdatingSlaveControl = false;
            }
        }

        /// <summary>
        /// Clears the mode and the slave, but keeps the master and m_WasInitialized.
        /// UpdateSlaveControl then does nothing until a slave is set again.
        /// </summary>
        public virtual void StopSlavery()
        {
            this.m_SplitViewMode = SplitViewModes.None;

            this.SlaveGanttControl = null;


        }


        
        /// <summary>
        /// Disposes the observer and drops the references to all three controls.
        /// </summary>
        protected override void CleanupUnmanagedResources()
        {
            if (Observer != null)
                Observer.Dispose();
            SlaveGanttControl = null;
            MasterGanttControl = null;
            LastActiveGantt = null;
            base.CleanupManagedResources();
        }









      
    }
}
