/*
 * Hosts the infrastructure side of the Gantt control: construction, scrollbar setup, scrolling
 * into view, tooltip timing, clipboard copy and paste, undo and redo, serialization, and the
 * control's overrides. Most public calls are thin wrappers over Model or over sub-controllers
 * reached through Controller. The visible time window lives in m_StartDate and m_EndDate. Scroll
 * handlers, resizing and the EnsureXxxVisible methods change that window, and then SetupVScrollBar
 * and SetupHScrollBar rebuild the bars from it. While item layout is suspended, scrollbar rebuilds
 * are handed to the SuspensionController, to be run on resume. The constructor wires the timers
 * and scrollbars and subscribes to controller messages before layout resumes.
 */
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using IS.Gantt.Properties;
using IS.Gantt.Search;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace IS.Gantt
{
	/// <summary>
	///     Main GanttControl control. Consists of two sub controllers for the header, and the actual diagram.
	/// </summary>
    public partial class GanttControl : Control, ISupportInitialize
    {
        #region ISupportInitialize
        public void MainControllerOnError(Exception error)
        {
            // Errors with no message are dropped. Others are logged first, then shown in a message
            // box queued through SafeBeginInvoke, so the observer's thread never blocks on the
            // dialog.
            if (error != null && error.Message != null)
            {
                Logging.LogError(error, "Inline");
                this.SafeBeginInvoke((a) =>
                {
                    Helpers.ErrMsgBox(error.Message);
                });
            }
        }
        public void MainControllerOnCompleted()
        {
        }
        #endregion

        private void RaiseShowStatus(string StatusText)
        {
            // A status text alone shows no wait cursor and keeps the stack flag at its default of
            // true.
            RaiseShowStatus(StatusText, false);
        }

        private void RaiseShowStatus(string StatusText, bool ShowCursor)
        {
            RaiseShowStatus(StatusText, ShowCursor, true);
        }

        private void RaiseShowStatus(string StatusText, bool ShowCursor, bool withStack = true, int Level = 0)
        {
            // The cursor is requested only when the text is non-empty, so clearing the status with
            // "" also drops the cursor whatever ShowCursor says.
            Controller.OnShowStatus(new GanttStatusEventArgs(StatusText, ShowCursor && StatusText.Length > 0, withStack, Level));
        }

        internal void OnBeforeDrawHeader(Graphics gfx, Rectangle Bounds, int barAreaTop)
        {
            // The top of the bar area is recorded on every header draw. OnPaint clips to it and
            // SetupVScrollBar positions the vertical bar below it, so both depend on the header
            // having been drawn first.
            m_BarAreaTop = barAreaTop;
            if (BeforeDrawHeader != null)
            {
                BeforeDrawHeader(this, new GanttDrawEventArgs(gfx, Bounds));
            }

        }

        private void OnGranularityChanged()
        {
            // While layout is suspended the date span and repaint are skipped, so a granularity
            // change made inside a suspension has no visible effect until something else fixes the
            // span.
            if (!IsItemLayoutSuspended)
            {
                FixDateSpan();
                Invalidate();
            }
        }

        public void OnShowContextMenu(GanttItem item, MouseEventArgs mouse)
        {
            // The menu is shown only when nothing is being dragged, moved or resized, layout is
            // not suspended and no print is running. That keeps a right click during a bar
            // operation from opening it.
            if (ShowContextMenu != null && !m_MouseMoving && !bBarMoving && !bBarSizing && !IsItemLayoutSuspended && !IsPrinting)
            {
                if (tmrToolTip != null)
                {
                    // A pending or visible tooltip is stopped and hidden before the menu appears,
                    // so the two never overlap.
                    tmrToolTip.Stop();
                    HideTooltip(750);
                }

                ShowContextMenu(this, new GanttItemMouseEventArgs(item, mouse));
            }
        }

        void ISupportInitialize.BeginInit()
        {
            // Designer initialization brackets property loading with a layout suspension, so
            // properties set in any order cause no intermediate layouts.
            SuspendItemLayout();
        }

        void ISupportInitialize.EndInit()
        {
            // The date span is corrected before layout resumes, so the first layout after
            // initialization sees a consistent window.
            FixDateSpan();
            ResumeItemLayout();
        }

        /// <summary>
        ///     Handle scales
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // Only real scale factors are recorded. A height factor of 0 or 1 leaves the stored
            // factor and the settings untouched.
            if (factor.Height != 0 && factor.Height != 1)
            {
                // Check if we are the first to scale
                if (m_ScaleFactor == SizeF.Empty)
                {
                    // We are
                    m_ScaleFactor = factor;
                }  
                else 
                {
                    // At least one scale factor has succeeded me. I'll modify
                    // his scale factor
                    m_ScaleFactor.Width *= factor.Width;
                    // Factors multiply across successive calls. For example, 1.25 followed by 1.2
                    // gives an accumulated 1.5, and ApplyScaling then works from that product.
                    m_ScaleFactor.Height *= factor.Height;
                }
                // Apply the scaling to the real value
                GanttSettings.ApplyScaling();
            }                
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // The new font is pushed to the header and to the task and group default styles
            // through SetBaseFont, so all three follow the control's font.
            SetBaseFont(Font);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // The workspace style takes the control's back color and stores it as its default, but
            // only once settings and the style exist, which may not be true early in construction.
            if (this.GanttSettings != null && GanttSettings.WorkSpaceFormatStyle != null)
            {
                GanttSettings.WorkSpaceFormatStyle.Color = this.BackColor;
                GanttSettings.WorkSpaceFormatStyle.SetDefault();
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);

            //taskitem
            BarFormatStyle taskItemStyle = Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.TaskItemDefaultStyle) as BarFormatStyle;
            if (taskItemStyle != null)
            {
                taskItemStyle.ForegroundStyle.Color = this.ForeColor;
                taskItemStyle.SetDefault();
            }

            //group
            BarFormatStyle groupItemStyle = Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.GroupItemDefaultStyle) as BarFormatStyle;
            if (groupItemStyle != null)
            {
                groupItemStyle.ForegroundStyle.Color = this.ForeColor;
                groupItemStyle.SetDefault();
            }

            //header
            Controller.HeaderManager.SetForeColor(this.ForeColor);
            Controller.HeaderManager.SetDefault();
        }

        public void SetBaseFont(Font f)
        {
            Controller.HeaderManager.SetBaseFont(f);
            Controller.HeaderManager.SetDefault();


            //taskitem
            BarFormatStyle taskItemStyle = Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.TaskItemDefaultStyle) as BarFormatStyle;
            if (taskItemStyle != null)
            {
                // Each style gets its own Font instance built from the family, size and style,
                // rather than sharing the caller's object.
                taskItemStyle.ForegroundStyle.Font = new Font(f.FontFamily, f.Size, f.Style);
                taskItemStyle.SetDefault();
            }

            //group
            BarFormatStyle groupItemStyle = Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.GroupItemDefaultStyle) as BarFormatStyle;
            if (groupItemStyle != null)
            {
                groupItemStyle.ForegroundStyle.Font = new Font(f.FontFamily, f.Size, f.Style);
                groupItemStyle.SetDefault();
            }
        }

        public void SetModified()
        {
            Model.SetModified();
        }

        public void ResetModified()
        {
            Model.ResetModified();
        }

        #region Serialization Extensions

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStartDate()
        {
            // Returning false from these ShouldSerialize methods keeps the designer from writing
            // StartDate, EndDate, CalendarList and Project into generated code. These values are
            // set at run time instead.
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEndDate()
        {
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCalendarList()
        {
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeProject()
        {
            return false;
        }
        #endregion

        #region Undo-redo functionality
        public void Undo()
        {
            // When a persistency manager is attached, undo goes through it. Otherwise the model's
            // own history is used.
            var pmCtrl = Controller.PersistencyManager;
            if (pmCtrl == null)
            {
                Model.Undo();
            }
            else
            {
                pmCtrl.Undo();
            }
        }

        public void Redo()
        {
            // Mirrors Undo: redo goes to the persistency manager when one exists, and to the model
            // otherwise.
            var pmCtrl = Controller.PersistencyManager;
            if (pmCtrl == null)
            {
                Model.Redo();
            }
            else
            {
                pmCtrl.Redo();
            }
        }

        internal void RedoIsolated()
        {
            Model.RedoIsolated();
        }

        public void HistorySetUndoPoint()
        {
            Model.HistorySetUndoPoint();
        }

        public void HistoryClear()
        {
            Model.HistoryClear();
        }

        public void SetHistoryModified()
        {
            Model.SetHistoryModified();
        }
        #endregion

        #region Clipboard functionality

        [UIPermission(SecurityAction.Demand, Clipboard = UIPermissionClipboard.AllClipboard)]
        private bool ClipboardItemsAvailable()
        {
            bool retval;

            try
            {
                // Any clipboard failure, such as the clipboard being held by another process, is
                // reported as no items being available rather than thrown.
                retval = Clipboard.ContainsData(ItemsClipboardFormat);
            }
            catch (Exception)
            {
                retval = false;
            }

            return retval;
        }

        [UIPermission(SecurityAction.Demand, Clipboard = UIPermissionClipboard.AllClipboard)]
        private void SetClipboardData()
        {
            Helpers.CursorWait();

            // The adapter is created with the current diagram type and view mode, so the XML
            // records the context the items were copied from.
            XMLClipboardAdapter clip = new XMLClipboardAdapter(Model, DiagramType, ViewMode);
            
            // In task view, or in a resource plan diagram, the selected items are copied. In any
            // other combination the selected resources are copied instead.
            if (m_ViewMode == ViewModes.Tasks || DiagramType == DiagramTypes.ResourcePlan)
            {
                clip.AddGanttItemCollection(SelectedItems.ToList());
            }
            else
            {
                clip.AddGanttItemCollection(SelectedResources);
            }

            string xml = "";

            try
            {
                xml = clip.GetXML();
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex);
            }

            // When the XML could not be built, or came back empty, nothing is placed on the
            // clipboard.
            if (string.IsNullOrEmpty(xml))
            {
                return;
            }

            try
            {
                // The clipboard is cleared and, after a 100 ms pause, the XML is stored under the
                // control's private format name. ClipboardItemsAvailable later checks for that
                // same format.
                Clipboard.Clear();
                Thread.Sleep(100);
                Clipboard.SetData(ItemsClipboardFormat, xml);
            }
            catch (Exception ex)
            {
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(ex.Message);
            }
            finally
            {
                Helpers.CursorDefault();
            }
        }

        [UIPermission(SecurityAction.Demand, Clipboard = UIPermissionClipboard.AllClipboard)]
        private void GetClipboardData()
        {
            // The availability check comes before BeginLoadData, so an empty clipboard leaves no
            // load bracket open.
            if (!ClipboardItemsAvailable())
            {
                return;
            }

            Helpers.CursorWait();
            // The paste runs inside a BeginLoadData/EndLoadData bracket, so the model handles all
            // pasted items as one load.
            Model.BeginLoadData();
            try
            {
                string xmldata = (string)Clipboard.GetData(ItemsClipboardFormat);
                XMLClipboardAdapter clip = XMLClipboardAdapter.SetXML(xmldata);

                // Pasted items get their name prefix from the localized resources.
                clip.CopyOfPrefixString = Properties.Resources.CopyOfPrefixString;

                clip.PasteClipboardData(this);
            }
            catch (Exception ex)
            {
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(ex.Message);
            }
            finally
            {
                // The finally block runs on success and on failure alike. The load always ends
                // with selected items rebuilt, they are scrolled into view, the cursor is restored
                // and ItemsChanged is raised.
                Model.EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
                EnsureSelectedItemsVisible();
                Helpers.CursorDefault();
                Controller.RaiseItemsChanged();
            }
        }

        #endregion

        #region Deserialization

        /// <summary>
        ///     Serializes the whole GanttControl, i.e. the data and the layout.
        /// </summary>
        public void SerializeData(string fileName)
        {
            Model.SerializeData(fileName);
        }

        /// <summary>
        ///     Deserializes the whole GanttControl, i.e. the data and the layout.
        /// </summary>
        public void DeSerializeData(string fileName)
        {
            Model.DeSerializeData(fileName);
        }
		#endregion

		private void FixTaskStartDates()
		{
			// Each task's StartDate is reassigned to itself inside a BeginEdit/EndEdit(true) pair,
			// so whatever the setter derives from the date is recomputed and committed once per
			// task.
			foreach (TaskItem t in Model.Tasks)
			{
				t.BeginEdit();
				t.StartDate = t.StartDate;
				t.EndEdit(true);
			}
		}

		#region XML (de)serialization
		/// <summary>
		///     Serializes the whole GanttControl, i.e. the data and the layout.
		/// </summary>
		public void SerializeDataXML(string fileName)
		{
			Model.SerializeDataXML(fileName);
		}

		/// <summary>
		///     Deserializes the whole GanttControl, i.e. the data and the layout.
		/// </summary>
		public void DeSerializeDataXML(string fileName, bool DifferentialLoad)
        {
            // DifferentialLoad is passed straight through to the model, which decides how the file
            // is merged with the data already loaded.
            Model.DeSerializeDataXML(fileName, DifferentialLoad);
        }
        #endregion
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;

        /// <summary>
        /// SizeF.Empty marks that no scale factor has been recorded yet. ScaleControl replaces it
        /// on the first real scale and multiplies into it after that.
        /// </summary>
        internal SizeF m_ScaleFactor = SizeF.Empty;
        /// <summary>
        /// These two dates bound the visible time window. Horizontal scrolling, resizing and the
        /// Ensure methods all move them, and the constructor starts them 21 days either side of
        /// now.
        /// </summary>
        private DateTime m_StartDate = DateTime.MinValue;
        private DateTime m_EndDate = DateTime.MinValue;
        
        internal ScrollBar vScrollBar = new VScrollBar();
        internal ScrollBar hScrollBar = new HScrollBar();
        /// <summary>
        /// This timer delays showing the bar tooltip. Its interval can be overridden once through
        /// HideTooltip and is reset to the manager's default on each tick.
        /// </summary>
        private System.Windows.Forms.Timer tmrToolTip = new System.Windows.Forms.Timer();
        private string TooltipText = "";

        private TimeSpan BarMovingDeltaLeft = new TimeSpan();
        private TimeSpan BarMovingDeltaRight = new TimeSpan();

        private Point RectangleSelectionP1 = Point.Empty;
        private Point RectangleSelectionP2 = Point.Empty;

        protected SelectionModes m_SelectionMode = SelectionModes.MultipleSelection;

        private bool m_AllowChangeViewMode = true;

        private int OldVscrollbarValue = -1;

        //default search settings
        private SearchSettings m_SearchSettings = new SearchSettings();

        //constructor
        public GanttControl(MainGanttControllerClass controller)
        {
            // Double buffering, with all painting done in WM_PAINT and a redraw on every resize,
            // lets OnPaint draw the whole diagram without flicker.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);

            //suspend layout during initialization
            SuspendItemLayout();

            try
            {
                // The default suspension controller is registered only when no implementation is
                // registered yet, so an earlier registration takes precedence. A failure here is
                // logged and construction continues.
                if (FoundationFactory.Instance.FindType<ISuspensionControllerClass>() == null)
                {
                    FoundationFactory.Instance.Type<ISuspensionControllerClass>(typeof(SuspensionControllerClass));
                }
                SpeedUpMsgPackLoad();
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }

            // The controller gets its back-reference before anything that goes through Controller
            // runs, because the scrollbar setup below relies on it.
            m_Controller = controller;
            m_Controller.GanttControl = this;
            m_TooltipManager = new ToolTipManager(this);

            if (m_TooltipManager != null)
            {
                // A manager created just above is never null, so the default interval is normally
                // taken from it. The 750 ms branch is the fallback.
                tmrToolTip.Interval = m_TooltipManager.DefaultInterval;
            }
            else
            {
                tmrToolTip.Interval = 750;
            }

            tmrToolTip.Tick += tmrToolTip_Tick;
            // The initial window spans 42 days, centred on the current time.
            m_StartDate = DateTime.Now.AddDays(-21);
            m_EndDate = DateTime.Now.AddDays(+21);
           
            // The scrollbars are created hidden and disabled here. They get real ranges only when
            // a later call passes createNew false.
            SetupVScrollBar(true);
            SetupHScrollBar(true);

            ResizeMode = ResizeModes.Scale;

            // A 50 ms timer that starts disabled. Its tick handler is hooked here.
            tmrMove = new System.Windows.Forms.Timer();
            tmrMove.Enabled = false;
            tmrMove.Interval = 50;
            tmrMove.Tick += tmrMove_Tick;

            //hook up to notifications
            this.MainControllerObserver = new Observable<MainControllerMessage>.Observer(MainControllerOnNext, MainControllerOnError, MainControllerOnCompleted);
            // The observer subscribes after the control is fully wired, so controller messages
            // cannot arrive at a half-built control. Errors go to MainControllerOnError.
            this.MainControllerObserver.Subscribe(this.Controller);

            ResetModified();
            ResumeItemLayout();
        }

        protected override void WndProc(ref Message m)
        {
            //let the control do its job first, so any auto scroll messages are sent before we propigate
            base.WndProc(ref m);

            // After normal processing, messages with this code are forwarded to ScrollBuddy so the
            // two controls scroll together. The scrolling flag stops the buddy's forwarded message
            // from bouncing back here endlessly.
            if (m.Msg == 0x115 && !scrolling && ScrollBuddy != null && ScrollBuddy.IsHandleCreated)
            {
                scrolling = true;

                SendMessage(ScrollBuddy.Handle, m.Msg, m.WParam, m.LParam);

                scrolling = false;
            }
        }

        private void BeginItemMoveResize(string actionState)
        {
            // The action name becomes the controller status until EndItemMoveResize restores it,
            // and the history pulser is pulsed as the operation starts.
            Controller.ControllerStatus = actionState;
            Invalidate();
            if (Controller.HistoryPulser != null)
            {
                Controller.HistoryPulser.Pulse();
            }
        }

        private void EndItemMoveResize()
        {
            if (Controller.HistoryPulser != null)
            {
                //Force a wait to make sure the current operation is completed
                Helpers.CursorWait();
                // The wait is capped at 20000 ms. The default cursor comes back only when layout
                // is not suspended, because otherwise the suspension still owns the cursor.
                Controller.HistoryPulser.Wait(20000);
                if (!IsItemLayoutSuspended)
                {
                    Helpers.CursorDefault();
                }
            }
            // The controller status is restored whether or not a pulser exists, undoing the status
            // set in BeginItemMoveResize.
            Controller.RestoreControllerStatus();

            Invalidate();
        }

        #region Public methods

        public void HideTooltip(int milliseconds = 750)
        {
            // The manager is hidden only when a tooltip is actually shown, and the flag is cleared
            // so the next tick can show one again.
            if (bTooltipShown)
            {
                m_TooltipManager.Hide();
                bTooltipShown = false;
            }

            tmrToolTip.Enabled = false;

            // 750 acts as a "keep the current interval" value. Any other number becomes the delay
            // before the next tooltip, and tmrToolTip_Tick resets it to the default afterwards.
            if (milliseconds != 750)
            {
                tmrToolTip.Interval = milliseconds;
            }
        }

        protected override void OnCreateControl()
        {
            // Creation is skipped entirely, including the base call, while the control is
            // disposing or the controller is not ready. Otherwise collection events are hooked
            // before the first paint runs.
            if (!Disposing && !IsDisposed && Controller != null && Controller.LayoutLogicController != null)
            {
                base.OnCreateControl();
                Model.SetupCollectionEvents();
                Controller.LayoutLogicController.PerformFirstPaint();
            }
        }

        public void BeginLoadData()
        {
            Model.BeginLoadData();
        }

        public void EndLoadData()
        {
            Model.EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
        }

        public void SuspendItemLayout()
        {
            SuspendItemLayout(true);
        }

        public void SuspendItemLayout(bool WaitCursor)
        {
            if (Created)
            {
                // Before the handle is created this does nothing, so suspensions requested during
                // construction are not counted.
                Controller.SuspensionController.SuspendItemLayout(WaitCursor);
            }
        }

        public void ResumeItemLayout(bool performItemLayout = false)
        {
            if (Created)
            {
                if (performItemLayout)
                {
                    // Passing true marks the items as needing an update first, so the resume that
                    // follows performs a full item layout.
                    Controller.LayoutLogicController.NeedsItemsUpdate();
                }
                Controller.SuspensionController.ResumeItemLayout(false);
            }
        }

        #endregion
        #region Control management

        private void tmrToolTip_Tick(object sender, EventArgs e)
        {
            // The timer fires once per hover. It is stopped immediately and its interval reset,
            // undoing any one-time value set by HideTooltip.
            tmrToolTip.Stop();
            tmrToolTip.Interval = m_TooltipManager.DefaultInterval;

            if (GanttSettings.BarTooltips == TooltipDisplayOptions.Text)
            {
                // Text tooltips are placed above the hovered row, at one row height plus 8 pixels
                // over the mouse. Other tooltip kinds go one row height below it. Both are offset
                // 6 pixels to the right.
                m_TooltipManager.Show(this.TooltipText, this.TooltipX + 6, this.TooltipY - this.GanttSettings.RowHeight - 8);
            }
            else
            {
                m_TooltipManager.Show(this.TooltipText, this.TooltipX + 6, this.TooltipY + this.GanttSettings.RowHeight);
            }
            bTooltipShown = true;
        }

        internal void SetupVScrollBar(bool createNew)
        {
            // During suspension or controller initialization, a refresh is only scheduled for when
            // layout resumes. Creating the bar is never deferred.
            if ((IsItemLayoutSuspended || Controller.ControllerStatus == "Initializing") & !createNew)
            {
                Controller.SuspensionController.SetupVScrollBarOnResume();
                return;
            }
            // The bar sits below the header (m_BarAreaTop) and above the horizontal bar, along the
            // right edge.
            int height = this.ClientRectangle.Height - m_BarAreaTop - HScrollBarHeight;
            vScrollBar.SetBounds(ClientRectangle.Width - vScrollBar.Width, ClientRectangle.Top + m_BarAreaTop + 1, vScrollBar.Width, height - 1);

            vScrollBar.Minimum = 0;

            if (!(createNew))
            {
                //determine the view size of the diagram and the total diagram height
                int vWinSize = vScrollWindowSize;
                int TotalHeight = 0;

                // Rows of variable height use the bottom of the last row as the total height.
                // Uniform rows use the row count times the row height.
                if (Controller.CurrentView.HasVariableHeightRows && Controller.CurrentView.ItemCount > 0)
                {
                    TotalHeight = Controller.CurrentView.LastRowBottom;
                }
                else
                {
                    // For example, with MaxRowIndex 49 and RowHeight 20, the total height is 1000
                    // pixels.
                    TotalHeight = (MaxRowIndex + 1) * GanttSettings.RowHeight;
                }

                // The bar is used only when the content is taller than the window. With a total of
                // 1000 and a window of 400, Maximum is 1000, LargeChange is 400 and Value is
                // clamped to at most 601.
                if (TotalHeight > 0 && vWinSize > 0 && TotalHeight > vWinSize)
                {

                    vScrollBar.SmallChange = GanttSettings.RowHeight;
                    vScrollBar.Maximum = TotalHeight;
                    vScrollBar.LargeChange = vWinSize;
                    vScrollBar.Value = Math.Min(vScrollBar.Value, Math.Max(0, vScrollBar.Maximum - vScrollBar.LargeChange + 1));

                }
                else
                {
                    // When everything fits, the bar is hidden and the method returns early,
                    // skipping the visibility logic below.
                    vScrollBar.Visible = false;
                    vScrollBar.Enabled = false;
                    return;
                }
            }

            if (createNew)
            {
                // On creation the bar is added to the control and its handlers are hooked exactly
                // once. A failure resetting Value to 0 is ignored.
                this.Controls.Add(vScrollBar);
                vScrollBar.ValueChanged += vScrollBar_ValueChanged;
                vScrollBar.MouseEnter += ScrollBar_MouseEnter;
                vScrollBar.VisibleChanged += vScrollBar_VisibleChanged;
                vScrollBar.Visible = false;
                vScrollBar.Enabled = false;
                try
                {
                    vScrollBar.Value = 0;
                }
                catch
                {
                }
            }
            else
            {
                vScrollBar.Enabled = NeedsVScrollbar;
                // On a slave control the bar is shown only in horizontal split mode, even when
                // scrolling is needed.
                vScrollBar.Visible = vScrollBar.Enabled && (!IsSlaveControl || Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Horizontal);
            }
        }

        internal void SetupHScrollBar(bool createNew, bool setvalue = true)
        {
            if (IsItemLayoutSuspended & !createNew)
            {
                Controller.SuspensionController.SetupHScrollBarOnResume();
                return;
            }

            // Whether a vertical bar is needed decides how wide the horizontal bar can be and how
            // much margin is kept for the vertical one.
            bool thereismore = NeedsVScrollbar;

            double ppd = this.PixelsPerDay;
            int width = 0;

            if (thereismore)
            {
                width = Math.Max(0, this.ClientRectangle.Width - vScrollBar.Width);
            }
            else
            {
                width = Math.Max(0, this.ClientRectangle.Width);
            }

            hScrollBar.SetBounds(0, this.ClientRectangle.Bottom - hScrollBar.Height, width, hScrollBar.Height);
            hScrollBar.Minimum = 0;

            if (!(createNew))
            {
                // A range is computed only when the zoom is positive and the view has a defined
                // minimum date. Otherwise the bar keeps its state and only its enabled and visible
                // flags are refreshed.
                if (ppd > 0 && this.Controller.CurrentView.MinDate.IsDefined())
                {
                    //determine the view size of the diagram and the total diagram height
                    int vWinSize = Math.Max(0, width);

                    int rightMargin = RightScrollMargin;
                    int scrollBarMargin = 0;

                    if (thereismore)
                    {
                        rightMargin = rightMargin + vScrollBar.Width;
                        scrollBarMargin = scrollBarMargin + vScrollBar.Width;
                    }
                    else
                    {
                        if (vScrollBar.Value != 0)
                        {
                            // Without a vertical bar the vertical scroll position is reset to 0.
                            vScrollBar.Value = 0;
                        }
                    }

                    // The scrollable range runs from the earliest item date, less the left margin,
                    // to the latest item date plus the right margin. Margins are converted from
                    // pixels to days by dividing by pixels per day.
                    DateTime hMin = this.Controller.CurrentView.MinDate.AddDays(-this.LeftScrollMargin / ppd);
                    DateTime hMax = this.Controller.CurrentView.MaxDate.AddDays(rightMargin / ppd);

                    // The range widens to include the current window, so a window scrolled past
                    // the items stays reachable.
                    if (m_StartDate < hMin)
                    {
                        hMin = m_StartDate;
                    }
                    if (m_EndDate > hMax)
                    {
                        hMax = m_EndDate;
                    }

                    // For example, a 60-day range at 10 pixels per day is 600 pixels. Less a
                    // 17-pixel vertical bar that gives 583, and less the 2 on the next line, 581.
                    int hrange = (int)Math.Floor((hMax - hMin).TotalDays * ppd) - scrollBarMargin;

                    hrange = hrange - 2;

                    // The bar is shown only when the range is at least the visible width. With a
                    // range of 581 and a width of 500, Maximum is 581 and LargeChange is 500.
                    if (hrange > 0 && vWinSize > 0 && hrange >= vWinSize)
                    {
                        hScrollBar.SmallChange = Math.Max(1, (int)(Math.Ceiling(PixelsPerDay)));
                        hScrollBar.Maximum = hrange;
                        hScrollBar.LargeChange = vWinSize;
                        if (setvalue)
                        {
                            // The thumb position is the window start's distance from the range
                            // start, in pixels. Ten days at 10 pixels per day gives 100, which is
                            // clamped to Maximum − LargeChange + 1, here 82.
                            int newvalue = (int)((m_StartDate - hMin).TotalDays * PixelsPerDay);

                            try
                            {
                                // Exceptions from assigning Value are ignored and the bar is still
                                // updated. setvalue false is used while scrolling, so the
                                // handler's own e.NewValue is not overwritten.
                                hScrollBar.Value = Math.Min(hScrollBar.Maximum - hScrollBar.LargeChange + 1, Math.Max(hScrollBar.Minimum, newvalue));
                            }
                            catch (Exception)
                            {
                            }
                            hScrollBar.Update();
                        }
                    }
                    else
                    {
                        hScrollBar.Visible = false;
                        hScrollBar.Enabled = false;
                        return;
                    }
                }
            }

            if (createNew)
            {
                this.Controls.Add(hScrollBar);
                hScrollBar.Scroll += hScrollBar_Scroll;
                hScrollBar.MouseEnter += ScrollBar_MouseEnter;
                hScrollBar.Visible = false;
                hScrollBar.Enabled = false;
                
                try
                {
                    hScrollBar.Value = 0;
                }
                catch
                {
                }
            }
            else
            {
                // After a rebuild, visibility simply follows NeedsHScrollbar.
                hScrollBar.Enabled = NeedsHScrollbar;
                hScrollBar.Visible = hScrollBar.Enabled;
            }
        }


        public void SetUpScrollbars()
        {
            // The vertical bar is rebuilt first because the horizontal setup reads the vertical
            // bar's state and width.
            SetupVScrollBar(false);
            SetupHScrollBar(false);
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {

            // The repaint and the slave notification run only for a changed value and only when
            // layout is not suspended.
            if (OldVscrollbarValue != vScrollBar.Value && !IsItemLayoutSuspended)
            {
                if (!IsItemLayoutSuspended)
                {
                    Invalidate();
                    Update();
                }
                // Fire Event for slave
                Controller.OnScrollChanged(this);
            }
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // When a drag or click sequence ends, both bars are rebuilt from the new window and
            // the event value is synced to the rebuilt bar before listeners are told.
            if (e.Type == ScrollEventType.EndScroll)
            {
                SetupVScrollBar(false);
                SetupHScrollBar(false);
                e.NewValue = hScrollBar.Value;
                Controller.OnHorizontalScrollChanged();
            }
            else
            {
                if (IsItemLayoutSuspended)
                {
                    return;
                }

                double ppd = PixelsPerDay;
                if (ppd <= 0)
                {
                    return;
                }
                // The window length in days is kept fixed while scrolling. Only its position
                // moves.
                double range = DeltaDays;

                // An arrow click at the left end extends past the range. The window shifts one day
                // earlier, with the start rounded by CeilDate to a day boundary, and the bar is
                // pinned at its minimum.
                if (e.NewValue <= hScrollBar.Minimum && e.Type == ScrollEventType.SmallDecrement)
                {
                    m_StartDate = m_StartDate.AddDays(-1).CeilDate(Granularities.Day);
                    m_EndDate = m_StartDate.AddDays(range);
                    SetupVScrollBar(false);
                    SetupHScrollBar(false, false);
                    e.NewValue = hScrollBar.Minimum;
                    Invalidate();
                }
                else if (e.NewValue >= hScrollBar.Maximum - hScrollBar.LargeChange && e.Type == ScrollEventType.SmallIncrement)
                {
                    // An arrow click at the right end likewise moves the window one day later and
                    // pins the thumb at the last valid value.
                    m_StartDate = m_StartDate.AddDays(1);
                    m_EndDate = m_StartDate.AddDays(range);
                    SetupVScrollBar(false);
                    SetupHScrollBar(false, false);
                    e.NewValue = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
                    Invalidate();
                }
                else if (e.NewValue != e.OldValue)
                {
                    DateTime hMax = this.Controller.CurrentView.MaxDate.AddDays(this.RightScrollMargin / ppd);

                    // Once the window end is past the items' right limit, the end is moved and the
                    // start follows it. Otherwise the start is moved. In both cases the pixel
                    // delta becomes days: 50 pixels at 10 pixels per day is 5 days.
                    if (m_EndDate > hMax)
                    {
                        m_EndDate = m_EndDate.AddDays((e.NewValue - e.OldValue) / ppd);
                        m_StartDate = m_EndDate.AddDays(-range);
                    }
                    else
                    {
                        m_StartDate = m_StartDate.AddDays((e.NewValue - e.OldValue) / ppd);
                        m_EndDate = m_StartDate.AddDays(range);
                    }
                    Invalidate();
                }
            }
           
        }

        #endregion

        #region Scroll-based positioning methods

        public void ScrollToTop()
        {
            ScrollOffsetY = 0;
        }

        public void EnsureItemVisible(GanttItem item)
        {
            // Hidden items and items without a row index are ignored.
            if (item == null || !item.Visible)
            {
                return;
            }

            if (item.RowIndex < 0)
            {
                return;
            }

            if (item.ParentItem != null)
            {
                // A collapsed parent is expanded and the control refreshed, so the item's row
                // position is current before it is measured.
                if (!item.ParentItem.IsExpanded)
                {
                    item.ParentItem.Expand();
                    Refresh();
                }
            }

            RowInfo ri = item.RowInfo(CurrentView);
            // The rectangle spans the item's dates in x and its row in y, in diagram coordinates.
            Rectangle ItemRect = new Rectangle(Date2x(item.StartDate), ri.RowTop,
                Date2x(item.EndDate) - Date2x(item.StartDate), ri.RowHeight);

            bool forcezoom = false;

            // Gantt tasks longer than seven days force a zoom that fits the whole bar, instead of
            // just shifting the window.
            if (item.ItemType == GanttItemType.TaskItem
                && DiagramType == DiagramTypes.Gantt
                && item.BaseDuration.TotalDays > 7)
            {
                forcezoom = true;
            }

            EnsureVerticalVisible(ItemRect);
            EnsureHoricontalVisible(ItemRect, forcezoom);
        }

        public void EnsureRowindexVisible(int rowIndex)
        {
            EnsureRowindexVisible(CurrentView.ItemByRowIndex(rowIndex));
        }

        public void EnsureRowindexVisible(GanttItem item)
        {
            // Nothing happens without an enabled vertical bar, since no vertical scroll is
            // possible then.
            if (!vScrollBar.Enabled || item == null)
                return;

            RowInfo ri = item.RowInfo(CurrentView);
            // Only the vertical extent matters here. The x position and the width of 1 are
            // placeholders that only EnsureVerticalVisible reads.
            Rectangle ItemRect = new Rectangle(ClientRectangle.Width / 2, ri.RowTop, 1, ri.RowHeight);

            EnsureVerticalVisible(ItemRect);
        }

        public void EnsureBoundsVisible(Rectangle r)
        {
            EnsureVerticalVisible(r);
            EnsureHoricontalVisible(r, false);
        }

        public void EnsureVerticalVisible(Rectangle r)
        {
            // ScrollOffsetY is the negative scroll position. A row above the view, or one taller
            // than the view, is aligned to the top.
            if (r.Top < -ScrollOffsetY || r.Height > vScrollWindowSize)
            {
                ScrollOffsetY = -r.Top;
                Controller.OnScrollChanged(this);
            }
            else if (r.Bottom > -ScrollOffsetY + vScrollWindowSize)
            {
                // A row below the view is aligned to the bottom. With Top 500, Height 20, a window
                // of 300 and an offset of −100, the offset becomes −220, so rows 220 to 520 show.
                ScrollOffsetY = -(r.Top - (vScrollWindowSize - r.Height));
                Controller.OnScrollChanged(this);
            }
        }

        public void EnsureHoricontalVisible(Rectangle r, bool forcezoom)
        {
            // Zero-width bars, such as milestones, are not scrolled horizontally.
            if (r.Width < 1)
            {
                return;
            }

            // The target dates include the left margin, plus the vertical bar width and right
            // margin on the right, so the bar does not end up under the scrollbar.
            DateTime StartDate = x2Date(r.Left - LeftScrollMargin);
            DateTime EndDate = x2Date(r.Right + VScrollBarWidth + RightScrollMargin);
            double range = DeltaDays;
            double StartEndDateRange = (EndDate - StartDate).TotalDays;

            DateTime newStart = m_StartDate;
            DateTime newEnd = m_EndDate;

            // Forced zoom makes the window exactly the target span, whatever its length.
            if (forcezoom)
            {
                newStart = StartDate;
                newEnd = EndDate;
            }
            else
            {
                // A target starting before the window moves the start to it. The end follows at
                // the same window length, unless the target is longer than the window, in which
                // case the window takes the target's end. For example, with a 42-day window and a
                // 10-day target, the end becomes the start plus 42 days.
                if (StartDate < m_StartDate)
                {
                    newStart = StartDate;
                    if (StartEndDateRange > range)
                    {
                        newEnd = EndDate;
                    }
                    else
                    {
                        newEnd = newStart.AddDays(range);
                    }
                }
                // A target ending past the window end shifts the window right at the same length,
                // or widens it to the target when the target is longer.
                if (EndDate > newEnd)
                {
                    if (StartEndDateRange > range)
                    {
                        newStart = StartDate;
                        newEnd = EndDate;
                    }
                    else
                    {
                        newEnd = EndDate;
                        newStart = newEnd.AddDays(-range);
                    }
                }
            }              
            // Scrollbars, repaint and the horizontal scroll notification run only when the window
            // actually moved.
            if (newStart != m_StartDate || newEnd != m_EndDate)
            {
                SetStartAndEndDate(newStart, newEnd);
                SetUpScrollbars();
                Invalidate();
                Controller.OnHorizontalScrollChanged();
            }
        }

        #endregion

        /// <summary>
        ///     Calculates the width of all icons to display next to the bas
        /// </summary>
        private int GetIconsWidth(GanttItem itm)
        {
            int CalculatedBarImgWidth = 0;
            // Icon space is reserved only when Gantt icons are enabled, and only in task view or a
            // resource plan diagram. Each icon counts as 18 pixels.
            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ShowIconsOnGantt) 
                && (m_ViewMode == ViewModes.Tasks || DiagramType == DiagramTypes.ResourcePlan))
            {
                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status) 
                    && itm.ItemType == GanttItemType.TaskItem && ((TaskItem)itm).Status != TaskItem.TaskStates.Steady)
                   
                {
                    CalculatedBarImgWidth += 18;
                }
                // The estimated, priority, overdue and happiness icons count only for tasks that
                // are not Done.
                if (itm.ItemType == GanttItemType.TaskItem && ((TaskItem)itm).Status != TaskItem.TaskStates.Done)
                {
                    if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status)
                        && itm.ItemType == GanttItemType.TaskItem && ((TaskItem)itm).Estimated)
                    {
                        CalculatedBarImgWidth += 18;
                    }
                    if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Priority) 
                        && itm.ItemType == GanttItemType.TaskItem)
                    {
                        CalculatedBarImgWidth += 18;
                    }
                    if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.OverDue) 
                        && itm.ItemType == GanttItemType.TaskItem && ((TaskItem)itm).IsOverDue)
                    {
                        CalculatedBarImgWidth += 18;
                    }
                    if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Happiness) && 
                        itm.ItemType == GanttItemType.TaskItem && ((TaskItem)itm).Happiness != TaskItem.TaskHappiness.neutral)
                    {
                        CalculatedBarImgWidth += 18;
                    }
                }
                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.CustomIcons))
                {
                    //Count of Icons
                    CalculatedBarImgWidth += (itm.Icons.Count * 18);
                }
                //Add the images width
                if (CalculatedBarImgWidth > ClientRectangle.X)
                {
                    CalculatedBarImgWidth += 8;
                }
            }
            return CalculatedBarImgWidth;
        }

        #region Control Implementation
        private void vScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // When the bar appears, the current offset is stored as the view's initial offset
                // before Value is reset to 0. Exceptions from this are ignored.
                if (vScrollBar.Visible)
                {
                    CurrentView.InitialScrollOffsetY = ScrollOffsetY;
                }
                vScrollBar.Value = 0;
            }
            catch
            {
            }
        }

        
        private void ScrollBar_MouseEnter(object sender, EventArgs e)
        {
            // The default cursor is restored over the scrollbars, overriding any move or resize
            // cursor set by the diagram.
            Cursor = Cursors.Default;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control cancels any pending tooltip and clears the hover item.
            tmrToolTip.Stop();
            HideTooltip(750);
            Controller.OnItemHover(null);
        }

        protected override void OnResize(EventArgs e)
        {
            FixDateSpan();
            // Scrollbars are not rebuilt inside a controller critical section. The date span is
            // still fixed.
            if (!Controller.IsCriticalSection)
                SetUpScrollbars();
            base.OnResize(e);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {

            int oldWidth = this.Width;

            if (ResizeMode == ResizeModes.Scale)
            {
                // In Scale mode a width change stretches the window's end date by the width ratio.
                // For example, 42 days at width 800 resized to 1200 becomes start plus 63 days. A
                // width of 0, either old or new, is skipped to avoid dividing by zero.
                if (IsHandleCreated && Visible && width != 0 && oldWidth != 0 && oldWidth != width)
                {
                    m_EndDate = m_StartDate.AddDays(DeltaDays * ((double)width / (double)oldWidth));
                }
            }

            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            Invalidate(ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // This rectangle defines the drawable bars area (it can be cut by the clip region)
            Rectangle barAreaRect = new Rectangle(ClientRectangle.X, (m_BarAreaTop + 1), Bounds.Width, (Bounds.Height - m_BarAreaTop - 1));

            // Sets the clipping area for the bars drawing avoiding the header redraw
            // NOTE if printing this clipping is to be avoided because the painted area will be the same that maps the previous chart
            if (!IsPrinting)
                e.Graphics.SetClip(barAreaRect, CombineMode.Replace);

            try
            {
                // All drawing goes through DrawGraphics with the full client rectangle. Exceptions
                // raised while drawing are swallowed, so one failed paint leaves the control
                // usable.
                DrawGraphics(e.Graphics, this.ClientRectangle, IsPrinting);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
