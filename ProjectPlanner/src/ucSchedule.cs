/*
 * Shows scheduled work in a day/week view beside a month picker and a one-column grid, in two
 * modes chosen by radio buttons. In project mode the grid lists tasks and the day view draws each
 * task's working-hour slices. In resource mode the grid lists resources and the day view draws the
 * selected resource's allocations against that resource's combined calendar. Assigning
 * GanttControl runs InitData, which rebinds the grid, picks the day view's calendar and then
 * selects the first row. Selecting a row moves the month selection, which sets the day view's
 * start and day count, and the day view then pulls its appointments through ResolveAppointments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IS.Gantt;
using IS.Gantt.Calendars;
using IS.Foundation;
using Calendar;
using IS.Gantt.Extensions;
using IS.Gantt.Trees;
using IS.Gantt.Dialogs.Controls;

namespace ProjectPlanner
{
    public partial class ucSchedule : UserControl
    {
        #region Constructor
        /// <summary>
        /// Grid settings made here come after InitializeComponent and override the designer's:
        /// single full-row selection, no new-row line, and a fixed 24-pixel row header that cannot
        /// be resized.
        /// </summary>
        public ucSchedule()
        {
            InitializeComponent();
            monthCalendar1.DoubleBuffered(true);

            GRD.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GRD.MultiSelect = false;

            GRD.AllowUserToAddRows = false;
            GRD.AllowUserToResizeRows = false;
            GRD.RowHeadersWidth = 24;
            GRD.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // The grid stays bound to bindingSource1 for its whole life, so switching between the
            // task list and the resource list only swaps the binding source's DataSource.
            GRD.DataSource = bindingSource1;

            monthCalendar1.DateChanged += new DateRangeEventHandler(monthCalendar1_DateChanged);
            GRD.SelectionChanged += new EventHandler(GRD_SelectionChanged);

            dayView1.AllowNew = false;
            dayView1.AllowInplaceEditing = false;
            // The day view does not hold a list of appointments; it raises this event to ask for
            // the ones in the range it is about to draw.
            dayView1.ResolveAppointments += new ResolveAppointmentsEventHandler(dayView1_ResolveAppointments);
            // MouseDown records the pointer position because the DoubleClick event arguments carry
            // no coordinates.
            dayView1.MouseDown += new MouseEventHandler(dayView1_MouseDown);
            dayView1.DoubleClick += new EventHandler(dayView1_DoubleClick);

            radProjectSchedule.CheckedChanged += new EventHandler(radProjectSchedule_CheckedChanged);
        }

        /// <summary>
        /// The saved setting is the width of the right-hand panel, which is the fixed panel, not
        /// the splitter position. With a control 900 pixels wide and a saved 250, SplitterDistance
        /// becomes 650. A saved value of zero or less leaves the designer layout in place.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            int splitterWidth = Program.GetMySetting(Program.SettingsSections.Window, "ScheduleSplitterWidth", 0).SafeInt();
            if (splitterWidth > 0)
            {
                splitContainer1.SplitterDistance = splitContainer1.Width - splitterWidth;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter suspends binding while it swaps lists. It hooks the new list's
        /// PropertyChanged so that a change in the item count refreshes the grid.
        /// </summary>
        public object DataSource
        {
            get
            {
                return bindingSource1.DataSource;
            }
            set
            {
                bindingSource1.SuspendBinding();
                bindingSource1.DataSource = value;
                if (value != null)
                {
                    (value as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(ucGridView_PropertyChanged);
                }
                bindingSource1.ResumeBinding();
            }
        }
        #endregion
        /// <summary>
        /// Only a "Count" change triggers a refresh. ResetBindings(false) rereads the items but
        /// keeps the existing column schema.
        /// </summary>
        private void ucGridView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Count")
            {
                bindingSource1.ResetBindings(false);
            }
        }
        protected GanttControl m_GanttControl;
        public GanttControl GanttControl
        {
            get
            { return m_GanttControl; }
            set
            {
                // Assigning the same instance again does nothing. Assigning null stores it without
                // reinitialising anything.
                if (m_GanttControl != value)
                {
                    m_GanttControl = value;
                    if (m_GanttControl != null)
                    {
                        InitData();
                    }
                }
            }
        }

        /// <summary>
        /// Reads m_GanttControl, so it needs GanttControl to be set. A MonthCalendar throws if
        /// MaxDate would fall below MinDate. MinDate is therefore first dropped to 1753-01-01, the
        /// lowest value the control accepts, and raised to the project start last. Example: with
        /// the calendar at 2030–2031 and a project spanning 2024–2025, setting MaxDate to 2025
        /// straight away would throw.
        /// </summary>
        public void UpdateMonthCalendar()
        {
            // Update selectable range to project range
            if (m_GanttControl.MaxDate > m_GanttControl.MinDate)
            {
                try
                {
                    monthCalendar1.MinDate = new DateTime(1753, 1, 1);
                    monthCalendar1.MaxDate = m_GanttControl.MaxDate;
                    monthCalendar1.MinDate = m_GanttControl.MinDate;
                }
                catch (Exception)
                {
                    //Keep calendar at current range
                    
                }
            }
            else
            {
                // When the project has no positive span, the calendar opens to the widest range
                // MonthCalendar allows.
                try
                {
                    monthCalendar1.MinDate = new DateTime(1753, 1, 1);
                    monthCalendar1.MaxDate = new DateTime(9998, 12, 31);
                }
                catch (Exception)
                {
                    //Keep calendar at current range
                }
            }
        }


        /// <summary>
        /// Attached only in project mode, by InitData, so edits to the default calendar's working
        /// days re-pick the day view's calendar.
        /// </summary>
        void WorkingDays_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SetWorkingHours();
        }

        /// <summary>
        /// Client coordinates of the last mouse press in the day view, read back by the
        /// double-click handler.
        /// </summary>
        Point LastMouseDown;

        /// <summary>
        /// True while InitData rebinds the grid. It makes GRD_SelectionChanged return right after
        /// clearing the day view cache.
        /// </summary>
        bool m_Initializing;

        /// <summary>
        /// True only in resource mode while the day view holds a calendar. It tells the next
        /// SetWorkingHours call that the current calendar came from a resource.
        /// </summary>
        bool m_ResourceCalendarShown;

        private void dayView1_MouseDown(object sender, MouseEventArgs e)
        {
            LastMouseDown = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The appointment's Tag holds a task key set in ResolveAppointments. If no task in this
        /// control's Tasks has that key, as with allocations from another project, the double-click
        /// does nothing.
        /// </summary>
        private void dayView1_DoubleClick(object sender, EventArgs e)
        {
            Appointment appt = dayView1.GetAppointmentAt(LastMouseDown.X, LastMouseDown.Y);
            if ((appt != null) && (appt.Tag != null))
            {
                string taskGuid = appt.Tag.ToString();
                TaskItem task = m_GanttControl.Tasks.FindItemByKey(taskGuid);
                if (task != null)
                {
                    Program.CursorWait();
                    m_GanttControl.EditItem(task);
                }
            }
        }

        /// <summary>
        /// Fires for both checking and unchecking, so this one handler covers switching into either
        /// mode. Invalidate makes the day view redraw and ask for appointments for the new mode.
        /// </summary>
        void radProjectSchedule_CheckedChanged(object sender, EventArgs e)
        {
            InitData();
            dayView1.Invalidate();
        }


        private void SetBoldedDates()
        {
        }

        /// <summary>
        /// Picks the day view's calendar from the mode and the current row. In project mode it is
        /// the task's combined calendar, or the default calendar when no task row is current. In
        /// resource mode it is the resource's combined calendar, or none. Failures are logged, not
        /// thrown.
        /// </summary>
        private void SetWorkingHours()
        {
            try
            {
                if (radProjectSchedule.Checked)
                {
                    if ((GRD.CurrentRow != null) && (GRD.CurrentRow.DataBoundItem is TaskItem))
                    {
                        TaskItem task = GRD.CurrentRow.DataBoundItem as TaskItem;
                        dayView1.GanttCalendar = task.CombinedCalendar;
                    }
                    else
                    {
                        dayView1.GanttCalendar = m_GanttControl.DefaultCalendar;
                    }
                }
                else
                {
                    if ((GRD.CurrentRow != null) && (GRD.CurrentRow.DataBoundItem is ResourceItem))
                    {
                        ResourceItem resource = GRD.CurrentRow.DataBoundItem as ResourceItem;
                        // In resource mode a resource calendar previously shown is disposed before
                        // it is replaced, on the assumption that CombinedCalendar yields a separate
                        // instance each time.
                        if ((dayView1.GanttCalendar != null) && m_ResourceCalendarShown)
                        {
                            dayView1.GanttCalendar.Dispose();
                        }
                        dayView1.GanttCalendar = resource.CombinedCalendar;
                    }
                    else
                    {
                        dayView1.GanttCalendar = null;
                    }
                }
                // Computed after the assignment, so the next call knows whether the calendar it is
                // about to replace came from a resource.
                m_ResourceCalendarShown = !radProjectSchedule.Checked && (dayView1.GanttCalendar != null);

            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
            }
        }

        /// <summary>
        /// Cuts each overlapping item into one appointment per working-hour interval per day, so
        /// blocks appear only in working time. Example: hours 8–12 and 13–17, and a task from
        /// Monday 10:00 to Tuesday 11:00, give Monday 10–12, Monday 13–17 and Tuesday 8–11. The
        /// early returns leave args.Appointments unassigned.
        /// </summary>
        void dayView1_ResolveAppointments(object sender, ResolveAppointmentsEventArgs args)
        {
            List<Appointment> appts = new List<Appointment>();
            try
            {
                if (radProjectSchedule.Checked)
                {
                    if (m_GanttControl.CurrentView.ItemsTree == null)
                    {
                        return;
                    }
                    IGanttCalendar defCal = m_GanttControl.DefaultCalendar;
                    foreach (TaskItem task in m_GanttControl.CurrentView.ItemsTree.GetIntervalsOverlappingWith(
                        args.StartDate, args.EndDate).OfType<TaskItem>())
                    {
                        // The loop starts at midnight of the start day and runs while the day is
                        // before EndDate. A task ending exactly at midnight therefore adds no
                        // slice for that day.
                        for (DateTime dt = task.StartDate.Date; dt < task.EndDate; dt = dt.AddDays(1))
                        {
                            Appointment appt = null;
                            // In project mode, working days and hours come from the project's
                            // default calendar for every task.
                            if (defCal.IsWorkingDay(dt))
                            {
                                WorkingHourCollection hours = defCal.InheritedWorkingHours(dt);
                                foreach (WorkingHour wh in hours)
                                {
                                    DateTime dtStart = dt.Date.AddHours(wh.StartHour);
                                    DateTime dtEnd = dt.Date.AddHours(wh.EndHour);
                                    if (task.IntersectsWith(dtStart, dtEnd))
                                    {
                                        appt = new Appointment();
                                        appt.StartDate = task.StartDate.Max(dtStart);
                                        appt.EndDate = task.EndDate.Min(dtEnd);
                                        // A milestone is drawn as a 30-minute block from its
                                        // clamped start.
                                        if (task.IsMilestone)
                                        {
                                            appt.EndDate = appt.StartDate.AddHours(0.5);
                                        }
                                        appt.Color = task.FormatStyle.BackgroundStyle.Color;
                                        appt.BorderColor = task.FormatStyle.BorderStyle.Color;

                                        appt.Title = task.Text;
                                        // The task key is what the double-click handler uses to
                                        // find the task to edit.
                                        appt.Tag = task.Key;
                                        appts.Add(appt);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if ((GRD.CurrentRow == null) || !(GRD.CurrentRow.DataBoundItem is ResourceItem))
                    {
                        return;
                    }
                    ResourceItem res = GRD.CurrentRow.DataBoundItem as ResourceItem;
                    // A resource whose ChildItemsTree is empty shows no appointments.
                    if (res == null || !res.ChildItemsTree.Any())
                    {
                        return;
                    }
                    IGanttCalendar resCal = res.CombinedCalendar;
                    // The resource's allocations are enumerated while holding its SyncObject.
                    lock (res.SyncObject)
                    {
                        foreach (IResourceAllocation allocation in res.AllocationsItemsOverlappingWith(args.StartDate, args.EndDate))
                        {
                            // The cast to ResourceAllocation gives access to TaskKey, Unit and the
                            // stored project and task texts.
                            ResourceAllocation ra = (ResourceAllocation)allocation;
                            for (DateTime dt = ra.StartDate.Date; dt < ra.EndDate; dt = dt.AddDays(1))
                            {
                                if (resCal.IsWorkingDay(dt))                  
                                {
                                    Appointment appt = null;
                                    WorkingHourCollection hours = resCal.InheritedWorkingHours(dt);
                                    foreach (WorkingHour wh in hours)
                                    {
                                        DateTime dtStart = dt.Date.AddHours(wh.StartHour);
                                        DateTime dtEnd = dt.Date.AddHours(wh.EndHour);
                                        if (ra.IntersectsWith(dtStart, dtEnd))
                                        {
                                            appt = new Appointment();
                                            appt.StartDate = ra.StartDate.Max(dtStart);
                                            appt.EndDate = ra.EndDate.Min(dtEnd); 
                                            // A zero-length slice is widened to 30 minutes so it
                                            // stays visible.
                                            if (appt.EndDate == appt.StartDate)
                                            {
                                                appt.EndDate = appt.StartDate.AddHours(0.5);
                                            }
                                            // When the allocation's task belongs to this project,
                                            // the block uses the task's colours. The title is the
                                            // project text, the task text and the allocation as a
                                            // percentage, each on its own line; a Unit of 0.5
                                            // shows as "50%".
                                            TaskItem task = m_GanttControl.Tasks.FindItemByKey(ra.TaskKey);
                                            if (task != null)
                                            {
                                                appt.Color = task.FormatStyle.BackgroundStyle.Color;
                                                appt.BorderColor = task.FormatStyle.BorderStyle.Color;
                                                appt.Title = "[" + m_GanttControl.Project.Text + "]" + "\r\n" + task.Text + "\r\n" + (ra.Unit * 100).ToString("n0") + "%";
                                                appt.Tag = task.Key;
                                            }
                                            else
                                            {
                                                // When the task is not found here, the block uses
                                                // the default task style at alpha 40 out of 255. Its
                                                // title comes from the texts stored on the
                                                // allocation.
                                                appt.Color = Color.FromArgb(40, (m_GanttControl.Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.TaskItemDefaultStyle) as BarFormatStyle).BackgroundStyle.Color);
                                                appt.BorderColor = Color.FromArgb(40, (m_GanttControl.Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.TaskItemDefaultStyle) as BarFormatStyle).BorderStyle.Color);
                                                appt.Title = "[" + ra.ProjectText + "]" + "\r\n" + ra.TaskText + "\r\n" + (ra.Unit * 100).ToString("n0") + "%";
                                                appt.Tag = ra.TaskKey;
                                            }
                                            appts.Add(appt);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                args.Appointments = appts;

            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
            }
        }

        /// <summary>
        /// Also called with null arguments from InitData and GRD_SelectionChanged, so it ignores
        /// its arguments and reads the calendar's selection. The day count is the selected days
        /// plus one, clamped to 1–7. Example: 3 to 5 March gives 2 + 1 = 3 days, and a ten-day
        /// selection gives 7.
        /// </summary>
        void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            try
            {

                dayView1.StartDate = monthCalendar1.SelectionStart;
                dayView1.DaysToShow = (int)Math.Min(7, Math.Max(1, monthCalendar1.SelectionEnd.Subtract(monthCalendar1.SelectionStart).TotalDays + 1));

            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
            }
        }
        #region Selection events

        /// <summary>
        /// The cache is cleared before the initialising check, so appointments are re-resolved even
        /// during a rebind. For a task row, the month range is widened to fit the task and the
        /// selection set to its span. A task with an unset end, an unset start or a start after its
        /// end leaves the calendar unchanged.
        /// </summary>
        void GRD_SelectionChanged(object sender, EventArgs e)
        {
            dayView1.ResetCache();
            if (m_Initializing || (GRD.CurrentRow == null))
            {
                return;
            }

            if (GRD.CurrentRow.DataBoundItem is TaskItem)
            {
                DateTime dtStart = (GRD.CurrentRow.DataBoundItem as TaskItem).StartDate;
                DateTime dtFinish = (GRD.CurrentRow.DataBoundItem as TaskItem).EndDate;
                if ((dtFinish == DateTime.MinValue) || (dtStart == DateTime.MaxValue) || (dtStart > dtFinish))
                {
                    return;
                }
                if (dtStart < monthCalendar1.MinDate)
                {
                    monthCalendar1.MinDate = dtStart;
                }
                if (dtFinish > monthCalendar1.MaxDate)
                {
                    monthCalendar1.MaxDate = dtFinish;
                }
                monthCalendar1.SelectionEnd = dtFinish;
                monthCalendar1.SelectionStart = dtStart;
                SetWorkingHours();
            }
            else if (GRD.CurrentRow.DataBoundItem is ResourceItem)
            {
                // A resource row keeps the current dates. It only changes calendars and re-applies
                // the current selection to the day view.
                this.SetWorkingHours();
                this.SetBoldedDates();
                monthCalendar1_DateChanged(null, null);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Needs m_GanttControl to be set. If the default calendar has no WorkingDays, it gets one
        /// with default working hours. The grid is rebuilt with a single read-only "Text" column
        /// bound to the list for the current mode.
        /// </summary>
        public void InitData()
        {
            m_Initializing = true;
            try
            {
                IS.Gantt.Calendars.Calendar cal = m_GanttControl.DefaultCalendar;
                if (cal.WorkingDays == null)
                {
                    cal.WorkingDays = new WorkingDays();
                    cal.WorkingDays.InitDefaultWorkingHours();
                }
                // Detaching before the conditional re-attach below keeps repeated calls from
                // stacking handlers, and leaves the handler detached in resource mode.
                m_GanttControl.DefaultCalendar.WorkingDays.PropertyChanged -= new PropertyChangedEventHandler(WorkingDays_PropertyChanged);
                GRD.Columns.Clear();
                GRD.AutoGenerateColumns = false;
                if (this.radProjectSchedule.Checked)
                {
                    DataSource = m_GanttControl.Tasks;
                }
                else
                {
                    DataSource = m_GanttControl.Resources;
                }

                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = "Text";
                gridColumn.HeaderText = "Text";
                gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridColumn.ReadOnly = true;
                GRD.Columns.Add(gridColumn);

                SetWorkingHours();

                if (this.radProjectSchedule.Checked)
                {
                    m_GanttControl.DefaultCalendar.WorkingDays.PropertyChanged += new PropertyChangedEventHandler(WorkingDays_PropertyChanged);
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
            }
            finally
            {
                // The finally block runs even when setup fails. It clears the flag, re-applies the
                // month selection, moves to the first row if there is one and then runs selection
                // handling once with the flag cleared.
                m_Initializing = false;
                monthCalendar1_DateChanged(null, null);
                if (GRD.RowCount > 0)
                {
                    GRD.MoveToRowIndex(0);
                }
                GRD_SelectionChanged(GRD, EventArgs.Empty);
            }

        }

        #endregion

        #region Dispose & Fields

        /// <summary>
        /// Besides the designer components, this disposes whichever calendar the day view holds at
        /// that moment.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (dayView1.GanttCalendar != null)
                {
                    dayView1.GanttCalendar.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
