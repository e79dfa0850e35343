/*
 * Edits a single Gantt task in a tabbed form. The constructor fills the enum combos and formats
 * the date and time pickers. Edit removes pages that do not apply to the chart. GetValues copies
 * the task, or a freshly built default task, into the controls and only then attaches the change
 * handlers. Those handlers set the start, end and duration flags and call EnableControls, which
 * works out from status, task type, milestone and split state which controls are enabled or shown.
 * IsValid checks the duration and the order of the constraints and moves the start and end into
 * the allowed window, and SaveValues then writes the controls back inside one BeginEdit/EndEdit
 * pair, reading dates through properties that join each date picker with its time picker and round
 * to the model granularity.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using IS.Gantt.Dialogs.Controls;
using Newtonsoft.Json.Linq;
using IS.Gantt.Calendars;
using System.ComponentModel;
using System.Drawing;
using IS.Foundation;
using IS.Gantt.Extensions;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Information dialog for a single task.
    /// </summary>
    public class TaskEditDialog : EditFormBase
    {
        /// <summary>
        /// Set when a project start baseline was added by this dialog.
        /// </summary>
        private bool m_BaselinesUpdated;
        /// <summary>
        /// Image lists for the status, priority and flag combos. They are built from the built-in
        /// icons in the constructor, belong to this dialog, and are disposed in Dispose.
        /// </summary>
        private ImageList imlTaskStates;
        private ImageList imlTaskPriorities;
        private ImageList imlTaskFlagStates;

        /// <summary>
        /// Indicates wether baselines have been updated by this dialog. If TRUE, project baselines were added.
        /// </summary>
        public bool BaselinesUpdated { get { return this.m_BaselinesUpdated; } }

        /// <summary>
        /// Auxiliary to determine wether m_GetValuesCalled has been called before (in case it has already been called before and it is called again).
        /// </summary>
        private bool m_GetValuesCalled;

        /// <summary>
        /// Inner private variable to check if the start date has been modified by the user.
        /// </summary>
        private bool bStartDateModified;

        /// <summary>
        /// Inner private variable to check if the end date has been modified by the user.
        /// </summary>
        private bool bEndDateModified;

        /// <summary>
        /// Inner private variable to check if the duration has been modified by the user (when changing the task type).
        /// </summary>
        private bool bDurationModified;

        /// <summary>
        /// If the check box of whether it is a Milestone changed.
        /// Note: if it has changed, we do not need to automatically change the task type again in left constraint,so initialize the flag value.
        /// </summary>
        private bool chkIsMileStoneChangedFlag;

        /// <summary>
        /// Designer container. Dispose releases it only when it has been set.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Builds the controls, then fills every enum combo. The status, priority and flag combos
        /// also get an image list so each entry shows an icon. The picker formats are set after
        /// InitializeComponent, so they replace what the designer assigned. For example, the
        /// constraint date pickers, which the designer set to Custom, end up as Short.
        /// </summary>
        public TaskEditDialog()
        {
            InitializeComponent();
            this.DialogKey = "TaskEditDialog";
            this.imlTaskStates = BuiltInResourceProviderExtensions.CreateTaskStatesImageList(BuiltIn.Icons);
            this.imlTaskPriorities = BuiltInResourceProviderExtensions.CreateTaskPrioritiesImageList(BuiltIn.Icons);
            this.imlTaskFlagStates = BuiltInResourceProviderExtensions.CreateFlagStatesImageList(BuiltIn.Icons);

            // SaveValues casts the selected entry's ImageIndex back to TaskStates and
            // TaskPriorities. The entries and images filled here must therefore follow the enum
            // order.
            ComboBoxHelpers.FillFromEnumEx(cboStatus, typeof(TaskItem.TaskStates), imlTaskStates);
            ComboBoxHelpers.FillFromEnumEx(cboPriority, typeof(TaskItem.TaskPriorities), imlTaskPriorities);
            ComboBoxHelpers.FillFromEnumEx(cboFlagStatus, typeof(GanttFlagStates), imlTaskFlagStates);
            // The task type combo has no images. Its handler reads the selected entry as a
            // ComboPair and takes the enum from its Object.
            ComboBoxHelpers.FillFromEnumEx(cboTaskType, typeof(TaskItem.TaskTypes));

            // The duration type is read back both as SelectedValue and, in SetDuration, through
            // the ComboPair's Object. Both give the same enum value.
            ComboBoxHelpers.FillFromEnumEx(cboDurationType, typeof(TaskItem.DurationTypes));
            // Start and end rules share the DateRules list. SaveValues stores AnyDay for the end
            // rule whenever this box is disabled.
            ComboBoxHelpers.FillFromEnumEx(cboStartDateRule, typeof(DateRules));
            ComboBoxHelpers.FillFromEnumEx(cboEndDateRule, typeof(DateRules));
            // The combination mode matters only together with a custom task calendar.
            // EnableControls disables it otherwise.
            ComboBoxHelpers.FillFromEnumEx(cboProjectCalendarCombinationMode, typeof(CalendarCombinationModes));

            // Time pickers show hours and minutes only.
            this.txtStartTime.Format = DateTimePickerFormat.Custom;
            this.txtEndTime.Format = DateTimePickerFormat.Custom;
            this.txtEarliestStartTime.Format = DateTimePickerFormat.Custom;
            this.txtLatestStartTime.Format = DateTimePickerFormat.Custom;
            this.txtEarliestEndTime.Format = DateTimePickerFormat.Custom;
            this.txtLatestEndTime.Format = DateTimePickerFormat.Custom;

            // HH uses a 24-hour clock, so half past two in the afternoon shows as 14:30.
            this.txtStartTime.CustomFormat = "HH:mm";
            this.txtEndTime.CustomFormat = "HH:mm";
            this.txtEarliestStartTime.CustomFormat = "HH:mm";
            this.txtLatestStartTime.CustomFormat = "HH:mm";
            this.txtEarliestEndTime.CustomFormat = "HH:mm";
            this.txtLatestEndTime.CustomFormat = "HH:mm";

            // The designer gave the main time pickers a check box. It is hidden here, so start and
            // end read as plain fields.
            this.txtStartTime.ShowCheckBox = false;
            this.txtEndTime.ShowCheckBox = false;

            // The constraint time pickers hide their check box as well. EnableControls copies
            // their Checked state from the paired date picker instead.
            this.txtEarliestStartTime.ShowCheckBox = false;
            this.txtEarliestEndTime.ShowCheckBox = false;

            this.txtLatestStartTime.ShowCheckBox = false;
            this.txtLatestEndTime.ShowCheckBox = false;

            // Short format shows only the date part. The time comes from the separate time picker,
            // and the date properties at the end of the class join the two.
            this.txtStartDate.Format = DateTimePickerFormat.Short;
            this.txtEndDate.Format = DateTimePickerFormat.Short;
            this.txtEarliestStartDate.Format = DateTimePickerFormat.Short;
            this.txtEarliestEndDate.Format = DateTimePickerFormat.Short;
            this.txtLatestStartDate.Format = DateTimePickerFormat.Short;
            this.txtLatestEndDate.Format = DateTimePickerFormat.Short;

            // Hiding the check box on the main date pickers means start and end cannot be left
            // unset.
            this.txtStartDate.ShowCheckBox = false;
            this.txtEndDate.ShowCheckBox = false;

            // The constraint date pickers keep a check box, and its state tells whether the
            // constraint is set. The main start and end are always set.
            this.txtEarliestStartDate.ShowCheckBox = true;
            this.txtEarliestEndDate.ShowCheckBox = true;

            this.txtLatestStartDate.ShowCheckBox = true;
            this.txtLatestEndDate.ShowCheckBox = true;
        }

        /// <summary>
        /// Prepares the dialog for one chart and one item. The icon combo gets the chart's image
        /// list before the base call. After the base call, the dependencies tab is removed when the
        /// model forbids dependencies. For a resource plan, the group tab and the calendar and
        /// milestone controls go as well.
        /// </summary>
        public override void Edit(GanttControl GanttControl, FoundationItemText Item)
        {
            cboIcon.FastImageList = GanttControl.Controller.SettingsController.GanttItemImages;
            // base.Edit may change DiagramType, so the checks below must come after it.
            base.Edit(GanttControl, Item); //This line might change the DiagramType!!

            // With no chart set, nothing is removed or hidden.
            if (this.m_GanttControl != null)
            {
                if (!this.m_GanttControl.Model.AllowDependencies)
                {
                    // Only the page is taken out. Its control still exists, and EnableControls
                    // still sets its ReadOnly state.
                    this.tabMain.TabPages.Remove(this.tabPageDependencies);
                }
                // A resource plan has no group tab, calendar controls or milestone box.
                if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
                {
                    tabMain.TabPages.Remove(tabPageGroup);
                    // The calendar controls are hidden, not removed. FillTaskCalendar and
                    // SaveValues both skip their calendar work in a resource plan.
                    this.lblTaskCalendar.Visible = false;
                    this.lblProjectCalendarCombinationMode.Visible = false;
                    this.cboTaskCalendar.Visible = false;
                    this.cboProjectCalendarCombinationMode.Visible = false;
                    this.chkIsMileStone.Visible = false;
                    // In a resource plan, ASAP is shown only when dependencies are allowed.
                    this.chkASAP.Visible = this.m_GanttControl.Model.AllowDependencies;
                }
            }
        }

        /// <summary>
        /// Typing in the duration box only marks the dialog modified. SaveValues checks
        /// txtDuration.Modified separately to decide whether the duration is written.
        /// </summary>
        private void txtDuration_TextChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// The caption depends only on m_IsNew.
        /// </summary>
        protected override void SetCaption()
        {
            if (m_IsNew)
            {
                this.Text = Properties.Resources.TaskNewCaption;
            }
            else
            {
                this.Text = Properties.Resources.TaskEditCaption;
            }
            // The duration box needs the chart for its units and rounds to the nearest granularity
            // step.
            this.txtDuration.GanttControl = m_GanttControl;
            this.txtDuration.RoundingMode = GranularityRoundingModes.Round;
        }

        /// <summary>
        /// Lists every calendar of the chart that is not a resource calendar as a ComboPair of text
        /// and key. The combo is bound with the key as its value, the task's calendar is selected,
        /// and only then is the change handler attached.
        /// </summary>
        protected virtual void FillTaskCalendar()
        {
            // In a resource plan the calendar controls are hidden, so nothing is filled.
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
            {
            }
            else
            {
                cboTaskCalendar.BeginUpdate();
                // The DataSource is cleared first, because the Items collection cannot be changed
                // while the combo is bound.
                cboTaskCalendar.DataSource = null;
                cboTaskCalendar.Items.Clear();

                foreach (Calendar c in m_GanttControl.CalendarList)
                {
                    // Resource calendars are skipped, so one cannot be chosen as a task calendar.
                    if (!(c is ResourceCalendar))
                    {
                        cboTaskCalendar.Items.Add(new ComboPair(c.Text, c.Key));
                    }
                }

                // Display text comes from StringValue and the value from ObjectAsString.
                // SelectedValue is therefore the calendar key as text, which SaveValues compares
                // with the task's CalendarKey.
                cboTaskCalendar.DisplayMember = "StringValue";
                cboTaskCalendar.ValueMember = "ObjectAsString";
                cboTaskCalendar.DataSource = cboTaskCalendar.Items;

                try
                {
                    // If m_Item is not a TaskItem the cast throws and ends in the same catch as a
                    // failed selection.
                    var ti = (TaskItem)m_Item;
                    if (ti.CalendarKey == null)
                    {
                        // A task without a calendar key selects the Guid.Empty entry. If the
                        // selection throws, the first entry is used, provided there is one.
                        cboTaskCalendar.SelectedValue = Guid.Empty.ToString();
                    }
                    else
                    {
                        cboTaskCalendar.SelectedValue = ti.CalendarKey;
                    }
                }
                catch (Exception)
                {
                    if (cboTaskCalendar.Items.Count > 0)
                    {
                        cboTaskCalendar.SelectedIndex = 0;
                    }
                }

                cboTaskCalendar.EndUpdate();
                // The handler is attached after the initial selection, so filling the combo does
                // not count as a user change.
                cboTaskCalendar.SelectedIndexChanged += cboTaskCalendar_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Loads the task into the controls in a fixed order. Time picker granularity and Day-mode
        /// hiding come first, then the item (built when missing), then every value, then the
        /// calendar list, then the handlers (first call only), and last the base values and the
        /// format style. Values are set before the handlers exist, so loading them on the first
        /// call neither marks the dialog modified nor sets the date flags.
        /// </summary>
        protected override void GetValues()
        {
            // Every time picker gets the model granularity before any value is put into it.
            this.txtStartTime.Granularity = this.m_GanttControl.Model.Granularity;
            this.txtEndTime.Granularity = this.m_GanttControl.Model.Granularity;

            this.txtEarliestStartTime.Granularity = this.m_GanttControl.Model.Granularity;
            this.txtLatestStartTime.Granularity = this.m_GanttControl.Model.Granularity;

            this.txtEarliestEndTime.Granularity = this.m_GanttControl.Model.Granularity;
            this.txtLatestEndTime.Granularity = this.m_GanttControl.Model.Granularity;

            // With Day granularity all time pickers are hidden and disabled, and the date getters
            // ignore them.
            if (this.m_GanttControl.Model.Granularity == Granularities.Day)
            {
                this.lblStartTime.Visible = false;
                this.txtStartTime.Visible = false;
                this.txtStartTime.Enabled = false;

                this.lblEndTime.Visible = false;
                this.txtEndTime.Visible = false;
                this.txtEndTime.Enabled = false;

                this.lblEarliestStartTime.Visible = false;
                this.txtEarliestStartTime.Visible = false;
                this.txtEarliestStartTime.Enabled = false;

                this.lblEarliestEndTime.Visible = false;
                this.txtEarliestEndTime.Visible = false;
                this.txtEarliestEndTime.Enabled = false;

                this.lblLatestStartTime.Visible = false;
                this.txtLatestStartTime.Visible = false;
                this.txtLatestStartTime.Enabled = false;

                this.lblLatestEndTime.Visible = false;
                this.txtLatestEndTime.Visible = false;
                this.txtLatestEndTime.Enabled = false;
            }

            // With no item, a temporary task is built with default dates. SaveValues adds it to
            // the chart only when the dialog was opened for a new item.
            if (m_Item == null)
            {
                // If it's a new item, create a dummy one
                m_Item = new TaskItem(m_GanttControl.Model);
                ((TaskItem)m_Item).TaskType = m_GanttControl.Project.DefaultTaskType;
                // The title box gets the configured name for new tasks.
                this.txtTitle.Text = m_GanttControl.Controller.SettingsController.NewTaskName;
                // A new task is centred in the visible range and is one eighth of it long. For
                // example, a 16-day range gives a 2-day bar running from day 7 to day 9.
                TimeSpan TotalSpan = m_GanttControl.EndDate.Subtract(m_GanttControl.StartDate);
                double BarDays = TotalSpan.TotalDays / 8;
                // Inside an edit, as GanttControl.AddTask sets them, so the task gets its duration.
                ((GanttItem)m_Item).BeginEdit();
                ((GanttItem)m_Item).StartDate = m_GanttControl.StartDate.AddDays(TotalSpan.TotalDays / 2 - BarDays / 2);
                ((GanttItem)m_Item).EndDate = m_GanttControl.StartDate.AddDays(TotalSpan.TotalDays / 2 + BarDays / 2);
                ((GanttItem)m_Item).EndEdit(false);

                // This takes the next colour from the cycler, only when random bar colours are on.
                if (m_GanttControl.Project.RandomBarColors)
                {
                    ((GanttItem)m_Item).SetBackColor(m_GanttControl.Model.ColorCycler.PopColor());
                }
            }
            var xTask = ((TaskItem)m_Item);
            // Each pair of pickers gets the same full DateTime. The date picker shows only its
            // date and the time picker only hours and minutes.
            this.txtStartDate.Value = xTask.StartDate;
            this.txtStartDate.ShowCheckBox = false;

            this.txtStartTime.Value = xTask.StartDate;
            this.txtEndDate.Value = xTask.EndDate;
            this.txtEndDate.ShowCheckBox = false;

            this.txtEndTime.Value = xTask.EndDate;
            // Description is read through FoundationItemText, and SaveValues writes it back the
            // same way after trimming.
            this.txtDescription.Text = ((FoundationItemText)xTask).Description;

            // Adjust the initial constraint values
            if (xTask.EarliestStartDate.IsDefined())
            {
                this.txtEarliestStartDate.Checked = true;
                this.txtEarliestStartDate.Value = xTask.EarliestStartDate;

                this.txtEarliestStartTime.ShowCheckBox = true;
                this.txtEarliestStartTime.Checked = true;
                this.txtEarliestStartTime.Value = xTask.EarliestStartDate;
                // The time picker's check box is shown briefly so its value can be set, then it is
                // left unchecked and hidden. Because it now differs from the checked date picker,
                // the next EnableControls run makes the two match again.
                this.txtEarliestStartTime.Checked = false;
                this.txtEarliestStartTime.ShowCheckBox = false;
            }
            else
            {
                // An undefined constraint still gets the task's start as its value but is left
                // unchecked. When the user ticks it, the constraint begins at the current start.
                this.txtEarliestStartDate.Value = xTask.StartDate;
                this.txtEarliestStartDate.Checked = false;

                this.txtEarliestStartTime.Value = xTask.StartDate;
            }

            if (xTask.LatestStartDate.IsDefined())
            {
                // Here the latest start time picker's Checked state is left untouched.
                // EnableControls later copies the date picker's state to it.
                this.txtLatestStartDate.Checked = true;
                this.txtLatestStartDate.Value = xTask.LatestStartDate;

                this.txtLatestStartTime.Value = xTask.LatestStartDate;
            }
            else
            {
                this.txtLatestStartDate.Value = xTask.StartDate;
                this.txtLatestStartDate.Checked = false;

                this.txtLatestStartTime.Value = xTask.StartDate;
            }

            if (xTask.EarliestEndDate.IsDefined())
            {
                this.txtEarliestEndDate.Checked = true;
                this.txtEarliestEndDate.Value = xTask.EarliestEndDate;

                this.txtEarliestEndTime.Value = xTask.EarliestEndDate;
            }
            else
            {
                // Undefined end constraints are pre-filled with the task's end, in the same way
                // the start constraints use the start.
                this.txtEarliestEndDate.Value = xTask.EndDate;
                this.txtEarliestEndDate.Checked = false;

                this.txtEarliestEndTime.Value = xTask.EndDate;
            }

            if (xTask.LatestEndDate.IsDefined())
            {
                this.txtLatestEndDate.Checked = true;
                this.txtLatestEndDate.Value = xTask.LatestEndDate;

                this.txtLatestEndTime.Value = xTask.LatestEndDate;
            }
            else
            {
                this.txtLatestEndDate.Value = xTask.EndDate;
                this.txtLatestEndDate.Checked = false;

                this.txtLatestEndTime.Value = xTask.EndDate;
            }
            // Milestone and ASAP are set before their handlers are attached. On the first call,
            // loading a non-milestone therefore does not trigger the type reset in
            // chkIsMileStone_CheckedChanged.
            chkIsMileStone.Checked = xTask.IsMilestone;
            chkASAP.Checked = xTask.ASAP;
            // PercentDone is a fraction from 0 to 1, and the box shows whole percent. The value is
            // truncated, so 0.456 shows as 45.
            txtPercentDone.Value = Math.Truncate((decimal)xTask.PercentDone * 100);

            // The flag is looked up through the model's ItemFlagsProvider. SaveValues, however,
            // writes it to the task's FlagStatus.
            ComboBoxHelpers.SelectEnumValue(this.cboStatus, xTask.Status);
            ComboBoxHelpers.SelectEnumValue(this.cboPriority, xTask.Priority);
            ComboBoxHelpers.SelectEnumValue(this.cboFlagStatus, this.GanttControl.Model.ItemFlagsProvider.GetFlag(xTask).Flag);
            // The icon is matched by ImageKey against the image list that Edit assigned.
            cboIcon.ImageKey = xTask.ImageKey;
            // On the first call this selection fires no handler, so the duration is not recomputed
            // while loading.
            cboTaskType.SelectedValue = xTask.TaskType;

            // Static tasks show the project's default duration type, because their own type is not
            // shown.
            if (xTask.TaskType == TaskItem.TaskTypes.StaticTask)
            {
                cboDurationType.SelectedValue = this.m_GanttControl.Project.DefaultDurationType;
            }
            else
            {
                cboDurationType.SelectedValue = xTask.DurationType;
            }
            // Start and end rules are loaded as stored. SaveValues may replace the end rule with
            // AnyDay.
            cboStartDateRule.SelectedValue = xTask.StartDateRule;
            cboEndDateRule.SelectedValue = xTask.EndDateRule;

            this.chkEstimated.Checked = xTask.Estimated;
            // The duration box gets both the stored duration and its type. SetDuration later
            // changes both.
            txtDuration.Duration = xTask.Duration;
            txtDuration.DurationType = xTask.DurationType;

            // The calendar list is filled before the combination mode is selected. SaveValues
            // reads the two together.
            FillTaskCalendar();

            cboProjectCalendarCombinationMode.SelectedValue = xTask.ProjectCalendarCombinationMode;
                
            // Handlers are attached only on the first call and only after the controls have been
            // filled, so loading the values does not mark the dialog as modified and a second call
            // does not attach every handler twice.
            if (!m_GetValuesCalled)
            {
                this.txtStartDate.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
                this.txtStartTime.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);

                this.txtEndDate.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
                this.txtEndTime.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);

                this.txtPercentDone.ValueChanged += new System.EventHandler(this.txtPercentDone_ValueChanged);
                this.chkIsMileStone.CheckedChanged += new System.EventHandler(this.chkIsMileStone_CheckedChanged);
                this.chkASAP.CheckedChanged += new System.EventHandler(this.chkASAP_CheckedChanged);

                this.txtEarliestStartDate.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
                this.txtEarliestStartTime.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
                this.txtLatestStartDate.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
                this.txtLatestStartTime.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);
                this.txtEarliestEndDate.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
                this.txtEarliestEndTime.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
                this.txtLatestEndDate.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);
                this.txtLatestEndTime.ValueChanged += new System.EventHandler(this.EndDate_ValueChanged);

                this.txtDuration.TextChanged += new System.EventHandler(this.txtDuration_TextChanged);
                this.chkEstimated.CheckedChanged += new System.EventHandler(this.chkEstimated_CheckedChanged);

                this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged);
                this.cboPriority.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectedIndexChanged);
                this.cboTaskType.SelectedIndexChanged += cboTaskType_SelectedIndexChanged;
                this.cboDurationType.SelectedIndexChanged += cboDurationType_SelectedIndexChanged;
                this.cboStartDateRule.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectedIndexChanged);
                this.cboEndDateRule.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectedIndexChanged);
                this.cboProjectCalendarCombinationMode.SelectedIndexChanged += cboProjectCalendarCombinationMode_SelectedIndexChanged;
                this.cboFlagStatus.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectedIndexChanged);
                this.cboIcon.SelectedIndexChanged += new System.EventHandler(this.combobox_SelectedIndexChanged);

                // Adding or removing a resource row re-runs EnableControls.
                this.ucTaskResources1.RowCountChanged += new EventHandler(ucTaskResources1_RowCountChanged);
            }

            // The base call runs after the handlers are attached, so any of these controls it
            // changes raises them.
            base.GetValues();
            // The format page gets the task's style after the base values.
            this.ucBarFormatStyle1.FormatStyle = xTask.FormatStyle;
            // Set last, so any later call skips attaching the handlers again.
            m_GetValuesCalled = true;
        }

        /// <summary>
        /// Status feeds IsTaskRunning, IsTaskDone and IsTaskCancelled, so the enabled state is
        /// worked out again after each change.
        /// </summary>
        private void cboStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        /// <summary>
        /// The resources page reports changes in its row count here.
        /// </summary>
        private void ucTaskResources1_RowCountChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Writes the controls back to the task in this order: base save, calendar, milestone and
        /// ASAP, constraints, task type and duration type, dates or duration, rules, text and
        /// status fields, resource adjustments, EndEdit. After that, a new task is added and the
        /// chart is refreshed. It returns false only when the base save fails. FinalSave is passed
        /// to the base and otherwise only gates the baselines event.
        /// </summary>
        protected override bool SaveValues(bool FinalSave)
        {
            // Item layout stays suspended for the whole save. Each return path has to resume it,
            // and the failure path passes false.
            this.m_GanttControl.SuspendItemLayout();
            // m_Item is cast without a check. GetValues builds a TaskItem when there was none.
            var xTask = ((TaskItem)m_Item);
            // The base save runs inside this edit, so on failure CancelEdit is called on the same
            // edit.
            xTask.BeginEdit();

            // If the base save fails, the edit is cancelled and nothing from this dialog is
            // applied.
            try
            {
                if (!base.SaveValues(FinalSave))
                {
                    xTask.CancelEdit();
                    this.m_GanttControl.ResumeItemLayout(false);
                    return false;
                }
            }
            catch
            {
                // A page that throws would leave the layout suspended, and new items would no
                // longer show for the rest of the session.
                xTask.CancelEdit();
                this.m_GanttControl.ResumeItemLayout(false);
                throw;
            }

            // Calendar fields are written only outside a resource plan, where the calendar
            // controls are in use.
            if (m_GanttControl.DiagramType != GanttControl.DiagramTypes.ResourcePlan)
            {
                // Any change to the combination mode or the calendar key sets m_CalendarChanged.
                if (xTask.ProjectCalendarCombinationMode != (CalendarCombinationModes)cboProjectCalendarCombinationMode.SelectedValue)
                {
                    m_CalendarChanged = true;
                }
                // A null selection clears the key but leaves the combination mode as it was.
                if (cboTaskCalendar.SelectedValue == null)
                {
                    if (xTask.CalendarKey != null)
                    {
                        m_CalendarChanged = true;
                    }

                    xTask.CalendarKey = null;
                }
                else
                {
                    // The selected value is compared with the text form of Guid.Empty, the same
                    // text FillTaskCalendar selects for a task without a key.
                    var myValue = cboTaskCalendar.SelectedValue.ToString();
                    // The Guid.Empty entry stands for "no task calendar". Choosing it also resets
                    // the combination mode to None.
                    if (myValue == Guid.Empty.ToString())
                    {
                        if (xTask.CalendarKey != null)
                        {
                            m_CalendarChanged = true;
                        }

                        xTask.CalendarKey = null;
                        xTask.ProjectCalendarCombinationMode = CalendarCombinationModes.None;
                    }
                    else
                    {
                        // Keys are compared as text. Switching to another calendar sets
                        // m_CalendarChanged, while selecting the task's current calendar again
                        // does not.
                        if (xTask.CalendarKey != cboTaskCalendar.SelectedValue.ToString())
                        {
                            m_CalendarChanged = true;
                        }

                        xTask.CalendarKey = cboTaskCalendar.SelectedValue.ToString();
                        // The selected combination mode is stored only together with a real
                        // calendar key.
                        xTask.ProjectCalendarCombinationMode = (CalendarCombinationModes)cboProjectCalendarCombinationMode.SelectedValue;
                    }
                }
            }
            // The milestone flag is written before the task type, because the type decision below
            // reads xTask.IsMilestone.
            xTask.IsMilestone = this.chkIsMileStone.Checked;
            xTask.ASAP = this.chkASAP.Checked;

            // Constraints are written only after a start or end picker has changed. Otherwise the
            // stored constraints stay as they were, because the pickers for undefined constraints
            // were pre-filled with the task dates.
            if (bStartDateModified)
            {
                // Both start constraints come from the properties. An unchecked box therefore
                // writes MinValue for the earliest and MaxValue for the latest.
                xTask.EarliestStartDate = this.EarliestStartDate;
                xTask.LatestStartDate = this.LatestStartDate;
            }

            if (bEndDateModified)
            {
                // The end constraints follow the same rule, with the end pickers as source.
                xTask.EarliestEndDate = this.EarliestEndDate;
                xTask.LatestEndDate = this.LatestEndDate;
            }

            // A milestone is always stored as a static task. A non-static task with both a start
            // constraint and an end constraint is forced to FixedDuration, but only while the type
            // box is enabled.
            if (xTask.IsMilestone)
            {
                xTask.TaskType = TaskItem.TaskTypes.StaticTask;
            }
            else
            {
                // Example: earliest start and latest end both set, FixedWork chosen, and the type
                // box enabled, so the task is saved as FixedDuration. With only start constraints
                // set, FixedWork is kept.
                if (this.cboTaskType.Enabled &&
                    (xTask.EarliestStartDate.IsDefined() || xTask.LatestStartDate.IsDefined()) && (xTask.EarliestEndDate.IsDefined() || xTask.LatestEndDate.IsDefined()) && (TaskItem.TaskTypes)this.cboTaskType.SelectedValue != TaskItem.TaskTypes.StaticTask)
                {
                    xTask.TaskType = TaskItem.TaskTypes.FixedDuration;
                }
                else
                {
                    xTask.TaskType = (TaskItem.TaskTypes)cboTaskType.SelectedValue;
                }
                // The duration type is written only for a non-milestone. A milestone keeps its
                // stored duration type.
                xTask.DurationType = (TaskItem.DurationTypes)cboDurationType.SelectedValue;
                
            }
            // A static task takes both of its dates from the pickers. Other types take only the
            // start and the duration, so their end follows from these.
            if (xTask.TaskType == TaskItem.TaskTypes.StaticTask)
            {
                if (bStartDateModified || bEndDateModified)
                {
                    // Both dates are written together even if only one side changed, because each
                    // picker still holds its loaded value.
                    xTask.StartDate = this.StartDate;
                    xTask.EndDate = this.EndDate;
                }
                // A static task is never saved as estimated.
                xTask.Estimated = false;
            }
            else
            {
                if (bStartDateModified)
                {
                    // Only the start is written here. The end picker is hidden for these types.
                    xTask.StartDate = this.StartDate;
                }
                // The duration is written when it was typed, or when it was recomputed by a change
                // of type, duration type or calendar.
                if (txtDuration.Modified || bDurationModified)
                {
                    xTask.Duration = txtDuration.Duration;
                }
                // The Estimated box is hidden for read-only tasks, but its Checked state is still
                // saved for these types.
                xTask.Estimated = chkEstimated.Checked;
            }


            // The start rule is read through the ComboPair's Object and the end rule through
            // SelectedValue. Both yield the DateRules value.
            xTask.StartDateRule = (DateRules)((ComboPair)cboStartDateRule.SelectedItem).Object;
            // While the end rule box is disabled (for a milestone or a read-only task), AnyDay is
            // stored in place of the selected rule.
            if (cboEndDateRule.Enabled)
            {
                xTask.EndDateRule = (DateRules)(cboEndDateRule.SelectedValue);
            }
            else
            {
                xTask.EndDateRule = DateRules.AnyDay;
            }

            ((FoundationItemText)xTask).Description = txtDescription.Text.Trim();

            // The image index of the selected item is cast to the enum. This relies on the combo
            // items being in the same order as the enum values.
            xTask.Priority = (TaskItem.TaskPriorities)((ImageComboBoxItem)cboPriority.SelectedItem).ImageIndex;
            // This converts back to a fraction, so 45 is stored as 0.45.
            xTask.PercentDone = Convert.ToDouble(txtPercentDone.Value) / 100;
            // Status uses the same ImageIndex cast as priority, so it depends on the fill order in
            // the constructor in the same way.
            xTask.Status = (TaskItem.TaskStates)((ImageComboBoxItem)cboStatus.SelectedItem).ImageIndex;
            // The flag is read from the combo by enum value and stored on the task itself.
            xTask.FlagStatus = this.cboFlagStatus.SelectedEnumValue<GanttFlagStates>();
            // The icon key is copied as is from the icon combo.
            xTask.ImageKey = this.cboIcon.ImageKey;
            
            // These two resource adjustments run before EndEdit, so they are part of the same edit
            // as the values above.
            xTask.RemoveOverAssignedResources();
            xTask.AutoAddResourcesByWork();
            // EndEdit closes the edit opened at the start, together with all values and resource
            // changes written above.
            xTask.EndEdit();

            // A new task is added after EndEdit, and it becomes the only selected item without
            // raising a selection event.
            if (m_IsNew)
            {
                this.m_GanttControl.AddTask(xTask);
                // default when creating a new item to be selected
                this.m_GanttControl.SelectNone(clearRowIndices: true);
                
                xTask.Selected = true;
            }

            // The success path resumes layout with true, and the failure paths above with false.
            this.m_GanttControl.ResumeItemLayout(true);
            // The new task is scrolled into view only in task view, after the layout has been
            // resumed.
            if (m_IsNew && this.m_GanttControl.ViewMode == GanttControl.ViewModes.Tasks)
            {
                this.m_GanttControl.EnsureItemVisible(xTask);
            }
            // The baselines event is raised only on the final save, and only if this dialog added
            // a baseline.
            if (FinalSave && this.BaselinesUpdated) this.m_GanttControl.Controller.OnBaselinesChanged();
            // The chart is repainted after every successful save.
            this.m_GanttControl.Invalidate();

            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure. Before showing the
        /// message, it switches to the tab and focuses the control at fault. Checks that pass may
        /// move the start and end pickers, so the moved dates reach the task only when IsValid runs
        /// before SaveValues reads StartDate and EndDate.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid()) return false;
            // A zero or unparsable duration is rejected only while the duration box is shown and
            // enabled, which means static tasks and milestones skip this check.
            if (txtDuration.Enabled && txtDuration.Visible &&
                (!(txtDuration.IsValid) || txtDuration.Duration == TimeSpan.Zero))
            {
                this.tabMain.SelectedTab = this.tabPageTask;
                txtDuration.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_InvalidDuration);
                return false;
            }
            // An unchecked constraint reads as MinValue or MaxValue, so only checked pairs are
            // compared here.
            if (txtEarliestStartDate.Checked && txtLatestStartDate.Checked && this.EarliestStartDate > this.LatestStartDate)
            {
                this.tabMain.SelectedTab = this.tabPageConstraints;
                txtLatestStartDate.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_LatestStartDateMustBeLaterThanEarliestStartDate);
                return false;
            }
            // The end constraint checks also need the pickers enabled. For a milestone or a
            // read-only task they are disabled, and these checks are skipped.
            if (txtEarliestEndDate.Enabled && txtLatestEndDate.Enabled && txtEarliestEndDate.Checked && txtLatestEndDate.Checked && this.EarliestEndDate > this.LatestEndDate)
            {
                this.tabMain.SelectedTab = this.tabPageConstraints;
                txtLatestEndDate.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_LatestEndDateMustBeLaterThanEarliestEndDate);
                return false;
            }
            // The earliest end may not lie before either checked start constraint.
            if (txtEarliestEndDate.Enabled && txtEarliestEndDate.Checked && ((txtLatestStartDate.Checked == true && this.EarliestEndDate < this.LatestStartDate) || (txtEarliestStartDate.Checked == true && this.EarliestEndDate < this.EarliestStartDate)))
            {
                this.tabMain.SelectedTab = this.tabPageConstraints;
                txtEarliestEndDate.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_InvalidDateConstraint);
                return false;
            }
            if (txtLatestEndDate.Enabled && txtLatestEndDate.Checked && ((txtLatestStartDate.Checked == true && this.LatestEndDate < this.LatestStartDate) || (txtEarliestStartDate.Checked == true && this.LatestEndDate < this.EarliestStartDate)))
            {
                this.tabMain.SelectedTab = this.tabPageConstraints;
                txtLatestEndDate.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_InvalidDateConstraint);
                return false;
            }
            // After the constraints have passed, the start and end are moved silently into the
            // allowed window. The start is moved to the earliest or latest start date and time,
            // and the end likewise if its picker is enabled.
            if (txtEarliestStartDate.Checked && this.EarliestStartDate > this.StartDate)
            {
                // Both pickers of the constraint are copied, so the start takes the date and the
                // time. This raises StartDate_ValueChanged, which sets bStartDateModified, so
                // SaveValues writes the moved start. Example: earliest start on day 3 at 08:00 and
                // start on day 2 at 09:00 gives a start on day 3 at 08:00.
                txtStartDate.Value = txtEarliestStartDate.Value;
                txtStartTime.Value = txtEarliestStartTime.Value;
            }
            // If both start constraints are checked, the earlier check already ensured earliest is
            // not after latest, so at most one of these two moves the start.
            if (txtLatestStartDate.Checked && this.LatestStartDate < this.StartDate)
            {
                txtStartDate.Value = txtLatestStartDate.Value;
                txtStartTime.Value = txtLatestStartTime.Value;
            }
            // The end is moved only while its picker is enabled. The move raises
            // EndDate_ValueChanged, which sets bEndDateModified.
            if (txtEarliestEndDate.Enabled && txtEndDate.Enabled && txtEarliestEndDate.Checked && this.EarliestEndDate > this.EndDate)
            {
                txtEndDate.Value = txtEarliestEndDate.Value;
                txtEndTime.Value = txtEarliestEndTime.Value;
            }
            if (txtLatestEndDate.Enabled && txtEndDate.Enabled && txtLatestEndDate.Checked && this.LatestEndDate < this.EndDate)
            {
                txtEndDate.Value = txtLatestEndDate.Value;
                txtEndTime.Value = txtLatestEndTime.Value;
            }
            // This check runs after the clamping above, so it tests the dates as they will be
            // saved.
            if (txtEndDate.Enabled && txtEndDate.Visible && this.StartDate > this.EndDate)
            {
                this.tabMain.SelectedTab = this.tabPageTask;
                txtEndDate.Focus();
                Globals.ErrMsgBox(Properties.Resources.Message_EnddateMustBeLaterThanStartdate);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks whether the project should switch to tracking and add a project start baseline. It
        /// returns true when no question is needed or the user confirms, and false only when the
        /// user cancels.
        /// </summary>
        private bool ChangeProjectStatus()
        {
            bool result = true;
            // The question is asked only when the task counts as running and the business logic
            // wants a project start baseline. Cancelling returns false. Confirming adds the
            // baseline, switches the project to Tracking and sets BaselinesUpdated.
            if (this.IsTaskRunning && this.m_GanttControl.Model.BusinessLogic.ShouldAddProjectStartBaseline())
            {
                // The baseline dialog is created for this one question and disposed once its
                // result has been read.
                ProjectBaselineDialog projectBaselineDialog = new ProjectBaselineDialog();
                projectBaselineDialog.ShowInfo(Properties.Resources.SetProjectTrackingStateQuestion, GanttInfoControl.InfoTypes.Question, GanttInfoControl.InfoSizes.Size32);
                // The baseline type is fixed to ProjectStart and the box is locked, and the title
                // defaults to the type's text.
                ComboBoxHelpers.SelectEnumValue(projectBaselineDialog.cboBaselineType, ProjectBaselineTypes.ProjectStart);

                // Disable the baseline type box:
                projectBaselineDialog.cboBaselineType.Enabled = false;
                // The title is filled after the type is selected and locked, so it shows the
                // ProjectStart entry's text.
                projectBaselineDialog.txtTitle.Text = projectBaselineDialog.cboBaselineType.Text;

                // Shown modal over this dialog. Only OK counts as confirmation.
                projectBaselineDialog.ShowDialog(this);
                result = (projectBaselineDialog.DialogResult == System.Windows.Forms.DialogResult.OK);
                if (result)
                {
                    // TrimEnd with an empty array trims trailing white space.
                    this.m_GanttControl.Model.AddProjectBaseline(projectBaselineDialog.txtTitle.Text.Trim(), projectBaselineDialog.txtDescription.Text.TrimEnd(new char[0]), ProjectBaselineTypes.ProjectStart, false);
                    // The project state is switched only after the baseline has been added.
                    this.m_GanttControl.Model.Project.ProjectState = ProjectStates.Tracking;
                    this.m_BaselinesUpdated = true;
                }
                projectBaselineDialog.Dispose();
                projectBaselineDialog = null;
                if (!result)
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Clearing these flags means that the next save writes dates, constraints and duration
        /// only if they are changed again afterwards.
        /// </summary>
        public override void ResetModified()
        {
            // The base flags are reset first, then the two text boxes and the three save flags.
            base.ResetModified();
            txtDuration.Modified = false;
            txtDescription.Modified = false;
            this.bStartDateModified = false;
            this.bEndDateModified = false;
            this.bDurationModified = false;
        }

        /// <summary>
        /// Works out enabled and visible states from the current controls rather than the stored
        /// task, so it can run after every change. Apart from visibility and Enabled, it only moves
        /// the start fields between rows and copies the Checked state of each constraint time
        /// picker from its date picker.
        /// </summary>
        public override void EnableControls()
        {
            base.EnableControls();

            // Item may be null or not a TaskItem, and HasParentOrChildren is false in that case.
            var xTask = this.Item as TaskItem;
            var IsRunning = IsTaskRunning;
            var IsCancelled = IsTaskCancelled;
            var IsDone = IsTaskDone;
            // Done, Cancelled or 100 percent makes every date, duration, calendar and list control
            // read-only.
            var IsReadOnly = IsCancelled || IsDone;
            var HasUOResource = ucTaskResources1.HasRows;
            // A task that is a split part or has split children may not change its type, duration
            // type, milestone flag or ASAP.
            var HasParentOrChildren = (xTask != null && (!xTask.SplitRootItemKey.IsNullOrEmpty() || xTask.SplitChildrenCount > 0));
            var CanSplit = this.GanttControl.Model.BusinessLogic.CanSplitTask(Item as TaskItem);
            var IsStaticTask = this.IsStaticTask;
            var IsDayGranularity = this.m_GanttControl.Model.Granularity == Granularities.Day;

            this.tlpTask.SuspendLayout();

            // When the task cannot be split, ASAP and milestone stay enabled whatever the status
            // is.
            chkASAP.Enabled = !CanSplit || (!IsReadOnly && !IsRunning && !HasParentOrChildren);

            chkIsMileStone.Enabled = !CanSplit || (!IsReadOnly && !IsRunning && !HasParentOrChildren);

            TaskItem.TaskStates selStatus = cboStatus.SelectedEnumValue<TaskItem.TaskStates>();
            // Percent done is locked for Done and Cancelled. IsTaskDone also treats 100 percent as
            // done, but that state does not lock this box.
            bool bPercenIsEnabled = !(selStatus == TaskItem.TaskStates.Done || selStatus == TaskItem.TaskStates.Cancelled);
            lblPercentDone.Enabled = bPercenIsEnabled;
            txtPercentDone.Enabled = bPercenIsEnabled;

            // The same rule applies to the start date, except that split parts or children do not
            // matter here.
            bool startDateIsEnabled = (!CanSplit || (!IsReadOnly && !IsRunning));
            lblStartDate.Enabled = startDateIsEnabled;
            txtStartDate.Enabled = startDateIsEnabled;
            lblStartTime.Enabled = startDateIsEnabled;
            txtStartTime.Enabled = startDateIsEnabled;

            // The end picker is enabled whenever the task is not read-only, but shown only for a
            // static task that is not a milestone. The EndDate property reads Enabled, not
            // Visible, so a hidden but enabled picker is still read.
            lblEndDate.Enabled = !IsReadOnly;
            txtEndDate.Enabled = !IsReadOnly;
            lblEndDate.Visible = IsStaticTask && !chkIsMileStone.Checked;
            txtEndDate.Visible = IsStaticTask && !chkIsMileStone.Checked;

            lblEndTime.Enabled = !IsReadOnly;
            txtEndTime.Enabled = !IsReadOnly;
            // Day granularity has to be tested again here. GetValues hid the end time, and without
            // this term this line would show it again.
            lblEndTime.Visible = IsStaticTask && !chkIsMileStone.Checked && !IsDayGranularity;
            txtEndTime.Visible = IsStaticTask && !chkIsMileStone.Checked && !IsDayGranularity;

            lblDuration.Enabled = !IsReadOnly;
            txtDuration.Enabled = !IsReadOnly;
            // For a static task or a milestone, the duration box is hidden, which also removes it
            // from the duration check in IsValid.
            lblDuration.Visible = !IsStaticTask && !chkIsMileStone.Checked;
            txtDuration.Visible = !IsStaticTask && !chkIsMileStone.Checked;

            // The Estimated box is hidden for static tasks, milestones and read-only tasks.
            chkEstimated.Visible = !IsStaticTask && !chkIsMileStone.Checked && !IsReadOnly;

            lblTaskType.Visible = !chkIsMileStone.Checked;
            cboTaskType.Visible = !chkIsMileStone.Checked;
            // The type box is disabled for milestones, read-only tasks and split tasks. SaveValues
            // tests this Enabled state before forcing FixedDuration.
            lblTaskType.Enabled = !chkIsMileStone.Checked && !IsReadOnly && !HasParentOrChildren;
            cboTaskType.Enabled = !chkIsMileStone.Checked && !IsReadOnly && !HasParentOrChildren;

            // The duration type follows the same lock as the type, except that a milestone alone
            // does not disable it.
            lblDurationType.Enabled = !IsReadOnly && !HasParentOrChildren;
            cboDurationType.Enabled = !IsReadOnly && !HasParentOrChildren;
            lblDurationType.Visible = !IsStaticTask && !chkIsMileStone.Checked;
            cboDurationType.Visible = !IsStaticTask && !chkIsMileStone.Checked;

            // Row 8 puts the start fields next to the duration fields. A static task shows the end
            // date in row 10 instead of the duration, so the start fields move down 2 rows to sit
            // beside it.
            int cursor = 8;
            if (IsStaticTask)
            {
                cursor += 2;
            }
            this.tlpTask.SetRow(this.lblStartDate, cursor);
            this.tlpTask.SetRow(this.txtStartDate, cursor + 1);
            this.tlpTask.SetRow(this.lblStartTime, cursor);
            this.tlpTask.SetRow(this.txtStartTime, cursor + 1);
            this.tlpTask.ResumeLayout();

            // The start constraints lock for a read-only task, and also for a running task that
            // can be split. The end constraints lock for a read-only task or a milestone.
            bool c1 = !IsReadOnly && (!IsRunning || !CanSplit);
            // Example: a Running task that can be split, not read-only and not a milestone, gets
            // c1 false and c2 true, so only the end constraints stay editable.
            bool c2 = !IsReadOnly && !chkIsMileStone.Checked;

            lblEarliestStartDate.Enabled = c1;
            txtEarliestStartDate.Enabled = c1;
            lblLatestStartDate.Enabled = c1;
            txtLatestStartDate.Enabled = c1;
            lblEarliestStartTime.Enabled = c1;
            txtEarliestStartTime.Enabled = c1;
            lblLatestStartTime.Enabled = c1;
            txtLatestStartTime.Enabled = c1;
            lblStartDateRule.Enabled = c1;
            cboStartDateRule.Enabled = c1;

            lblEarliestEndDate.Enabled = c2;
            txtEarliestEndDate.Enabled = c2;
            lblLatestEndDate.Enabled = c2;
            txtLatestEndDate.Enabled = c2;
            lblEarliestEndTime.Enabled = c2;
            txtEarliestEndTime.Enabled = c2;
            lblLatestEndTime.Enabled = c2;
            txtLatestEndTime.Enabled = c2;
            lblEndDateRule.Enabled = c2;
            cboEndDateRule.Enabled = c2;

            // Checkboxen from Time controls follow visibility of the Date controls:
            if (txtEarliestStartDate.Checked != txtEarliestStartTime.Checked)
            {
                // A time picker has no visible check box of its own. The check box is shown for a
                // moment so Checked can be copied from the date picker, then hidden again. The
                // time stays editable only while the date constraint is checked and enabled.
                this.txtEarliestStartTime.ShowCheckBox = true;
                this.txtEarliestStartTime.Checked = txtEarliestStartDate.Checked;
                // When the two states already match, this block is skipped and the time picker
                // keeps the Enabled value set from c1 above.
                this.txtEarliestStartTime.Enabled = txtEarliestStartDate.Checked && txtEarliestStartDate.Enabled;
                this.txtEarliestStartTime.ShowCheckBox = false;
            }
            // The latest start, earliest end and latest end time pickers are mirrored the same
            // way.
            if (txtLatestStartTime.Checked != txtLatestStartDate.Checked)
            {
                this.txtLatestStartTime.ShowCheckBox = true;
                this.txtLatestStartTime.Checked = txtLatestStartDate.Checked;
                this.txtLatestStartTime.Enabled = txtLatestStartDate.Checked && txtLatestStartDate.Enabled;
                this.txtLatestStartTime.ShowCheckBox = false;
            }
            if (txtEarliestEndTime.Checked != txtEarliestEndDate.Checked)
            {
                this.txtEarliestEndTime.ShowCheckBox = true;
                this.txtEarliestEndTime.Checked = txtEarliestEndDate.Checked;
                this.txtEarliestEndTime.Enabled = txtEarliestEndDate.Checked && txtEarliestEndDate.Enabled;
                this.txtEarliestEndTime.ShowCheckBox = false;
            }
            if (txtLatestEndTime.Checked != txtLatestEndDate.Checked)
            {
                this.txtLatestEndTime.ShowCheckBox = true;
                this.txtLatestEndTime.Checked = txtLatestEndDate.Checked;
                this.txtLatestEndTime.Enabled = txtLatestEndDate.Checked && txtLatestEndDate.Enabled;
                this.txtLatestEndTime.ShowCheckBox = false;
            }

            // The combination mode is meaningful only when a custom task calendar is chosen, so it
            // is disabled for the Guid.Empty entry or when nothing is selected.
            bool bUseGanttControlCalendar = true;

            // If any custom calendar has been selected:
            if (cboTaskCalendar.SelectedValue != null && cboTaskCalendar.SelectedValue.ToString() != Guid.Empty.ToString())
            {
                bUseGanttControlCalendar = false;
            }

            // The task calendar itself is editable unless the task is read-only.
            lblTaskCalendar.Enabled = !IsReadOnly;
            cboTaskCalendar.Enabled = !IsReadOnly;
            
            lblProjectCalendarCombinationMode.Enabled = !bUseGanttControlCalendar && !IsReadOnly;
            cboProjectCalendarCombinationMode.Enabled = !bUseGanttControlCalendar && !IsReadOnly;

            // Works, dependencies and resources become read-only for a Done, Cancelled or fully
            // complete task.
            ucTaskWorks1.ReadOnly = IsReadOnly;
            ucTaskDependencies1.ReadOnly = IsReadOnly;
            ucTaskResources1.ReadOnly = IsReadOnly;
        }

        /// <summary>
        /// A task counts as running when any percent is entered or its status is Running, Paused or
        /// Waiting.
        /// </summary>
        private bool IsTaskRunning
        {
            get
            {
                var Status = cboStatus.SelectedEnumValue<TaskItem.TaskStates>();
                // Example: status Done with 50 percent also counts as running, since any percent
                // above 0 qualifies.
                return (this.txtPercentDone.Value > 0 || Status == TaskItem.TaskStates.Running || Status == TaskItem.TaskStates.Paused || Status == TaskItem.TaskStates.Waiting);
            }
        }

        private bool IsTaskCancelled
        {
            get
            {
                return cboStatus.SelectedEnumValue<TaskItem.TaskStates>() == TaskItem.TaskStates.Cancelled;
            }
        }

        /// <summary>
        /// 100 percent counts as done whatever the status, so a task at 100 percent is read-only in
        /// EnableControls even while its status is Running.
        /// </summary>
        private bool IsTaskDone
        {
            get
            {
                return cboStatus.SelectedEnumValue<TaskItem.TaskStates>() == TaskItem.TaskStates.Done || this.txtPercentDone.Value >= 100;
            }
        }

        /// <summary>
        /// True under the same conditions as IsTaskCancelled or IsTaskDone, with a single read of
        /// the status.
        /// </summary>
        private bool IsTaskCancelledOrDone
        {
            get
            {
                var Status = cboStatus.SelectedEnumValue<TaskItem.TaskStates>();
                return (this.txtPercentDone.Value >= 100 || Status == TaskItem.TaskStates.Cancelled || Status == TaskItem.TaskStates.Done);
            }
        }

        /// <summary>
        /// Reads the selected type, so it follows the combo before anything is saved.
        /// </summary>
        private bool IsStaticTask
        {
            get
            {
                return cboTaskType.SelectedEnumValue<TaskItem.TaskTypes>() == TaskItem.TaskTypes.StaticTask;
            }
        }

        #region Events

        /// <summary>
        /// Shared by the start date and time pickers and all four start constraint pickers. Any of
        /// them marks the start side modified, so SaveValues then writes the start and both start
        /// constraints.
        /// </summary>
        private void StartDate_ValueChanged(object sender, EventArgs e)
        {
            bStartDateModified = true;
            SetModified();
            EnableControls();
        }

        /// <summary>
        /// Shared by the end pickers and all four end constraint pickers. It makes SaveValues write
        /// both end constraints, and for a static task also the dates.
        /// </summary>
        private void EndDate_ValueChanged(object sender, EventArgs e)
        {
            bEndDateModified = true;
            SetModified();
            EnableControls();
        }

        /// <summary>
        /// Marks the dialog modified and updates the controls without setting either date flag.
        /// </summary>
        private void dateedit_ValueChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        /// <summary>
        /// Modify whether a task is a milestone task event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsMileStone_CheckedChanged(object sender, EventArgs e)
        {
            // EnableControls runs before the type reset below. If the reset picks a different
            // type, cboTaskType_SelectedIndexChanged runs too, updating the controls again and
            // recomputing the duration.
            this.SetModified();
            this.EnableControls();
            // For an existing task, the first time the milestone box changes in this dialog,
            // unchecking it resets the type to the project default. Later toggles leave the type
            // alone.
            if(!m_IsNew && !chkIsMileStoneChangedFlag)
            {
                chkIsMileStoneChangedFlag = true;
                if(!chkIsMileStone.Checked)
                {
                    this.cboTaskType.SelectedValue = this.m_GanttControl.Project.DefaultTaskType;
                }
            }
        }

        /// <summary>
        /// Only marks the dialog modified.
        /// </summary>
        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// Marks the dialog modified. The percent itself is read again in SaveValues and by the
        /// status properties.
        /// </summary>
        private void txtPercentDone_ValueChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// Modify whether a task is ASAP task( task prefers to start ASAP) event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkASAP_CheckedChanged(object sender, EventArgs e)
        {
            // ASAP is read from the box in SaveValues, so only the modified state is needed here.
            SetModified();
        }

        /// <summary>
        /// Shared by priority, start rule, end rule, flag and icon. None of these affects which
        /// controls are enabled.
        /// </summary>
        private void combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        private void chkEstimated_CheckedChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// EnableControls runs first so visibility follows the new type, then the duration box is
        /// set for that type. Example: switching to FixedWork fills the box with the working time
        /// between the task's stored start and end, in the selected duration type.
        /// </summary>
        private void cboTaskType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();

            // Static tasks clear the duration. The other types recompute it from the working time
            // between the task's dates.
            TaskItem.TaskTypes selectedType = (TaskItem.TaskTypes)((ComboPair)cboTaskType.SelectedItem).Object;
            switch (selectedType)
            {
                case TaskItem.TaskTypes.StaticTask:
                    // A zero duration passes IsValid here, because the duration box is hidden for
                    // static tasks.
                    this.txtDuration.Duration = TimeSpan.Zero;
                    break;

                case TaskItem.TaskTypes.FixedDuration:
                    SetDuration();
                    break;

                case TaskItem.TaskTypes.FixedWork:
                    SetDuration();
                    break;

                case TaskItem.TaskTypes.FixedUnits:
                    SetDuration();
                    break;
            }
        }

        /// <summary>
        /// The duration is recomputed under the new duration type.
        /// </summary>
        private void cboDurationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();

            SetDuration();
        }

        private void SetDuration()
        {
            // Changing the duration type also marks the duration as modified, so the recomputed
            // value is saved.
            TaskItem.DurationTypes durationType = (TaskItem.DurationTypes)((ComboPair)cboDurationType.SelectedItem).Object;

            // The box's duration type is changed before its value is set.
            txtDuration.DurationType = durationType;
            this.bDurationModified = true;

            // Without an item no duration is computed, but the type and the flag above are still
            // set.
            if (this.m_Item != null)
            {
                var xTask = (TaskItem)m_Item;
                // The stored start and end of the item are used here, not the values in the
                // pickers.
                txtDuration.Duration = xTask.CombinedCalendar.WorkingHoursInRange(xTask.StartDate, xTask.EndDate, durationType);
            }
        }

        private void cboProjectCalendarCombinationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            // A calendar or combination change marks the duration as modified, so the shown
            // duration is written back under the new calendar.
            this.bDurationModified = true;
        }

        /// <summary>
        /// The combination mode box depends on the chosen calendar, so EnableControls runs here.
        /// The duration flag is set as in the combination mode handler.
        /// </summary>
        private void cboTaskCalendar_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
            this.bDurationModified = true;
        }

        /// <summary>
        /// This handler and dateedit_ValueChanged are not attached in this file.
        /// </summary>
        private void cboTaskAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
        }
        #endregion

        #region Dispose and InitializeComponent
        /// <summary>
        /// The image lists made in the constructor belong to this dialog and are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image lists are released only on explicit disposal. When disposing is false they
            // are skipped.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (imlTaskStates != null)
                {
                    imlTaskStates.Dispose();
                }
                if (imlTaskPriorities != null)
                {
                    imlTaskPriorities.Dispose();
                }
                if (imlTaskFlagStates != null)
                {
                    imlTaskFlagStates.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, places the task fields in tlpTask and the constraint pickers in
        /// tableLayoutPanel1 by column and row, and applies localized resources. The rows given
        /// here are only starting positions. EnableControls moves the start fields to row 8 or 10
        /// on each run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskEditDialog));
            this.tabPageTask = new System.Windows.Forms.TabPage();
            this.tlpTask = new System.Windows.Forms.TableLayoutPanel();
            this.lblPriority = new System.Windows.Forms.Label();
            this.txtDuration = new IS.Gantt.Dialogs.Controls.DurationInputBox();
            this.txtEndTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblDuration = new System.Windows.Forms.Label();
            this.cboPriority = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
            this.cboProjectCalendarCombinationMode = new System.Windows.Forms.ComboBox();
            this.txtEndDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboTaskCalendar = new System.Windows.Forms.ComboBox();
            this.cboStatus = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblProjectCalendarCombinationMode = new System.Windows.Forms.Label();
            this.cboDurationType = new System.Windows.Forms.ComboBox();
            this.txtStartTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblPercentDone = new System.Windows.Forms.Label();
            this.lblTaskCalendar = new System.Windows.Forms.Label();
            this.txtPercentDone = new System.Windows.Forms.NumericUpDown();
            this.txtStartDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.cboTaskType = new System.Windows.Forms.ComboBox();
            this.lblDurationType = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.chkEstimated = new System.Windows.Forms.CheckBox();
            this.chkIsMileStone = new System.Windows.Forms.CheckBox();
            this.lblFlagStatus = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.cboFlagStatus = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
            this.cboIcon = new IS.Gantt.Dialogs.Controls.FastGanttImageComboBox();
            this.chkASAP = new System.Windows.Forms.CheckBox();
            this.tabPageDependencies = new System.Windows.Forms.TabPage();
            this.ucTaskDependencies1 = new IS.Gantt.Dialogs.EditControls.ucTaskDependencies();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.ucBarFormatStyle1 = new IS.Gantt.Dialogs.EditControls.ucWrappedBarFormatStyle();
            this.tabPageDescription = new System.Windows.Forms.TabPage();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tabPageGroup = new System.Windows.Forms.TabPage();
            this.ucParentGroup1 = new IS.Gantt.Dialogs.EditControls.ucParentGroup();
            this.tabPageResources = new System.Windows.Forms.TabPage();
            this.ucTaskResources1 = new IS.Gantt.Dialogs.EditControls.ucTaskResources();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.ucPropertiesEdit1 = new IS.Gantt.Dialogs.EditControls.ucPropertiesEdit();
            this.tabPageConstraints = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEarliestStartDate = new System.Windows.Forms.Label();
            this.cboEndDateRule = new System.Windows.Forms.ComboBox();
            this.txtLatestEndTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblEndDateRule = new System.Windows.Forms.Label();
            this.cboStartDateRule = new System.Windows.Forms.ComboBox();
            this.txtEarliestStartDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.txtLatestEndDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblStartDateRule = new System.Windows.Forms.Label();
            this.txtLatestStartTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblLatestEndTime = new System.Windows.Forms.Label();
            this.lblEarliestStartTime = new System.Windows.Forms.Label();
            this.txtEarliestEndTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.txtLatestStartDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.txtEarliestStartTime = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblEarliestEndDate = new System.Windows.Forms.Label();
            this.lblLatestEndDate = new System.Windows.Forms.Label();
            this.lblLatestStartTime = new System.Windows.Forms.Label();
            this.txtEarliestEndDate = new IS.Gantt.Dialogs.Controls.GanttDateTimePicker();
            this.lblEarliestEndTime = new System.Windows.Forms.Label();
            this.lblLatestStartDate = new System.Windows.Forms.Label();
            this.tabPageWork = new System.Windows.Forms.TabPage();
            this.ucTaskWorks1 = new IS.Gantt.Dialogs.EditControls.ucTaskWorks();
            this.tabPageCost = new System.Windows.Forms.TabPage();
            this.ucTaskCost1 = new IS.Gantt.Dialogs.EditControls.ucTaskCost();
            this.tabMain.SuspendLayout();
            this.tabPageTask.SuspendLayout();
            this.tlpTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentDone)).BeginInit();
            this.tabPageDependencies.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageDescription.SuspendLayout();
            this.tabPageGroup.SuspendLayout();
            this.tabPageResources.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tabPageConstraints.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageWork.SuspendLayout();
            this.tabPageCost.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageTask);
            this.tabMain.Controls.Add(this.tabPageConstraints);
            this.tabMain.Controls.Add(this.tabPageDescription);
            this.tabMain.Controls.Add(this.tabPageCost);
            this.tabMain.Controls.Add(this.tabPageDependencies);
            this.tabMain.Controls.Add(this.tabPageWork);
            this.tabMain.Controls.Add(this.tabPageResources);
            this.tabMain.Controls.Add(this.tabPageGroup);
            this.tabMain.Controls.Add(this.tabPageFormat);
            this.tabMain.Controls.Add(this.tabPageProperties);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // tabPageTask
            // 
            this.tabPageTask.Controls.Add(this.tlpTask);
            resources.ApplyResources(this.tabPageTask, "tabPageTask");
            this.tabPageTask.Name = "tabPageTask";
            this.tabPageTask.UseVisualStyleBackColor = true;
            // 
            // tlpTask
            // 
            resources.ApplyResources(this.tlpTask, "tlpTask");
            this.tlpTask.Controls.Add(this.lblPriority, 0, 0);
            this.tlpTask.Controls.Add(this.txtDuration, 5, 9);
            this.tlpTask.Controls.Add(this.txtEndTime, 8, 11);
            this.tlpTask.Controls.Add(this.lblDuration, 5, 8);
            this.tlpTask.Controls.Add(this.cboPriority, 0, 1);
            this.tlpTask.Controls.Add(this.cboProjectCalendarCombinationMode, 5, 14);
            this.tlpTask.Controls.Add(this.txtEndDate, 5, 11);
            this.tlpTask.Controls.Add(this.lblEndTime, 8, 10);
            this.tlpTask.Controls.Add(this.lblStatus, 2, 0);
            this.tlpTask.Controls.Add(this.cboTaskCalendar, 0, 14);
            this.tlpTask.Controls.Add(this.cboStatus, 2, 1);
            this.tlpTask.Controls.Add(this.lblEndDate, 5, 10);
            this.tlpTask.Controls.Add(this.lblProjectCalendarCombinationMode, 5, 13);
            this.tlpTask.Controls.Add(this.cboDurationType, 5, 6);
            this.tlpTask.Controls.Add(this.txtStartTime, 3, 11);
            this.tlpTask.Controls.Add(this.lblPercentDone, 5, 0);
            this.tlpTask.Controls.Add(this.lblTaskCalendar, 0, 13);
            this.tlpTask.Controls.Add(this.txtPercentDone, 5, 1);
            this.tlpTask.Controls.Add(this.txtStartDate, 0, 11);
            this.tlpTask.Controls.Add(this.lblPercent, 6, 1);
            this.tlpTask.Controls.Add(this.lblTaskType, 0, 5);
            this.tlpTask.Controls.Add(this.lblStartTime, 3, 10);
            this.tlpTask.Controls.Add(this.cboTaskType, 0, 6);
            this.tlpTask.Controls.Add(this.lblDurationType, 5, 5);
            this.tlpTask.Controls.Add(this.lblStartDate, 0, 10);
            this.tlpTask.Controls.Add(this.chkEstimated, 7, 9);
            this.tlpTask.Controls.Add(this.chkIsMileStone, 7, 1);
            this.tlpTask.Controls.Add(this.lblFlagStatus, 0, 2);
            this.tlpTask.Controls.Add(this.lblIcon, 2, 2);
            this.tlpTask.Controls.Add(this.cboFlagStatus, 0, 3);
            this.tlpTask.Controls.Add(this.cboIcon, 2, 3);
            this.tlpTask.Controls.Add(this.chkASAP, 7, 2);
            this.tlpTask.Name = "tlpTask";
            // 
            // lblPriority
            // 
            resources.ApplyResources(this.lblPriority, "lblPriority");
            this.tlpTask.SetColumnSpan(this.lblPriority, 2);
            this.lblPriority.Name = "lblPriority";
            // 
            // txtDuration
            // 
            resources.ApplyResources(this.txtDuration, "txtDuration");
            this.txtDuration.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tlpTask.SetColumnSpan(this.txtDuration, 2);
            this.txtDuration.GanttControl = null;
            this.txtDuration.Name = "txtDuration";
            // 
            // txtEndTime
            // 
            resources.ApplyResources(this.txtEndTime, "txtEndTime");
            this.txtEndTime.Granularity = Granularities.Minute;
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.ShowCheckBox = true;
            this.txtEndTime.ShowUpDown = true;
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.tlpTask.SetColumnSpan(this.lblDuration, 4);
            this.lblDuration.Name = "lblDuration";
            // 
            // cboPriority
            // 
            resources.ApplyResources(this.cboPriority, "cboPriority");
            this.tlpTask.SetColumnSpan(this.cboPriority, 2);
            this.cboPriority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPriority.FormattingEnabled = true;
            this.cboPriority.Name = "cboPriority";
            // 
            // cboProjectCalendarCombinationMode
            // 
            resources.ApplyResources(this.cboProjectCalendarCombinationMode, "cboProjectCalendarCombinationMode");
            this.tlpTask.SetColumnSpan(this.cboProjectCalendarCombinationMode, 4);
            this.cboProjectCalendarCombinationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectCalendarCombinationMode.FormattingEnabled = true;
            this.cboProjectCalendarCombinationMode.Name = "cboProjectCalendarCombinationMode";
            // 
            // txtEndDate
            // 
            resources.ApplyResources(this.txtEndDate, "txtEndDate");
            this.tlpTask.SetColumnSpan(this.txtEndDate, 3);
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtEndDate.Granularity = Granularities.Minute;
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ShowCheckBox = true;
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.tlpTask.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Name = "lblStatus";
            // 
            // cboTaskCalendar
            // 
            resources.ApplyResources(this.cboTaskCalendar, "cboTaskCalendar");
            this.tlpTask.SetColumnSpan(this.cboTaskCalendar, 4);
            this.cboTaskCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaskCalendar.FormattingEnabled = true;
            this.cboTaskCalendar.Name = "cboTaskCalendar";
            // 
            // cboStatus
            // 
            resources.ApplyResources(this.cboStatus, "cboStatus");
            this.tlpTask.SetColumnSpan(this.cboStatus, 2);
            this.cboStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Name = "cboStatus";
            // 
            // lblEndDate
            // 
            resources.ApplyResources(this.lblEndDate, "lblEndDate");
            this.tlpTask.SetColumnSpan(this.lblEndDate, 3);
            this.lblEndDate.Name = "lblEndDate";
            // 
            // lblProjectCalendarCombinationMode
            // 
            resources.ApplyResources(this.lblProjectCalendarCombinationMode, "lblProjectCalendarCombinationMode");
            this.tlpTask.SetColumnSpan(this.lblProjectCalendarCombinationMode, 4);
            this.lblProjectCalendarCombinationMode.Name = "lblProjectCalendarCombinationMode";
            // 
            // cboDurationType
            // 
            resources.ApplyResources(this.cboDurationType, "cboDurationType");
            this.tlpTask.SetColumnSpan(this.cboDurationType, 4);
            this.cboDurationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDurationType.FormattingEnabled = true;
            this.cboDurationType.Name = "cboDurationType";
            // 
            // txtStartTime
            // 
            resources.ApplyResources(this.txtStartTime, "txtStartTime");
            this.txtStartTime.Granularity = Granularities.Minute;
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.ShowCheckBox = true;
            this.txtStartTime.ShowUpDown = true;
            // 
            // lblPercentDone
            // 
            resources.ApplyResources(this.lblPercentDone, "lblPercentDone");
            this.lblPercentDone.Name = "lblPercentDone";
            // 
            // lblTaskCalendar
            // 
            resources.ApplyResources(this.lblTaskCalendar, "lblTaskCalendar");
            this.tlpTask.SetColumnSpan(this.lblTaskCalendar, 4);
            this.lblTaskCalendar.Name = "lblTaskCalendar";
            // 
            // txtPercentDone
            // 
            resources.ApplyResources(this.txtPercentDone, "txtPercentDone");
            this.txtPercentDone.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtPercentDone.Name = "txtPercentDone";
            // 
            // txtStartDate
            // 
            resources.ApplyResources(this.txtStartDate, "txtStartDate");
            this.tlpTask.SetColumnSpan(this.txtStartDate, 3);
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtStartDate.Granularity = Granularities.Minute;
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ShowCheckBox = true;
            // 
            // lblPercent
            // 
            resources.ApplyResources(this.lblPercent, "lblPercent");
            this.lblPercent.Name = "lblPercent";
            // 
            // lblTaskType
            // 
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.tlpTask.SetColumnSpan(this.lblTaskType, 4);
            this.lblTaskType.Name = "lblTaskType";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // cboTaskType
            // 
            resources.ApplyResources(this.cboTaskType, "cboTaskType");
            this.tlpTask.SetColumnSpan(this.cboTaskType, 4);
            this.cboTaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaskType.FormattingEnabled = true;
            this.cboTaskType.Name = "cboTaskType";
            // 
            // lblDurationType
            // 
            resources.ApplyResources(this.lblDurationType, "lblDurationType");
            this.tlpTask.SetColumnSpan(this.lblDurationType, 4);
            this.lblDurationType.Name = "lblDurationType";
            // 
            // lblStartDate
            // 
            resources.ApplyResources(this.lblStartDate, "lblStartDate");
            this.tlpTask.SetColumnSpan(this.lblStartDate, 3);
            this.lblStartDate.Name = "lblStartDate";
            // 
            // chkEstimated
            // 
            resources.ApplyResources(this.chkEstimated, "chkEstimated");
            this.tlpTask.SetColumnSpan(this.chkEstimated, 2);
            this.chkEstimated.Name = "chkEstimated";
            this.chkEstimated.UseVisualStyleBackColor = true;
            // 
            // chkIsMileStone
            // 
            resources.ApplyResources(this.chkIsMileStone, "chkIsMileStone");
            this.tlpTask.SetColumnSpan(this.chkIsMileStone, 2);
            this.chkIsMileStone.Name = "chkIsMileStone";
            this.chkIsMileStone.UseVisualStyleBackColor = true;
            // 
            // lblFlagStatus
            // 
            resources.ApplyResources(this.lblFlagStatus, "lblFlagStatus");
            this.tlpTask.SetColumnSpan(this.lblFlagStatus, 2);
            this.lblFlagStatus.Name = "lblFlagStatus";
            // 
            // lblIcon
            // 
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.tlpTask.SetColumnSpan(this.lblIcon, 2);
            this.lblIcon.Name = "lblIcon";
            // 
            // cboFlagStatus
            // 
            resources.ApplyResources(this.cboFlagStatus, "cboFlagStatus");
            this.tlpTask.SetColumnSpan(this.cboFlagStatus, 2);
            this.cboFlagStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFlagStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlagStatus.FormattingEnabled = true;
            this.cboFlagStatus.Name = "cboFlagStatus";
            // 
            // cboIcon
            // 
            this.cboIcon.AddEmptyItem = true;
            resources.ApplyResources(this.cboIcon, "cboIcon");
            this.tlpTask.SetColumnSpan(this.cboIcon, 2);
            this.cboIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIcon.FormattingEnabled = true;
            this.cboIcon.Name = "cboIcon";
            // 
            // chkASAP
            // 
            resources.ApplyResources(this.chkASAP, "chkASAP");
            this.tlpTask.SetColumnSpan(this.chkASAP, 2);
            this.chkASAP.Name = "chkASAP";
            this.chkASAP.UseVisualStyleBackColor = true;
            // 
            // tabPageDependencies
            // 
            this.tabPageDependencies.Controls.Add(this.ucTaskDependencies1);
            resources.ApplyResources(this.tabPageDependencies, "tabPageDependencies");
            this.tabPageDependencies.Name = "tabPageDependencies";
            this.tabPageDependencies.UseVisualStyleBackColor = true;
            // 
            // ucTaskDependencies1
            // 
            this.ucTaskDependencies1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucTaskDependencies1, "ucTaskDependencies1");
            this.ucTaskDependencies1.Name = "ucTaskDependencies1";
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Controls.Add(this.ucBarFormatStyle1);
            resources.ApplyResources(this.tabPageFormat, "tabPageFormat");
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // ucBarFormatStyle1
            // 
            this.ucBarFormatStyle1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucBarFormatStyle1, "ucBarFormatStyle1");
            this.ucBarFormatStyle1.Name = "ucBarFormatStyle1";
            // 
            // tabPageDescription
            // 
            this.tabPageDescription.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.tabPageDescription, "tabPageDescription");
            this.tabPageDescription.Name = "tabPageDescription";
            this.tabPageDescription.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.AcceptsTab = true;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // tabPageGroup
            // 
            this.tabPageGroup.Controls.Add(this.ucParentGroup1);
            resources.ApplyResources(this.tabPageGroup, "tabPageGroup");
            this.tabPageGroup.Name = "tabPageGroup";
            this.tabPageGroup.UseVisualStyleBackColor = true;
            // 
            // ucParentGroup1
            // 
            resources.ApplyResources(this.ucParentGroup1, "ucParentGroup1");
            this.ucParentGroup1.BackColor = System.Drawing.Color.Transparent;
            this.ucParentGroup1.Name = "ucParentGroup1";
            this.ucParentGroup1.ParentGroupKey = "";
            // 
            // tabPageResources
            // 
            this.tabPageResources.Controls.Add(this.ucTaskResources1);
            resources.ApplyResources(this.tabPageResources, "tabPageResources");
            this.tabPageResources.Name = "tabPageResources";
            this.tabPageResources.UseVisualStyleBackColor = true;
            // 
            // ucTaskResources1
            // 
            this.ucTaskResources1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucTaskResources1, "ucTaskResources1");
            this.ucTaskResources1.Name = "ucTaskResources1";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.ucPropertiesEdit1);
            resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // ucPropertiesEdit1
            // 
            this.ucPropertiesEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucPropertiesEdit1, "ucPropertiesEdit1");
            this.ucPropertiesEdit1.Name = "ucPropertiesEdit1";
            // 
            // tabPageConstraints
            // 
            this.tabPageConstraints.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPageConstraints, "tabPageConstraints");
            this.tabPageConstraints.Name = "tabPageConstraints";
            this.tabPageConstraints.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblEarliestStartDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboEndDateRule, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtLatestEndTime, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblEndDateRule, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboStartDateRule, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtEarliestStartDate, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtLatestEndDate, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblStartDateRule, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtLatestStartTime, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblLatestEndTime, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblEarliestStartTime, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtEarliestEndTime, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtLatestStartDate, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtEarliestStartTime, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblEarliestEndDate, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLatestEndDate, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblLatestStartTime, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtEarliestEndDate, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblEarliestEndTime, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLatestStartDate, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblEarliestStartDate
            // 
            resources.ApplyResources(this.lblEarliestStartDate, "lblEarliestStartDate");
            this.lblEarliestStartDate.Name = "lblEarliestStartDate";
            // 
            // cboEndDateRule
            // 
            resources.ApplyResources(this.cboEndDateRule, "cboEndDateRule");
            this.cboEndDateRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEndDateRule.FormattingEnabled = true;
            this.cboEndDateRule.Name = "cboEndDateRule";
            // 
            // txtLatestEndTime
            // 
            resources.ApplyResources(this.txtLatestEndTime, "txtLatestEndTime");
            this.txtLatestEndTime.Granularity = Granularities.Minute;
            this.txtLatestEndTime.Name = "txtLatestEndTime";
            this.txtLatestEndTime.ShowCheckBox = true;
            this.txtLatestEndTime.ShowUpDown = true;
            // 
            // lblEndDateRule
            // 
            resources.ApplyResources(this.lblEndDateRule, "lblEndDateRule");
            this.tableLayoutPanel1.SetColumnSpan(this.lblEndDateRule, 2);
            this.lblEndDateRule.Name = "lblEndDateRule";
            // 
            // cboStartDateRule
            // 
            resources.ApplyResources(this.cboStartDateRule, "cboStartDateRule");
            this.cboStartDateRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartDateRule.FormattingEnabled = true;
            this.cboStartDateRule.Name = "cboStartDateRule";
            // 
            // txtEarliestStartDate
            // 
            resources.ApplyResources(this.txtEarliestStartDate, "txtEarliestStartDate");
            this.txtEarliestStartDate.Checked = false;
            this.txtEarliestStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEarliestStartDate.Granularity = Granularities.Minute;
            this.txtEarliestStartDate.Name = "txtEarliestStartDate";
            this.txtEarliestStartDate.ShowCheckBox = true;
            // 
            // txtLatestEndDate
            // 
            resources.ApplyResources(this.txtLatestEndDate, "txtLatestEndDate");
            this.txtLatestEndDate.Checked = false;
            this.txtLatestEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtLatestEndDate.Granularity = Granularities.Minute;
            this.txtLatestEndDate.Name = "txtLatestEndDate";
            this.txtLatestEndDate.ShowCheckBox = true;
            // 
            // lblStartDateRule
            // 
            resources.ApplyResources(this.lblStartDateRule, "lblStartDateRule");
            this.tableLayoutPanel1.SetColumnSpan(this.lblStartDateRule, 2);
            this.lblStartDateRule.Name = "lblStartDateRule";
            // 
            // txtLatestStartTime
            // 
            resources.ApplyResources(this.txtLatestStartTime, "txtLatestStartTime");
            this.txtLatestStartTime.Granularity = Granularities.Minute;
            this.txtLatestStartTime.Name = "txtLatestStartTime";
            this.txtLatestStartTime.ShowCheckBox = true;
            this.txtLatestStartTime.ShowUpDown = true;
            // 
            // lblLatestEndTime
            // 
            resources.ApplyResources(this.lblLatestEndTime, "lblLatestEndTime");
            this.lblLatestEndTime.Name = "lblLatestEndTime";
            // 
            // lblEarliestStartTime
            // 
            resources.ApplyResources(this.lblEarliestStartTime, "lblEarliestStartTime");
            this.lblEarliestStartTime.Name = "lblEarliestStartTime";
            // 
            // txtEarliestEndTime
            // 
            resources.ApplyResources(this.txtEarliestEndTime, "txtEarliestEndTime");
            this.txtEarliestEndTime.Granularity = Granularities.Minute;
            this.txtEarliestEndTime.Name = "txtEarliestEndTime";
            this.txtEarliestEndTime.ShowCheckBox = true;
            this.txtEarliestEndTime.ShowUpDown = true;
            // 
            // txtLatestStartDate
            // 
            resources.ApplyResources(this.txtLatestStartDate, "txtLatestStartDate");
            this.txtLatestStartDate.Checked = false;
            this.txtLatestStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtLatestStartDate.Granularity = Granularities.Minute;
            this.txtLatestStartDate.Name = "txtLatestStartDate";
            this.txtLatestStartDate.ShowCheckBox = true;
            // 
            // txtEarliestStartTime
            // 
            resources.ApplyResources(this.txtEarliestStartTime, "txtEarliestStartTime");
            this.txtEarliestStartTime.Granularity = Granularities.Minute;
            this.txtEarliestStartTime.Name = "txtEarliestStartTime";
            this.txtEarliestStartTime.ShowCheckBox = true;
            this.txtEarliestStartTime.ShowUpDown = true;
            // 
            // lblEarliestEndDate
            // 
            resources.ApplyResources(this.lblEarliestEndDate, "lblEarliestEndDate");
            this.lblEarliestEndDate.Name = "lblEarliestEndDate";
            // 
            // lblLatestEndDate
            // 
            resources.ApplyResources(this.lblLatestEndDate, "lblLatestEndDate");
            this.lblLatestEndDate.Name = "lblLatestEndDate";
            // 
            // lblLatestStartTime
            // 
            resources.ApplyResources(this.lblLatestStartTime, "lblLatestStartTime");
            this.lblLatestStartTime.Name = "lblLatestStartTime";
            // 
            // txtEarliestEndDate
            // 
            resources.ApplyResources(this.txtEarliestEndDate, "txtEarliestEndDate");
            this.txtEarliestEndDate.Checked = false;
            this.txtEarliestEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEarliestEndDate.Granularity = Granularities.Minute;
            this.txtEarliestEndDate.Name = "txtEarliestEndDate";
            this.txtEarliestEndDate.ShowCheckBox = true;
            // 
            // lblEarliestEndTime
            // 
            resources.ApplyResources(this.lblEarliestEndTime, "lblEarliestEndTime");
            this.lblEarliestEndTime.Name = "lblEarliestEndTime";
            // 
            // lblLatestStartDate
            // 
            resources.ApplyResources(this.lblLatestStartDate, "lblLatestStartDate");
            this.lblLatestStartDate.Name = "lblLatestStartDate";
            // 
            // tabPageWork
            // 
            this.tabPageWork.Controls.Add(this.ucTaskWorks1);
            resources.ApplyResources(this.tabPageWork, "tabPageWork");
            this.tabPageWork.Name = "tabPageWork";
            this.tabPageWork.UseVisualStyleBackColor = true;
            // 
            // ucTaskWorks1
            // 
            this.ucTaskWorks1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucTaskWorks1, "ucTaskWorks1");
            this.ucTaskWorks1.Name = "ucTaskWorks1";
            // 
            // tabPageCost
            // 
            this.tabPageCost.Controls.Add(this.ucTaskCost1);
            resources.ApplyResources(this.tabPageCost, "tabPageCost");
            this.tabPageCost.Name = "tabPageCost";
            this.tabPageCost.UseVisualStyleBackColor = true;
            // 
            // ucTaskCost1
            // 
            this.ucTaskCost1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucTaskCost1, "ucTaskCost1");
            this.ucTaskCost1.Name = "ucTaskCost1";
            // 
            // TaskEditDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "TaskEditDialog";
            this.tabMain.ResumeLayout(false);
            this.tabPageTask.ResumeLayout(false);
            this.tlpTask.ResumeLayout(false);
            this.tlpTask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentDone)).EndInit();
            this.tabPageDependencies.ResumeLayout(false);
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageDescription.ResumeLayout(false);
            this.tabPageDescription.PerformLayout();
            this.tabPageGroup.ResumeLayout(false);
            this.tabPageGroup.PerformLayout();
            this.tabPageResources.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageConstraints.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPageWork.ResumeLayout(false);
            this.tabPageCost.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Selected by IsValid when the duration or the end date is rejected.
        /// </summary>
        public TabPage tabPageTask;

        /// <summary>
        /// Removed in Edit when the model forbids dependencies.
        /// </summary>
        public TabPage tabPageDependencies;

        public TabPage tabPageFormat;

        /// <summary>
        /// Holds whole percent. GetValues multiplies the task's fraction by 100 and SaveValues
        /// divides by 100. The designer sets a step of 5.
        /// </summary>
        public NumericUpDown txtPercentDone;

        public Label lblStatus;

        public Label lblPriority;

        /// <summary>
        /// Forces StaticTask on save, hides the end, duration and type fields, and disables the end
        /// constraints.
        /// </summary>
        public CheckBox chkIsMileStone;

        public Label lblPercentDone;

        public Label lblPercent;

        /// <summary>
        /// Read by enum value for the status properties and by ImageIndex on save.
        /// </summary>
        public GanttImageComboBox cboStatus;

        public GanttImageComboBox cboPriority;

        /// <summary>
        /// Given the task's FormatStyle at the end of GetValues.
        /// </summary>
        public EditControls.ucWrappedBarFormatStyle ucBarFormatStyle1;

        public TabPage tabPageDescription;

        public EditControls.ucTaskDependencies ucTaskDependencies1;

        /// <summary>
        /// Removed in Edit for a resource plan.
        /// </summary>
        public TabPage tabPageGroup;

        public EditControls.ucParentGroup ucParentGroup1;

        public TabPage tabPageResources;

        /// <summary>
        /// Raises RowCountChanged, which GetValues attaches once. Made read-only by EnableControls
        /// for read-only tasks.
        /// </summary>
        public EditControls.ucTaskResources ucTaskResources1;

        /// <summary>
        /// Trimmed on save. Its Modified state counts toward the dialog's Modified.
        /// </summary>
        public TextBox txtDescription;

        public TabPage tabPageProperties;

        public EditControls.ucPropertiesEdit ucPropertiesEdit1;

        /// <summary>
        /// Selected by IsValid when a constraint check fails.
        /// </summary>
        public TabPage tabPageConstraints;

        public GanttDateTimePicker txtLatestEndTime;

        public Label lblLatestEndTime;

        public GanttDateTimePicker txtLatestStartTime;

        public Label lblLatestStartTime;

        public GanttDateTimePicker txtEarliestEndTime;

        public Label lblEarliestEndTime;

        public GanttDateTimePicker txtEarliestStartTime;

        public Label lblEarliestStartTime;

        public GanttDateTimePicker txtLatestEndDate;

        public GanttDateTimePicker txtEarliestEndDate;

        /// <summary>
        /// Its Checked state decides whether LatestStartDate returns a date or MaxValue.
        /// </summary>
        public GanttDateTimePicker txtLatestStartDate;

        /// <summary>
        /// Its Checked state decides whether EarliestStartDate returns a date or MinValue.
        /// </summary>
        public GanttDateTimePicker txtEarliestStartDate;

        public ComboBox cboEndDateRule;

        public ComboBox cboStartDateRule;

        public Label lblEndDateRule;

        public Label lblStartDateRule;

        public Label lblLatestEndDate;

        public Label lblEarliestEndDate;

        public Label lblLatestStartDate;

        public Label lblEarliestStartDate;

        /// <summary>
        /// Read by IsStaticTask and on save, where a milestone or a pair of constraints can
        /// override its choice.
        /// </summary>
        public ComboBox cboTaskType;

        public Label lblTaskType;

        public GanttDateTimePicker txtEndTime;

        public Label lblEndTime;

        public GanttDateTimePicker txtStartTime;

        public Label lblStartTime;

        public GanttDateTimePicker txtEndDate;

        /// <summary>
        /// Combined with txtStartTime by StartDate, unless the granularity is Day.
        /// </summary>
        public GanttDateTimePicker txtStartDate;

        public Label lblEndDate;

        public Label lblStartDate;

        /// <summary>
        /// Its Modified state counts toward the dialog's Modified and decides, together with
        /// bDurationModified, whether SaveValues writes the duration.
        /// </summary>
        public DurationInputBox txtDuration;

        public Label lblDuration;

        /// <summary>
        /// Saved only for non-static tasks. Static tasks are always stored as not estimated.
        /// </summary>
        public CheckBox chkEstimated;

        public TabPage tabPageWork;
        /// <summary>
        /// Made read-only by EnableControls for read-only tasks.
        /// </summary>
        public EditControls.ucTaskWorks ucTaskWorks1;


        #endregion


        /// <summary>
        /// With Day granularity the time picker is ignored. Otherwise the date part and the hour
        /// and minute are combined, with seconds set to 0. Start values are floored to the
        /// granularity and end values are ceiled, so a bar never shrinks inside its step.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                {
                    // With Day granularity only the date picker is read, and the time picker's
                    // value is ignored.
                    return this.txtStartDate.Value.FloorDate(this.m_GanttControl.Model.Granularity);
                }
                else
                {
                    // Example: date picker on day 4 and time picker at 13:47:30 give day 4 at
                    // 13:47:00, which is then floored to the granularity.
                    return new DateTime(
                        this.txtStartDate.Value.Year,
                        this.txtStartDate.Value.Month,
                        this.txtStartDate.Value.Day,
                        this.txtStartTime.Value.Hour,
                        this.txtStartTime.Value.Minute,
                        0
                    ).FloorDate(this.m_GanttControl.Model.Granularity);
                }
            }
        }

        public DateTime EndDate
        {
            get
            {
                // The picker is disabled for a read-only task. A hidden but enabled picker, as for
                // non-static types, is still read here.
                if (this.txtEndDate.Enabled)
                {
                    if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                    {
                        return this.txtEndDate.Value.CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                    else
                    {
                        return new DateTime(
                            this.txtEndDate.Value.Year,
                            this.txtEndDate.Value.Month,
                            this.txtEndDate.Value.Day,
                            this.txtEndTime.Value.Hour,
                            this.txtEndTime.Value.Minute,
                            0
                        ).CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                }
                else
                {
                    // While the end picker is disabled, the end equals the start.
                    return this.StartDate;
                }
            }
        }

        /// <summary>
        /// An unchecked earliest constraint returns MinValue and an unchecked latest constraint
        /// returns MaxValue. Comparisons against an unset bound therefore always pass.
        /// </summary>
        public DateTime EarliestStartDate
        {
            get
            {
                // The time picker is read only while the date box is checked. Its own Checked
                // state plays no part.
                if (this.txtEarliestStartDate.Checked)
                {
                    if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                    {
                        return this.txtEarliestStartDate.Value.FloorDate(this.m_GanttControl.Model.Granularity);
                    }
                    else
                    {
                        return new DateTime(
                            this.txtEarliestStartDate.Value.Year,
                            this.txtEarliestStartDate.Value.Month,
                            this.txtEarliestStartDate.Value.Day,
                            this.txtEarliestStartTime.Value.Hour,
                            this.txtEarliestStartTime.Value.Minute,
                            0
                        ).FloorDate(this.m_GanttControl.Model.Granularity);
                    }
                }
                else return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Floored like StartDate, so the comparisons in IsValid use values rounded the same way.
        /// </summary>
        public DateTime LatestStartDate
        {
            get
            {
                if (this.txtLatestStartDate.Checked)
                {
                    if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                    {
                        return this.txtLatestStartDate.Value.FloorDate(this.m_GanttControl.Model.Granularity);
                    }
                    else
                    {
                        return new DateTime(
                            this.txtLatestStartDate.Value.Year,
                            this.txtLatestStartDate.Value.Month,
                            this.txtLatestStartDate.Value.Day,
                            this.txtLatestStartTime.Value.Hour,
                            this.txtLatestStartTime.Value.Minute,
                            0
                        ).FloorDate(this.m_GanttControl.Model.Granularity);
                    }
                }
                else return DateTime.MaxValue;

            }
        }

        /// <summary>
        /// Ceiled like EndDate. Unchecked it returns MinValue, so the end checks in IsValid pass
        /// for it.
        /// </summary>
        public DateTime EarliestEndDate
        {
            get
            {
                if (this.txtEarliestEndDate.Checked)
                {
                    if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                    {
                        return this.txtEarliestEndDate.Value.CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                    else
                    {
                        return new DateTime(
                            this.txtEarliestEndDate.Value.Year,
                            this.txtEarliestEndDate.Value.Month,
                            this.txtEarliestEndDate.Value.Day,
                            this.txtEarliestEndTime.Value.Hour,
                            this.txtEarliestEndTime.Value.Minute,
                            0
                        ).CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                }
                else return DateTime.MinValue;

            }
        }

        /// <summary>
        /// Ceiled like EndDate. Unchecked it returns MaxValue.
        /// </summary>
        public DateTime LatestEndDate
        {
            get
            {
                if (this.txtLatestEndDate.Checked)
                {
                    if (this.m_GanttControl.Model.Granularity == Granularities.Day)
                    {
                        return this.txtLatestEndDate.Value.CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                    else
                    {
                        return new DateTime(
                            this.txtLatestEndDate.Value.Year,
                            this.txtLatestEndDate.Value.Month,
                            this.txtLatestEndDate.Value.Day,
                            this.txtLatestEndTime.Value.Hour,
                            this.txtLatestEndTime.Value.Minute,
                            0
                        ).CeilDate(this.m_GanttControl.Model.Granularity);
                    }
                }
                else return DateTime.MaxValue;

            }
        }

        private TabPage tabPageCost;
        private EditControls.ucTaskCost ucTaskCost1;
        private TableLayoutPanel tlpTask;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Flag and icon labels stay visible in every diagram type.
        /// </summary>
        public Label lblFlagStatus;
        public Label lblIcon;
        /// <summary>
        /// Read by enum value on save.
        /// </summary>
        public GanttImageComboBox cboFlagStatus;
        /// <summary>
        /// Its ImageKey is copied from the task in GetValues and back in SaveValues.
        /// </summary>
        public FastGanttImageComboBox cboIcon;

        /// <summary>
        /// The dialog counts as modified if the base or either text box reports a change.
        /// </summary>
        public override bool Modified
        {
            get
            {
                // Example: editing only the description leaves base.Modified false, but the
                // property still returns true.
                if (!base.Modified &&
                    !txtDuration.Modified &&
                    !txtDescription.Modified) return false;
                return true;
            }
        }

        /// <summary>
        /// For a static task it shows the project default. For a milestone its value is not saved.
        /// </summary>
        public ComboBox cboDurationType;
        public Label lblDurationType;
        public Label lblTaskCalendar;

        /// <summary>
        /// Its SelectedValue is the calendar key as text. FillTaskCalendar fills it, and SaveValues
        /// reads it outside a resource plan.
        /// </summary>
        public ComboBox cboTaskCalendar;
        /// <summary>
        /// Enabled only while a custom calendar is selected and the task is not read-only.
        /// </summary>
        public ComboBox cboProjectCalendarCombinationMode;
        public Label lblProjectCalendarCombinationMode;

        /// <summary>
        /// In a resource plan it is hidden unless dependencies are allowed, but SaveValues still
        /// stores its Checked state.
        /// </summary>
        public System.Windows.Forms.CheckBox chkASAP;

    }
}
