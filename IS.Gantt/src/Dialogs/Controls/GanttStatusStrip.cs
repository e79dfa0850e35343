/*
 * Builds a status strip in code and keeps its labels in step with a Gantt controller. Once
 * Controller is set, the observer created in the constructor subscribes to it, and OnNext turns
 * each message subject into a UI-thread call of ShowStatus, ClearStatus, ShowItemStatus or
 * ShowProjectStatus. Status texts nest through a stack guarded by LockShowStatus, so each
 * non-empty status is undone by a later empty one that restores the text beneath it. ShowProgress
 * shows a bar below 100 percent and, through EnableGUI, disables the hosting form's controls until
 * progress reaches 100. Dispose tears down the observer before the items it would update.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using IS.Gantt.Controller;
using IS.Gantt.Properties;
using IS.Foundation;


namespace IS.Gantt.Dialogs.Controls
{
    public class GanttStatusStrip : StatusStrip
    {
        private StatusbarColorThemes m_StatusbarColorTheme;
        public ToolStripStatusLabel toolStripStatusLabelStatus;
        public ToolStripProgressBar toolStripStatusLabelProgress;
        public ToolStripStatusLabel toolStripStatusLabelTaskName;
        public ToolStripStatusLabel toolStripStatusLabelStartDate;
        public ToolStripStatusLabel toolStripStatusLabelEndDate;
        public ToolStripStatusLabel toolStripStatusLabelDuration;
        public ToolStripStatusLabel toolStripStatusLabelUser;
        public ToolStripStatusLabel toolStripStatusLabelSSL;
        public ToolStripStatusLabel toolStripStatusLabelDBConnection;
        public ToolStripStatusLabel toolStripStatusLabelItemCount;
        public ToolStripStatusLabel toolStripStatusLabelProjectStatus;
        public ToolStripControlHost toolStripStatusQueueCount;
        public FastProgressBarControl fastProgressBar;

        /// <summary>
        /// Format string that ShowItemStatus fills with four counts: tasks, groups, resources and
        /// the current view's item count.
        /// </summary>
        private String m_StatusBarItemStatus;
        private MainGanttControllerClass m_Controller = null;

        /// <summary>
        /// Both arrays are indexed by (int)ProjectStates in ShowProjectStatus, so their order has
        /// to follow the enum.
        /// </summary>
        private string[] projectStateNames = null;
        private ImageList imlProjectStates = null;

        private bool m_ShowWorkLoad = false;

		/// <summary>
		/// Counts item-status updates that have started but not finished. It is raised before
		/// Invoke and lowered at the end of the invoked delegate, and ShowItemStatus drops any call
		/// that arrives while it is above 1.
		/// </summary>
		private int ShowItemStatusInvokedCount = 0;

        [DefaultValue(StatusbarColorThemes.Light)]
        public StatusbarColorThemes StatusbarColorTheme
        {
            get
            {
                return m_StatusbarColorTheme;
            }
            set
            {
                // An unchanged value returns early, so the item colors are not rewritten.
                if (m_StatusbarColorTheme == value)
                    return;

                m_StatusbarColorTheme = value;

                switch (m_StatusbarColorTheme)
                {
                    // Any theme other than Light or Dark only stores the value and leaves the
                    // current colors as they are.
                    default:
                        break;

                    case StatusbarColorThemes.Light:
                        {
                            BackColor = SystemColors.Control;

                            // Only items already in Items are recolored; items added later keep
                            // their own ForeColor.
                            foreach (ToolStripItem item in Items)
                                item.ForeColor = SystemColors.ControlText;
                        }
                        break;

                    case StatusbarColorThemes.Dark:
                        {
                            BackColor = Color.FromArgb(255, 17, 17, 34);

                            foreach (ToolStripItem item in Items)
                                item.ForeColor = SystemColors.HighlightText;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Controls only whether ShowItemStatus rewrites the count text; it does not hide the count
        /// label.
        /// </summary>
        public bool ItemCountVisible { get; set; }

        /// <summary>
        /// Each non-empty status pushed by ShowStatus sits here until an empty status pops it and
        /// shows the entry below. Guarded by LockShowStatus.
        /// </summary>
        private Stack<StatusMessageItem> m_StatusStack = new Stack<StatusMessageItem>();
        protected int m_StatusCount = 1;
        /// <summary>
        /// Created in the constructor with OnNext and OnCompleted as handlers, subscribed in the
        /// Controller setter and disposed in Dispose.
        /// </summary>
        protected Observable<MainControllerMessage>.Observer MainControllerObserver { get; private set; }

        public MainGanttControllerClass Controller
        {
            get
            {
                return m_Controller;
            }
            set
            {
                // Assigning the same controller again returns here, so the observer is not
                // subscribed twice.
                if (m_Controller == value)
                    return;

                m_Controller = value;
                // Only a non-null controller is subscribed to; assigning null just clears the
                // reference.
                if (m_Controller != null)
                {
                    try
                    {
                        MainControllerObserver.Subscribe(m_Controller);
                    }
                    catch (Exception ex)
                    {
                        // A failed subscription is logged rather than thrown, and the controller
                        // is still stored.
                        Logging.LogError(ex);
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowWorkLoad
        {
            get
            {
                return m_ShowWorkLoad;
            }
            set
            {
                m_ShowWorkLoad = value;
                // The setter shows or hides the hosted queue progress item directly.
                toolStripStatusQueueCount.Visible = m_ShowWorkLoad;
            }
        }

        protected object LockShowStatus = new object();
        /// <summary>
        /// Starts at -1 so that the first ShowProgress call with a value from 0 to 100 is never
        /// skipped as a duplicate.
        /// </summary>
        protected int LastProgressValue = -1;
        protected object LockShowProgress = new object();
        /// <summary>
        /// Starts true to match a form that begins enabled, so a first EnableGUI(true) does
        /// nothing.
        /// </summary>
        protected bool LastEnableGUI = true;

        public GanttStatusStrip()
            : base()
        {
            // Splits a '|'-separated resource into one display name per project state.
            projectStateNames = Resources.Enum_ProjectStates.Split(new char[] { '|' });
            imlProjectStates = BuiltIn.Icons.CreateProjectStatesImageList();

            m_StatusBarItemStatus = Resources.StatusBarItemStatus;

            toolStripStatusLabelStatus = new ToolStripStatusLabel();
            toolStripStatusLabelProgress = new ToolStripProgressBar();
            toolStripStatusLabelTaskName = new ToolStripStatusLabel();
            toolStripStatusLabelStartDate = new ToolStripStatusLabel();
            toolStripStatusLabelEndDate = new ToolStripStatusLabel();
            toolStripStatusLabelDuration = new ToolStripStatusLabel();
            toolStripStatusLabelUser = new ToolStripStatusLabel();
            toolStripStatusLabelSSL = new ToolStripStatusLabel();
            toolStripStatusLabelDBConnection = new ToolStripStatusLabel();
            toolStripStatusLabelItemCount = new ToolStripStatusLabel();
            toolStripStatusLabelProjectStatus = new ToolStripStatusLabel();

            fastProgressBar = new FastProgressBarControl();
            // The custom progress control is wrapped in a ToolStripControlHost so it can sit in
            // the strip like any other item.
            toolStripStatusQueueCount = new ToolStripControlHost(fastProgressBar, "QueueCount");

            // 
            // toolStripStatusLabelStatus
            // 
            toolStripStatusLabelStatus.Name = nameof(toolStripStatusLabelStatus);
            // Spring makes this label take the leftover width; the task-name label also springs,
            // so the two share that space.
            toolStripStatusLabelStatus.Spring = true;
            toolStripStatusLabelStatus.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelStatus.ImageAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelProgress
            // 
            toolStripStatusLabelProgress.Name = nameof(toolStripStatusLabelProgress);
            toolStripStatusLabelProgress.Style = ProgressBarStyle.Continuous;
            toolStripStatusLabelProgress.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelProgress.AutoSize = false;
            // Fixed at 180 by 19 pixels and hidden until ShowProgress receives a value below 100.
            toolStripStatusLabelProgress.Size = new Size(180, 19);
            toolStripStatusLabelProgress.Visible = false;
            // 
            // toolStripStatusLabelTaskName
            // 
            toolStripStatusLabelTaskName.Name = nameof(toolStripStatusLabelTaskName);
            toolStripStatusLabelProgress.TextAlign = ContentAlignment.MiddleRight;
            toolStripStatusLabelTaskName.Spring = true;
            // 
            // toolStripStatusLabelUser
            // 
            toolStripStatusLabelUser.Name = nameof(toolStripStatusLabelUser);
            // The user, SSL and connection labels stay hidden until ShowDBConnectionStatus reports
            // a connection.
            toolStripStatusLabelUser.Visible = false;
            toolStripStatusLabelUser.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelUser.ImageAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelUser.Margin = new Padding(8, 0, 0, 0);
            toolStripStatusLabelUser.Image = Resources.status_user;
            toolStripStatusLabelUser.AutoSize = true;
            // 
            // toolStripStatusLabelSSL
            // 
            toolStripStatusLabelSSL.Name = nameof(toolStripStatusLabelSSL);
            toolStripStatusLabelSSL.Text = Resources.SslStatusText;
            toolStripStatusLabelSSL.Visible = false;
            toolStripStatusLabelSSL.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelSSL.ImageAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelSSL.Margin = new Padding(8, 0, 0, 0);
            toolStripStatusLabelSSL.Image = Resources.status_lock;
            toolStripStatusLabelSSL.AutoSize = true;
            // 
            // toolStripStatusLabelDBConnection
            // 
            toolStripStatusLabelDBConnection.Name = nameof(toolStripStatusLabelDBConnection);
            toolStripStatusLabelDBConnection.Visible = false;
            toolStripStatusLabelDBConnection.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelDBConnection.ImageAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelDBConnection.Margin = new Padding(8, 0, 0, 0);
            // 
            // toolStripStatusLabelProjectStatus
            // 
            toolStripStatusLabelProjectStatus.Name = nameof(toolStripStatusLabelProjectStatus);
            toolStripStatusLabelProjectStatus.Visible = true;
            toolStripStatusLabelProjectStatus.TextAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelProjectStatus.ImageAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelProjectStatus.Margin = new Padding(8, 0, 0, 0);
            // 
            // toolStripStatusLabelDate
            // 
            toolStripStatusLabelStartDate.Name = nameof(toolStripStatusLabelStartDate);
            // Fixed widths keep the date and duration columns from shifting as hovered items
            // change their text.
            toolStripStatusLabelStartDate.AutoSize = false;
            toolStripStatusLabelStartDate.Size = new System.Drawing.Size(110, 19);
            toolStripStatusLabelStartDate.TextAlign = ContentAlignment.MiddleCenter;

            toolStripStatusLabelEndDate.Name = nameof(toolStripStatusLabelEndDate);
            toolStripStatusLabelEndDate.AutoSize = false;
            toolStripStatusLabelEndDate.Size = new System.Drawing.Size(110, 19);
            toolStripStatusLabelEndDate.TextAlign = ContentAlignment.MiddleCenter;


            // 
            // toolStripStatusLabelDuration
            // 
            toolStripStatusLabelDuration.Name = nameof(toolStripStatusLabelDuration);
            toolStripStatusLabelDuration.AutoSize = false;
            toolStripStatusLabelDuration.Size = new System.Drawing.Size(80, 19);
            toolStripStatusLabelDuration.TextAlign = ContentAlignment.MiddleCenter;


            // 
            // toolStripStatusQueueCount
            // 
            toolStripStatusQueueCount.Name = nameof(toolStripStatusQueueCount);
            toolStripStatusQueueCount.AutoSize = false;
            toolStripStatusQueueCount.Size = new Size(120, 19);
            toolStripStatusQueueCount.Visible = true;

            // 
            // toolStripStatusLabelItemCount
            // 
            toolStripStatusLabelItemCount.Name = nameof(toolStripStatusLabelItemCount);
            // A later change of StatusbarColorTheme to Light or Dark overwrites this color.
            toolStripStatusLabelItemCount.ForeColor = SystemColors.HighlightText;
            // 
            // GanttStatusStrip
            // 
            Items.AddRange(new ToolStripItem[] { toolStripStatusLabelStatus, toolStripStatusLabelProgress
                , toolStripStatusLabelTaskName, toolStripStatusLabelStartDate, toolStripStatusLabelEndDate, toolStripStatusLabelDuration
                , toolStripStatusLabelItemCount, toolStripStatusLabelUser, toolStripStatusLabelSSL, toolStripStatusLabelDBConnection
                , toolStripStatusLabelProjectStatus
                , toolStripStatusQueueCount
            });
            RenderMode = ToolStripRenderMode.ManagerRenderMode;

			ShowItemToolTips = true;

            // The observer exists from this point but receives nothing until Controller is
            // assigned.
            MainControllerObserver = new Observable<MainControllerMessage>.Observer(OnNext, null, OnCompleted);
            // With the stack still empty, this pops nothing, lowers m_StatusCount from 1 to 0, and
            // shows the Ready text with the default cursor.
            ShowStatus("", false);
            // Planning is shown until a ProjectSettingsChanged or AfterClearData message arrives.
            ShowProjectStatus(ProjectStates.Planning);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Keeps the proposed width and derives the height from the font. For example, a
            // FontHeight of 15 gives 24.75, which is truncated to 24.
            return new Size(proposedSize.Width, (int)(FontHeight * 1.65));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);            
            // Drawn after the base background so it is not painted over, giving a dark line near
            // the top edge.
            e.Graphics.DrawLine(Pens.MidnightBlue, Left, Top + 1, Right, Top + 1);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected void OnNext(MainControllerMessage value)
        {
            // Messages that arrive during or after disposal are ignored, so nothing is posted to a
            // disposed control.
            if (value == null || Disposing || IsDisposed)
                return;

            try
            {
                // Subjects are matched as plain strings; a subject not listed here is ignored.
                switch (value.Subject)
                {
                    case "ShowStatus":
                        // Missing data counts as an empty status, which pops one entry from the
                        // status stack.
                        if (value.Data == null)
                        {
                            this.SafeBeginInvoke(strip => strip.ShowStatus("", false));
                        }
                        else
                        {
                            (value.Data as GanttStatusEventArgs).Do(
                                args => this.SafeBeginInvoke(
                                    strip => strip.ShowStatus(args.StatusText, args.ShowWaitCursor)));
                        }
                        break;

                    case "ClearStatus":
                        this.SafeBeginInvoke(strip => strip.ClearStatus());
                        break;

                    // Layout, move and resize messages carry no item, so the hover details are
                    // cleared and the item counts are refreshed.
                    case "LayoutPerformed":
                    case "ItemsMoved":
                    case "ItemsResized":
                        this.SafeBeginInvoke(strip => strip.ShowItemStatus(null));
                        break;

                    case "ItemHover":
                        // Data of another type becomes null through the as cast, and
                        // ShowItemStatus then clears the item labels.
                        this.SafeBeginInvoke(strip => strip.ShowItemStatus(value.Data as GanttItemEventArgs));
                        break;

                    case "ProjectSettingsChanged":
                        {
                            var settings = value.Data as ProjectSettings;
                            // Settings data of any other type is ignored.
                            if (settings != null)
                            {
                                this.SafeBeginInvoke(strip => strip.ShowProjectStatus(settings.ProjectState));
                            }
                        }
                        break;

                    // Clearing the data resets the project state to Planning and empties the item
                    // details.
                    case "AfterClearData":
                        this.SafeBeginInvoke(strip => strip.ShowProjectStatus(ProjectStates.Planning));
                        this.SafeBeginInvoke(strip => strip.ShowItemStatus(null));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so one bad message does not end the
                // observer's handling.
                Logging.LogError(ex);
            }
        }

        /// <summary>
        /// Runs when the controller ends its message stream; the queue item is hidden unless the
        /// strip is already disposed.
        /// </summary>
        protected virtual void OnCompleted()
        {
            if (!IsDisposed)
            {
                toolStripStatusQueueCount.Visible = false;
            }
        }

        /// <summary>
        /// Drops every nested status at once and then shows the Ready text with the default cursor.
        /// For example, with three stacked statuses, the stack is emptied, the following pop finds
        /// nothing, and Ready is shown.
        /// </summary>
        protected void ClearStatus()
        {
            lock (LockShowStatus)
            {
                m_StatusStack.Clear();
            }

            ShowStatus(string.Empty, false, true);
            ShowItemStatus(null);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected void ShowStatus(string Status, bool WaitCursor, bool withStack = true)
        {
            try
            {
                bool hasStatus = !string.IsNullOrEmpty(Status);

                if (withStack)
                {
                    if (hasStatus)
                        m_StatusCount += 1;
                    else
                        m_StatusCount -= 1;

                    lock (LockShowStatus)
                    {
                        if (!hasStatus)
                        {
                            // An empty status with nothing stacked pops nothing and falls through
                            // to the Ready text.
                            if (m_StatusStack.Count > 0)
                                m_StatusStack.Pop();

                            // The previous entry supplies both the text and the cursor state, so
                            // an outer wait cursor comes back after an inner message ends.
                            if (m_StatusStack.Count > 0)
                            {
                                WaitCursor = m_StatusStack.Peek().WaitCursor;
                                Status = m_StatusStack.Peek().Status;
                            }
                            else
                                WaitCursor = false;
                        }
                        else
                        {
                            m_StatusStack.Push(new StatusMessageItem(Status, WaitCursor));
                        }
                    }
                }

                // Null or empty text at this point, including an emptied stack, shows the Ready
                // resource.
                if (string.IsNullOrEmpty(Status))
                    Status = Resources.StatusBarReady;

                // always set the Text because the status bar does not show the correct text is several cases
                // e.g. a TaskDialog is embeded, not shown, closed and the status text is already the same.
                toolStripStatusLabelStatus.Text = Status; 

                // The wait flag switches both the global cursor and the hourglass icon on the
                // status label together.
                if (WaitCursor)
                {
                    Globals.CursorWait();
                    toolStripStatusLabelStatus.Image = Resources.status_hourglass;
                }
                else
                {
                    Globals.CursorDefault();
                    toolStripStatusLabelStatus.Image = null;
                }
                toolStripStatusLabelStatus.Invalidate(); // for Mono
                // Update paints at once, so the text appears even while the calling code keeps the
                // UI thread busy.
                Update();

            }
            catch (Exception)
            {
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void ShowItemStatus(GanttItemEventArgs args)
        {
            if (!IsHandleCreated || ShowItemStatusInvokedCount > 1)
                return;

            try
            {
                MethodInvoker method = () =>
                {
                    // A null args or null Item clears the task name, dates and duration.
                    if (args == null || args.Item == null)
                    {
                        toolStripStatusLabelTaskName.Text = null;
                        toolStripStatusLabelStartDate.Text = null;
                        toolStripStatusLabelEndDate.Text = null;
                        toolStripStatusLabelDuration.Text = null;
                    }
                    else
                    {
                        args.Item.Do
                        (
                            item => 
                            {
                                toolStripStatusLabelTaskName.Text = item.Text;
                                toolStripStatusLabelStartDate.Text = item.StartDateForDisplay;
                                toolStripStatusLabelEndDate.Text = item.EndDateForDisplay;
                                toolStripStatusLabelDuration.Text = item.DurationForDisplay;
                            }
                        );
                    }

                    // Reads m_Controller without a null check, so Controller must be set whenever
                    // ItemCountVisible is true.
                    if (ItemCountVisible)
                    {
                        m_Controller.Model.Do(model =>
                            {
                                // The n0 format uses the current culture's group separator with no
                                // decimals; for example, 12345 becomes "12,345" under an English
                                // culture.
                                toolStripStatusLabelItemCount.Text = string.Format(
                                    m_StatusBarItemStatus,
                                    model.Tasks.Count.ToString("n0"),
                                    model.Groups.Count.ToString("n0"),
                                    model.Resources.Count.ToString("n0"),
                                    m_Controller.CurrentView.ItemCount.ToString("n0")
                                );
                            }
                        );

                        toolStripStatusLabelItemCount.Invalidate(); // for Mono
                    }

					Interlocked.Decrement(ref ShowItemStatusInvokedCount);
                };
				// The count is raised before Invoke so a call nested inside the delegate already
				// sees it.
				Interlocked.Increment(ref ShowItemStatusInvokedCount);
                // Invoke runs the delegate on the UI thread and waits for it; when already on the
                // UI thread it runs immediately.
                Invoke(method);
            }
            catch (Exception)
            {
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void ShowProgress(int PercentDone)
        {
            // A repeated value returns early, before any marshaling.
            if (PercentDone == LastProgressValue)
                return;

            try
            {
                if (InvokeRequired)
                {
                    // Off the UI thread the same value is posted back to run here on the UI
                    // thread.
                    this.SafeBeginInvoke(strip => strip.ShowProgress(PercentDone));
                }
                else
                {
                    lock (LockShowProgress)
                    {
                        // The raw value is stored before clamping. So -5 followed by -5 is
                        // skipped, while -5 followed by -3 runs both times and shows 0 each time.
                        LastProgressValue = PercentDone;
                        if (PercentDone < 0)
                            PercentDone = 0;

                        // Any value of 100 or more, for example 150, counts as finished.
                        if (PercentDone >= 100)
                        {
                            toolStripStatusLabelProgress.Visible = false;
                            EnableGUI(true);
                        }
                        else
                        {
                            EnableGUI(false);
                            toolStripStatusLabelProgress.Visible = true;
                            toolStripStatusLabelProgress.Value = PercentDone;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the state's integer value as the index into both the image list and the name array.
        /// An index that is out of range for either throws, the exception is ignored, and the
        /// display may be left partly or wholly unchanged.
        /// </summary>
        public void ShowProjectStatus(ProjectStates status)
        {
            try
            {
                toolStripStatusLabelProjectStatus.Image = imlProjectStates.Images[(int)status];
                toolStripStatusLabelProjectStatus.Text = projectStateNames[(int)status];
            }
            catch { }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void ShowDBConnectionStatus(bool isConnected, bool isSecure, string server, string catalog, string user, DBTypes dbType)
        {
            if (isConnected)
            {
                if (!user.IsNullOrEmpty())
                {
                    toolStripStatusLabelUser.Visible = true;
                    toolStripStatusLabelUser.Text = user;
                }
                else
                {
                    toolStripStatusLabelUser.Visible = false;
                }

                // The lock label is shown only for secure connections.
                toolStripStatusLabelSSL.Visible = isSecure;

                StringBuilder sb = new StringBuilder();
                sb.Append(Resources.SqlServerConnectedTo);

                // The catalog is added only after a server. For example, server "db1" with catalog
                // "plan" gives the prefix plus " db1/plan", while an empty server gives the prefix
                // alone even when a catalog is set.
                if (!server.IsNullOrEmpty())
                {
                    sb.Append(" ");
                    sb.Append(server);

                    if (!catalog.IsNullOrEmpty())
                    {
                        sb.Append(@"/");
                        sb.Append(catalog);
                    }
                }

                toolStripStatusLabelDBConnection.Text = sb.ToString();
                // Cloud picks the cloud icon; any other type picks the server icon.
                if (dbType == DBTypes.Cloud)
                {
                    toolStripStatusLabelDBConnection.Image = Resources.status_cloud;
                }
                else
                {
                    toolStripStatusLabelDBConnection.Image = Resources.status_server;
                }
                toolStripStatusLabelDBConnection.AutoSize = true;

                toolStripStatusLabelDBConnection.Visible = true;
            }
            else
            {
                // A disconnected state hides the user, SSL and connection labels together.
                HideDBConnectionStatus();
            }

        }

        public void HideDBConnectionStatus()
        {
            toolStripStatusLabelUser.Visible = false;
            toolStripStatusLabelSSL.Visible = false;
            toolStripStatusLabelDBConnection.Visible = false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void EnableGUI(bool Enable)
        {
            if (LastEnableGUI == Enable)
                return;

            try
            {
                if (InvokeRequired)
                {
                    this.SafeBeginInvoke(strip => strip.EnableGUI(Enable));
                    return;
                }

                LastEnableGUI = Enable;
                Control form = this;

                // Walks up the parent chain; a strip not yet placed on a Form stops at its topmost
                // parent and returns below.
                while (!(form is Form) && form.Parent != null)
                    form = form.Parent;

                if (!(form is Form))
                    return;

                // Child controls follow their parent's Enabled state, so switching the form's
                // direct children is enough to switch the whole window.
                foreach (Control ctl in form.Controls)
                    ctl.Enabled = Enable;

                // Sets the strip's own Enabled back to true in case it is one of the form's direct
                // controls, so status and progress stay readable.
                Enabled = true;
            }
            catch (Exception)
            {
            }
            try
            {
                // Focus is requested even on the early return after a cross-thread post; failures
                // are ignored.
                Focus();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects the icon that ShowDBConnectionStatus shows next to the connection text.
        /// </summary>
        public enum DBTypes
        {
            Server,
            Cloud
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The observer is disposed first, so no further controller messages arrive for the
                // items disposed below.
                if (MainControllerObserver != null)
                    MainControllerObserver.Dispose();

                if (toolStripStatusLabelStatus != null)
                    toolStripStatusLabelStatus.Dispose();

                if (toolStripStatusLabelProgress != null)
                    toolStripStatusLabelProgress.Dispose();

                if (toolStripStatusLabelTaskName != null)
                    toolStripStatusLabelTaskName.Dispose();

                if (toolStripStatusLabelStartDate != null)
                    toolStripStatusLabelStartDate.Dispose();

                if (toolStripStatusLabelEndDate != null)
                    toolStripStatusLabelEndDate.Dispose();

                if (toolStripStatusLabelDuration != null)
                    toolStripStatusLabelDuration.Dispose();

                if (toolStripStatusLabelUser != null)
                    toolStripStatusLabelUser.Dispose();

                if (toolStripStatusLabelSSL != null)
                    toolStripStatusLabelSSL.Dispose();

                if (toolStripStatusLabelDBConnection != null)
                    toolStripStatusLabelDBConnection.Dispose();

                if (toolStripStatusLabelItemCount != null)
                    toolStripStatusLabelItemCount.Dispose();

                if (toolStripStatusLabelProjectStatus != null)
                    toolStripStatusLabelProjectStatus.Dispose();

                if (toolStripStatusQueueCount != null)
                    toolStripStatusQueueCount.Dispose();

                // The image list was created in the constructor and belongs to this strip, so it
                // is disposed here.
                if (imlProjectStates != null)
                    imlProjectStates.Dispose();

            }

            // The controller reference is cleared whether or not disposing is true.
            m_Controller = null;

            base.Dispose(disposing);
        }
    }
}
