/*
 * Edits a working-time calendar in a WinForms user control. InitData puts a clone of the given
 * calendar (or a new resource calendar) into m_Calendar, and every handler changes only that
 * working copy. The first tab edits the weekly working days and up to five hour ranges per
 * weekday. The second tab edits per-date exceptions, picked through a month calendar or a list. A
 * 50 ms timer batches changes in the weekday list before hours are stored and reloaded, and
 * bLoading stops programmatic text fills from counting as edits. IsValid and UpdateData move
 * control values into m_Calendar, and SaveValues then copies m_Calendar back into the model,
 * choosing the target by the type of the edited item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using System.Drawing;
using System.Globalization;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Dialogs.Controls;
using Calendar = IS.Gantt.Calendars.Calendar;

namespace IS.Gantt.Dialogs.EditControls
{
  public class ucCalendarEdit : ucEditControlBase
  {
    /// <summary>
    /// Handler type for TitleChanged; the event args carry the edited working copy, not the model
    /// calendar.
    /// </summary>
    public delegate
      void TitleChangedEventHandler(object sender, CalendarEventArgs e);

    public event TitleChangedEventHandler TitleChanged;
    public delegate
      void InheritedCalendarKeyChangedEventHandler(object sender, CalendarEventArgs e);

    /// <summary>
    /// Raised after the combo selection has been written into m_Calendar.InheritedCalendarKey.
    /// </summary>
    public event InheritedCalendarKeyChangedEventHandler InheritedCalendarKeyChanged;

    #region Fields

    /// <summary>
    /// Working copy that all handlers change; null until InitData finds a calendar for the item,
    /// and most handlers dereference it without a check.
    /// </summary>
    protected Calendar m_Calendar;
    /// <summary>
    /// Cleared on every date change; when set, the exception-hours radio handler copies these
    /// ranges in place of the inherited hours for the date.
    /// </summary>
    protected WorkingHourCollection m_ExceptionWorkingHours;
    /// <summary>
    /// Culture's first weekday as a DayOfWeek number (Sunday = 0), used to rotate the weekday list
    /// so item 0 is that day.
    /// </summary>
    private int firstDayOfWeek = (int) CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
    /// <summary>
    /// Index of the weekday whose hours are currently in the hour boxes; SetCalendarWorkingHours
    /// writes to this day, so it must still name the displayed day until the timer has stored its
    /// hours.
    /// </summary>
    protected int LastSelectedWorkingDayIndex = -1;
    /// <summary>
    /// Set by radio and checkbox handlers; CurrentChanged combines it with the text boxes' Modified
    /// flags.
    /// </summary>
    protected bool CurrentModified;
    /// <summary>
    /// Date shown at the last ShowData. MonthCalendar raises DateChanged after its selection has
    /// moved, so this still holds the previous date when pending exception edits are stored.
    /// </summary>
    protected DateTime CurrentDate = DateTime.MinValue;
    /// <summary>
    /// When false, the ItemCheck handler undoes every check toggle, so the weekday list is
    /// effectively read-only.
    /// </summary>
    bool EnableWorkingDaysUpdateFlag = true;
    /// <summary>
    /// Created the first time the exceptions list is shown.
    /// </summary>
    BindingSource bindingSourceExceptions;
    /// <summary>
    /// True while code fills controls, so TextChanged handlers do not call SetModified.
    /// </summary>
    bool bLoading;

    #endregion Fields

    #region Constructors

    public ucCalendarEdit()
    {
      InitializeComponent();
      // Unsorted so the list keeps the order of m_Calendar.Exceptions.
      lbExceptions.Sorted = false;
      cmdDeleteException.Visible = false;
      cmdClearExceptions.Visible = false;

      radExceptionException.CheckedChanged +=
      new EventHandler(radExceptionException_CheckedChanged);
      chkExceptionWorkingDay.CheckedChanged +=
        new EventHandler(chkExceptionWorkingDay_CheckedChanged);
      monthCalendar1.DateChanged +=
        new DateRangeEventHandler(monthCalendar1_DateChanged);
      lbExceptions.SelectedIndexChanged +=
        new EventHandler(lbExceptions_SelectedIndexChanged);
      cboInheritedCalendar.SelectedIndexChanged +=
        new EventHandler(cboInheritedCalendar_SelectedIndexChanged);
      radExceptionWorkingHoursException.CheckedChanged +=
        new EventHandler(radExceptionWorkingHoursException_CheckedChanged);
      radWorkingDaysException.CheckedChanged +=
        new EventHandler(radWorkingDaysException_CheckedChanged);
      txtCalendarTitle.TextChanged +=
        new EventHandler(txtCalendarTitle_TextChanged);
      tabExceptions.SelectedIndexChanged += new EventHandler(tabExceptions_SelectedIndexChanged);

      clbWorkingDays.Items.Clear();
      // i - 7 * (i / 7) is i mod 7. With firstDayOfWeek = 1 (Monday), i runs 1..7 and yields days
      // 1..6 then 0, so Sunday comes last.
      for (int i = firstDayOfWeek; i < firstDayOfWeek + 7; i++)
      {
        clbWorkingDays.Items.Add(new ComboPair(
    CultureInfo.CurrentUICulture.DateTimeFormat
      .DayNames[i - 7 * (i / 7)],
    (DayOfWeek)(i - 7 * (i / 7))));
      }
      clbWorkingDays.ValueMember = "Object";
      clbWorkingDays.DisplayMember = "StringValue";
      // Rebinds the list to a copy of its own ComboPair items so ValueMember applies;
      // SelectedValue then returns the DayOfWeek that ShowData and the timer cast.
      clbWorkingDays.DataSource = clbWorkingDays.Items.Cast<object>().ToList();
      // Selecting the first day before the handlers are attached gives ShowData a non-null
      // SelectedValue and starts no timer.
      clbWorkingDays.SelectedIndices.Add(0);
      clbWorkingDays.ItemCheck +=
        new ItemCheckEventHandler(clbWorkingDays_ItemCheck);
      clbWorkingDays.SelectedIndexChanged +=
        new EventHandler(clbWorkingDays_SelectedIndexChanged);
      tabMain.SelectedIndexChanged +=
        new EventHandler(tabMain_SelectedIndexChanged);

      // Every hour box in both tables marks the control modified on a user edit.
      foreach (Control ctrl in tlpCalendarWorkingHours.Controls)
      {
        if(ctrl is System.Windows.Forms.TextBox)
        {
          ((System.Windows.Forms.TextBox)ctrl).TextChanged += new EventHandler(TextBox_TextChanged);
        }
      }
      foreach (Control ctrl in tlpExceptionWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          ((System.Windows.Forms.TextBox)ctrl).TextChanged += new EventHandler(TextBox_TextChanged);
        }
      }
      // RefreshListBoxExceptions later switches both members to "Date" when it binds the
      // exceptions.
      lbExceptions.DisplayMember = "Text";
      lbExceptions.ValueMember = "Key";
    }

    /// <summary>
    /// The list is rebound only while its tab is visible, so it is refreshed here when that tab is
    /// opened.
    /// </summary>
    void tabExceptions_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (tabExceptions.SelectedTab == tabPageList)
      {
        RefreshListBoxExceptions();
      }
    }

    protected override void OnFontChanged(EventArgs e)
    {
      lbExceptions.ItemHeight = this.Font.Height + 2;
      base.OnFontChanged(e);
    }

    void TextBox_TextChanged(object sender, EventArgs e)
    {
      if (!bLoading)
      {
        SetModified();
      }
    }

    /// <summary>
    /// The title reaches m_Calendar here only when TitleChanged has a subscriber; UpdateData writes
    /// the trimmed title in every case.
    /// </summary>
    void txtCalendarTitle_TextChanged(object sender, EventArgs e)
    {
      if (bLoading || m_Calendar == null) return;
      SetModified();
      if (TitleChanged != null)
      {
        m_Calendar.Text = txtCalendarTitle.Text;
        TitleChanged(this, new CalendarEventArgs(m_Calendar));
      }
    }

    /// <summary>
    /// Leaving the working-days tab stores the checked days and displayed hours first, so the
    /// exceptions tab computes inherited hours from the current edits.
    /// </summary>
    void tabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (tabMain.SelectedTab.Name == "tpExceptions")
      {
        SetCalendarWorkingDays();
        if (LastSelectedWorkingDayIndex >= 0)
        {
          if (grpCalendarWorkingHours.Enabled)
          {
            SetCalendarWorkingHours();
          }
        }
      }
    }

    /// <summary>
    /// Restarting the timer postpones timer1_Tick until 50 ms pass without further selection or
    /// check changes.
    /// </summary>
    void clbWorkingDays_SelectedIndexChanged(object sender, EventArgs e)
    {
      timer1.Enabled = false;
      timer1.Enabled = true;
    }

    void clbWorkingDays_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (EnableWorkingDaysUpdateFlag)
      {
        SetModified();
      }
      else
      {
        // Putting back the current value cancels the user's toggle while inherited days are shown.
        e.NewValue = e.CurrentValue;
      }
      timer1.Enabled = false;
      timer1.Enabled = true;
    }

    /// <summary>
    /// Order matters here: first store the hours of the previously shown day
    /// (LastSelectedWorkingDayIndex), then load the newly selected day, then record its index.
    /// Example: edit Monday, click Tuesday; this tick writes the boxes to Monday and then shows
    /// Tuesday.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      timer1.Enabled = false;
      if (CurrentChanged()) SetModified();
      if (clbWorkingDays.SelectedIndex < 0 || m_Calendar == null)
      {
        ResetWorkingHoursText();
        grpCalendarWorkingHours.Enabled = false;
      }
      else
      {

        // Skipped when the hour group is disabled, so blank boxes for an unchecked or inherited
        // day do not overwrite stored hours.
        if (LastSelectedWorkingDayIndex >= 0 && grpCalendarWorkingHours.Enabled && EnableWorkingDaysUpdateFlag)
        {
          SetCalendarWorkingHours();
        }
        // Hours are shown only for a checked day; an unchecked day gets empty, disabled boxes.
        if (clbWorkingDays.GetItemChecked(clbWorkingDays.SelectedIndex))
        {
          WorkingDays workingdays = null;
          if (radWorkingDaysException.Checked)
          {
            workingdays =
              m_Calendar.WorkingDays;
          }
          else
          {
            // In inherited mode the hours shown come from the parent calendar's working days.
            workingdays =
              m_Calendar.InheritedWorkingDays(
              m_Calendar.InheritedCalendar());
          }
          if (workingdays != null)
          {
            ShowCalendarWorkingHours(
            workingdays.WorkingHours((DayOfWeek)
              clbWorkingDays.SelectedValue));
          }
          else ResetWorkingHoursText();
          // Hours are editable only when the calendar keeps its own working days.
          grpCalendarWorkingHours.Enabled =
            radWorkingDaysException.Checked;


        }
        else
        {
          ResetWorkingHoursText();
          grpCalendarWorkingHours.Enabled = false;
        }
        LastSelectedWorkingDayIndex = clbWorkingDays.SelectedIndex;
      }
      // Clears the change flags so the next tick does not mark the control modified again.
      ResetCurrentChanged();
    }

    void chkWorkingDay_CheckedChanged(object sender, EventArgs e)
    {
      SetModified();
    }

    /// <summary>
    /// The handler is attached only to radExceptionException, and it runs both when that radio is
    /// checked and when it is unchecked. It adds or removes the exception for CurrentDate and keeps
    /// the bold marks in step.
    /// </summary>
    private void radExceptionException_CheckedChanged(object sender, EventArgs e)
    {
      EnableControls();
      CurrentModified = true;
      DateTime currentDate = CurrentDate;
      CalendarException exception = m_Calendar.FindException(currentDate);
      if (radExceptionException.Checked)
      {
        if (exception == null)
        {
          exception = new CalendarException();
          exception.Date = currentDate;
          exception.IsWorkingDay = chkExceptionWorkingDay.Checked;
          m_Calendar.AddException(exception);
        }
        // Bold dates are how the month view shows which days have exceptions.
        monthCalendar1.AddBoldedDate(currentDate.Date);
      }
      else
      {
        if (exception != null)
        {
          m_Calendar.RemoveException(exception);
        }
        monthCalendar1.RemoveBoldedDate(currentDate.Date);
      }

      monthCalendar1.UpdateBoldedDates();
      RefreshListBoxExceptions();
      ShowData();
    }

    /// <summary>
    /// Changes only an exception that already exists; otherwise UpdateExeption later creates one
    /// with this checkbox state.
    /// </summary>
    private void chkExceptionWorkingDay_CheckedChanged(object sender, EventArgs e)
    {
      EnableControls();
      CurrentModified = true;
      CalendarException exception = m_Calendar.FindException(CurrentDate);
      if (exception != null)
      {
        exception.IsWorkingDay = chkExceptionWorkingDay.Checked;
      }
      ShowData();
    }

    private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
    {
      if (CurrentChanged())
      {
        // Stores the pending edits under the old CurrentDate before ShowData moves CurrentDate to
        // the new selection.
        UpdateExeption();
        SetModified();
      }
      // Stops ranges prepared for one date from being copied into the next.
      m_ExceptionWorkingHours = null;
      ShowData();
      ResetCurrentChanged();
    }

    /// <summary>
    /// Moves the month view to the chosen exception's date, and its DateChanged handler then loads
    /// that date; errors are logged and not rethrown.
    /// </summary>
    private void lbExceptions_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        DateTime dt = lbExceptions.SelectedValue.SafeDateTime();
        if (dt.IsDefined())
        {
          monthCalendar1.SelectionStart = dt.Date;
        }
      }
      catch (Exception x)
      {
        x.LogError("Inline");
      }
    }

    /// <summary>
    /// Ignored during InitData; otherwise stores the parent key (empty string when the combo is
    /// disabled or has no value) and redisplays with the new parent's days and hours.
    /// </summary>
    private void cboInheritedCalendar_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_Calendar == null || bLoading) return;
      if (cboInheritedCalendar.Enabled && cboInheritedCalendar.SelectedValue != null)
      {
        m_Calendar.InheritedCalendarKey = cboInheritedCalendar.SelectedValue.ToString();
      }
      else
      {
        m_Calendar.InheritedCalendarKey = "";
      }
      if (InheritedCalendarKeyChanged != null)
      {
        InheritedCalendarKeyChanged(this, new CalendarEventArgs(m_Calendar));
      }
      SetModified();
      CurrentModified = true;
      UpdateData();
      ShowData();
    }

    /// <summary>
    /// Writes each item's check state under the DayOfWeek stored in the item, so the rotated
    /// display order does not matter.
    /// </summary>
    private void SetCalendarWorkingDays()
    {
      for (int i = 0; i < 7; i++)
      {
        DayOfWeek dayOfWeek =
          (DayOfWeek)((ComboPair)clbWorkingDays.Items[i]).Object;
        m_Calendar.SetWorkingDay(dayOfWeek, clbWorkingDays.GetItemChecked(i));
      }
    }

    /// <summary>
    /// Runs on both check and uncheck. When switching to inherited, the displayed days and hours
    /// are stored first. If the calendar has no own days, it gets a clone of the parent's, so
    /// switching to own days starts from the parent's pattern.
    /// </summary>
    private void radWorkingDaysException_CheckedChanged(object sender, EventArgs e)
    {
      EnableControls();
      CurrentModified = true;
      if (!radWorkingDaysException.Checked && m_Calendar.WorkingDays != null)
      {
        SetCalendarWorkingDays();
        SetCalendarWorkingHours();
      }
      if (m_Calendar.WorkingDays == null)
      {
        WorkingDays workingDaysInherited = m_Calendar.InheritedWorkingDays(m_Calendar.InheritedCalendar());
        if (workingDaysInherited != null)
        {
          m_Calendar.WorkingDays = (WorkingDays)workingDaysInherited.Clone();
        }
      }

      ShowData();
    }

    /// <summary>
    /// Rebuilds the hour list of the day at LastSelectedWorkingDayIndex from the five box pairs, so
    /// that index must be at least 0. A pair is kept only if both parse and end &gt; start:
    /// "08:00"-"12:00" adds 8.0-12.0, while "13:00"-"12:00" or an empty box is dropped.
    /// </summary>
    void SetCalendarWorkingHours()
    {
      if (m_Calendar.WorkingDays == null)
      {
        ResetWorkingHoursText();
        return;
      }

      DayOfWeek dayOfWeek =
        (DayOfWeek)((ComboPair)clbWorkingDays.Items[LastSelectedWorkingDayIndex]).Object;
      WorkingHourCollection workingHours =
        m_Calendar.WorkingDays.WorkingHours(dayOfWeek);

      // Clearing before the refill makes emptied rows disappear from the calendar.
      workingHours.Clear();

      for (int i = 1; i < 6; i++)
      {
        System.Windows.Forms.TextBox txtStartHour =
          (System.Windows.Forms.TextBox)FindCalendarTextBox("txtStartHour" + i.ToString());
        System.Windows.Forms.TextBox txtEndHour =
          (System.Windows.Forms.TextBox)FindCalendarTextBox("txtEndHour" + i.ToString());
        if (txtStartHour.Text != "" && txtEndHour.Text != "")
        {
          double startHour = ParseHour(txtStartHour.Text);
          double endHour = ParseHour(txtEndHour.Text);
          if (startHour >= 0d && endHour >= 0d && endHour > startHour)
          {
            workingHours.Add(new WorkingHour(startHour, endHour));
          }
        }
      }
    }

    /// <summary>
    /// When checked, fills the exception's hours from m_ExceptionWorkingHours or else from the
    /// inherited hours for the date, and makes it a working day. When unchecked, null hours send
    /// the exception back to inherited hours, which is the state ShowData tests.
    /// </summary>
    private void radExceptionWorkingHoursException_CheckedChanged(object sender, EventArgs e)
    {
      CurrentModified = true;
      EnableControls();
      DateTime currentDate = CurrentDate;
      CalendarException exception = m_Calendar.FindException(currentDate);
      if (radExceptionWorkingHoursException.Checked)
      {
        if (exception != null)
        {
          WorkingHourCollection workingHoursInherited = m_Calendar.InheritedWorkingHours(CurrentDate);
          if (exception.WorkingHours != null)
          {
            exception.WorkingHours.Clear();
          }
          else
          {
            exception.WorkingHours = new WorkingHourCollection();
          }
          if (m_ExceptionWorkingHours != null)
          {
            exception.WorkingHours.AddRange(m_ExceptionWorkingHours);
          }
          else
          if (workingHoursInherited != null)
            exception.WorkingHours.AddRange(workingHoursInherited);
          else exception.WorkingHours = null;
          exception.IsWorkingDay = true;
        }
      }
      else
      {
        if (exception != null)
        {
          exception.WorkingHours = null;
        }
      }

      ShowData();
    }

    #endregion Constructors

    #region InitData

    /// <summary>
    /// Sets m_Calendar from the item type: a resource without a calendar key gets a new resource
    /// calendar inheriting the default calendar; a resource with a key gets a clone of its
    /// calendar, with a new one as fallback if cloning fails; project settings get a clone of the
    /// default calendar; a calendar item gets its own clone.
    /// </summary>
    public override void InitData(GanttControl ganttControl, FoundationItemText item)
    {
      // Suppresses SetModified from TextChanged while the controls are filled.
      bLoading = true;
      base.InitData(ganttControl, item);
      if (item is ResourceItem)
      {
        if (string.IsNullOrEmpty(((ResourceItem)item).CalendarKey))
        {
          m_Calendar = new ResourceCalendar(m_GanttControl.Model);
          m_Calendar.InheritedCalendarKey = m_GanttControl.DefaultCalendar.Key;
        }
        else
        {
          try
          {
            m_Calendar = ((ResourceCalendar)((ResourceItem)item).Calendar)
              .Clone() as ResourceCalendar;
          }
          catch (Exception x)
          {
            x.LogError("Inline");
            Helpers.ErrMsgBox(x);
            m_Calendar = new ResourceCalendar(m_GanttControl.Model);
            m_Calendar.InheritedCalendarKey = m_GanttControl.DefaultCalendar.Key;
          }
        }
      }
      else if (item is ProjectSettings)
      {
        m_Calendar = (Calendar)ganttControl.DefaultCalendar.Clone();
      }
      else if (item is ResourceCalendar)
      {
        m_Item = item;
        m_Calendar = (ResourceCalendar)item.Clone();
      }
      else if (item is Calendar)
      {
        m_Item = item;
        m_Calendar = (Calendar)item.Clone();
      }

      // For any other item type the controls stay unfilled.
      if (m_Calendar == null) { bLoading = false; return; }


      cboInheritedCalendar.BeginUpdate();
      cboInheritedCalendar.DataSource = null;
      cboInheritedCalendar.DisplayMember = "StringValue";
      cboInheritedCalendar.ValueMember = "ObjectAsString";
      // Lists every calendar except this one, so a calendar cannot pick itself as its parent; the
      // value is the key string.
      cboInheritedCalendar.DataSource = m_Calendar.CalendarList.OfType<Calendar>().
          Where(c => c.Key != m_Calendar.Key).
          Select(c => new ComboPair(c.Text, c.Key)).ToList();
      cboInheritedCalendar.EndUpdate();


      bool noCalendarSelected =
        (m_Calendar.Key == Guid.Empty.ToString());

      lblInheritedCalendar.Visible =
              !noCalendarSelected;
      cboInheritedCalendar.Visible =
        !noCalendarSelected;
      cboInheritedCalendar.Enabled =
        !noCalendarSelected;

      if (!noCalendarSelected && !string.IsNullOrEmpty(m_Calendar.InheritedCalendarKey))
      {
        cboInheritedCalendar.SelectedValue =
          m_Calendar.InheritedCalendarKey;
      }

      txtCalendarTitle.Text = m_Calendar.Text;
      txtCalendarTitle.ReadOnly = noCalendarSelected;
      if (m_Calendar is ResourceCalendar)
      {
        lblCalendarTitle.Visible = false;
        txtCalendarTitle.Visible = false;
      }

      // Setting Checked here can run radWorkingDaysException_CheckedChanged, which does not test
      // bLoading.
      if (m_Calendar.WorkingDays == null)
      {
        radWorkingDaysInherited.Checked = true;
      }
      else
      {
        radWorkingDaysException.Checked = true;
      }
      // Marks every exception date in bold.
      monthCalendar1.RemoveAllBoldedDates();
      IEnumerable<CalendarException> exceptions = m_Calendar.Exceptions;
      if (exceptions != null)
      {
        foreach (CalendarException exception in m_Calendar.Exceptions)
        {
          monthCalendar1.AddBoldedDate(exception.Date);
        }
      }
      monthCalendar1.UpdateBoldedDates();
      monthCalendar1.SelectionStart = DateTime.Now.Date;

      // bLoading is cleared before ShowData, and both change flags are reset afterwards, so the
      // load is not counted as a user edit.
      bLoading = false;
      ShowData();
      ResetCurrentChanged();
      ResetModified();
    }

    #endregion InitData

    #region DisplayDataMethods

    /// <summary>
    /// Refreshes every display from m_Calendar. It takes the selected date, shows own or inherited
    /// working days and the selected weekday's hours, then the exception state for that date. Each
    /// radio or checkbox handler is detached while its Checked value is set, so redisplaying does
    /// not add or remove exceptions.
    /// </summary>
    void ShowData()
    {
      CurrentDate = monthCalendar1.SelectionStart;
      if (radWorkingDaysException.Checked)
      {
        ShowCalendarWorkingDays(m_Calendar.WorkingDays);
      }
      else
      {
        ShowCalendarWorkingDays(m_Calendar.InheritedWorkingDays(m_Calendar.InheritedCalendar()));
      }

      WorkingDays workingdays = null;
      if (radWorkingDaysException.Checked)
      {
        workingdays = m_Calendar.WorkingDays;
      }
      else
      {
        workingdays = m_Calendar.InheritedWorkingDays(m_Calendar.InheritedCalendar());
      }

      if (workingdays != null)
      {
        // Relies on a weekday being selected; the constructor selects item 0.
        ShowCalendarWorkingHours(
          workingdays.WorkingHours(
            (DayOfWeek)clbWorkingDays.SelectedValue));
      }


      CalendarException exception = m_Calendar.FindException(CurrentDate);
      radExceptionException.CheckedChanged -= radExceptionException_CheckedChanged;
      if (exception != null)
      {
        radExceptionException.Checked = true;
      }
      else
      {
        radExceptionInherited.Checked = true;
      }
      radExceptionException.CheckedChanged += radExceptionException_CheckedChanged;
      chkExceptionWorkingDay.CheckedChanged -= chkExceptionWorkingDay_CheckedChanged;
      if (exception != null)
      {
        chkExceptionWorkingDay.Checked = exception.IsWorkingDay;
      }
      else
      {
        chkExceptionWorkingDay.Checked = m_Calendar.IsWorkingDay(CurrentDate);
      }
      chkExceptionWorkingDay.CheckedChanged += chkExceptionWorkingDay_CheckedChanged;
      radExceptionWorkingHoursException.CheckedChanged -= radExceptionWorkingHoursException_CheckedChanged;
      if (exception != null && exception.WorkingHours != null)
      {
        radExceptionWorkingHoursException.Checked = true;
      }
      else
      {
        radExceptionWorkingHoursInherited.Checked = true;
      }
      radExceptionWorkingHoursException.CheckedChanged += radExceptionWorkingHoursException_CheckedChanged;

      // For a working day without own exception hours, a base calendar shows its own weekday hours
      // and a derived calendar shows the inherited hours for the date. Own exception hours are
      // shown as they are, and a non-working day shows blank boxes.
      if (chkExceptionWorkingDay.Checked)
      {
        if (radExceptionInherited.Checked ||
          radExceptionWorkingHoursInherited.Checked)
        {
          if (m_Calendar.IsBaseCalendar)
          {
            if (m_Calendar.WorkingDays == null)
            {
              ResetExceptionWorkingHoursText();
            }
            else
            {
              ShowExceptionWorkingHours(m_Calendar.WorkingDays.WorkingHours(CurrentDate.DayOfWeek));
            }
          }
          else
          {
            ShowExceptionWorkingHours(
              m_Calendar.InheritedWorkingHours(CurrentDate));
          }
        }
        else
        {
          ShowExceptionWorkingHours(exception.WorkingHours);
        }
      }
      else
      {
        ResetExceptionWorkingHoursText();
      }
      EnableControls();
      RefreshListBoxExceptions();
      // Lets the timer load the hour boxes for the selected weekday.
      timer1.Enabled = true;
    }

    /// <summary>
    /// Binds the list to m_Calendar.Exceptions through a binding source created once; later calls
    /// use ResetBindings(false) so adds and removes appear. Nothing happens while the month tab is
    /// shown.
    /// </summary>
    void RefreshListBoxExceptions()
    {
      if (tabExceptions.SelectedTab == tabPageList)
      {
        if (m_Calendar != null && m_Calendar.Exceptions != null)
        {
          if (bindingSourceExceptions == null)
          {
            lbExceptions.DataSource = null;
            bindingSourceExceptions = new BindingSource();
            bindingSourceExceptions.DataSource = m_Calendar.Exceptions;
          }
          if (lbExceptions.DataSource == null)
          {
            lbExceptions.DisplayMember = "Date";
            lbExceptions.ValueMember = "Date";
            lbExceptions.DataSource = bindingSourceExceptions;
          }
          else
          {
            bindingSourceExceptions.ResetBindings(false);
          }
        }
      }
    }

    /// <summary>
    /// Brings the exception for CurrentDate into line with the controls: with the exception radio
    /// checked it creates the exception if needed and copies the control values into it; otherwise
    /// it removes the exception. The bold mark is updated either way.
    /// </summary>
    void UpdateExeption()
    {

      CalendarException exception = m_Calendar.FindException(CurrentDate);
      if (radExceptionException.Checked)
      {
        monthCalendar1.AddBoldedDate(CurrentDate);
        if (exception == null)
        {
          exception =
            new CalendarException(
              CurrentDate, chkExceptionWorkingDay.Checked);
          m_Calendar.AddException(exception);
        }
        SetExceptionValues(exception);
      }
      else
      {
        monthCalendar1.RemoveBoldedDate(CurrentDate);
        if (exception != null)
        {
          m_Calendar.RemoveException(exception);
        }
      }
      monthCalendar1.UpdateBoldedDates();
      RefreshListBoxExceptions();
    }

    /// <summary>
    /// Copies every control into m_Calendar. With own working days it stores days and hours and
    /// then normalises each weekday: a non-working day loses its hours, and a day left with no
    /// hours becomes non-working. Example: Saturday checked with no valid range becomes
    /// non-working. In inherited mode the own working days are dropped.
    /// </summary>
    void UpdateData()
    {
      if (m_Calendar == null) return;
      m_Calendar.Text = txtCalendarTitle.Text.Trim();
      if (cboInheritedCalendar.Enabled && cboInheritedCalendar.SelectedValue != null)
      {
        m_Calendar.InheritedCalendarKey = cboInheritedCalendar.SelectedValue.ToString();
      }
      else
      {
        m_Calendar.InheritedCalendarKey = "";
      }
      if (radWorkingDaysException.Checked)
      {
        SetCalendarWorkingDays();
        SetCalendarWorkingHours();
        for (int i = 0; i < 7; i++)
        {
          if (!m_Calendar.WorkingDays.IsWorkingDay((DayOfWeek)i))
          {
            m_Calendar.WorkingDays.WorkingHours((DayOfWeek)i).Clear();
          }
          if (m_Calendar.WorkingDays.WorkingHours((DayOfWeek)i).Count == 0)
          {
            m_Calendar.WorkingDays.SetWorkingDay((DayOfWeek)i, false);
          }
        }
      }
      else
      {
        m_Calendar.WorkingDays = null;
      }
      UpdateExeption();
    }

    /// <summary>
    /// Any existing hour list is emptied. With the inherited-hours radio nothing is added back;
    /// otherwise the five exception rows are parsed with the same rules as the weekly hours.
    /// </summary>
    void SetExceptionValues(CalendarException exception)
    {
      exception.IsWorkingDay = chkExceptionWorkingDay.Checked;
      if (exception.WorkingHours != null)
      {
        exception.WorkingHours.Clear();
      }
      if (radExceptionWorkingHoursInherited.Checked)
      {
      }
      else
      {

        for (int i = 1; i < 6; i++)
        {
          System.Windows.Forms.TextBox txtStartHour =
            (System.Windows.Forms.TextBox)FindExceptionTextBox("txtExceptionStartHour" + i.ToString());
          System.Windows.Forms.TextBox txtEndHour =
            (System.Windows.Forms.TextBox)FindExceptionTextBox("txtExceptionEndHour" + i.ToString());
          if (txtStartHour.Text != "" && txtEndHour.Text != "")
          {
            double startHour = ParseHour(txtStartHour.Text);
            double endHour = ParseHour(txtEndHour.Text);
            if (startHour >= 0d && endHour >= 0d && endHour > startHour)
            {
              WorkingHour workingHour = new WorkingHour();
              workingHour.StartHour = startHour;
              workingHour.EndHour = endHour;
              if (exception.WorkingHours == null)
              {
                exception.WorkingHours = new WorkingHourCollection();
              }
              exception.WorkingHours.Add(workingHour);
            }
          }
        }
      }
    }

    /// <summary>
    /// Accepts "H" or "H:MM" and returns decimal hours, or -1 for bad input. Examples: "8:30" gives
    /// 8.5, "24" gives 24, "24:30" gives -1 (over 24), "7:5:0" gives -1 (three parts), "abc" gives
    /// -1.
    /// </summary>
    double ParseHour(string S)
    {
      string hourString, minuteString;
      if ((S.IndexOf(':') >= 0))
      {
        string[] StringArray = S.Split(":".ToCharArray());
        if (StringArray.Length != 2)
        {
          return -1d;
        }
        hourString = StringArray[0];
        minuteString = StringArray[1];
      }
      else
      {
        hourString = S;
        minuteString = "0";
      }

      int hour, minute;
      if (!int.TryParse(hourString, out hour))
      {
        return -1d;
      }
      if (!int.TryParse(minuteString, out minute))
      {
        return -1d;
      }
      // Hour must be 0..24 and minute 0..59; the next check then rejects anything past 24:00.
      if (hour > 24 || hour < 0 || minute > 59 || minute < 0)
      {
        return -1d;
      }
      if (hour + minute / 60d > 24d)
      {
        return -1d;
      }
      return hour + minute / 60d;
    }

    void ResetWorkingHoursText()
    {
      // Clearing is programmatic, so it must not mark the control modified.
      bLoading = true;
      foreach (Control ctrl in this.tlpCalendarWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          ctrl.Text = "";
        }
      }
      bLoading = false;
    }

    void ResetExceptionWorkingHoursText()
    {
      bLoading = true;
      foreach (Control ctrl in this.tlpExceptionWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          ctrl.Text = "";
        }
      }
      bLoading = false;
    }

    /// <summary>
    /// Searches only the direct children of the table; a missing name leaves the array empty, and
    /// indexing it throws.
    /// </summary>
    private System.Windows.Forms.Control FindCalendarTextBox(string name)
    {
      Control[] ctrl =
        this.tlpCalendarWorkingHours.Controls.Find(name, false);
      return ctrl[0];
    }

    private System.Windows.Forms.Control FindExceptionTextBox(string name)
    {
      Control[] ctrl =
        this.tlpExceptionWorkingHours.Controls.Find(name, false);
      return ctrl[0];
    }


    /// <summary>
    /// Infinity gives an empty box, negatives clamp to "00:00", and 24 or more gives "24:00", which
    /// the HH format cannot show; otherwise the hours are added to DateTime's zero value and
    /// formatted, so 8.5 gives "08:30".
    /// </summary>
    string HourToString(double hour)
    {
      if (double.IsInfinity(hour))
      {
        return "";
      }
      else
      if (hour < 0d) return "00:00";
      else
        if (hour >= 24d) return "24:00";
      else
      {
        DateTime dt = new DateTime();
        dt = dt.AddHours(hour);
        return dt.ToString("HH:mm");
      }
    }

    /// <summary>
    /// Item i holds weekday (i + firstDayOfWeek) mod 7, the same order the constructor used. The
    /// flag is set true first so the ItemCheck handler does not undo SetItemChecked; at the end the
    /// list is editable only for own days or a base calendar.
    /// </summary>
    void ShowCalendarWorkingDays(WorkingDays workingdays)
    {
      EnableWorkingDaysUpdateFlag = true;
      if (workingdays != null)
      {
        for (int i = 0; i < 7; i++)
        {

          DayOfWeek dayOfWeek =
            (DayOfWeek)((i + firstDayOfWeek) - (7 * ((i + firstDayOfWeek) / 7)));
          clbWorkingDays.SetItemChecked((int)i, workingdays.IsWorkingDay(dayOfWeek));
        }
      }
      else
      {
        for (int i = 0; i < 7; i++)
        {
          clbWorkingDays.SetItemChecked((int)i, false);
        }
      }
      EnableWorkingDaysUpdateFlag =
        (radWorkingDaysException.Checked || m_Calendar.IsBaseCalendar);
    }

    /// <summary>
    /// Boxes are cleared first, so fewer ranges leave the remaining rows blank; ranges after the
    /// fifth are not shown.
    /// </summary>
    void ShowCalendarWorkingHours(WorkingHourCollection workinghours)
    {
      ResetWorkingHoursText();
      if (workinghours != null)
      {
        bLoading = true;
        int counter = 1;
        foreach (WorkingHour workinghour in workinghours)
        {
          System.Windows.Forms.TextBox txtStartHour =
            (System.Windows.Forms.TextBox)FindCalendarTextBox("txtStartHour" + counter.ToString());
          System.Windows.Forms.TextBox txtEndHour =
            (System.Windows.Forms.TextBox)FindCalendarTextBox("txtEndHour" + counter.ToString());
          txtStartHour.Text =
            HourToString(workinghour.StartHour);
          txtEndHour.Text =
            HourToString(workinghour.EndHour);
          counter++;
          if (counter > 5) break;
        }
        bLoading = false;
      }
    }

    void ShowExceptionWorkingHours(WorkingHourCollection workinghours)
    {
      ResetExceptionWorkingHoursText();

      if (workinghours != null)
      {
        bLoading = true;
        int counter = 1;
        foreach (WorkingHour workinghour in workinghours)
        {
          System.Windows.Forms.TextBox txtStartHour =
            (System.Windows.Forms.TextBox)FindExceptionTextBox("txtExceptionStartHour" + counter.ToString());
          System.Windows.Forms.TextBox txtEndHour =
            (System.Windows.Forms.TextBox)FindExceptionTextBox("txtExceptionEndHour" + counter.ToString());
          txtStartHour.Text =
            HourToString(workinghour.StartHour);
          txtEndHour.Text =
            HourToString(workinghour.EndHour);
          counter++;
          if (counter > 5) break;
        }
        bLoading = false;
      }
    }
    #endregion DisplayDataMethods

    #region EnableMethods

    /// <summary>
    /// Base calendars cannot switch between inherited and own days. Exception controls are enabled
    /// in a chain: the exception radio enables the working-day box, which enables the hours radios,
    /// which enable the hour boxes. This also resets EnableWorkingDaysUpdateFlag.
    /// </summary>
    public override void EnableControls()
    {
      base.EnableControls();
      if (m_Calendar == null) return;
      bool isBaseCalendar = m_Calendar.IsBaseCalendar;

      radWorkingDaysInherited.Enabled = !isBaseCalendar;
      radWorkingDaysException.Enabled = !isBaseCalendar;

      bool b = radExceptionException.Checked;
      chkExceptionWorkingDay.Enabled = b;

      radExceptionWorkingHoursInherited.Enabled = b &&
        chkExceptionWorkingDay.Checked;
      radExceptionWorkingHoursException.Enabled = b &&
        chkExceptionWorkingDay.Checked;

      bool b2 = EnableWorkingDaysUpdateFlag =
        radWorkingDaysException.Checked || isBaseCalendar;

      foreach (Control ctrl in this.tlpCalendarWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox || ctrl is Label)
        {
          ctrl.Enabled = b2;
        }
      }

      b2 = chkExceptionWorkingDay.Checked
        && radExceptionWorkingHoursException.Checked
        && b;

      foreach (Control ctrl in this.tlpExceptionWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox || ctrl is Label)
        {
          ctrl.Enabled = b2;
        }
      }
    }

    #endregion EnableMethods

    #region Validate

    void ResetCurrentChanged()
    {
      foreach (Control ctrl in tlpCalendarWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          ((System.Windows.Forms.TextBox)ctrl).Modified = false;
        }
      }
      foreach (Control ctrl in tlpExceptionWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          ((System.Windows.Forms.TextBox)ctrl).Modified = false;
        }
      }
      txtCalendarTitle.Modified = false;
      this.CurrentModified = false;
    }

    /// <summary>
    /// True when any hour box or the title has its Modified flag set, or when CurrentModified is
    /// set.
    /// </summary>
    bool CurrentChanged()
    {
      bool changed = false;
      foreach (Control ctrl in tlpCalendarWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          changed |= ((System.Windows.Forms.TextBox)ctrl).Modified;
        }
      }
      foreach (Control ctrl in tlpExceptionWorkingHours.Controls)
      {
        if (ctrl is System.Windows.Forms.TextBox)
        {
          changed |= ((System.Windows.Forms.TextBox)ctrl).Modified;
        }
      }
      if (!CurrentModified && !changed) return this.txtCalendarTitle.Modified;
      return true;
    }

    /// <summary>
    /// Pushes the controls into m_Calendar and never rejects input; invalid hour rows were already
    /// dropped during parsing.
    /// </summary>
    public override bool IsValid()
    {
      UpdateData();
      if (CurrentChanged())
      {
        SetModified();
      }
      return true;
    }

    #endregion Validate

    #region SaveValues

    public override bool SaveValues(bool FinalSave)
    {
      // Without a Gantt control there is nowhere to save, so success is reported.
      if (m_GanttControl == null) return true;
      return SaveValues(FinalSave, m_GanttControl.CalendarList);
    }

    /// <summary>
    /// Returns true without writing when nothing is modified. A resource whose calendar is totally
    /// inherited and whose inherited key equals Guid.Empty loses its calendar entry and key. A
    /// resource without a key gets this calendar added and linked. Otherwise the copy is written
    /// onto the existing target, and for a calendar item a key not found in orgCalendarList writes
    /// nothing. Any other item type returns false and stays modified.
    /// </summary>
    public bool SaveValues(bool FinalSave, CalendarCollection orgCalendarList)
    {
      if (!base.SaveValues(FinalSave)) return false;

      if (m_Calendar == null || !IsModified) return true;
      m_Calendar.Modified = true;
      if (m_Item is ResourceItem)
      {
        if (m_Calendar.IsTotallyInherited &&
        m_Calendar.InheritedCalendarKey == System.Guid.Empty.ToString())
        {
          Calendar cal = m_GanttControl.CalendarList.FindItemByKey(m_Calendar.Key);
          if (cal != null)
          {
            m_GanttControl.CalendarList.Remove(cal);
          }
          ((ResourceItem)m_Item).CalendarKey = null;
        }
        else if (((ResourceItem)m_Item).CalendarKey == null)
        {
          m_GanttControl.CalendarList.Add(m_Calendar);
          ((ResourceItem)m_Item).CalendarKey = m_Calendar.Key;
        }
        else
        {
          m_Calendar.CopyTo(((ResourceItem)m_Item).Calendar as FoundationItem);
        }
      }
      else
      if (m_Item is ProjectSettings)
      {
        m_Calendar.CopyTo(m_GanttControl.DefaultCalendar);
        // Redraws the Gantt control so it shows the changed default calendar.
        m_GanttControl.Invalidate();
      }
      else
      {
        if (m_Calendar != null && m_Item is Calendar)
        {
          Calendar cal = null;
          if (orgCalendarList != null)
          {
            cal = orgCalendarList.FindItemByKey(m_Calendar.Key);
          }
          if (cal != null)
            m_Calendar.CopyTo(cal, cal.ModelContext);
        }
        else
        {
          return false;
        }
      }
      ResetModified();
      return true;
    }

    #endregion SaveValues

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        // Detaches the exception collection before disposing the binding source.
        if (bindingSourceExceptions != null)
        {
          bindingSourceExceptions.DataSource = null;
          bindingSourceExceptions.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Designer generated code

    private IContainer components;
    public TabControl tabMain;
    public TabPage tpCalendar;
    public TabPage tpExceptions;
    public CheckBox chkExceptionWorkingDay;
    public GroupBox grpException;
    public RadioButton radExceptionException;
    public RadioButton radExceptionInherited;
    public GroupBox grpExceptionWorkingHours;
    public RadioButton radExceptionWorkingHoursException;
    public RadioButton radExceptionWorkingHoursInherited;
    public TextBox txtExceptionEndHour5;
    public TextBox txtExceptionStartHour5;
    public TextBox txtExceptionEndHour4;
    public TextBox txtExceptionStartHour4;
    public TextBox txtExceptionEndHour3;
    public TextBox txtExceptionStartHour3;
    public TextBox txtExceptionEndHour2;
    public TextBox txtExceptionStartHour2;
    public TextBox txtExceptionEndHour1;
    public TextBox txtExceptionStartHour1;
    public Label lblExceptionEndHour;
    public Label lblExceptionStartHour;
    public GanttMonthCalendar monthCalendar1;
    public Label lblInheritedCalendar;
    public ComboBox cboInheritedCalendar;
    public GroupBox grpCalendarWorkingHours;
    private TableLayoutPanel tlpCalendarWorkingHours;
    public TextBox txtEndHour5;
    public TextBox txtStartHour5;
    public TextBox txtEndHour4;
    public TextBox txtStartHour4;
    public TextBox txtEndHour3;
    public TextBox txtStartHour3;
    public TextBox txtEndHour2;
    public TextBox txtStartHour2;
    public TextBox txtEndHour1;
    public TextBox txtStartHour1;
    public Label lblEndHour;
    public Label lblStartHour;
    public GroupBox grpCalendarWorkingDays;
    private TableLayoutPanel tlpCalendarWorkingDays;
    public Label lblCalendarTitle;
    public TextBox txtCalendarTitle;
    private TableLayoutPanel tableLayoutPanel2;
    public CheckedListBox clbWorkingDays;
    public RadioButton radWorkingDaysException;
    public RadioButton radWorkingDaysInherited;
    private TableLayoutPanel tlpExceptionWorkingHours;
    private TableLayoutPanel tlpException;
    private TableLayoutPanel tableLayoutPanel5;
    /// <summary>
    /// Runs timer1_Tick after 50 ms; the handlers restart it to batch rapid changes.
    /// </summary>
    public Timer timer1;
    private TabControl tabExceptions;
    private TabPage tabPageMonthView;
    private TabPage tabPageList;
    private ListBox lbExceptions;
    private TableLayoutPanel tableLayoutPanel1;
    private Button cmdDeleteException;
    private Button cmdClearExceptions;

    /// <summary>
    /// Text, sizes and layout for each control come from the resource file through ApplyResources.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCalendarEdit));
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tpCalendar = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.lblInheritedCalendar = new System.Windows.Forms.Label();
      this.grpCalendarWorkingHours = new System.Windows.Forms.GroupBox();
      this.tlpCalendarWorkingHours = new System.Windows.Forms.TableLayoutPanel();
      this.txtEndHour5 = new System.Windows.Forms.TextBox();
      this.txtEndHour1 = new System.Windows.Forms.TextBox();
      this.txtStartHour5 = new System.Windows.Forms.TextBox();
      this.lblStartHour = new System.Windows.Forms.Label();
      this.txtEndHour4 = new System.Windows.Forms.TextBox();
      this.txtStartHour1 = new System.Windows.Forms.TextBox();
      this.txtStartHour4 = new System.Windows.Forms.TextBox();
      this.lblEndHour = new System.Windows.Forms.Label();
      this.txtEndHour3 = new System.Windows.Forms.TextBox();
      this.txtStartHour2 = new System.Windows.Forms.TextBox();
      this.txtStartHour3 = new System.Windows.Forms.TextBox();
      this.txtEndHour2 = new System.Windows.Forms.TextBox();
      this.grpCalendarWorkingDays = new System.Windows.Forms.GroupBox();
      this.tlpCalendarWorkingDays = new System.Windows.Forms.TableLayoutPanel();
      this.clbWorkingDays = new System.Windows.Forms.CheckedListBox();
      this.radWorkingDaysException = new System.Windows.Forms.RadioButton();
      this.radWorkingDaysInherited = new System.Windows.Forms.RadioButton();
      this.txtCalendarTitle = new System.Windows.Forms.TextBox();
      this.cboInheritedCalendar = new System.Windows.Forms.ComboBox();
      this.lblCalendarTitle = new System.Windows.Forms.Label();
      this.tpExceptions = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
      this.chkExceptionWorkingDay = new System.Windows.Forms.CheckBox();
      this.grpExceptionWorkingHours = new System.Windows.Forms.GroupBox();
      this.tlpExceptionWorkingHours = new System.Windows.Forms.TableLayoutPanel();
      this.txtExceptionEndHour5 = new System.Windows.Forms.TextBox();
      this.txtExceptionEndHour1 = new System.Windows.Forms.TextBox();
      this.txtExceptionStartHour5 = new System.Windows.Forms.TextBox();
      this.radExceptionWorkingHoursInherited = new System.Windows.Forms.RadioButton();
      this.txtExceptionEndHour4 = new System.Windows.Forms.TextBox();
      this.txtExceptionStartHour1 = new System.Windows.Forms.TextBox();
      this.txtExceptionStartHour4 = new System.Windows.Forms.TextBox();
      this.radExceptionWorkingHoursException = new System.Windows.Forms.RadioButton();
      this.txtExceptionEndHour3 = new System.Windows.Forms.TextBox();
      this.lblExceptionStartHour = new System.Windows.Forms.Label();
      this.txtExceptionStartHour3 = new System.Windows.Forms.TextBox();
      this.lblExceptionEndHour = new System.Windows.Forms.Label();
      this.txtExceptionEndHour2 = new System.Windows.Forms.TextBox();
      this.txtExceptionStartHour2 = new System.Windows.Forms.TextBox();
      this.grpException = new System.Windows.Forms.GroupBox();
      this.tlpException = new System.Windows.Forms.TableLayoutPanel();
      this.radExceptionException = new System.Windows.Forms.RadioButton();
      this.radExceptionInherited = new System.Windows.Forms.RadioButton();
      this.tabExceptions = new System.Windows.Forms.TabControl();
      this.tabPageMonthView = new System.Windows.Forms.TabPage();
      this.monthCalendar1 = new IS.Gantt.Dialogs.Controls.GanttMonthCalendar();
      this.tabPageList = new System.Windows.Forms.TabPage();
      this.lbExceptions = new System.Windows.Forms.ListBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.cmdDeleteException = new System.Windows.Forms.Button();
      this.cmdClearExceptions = new System.Windows.Forms.Button();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.tabMain.SuspendLayout();
      this.tpCalendar.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.grpCalendarWorkingHours.SuspendLayout();
      this.tlpCalendarWorkingHours.SuspendLayout();
      this.grpCalendarWorkingDays.SuspendLayout();
      this.tlpCalendarWorkingDays.SuspendLayout();
      this.tpExceptions.SuspendLayout();
      this.tableLayoutPanel5.SuspendLayout();
      this.grpExceptionWorkingHours.SuspendLayout();
      this.tlpExceptionWorkingHours.SuspendLayout();
      this.grpException.SuspendLayout();
      this.tlpException.SuspendLayout();
      this.tabExceptions.SuspendLayout();
      this.tabPageMonthView.SuspendLayout();
      this.tabPageList.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tpCalendar);
      this.tabMain.Controls.Add(this.tpExceptions);
      resources.ApplyResources(this.tabMain, "tabMain");
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      // 
      // tpCalendar
      // 
      this.tpCalendar.Controls.Add(this.tableLayoutPanel2);
      resources.ApplyResources(this.tpCalendar, "tpCalendar");
      this.tpCalendar.Name = "tpCalendar";
      this.tpCalendar.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lblInheritedCalendar, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.grpCalendarWorkingHours, 1, 2);
      this.tableLayoutPanel2.Controls.Add(this.grpCalendarWorkingDays, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.txtCalendarTitle, 1, 1);
      this.tableLayoutPanel2.Controls.Add(this.cboInheritedCalendar, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.lblCalendarTitle, 1, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // lblInheritedCalendar
      // 
      resources.ApplyResources(this.lblInheritedCalendar, "lblInheritedCalendar");
      this.lblInheritedCalendar.Name = "lblInheritedCalendar";
      // 
      // grpCalendarWorkingHours
      // 
      this.grpCalendarWorkingHours.Controls.Add(this.tlpCalendarWorkingHours);
      resources.ApplyResources(this.grpCalendarWorkingHours, "grpCalendarWorkingHours");
      this.grpCalendarWorkingHours.Name = "grpCalendarWorkingHours";
      this.grpCalendarWorkingHours.TabStop = false;
      // 
      // tlpCalendarWorkingHours
      // 
      resources.ApplyResources(this.tlpCalendarWorkingHours, "tlpCalendarWorkingHours");
      this.tlpCalendarWorkingHours.Controls.Add(this.txtEndHour5, 1, 5);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtEndHour1, 1, 1);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtStartHour5, 0, 5);
      this.tlpCalendarWorkingHours.Controls.Add(this.lblStartHour, 0, 0);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtEndHour4, 1, 4);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtStartHour1, 0, 1);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtStartHour4, 0, 4);
      this.tlpCalendarWorkingHours.Controls.Add(this.lblEndHour, 1, 0);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtEndHour3, 1, 3);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtStartHour2, 0, 2);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtStartHour3, 0, 3);
      this.tlpCalendarWorkingHours.Controls.Add(this.txtEndHour2, 1, 2);
      this.tlpCalendarWorkingHours.Name = "tlpCalendarWorkingHours";
      // 
      // txtEndHour5
      // 
      resources.ApplyResources(this.txtEndHour5, "txtEndHour5");
      this.txtEndHour5.Name = "txtEndHour5";
      // 
      // txtEndHour1
      // 
      resources.ApplyResources(this.txtEndHour1, "txtEndHour1");
      this.txtEndHour1.Name = "txtEndHour1";
      // 
      // txtStartHour5
      // 
      resources.ApplyResources(this.txtStartHour5, "txtStartHour5");
      this.txtStartHour5.Name = "txtStartHour5";
      // 
      // lblStartHour
      // 
      resources.ApplyResources(this.lblStartHour, "lblStartHour");
      this.lblStartHour.Name = "lblStartHour";
      // 
      // txtEndHour4
      // 
      resources.ApplyResources(this.txtEndHour4, "txtEndHour4");
      this.txtEndHour4.Name = "txtEndHour4";
      // 
      // txtStartHour1
      // 
      resources.ApplyResources(this.txtStartHour1, "txtStartHour1");
      this.txtStartHour1.Name = "txtStartHour1";
      // 
      // txtStartHour4
      // 
      resources.ApplyResources(this.txtStartHour4, "txtStartHour4");
      this.txtStartHour4.Name = "txtStartHour4";
      // 
      // lblEndHour
      // 
      resources.ApplyResources(this.lblEndHour, "lblEndHour");
      this.lblEndHour.Name = "lblEndHour";
      // 
      // txtEndHour3
      // 
      resources.ApplyResources(this.txtEndHour3, "txtEndHour3");
      this.txtEndHour3.Name = "txtEndHour3";
      // 
      // txtStartHour2
      // 
      resources.ApplyResources(this.txtStartHour2, "txtStartHour2");
      this.txtStartHour2.Name = "txtStartHour2";
      // 
      // txtStartHour3
      // 
      resources.ApplyResources(this.txtStartHour3, "txtStartHour3");
      this.txtStartHour3.Name = "txtStartHour3";
      // 
      // txtEndHour2
      // 
      resources.ApplyResources(this.txtEndHour2, "txtEndHour2");
      this.txtEndHour2.Name = "txtEndHour2";
      // 
      // grpCalendarWorkingDays
      // 
      resources.ApplyResources(this.grpCalendarWorkingDays, "grpCalendarWorkingDays");
      this.grpCalendarWorkingDays.Controls.Add(this.tlpCalendarWorkingDays);
      this.grpCalendarWorkingDays.Name = "grpCalendarWorkingDays";
      this.grpCalendarWorkingDays.TabStop = false;
      // 
      // tlpCalendarWorkingDays
      // 
      resources.ApplyResources(this.tlpCalendarWorkingDays, "tlpCalendarWorkingDays");
      this.tlpCalendarWorkingDays.Controls.Add(this.clbWorkingDays, 0, 1);
      this.tlpCalendarWorkingDays.Controls.Add(this.radWorkingDaysException, 1, 0);
      this.tlpCalendarWorkingDays.Controls.Add(this.radWorkingDaysInherited, 0, 0);
      this.tlpCalendarWorkingDays.Name = "tlpCalendarWorkingDays";
      // 
      // clbWorkingDays
      // 
      this.clbWorkingDays.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tlpCalendarWorkingDays.SetColumnSpan(this.clbWorkingDays, 2);
      resources.ApplyResources(this.clbWorkingDays, "clbWorkingDays");
      this.clbWorkingDays.FormattingEnabled = true;
      this.clbWorkingDays.Name = "clbWorkingDays";
      // 
      // radWorkingDaysException
      // 
      resources.ApplyResources(this.radWorkingDaysException, "radWorkingDaysException");
      this.radWorkingDaysException.Name = "radWorkingDaysException";
      this.radWorkingDaysException.UseVisualStyleBackColor = true;
      // 
      // radWorkingDaysInherited
      // 
      resources.ApplyResources(this.radWorkingDaysInherited, "radWorkingDaysInherited");
      this.radWorkingDaysInherited.Checked = true;
      this.radWorkingDaysInherited.Name = "radWorkingDaysInherited";
      this.radWorkingDaysInherited.TabStop = true;
      this.radWorkingDaysInherited.UseVisualStyleBackColor = true;
      // 
      // txtCalendarTitle
      // 
      resources.ApplyResources(this.txtCalendarTitle, "txtCalendarTitle");
      this.txtCalendarTitle.Name = "txtCalendarTitle";
      // 
      // cboInheritedCalendar
      // 
      resources.ApplyResources(this.cboInheritedCalendar, "cboInheritedCalendar");
      this.cboInheritedCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboInheritedCalendar.FormattingEnabled = true;
      this.cboInheritedCalendar.Name = "cboInheritedCalendar";
      // 
      // lblCalendarTitle
      // 
      resources.ApplyResources(this.lblCalendarTitle, "lblCalendarTitle");
      this.lblCalendarTitle.Name = "lblCalendarTitle";
      // 
      // tpExceptions
      // 
      this.tpExceptions.Controls.Add(this.tableLayoutPanel5);
      resources.ApplyResources(this.tpExceptions, "tpExceptions");
      this.tpExceptions.Name = "tpExceptions";
      this.tpExceptions.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel5
      // 
      resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
      this.tableLayoutPanel5.Controls.Add(this.chkExceptionWorkingDay, 1, 1);
      this.tableLayoutPanel5.Controls.Add(this.grpExceptionWorkingHours, 1, 2);
      this.tableLayoutPanel5.Controls.Add(this.grpException, 1, 0);
      this.tableLayoutPanel5.Controls.Add(this.tabExceptions, 0, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      // 
      // chkExceptionWorkingDay
      // 
      resources.ApplyResources(this.chkExceptionWorkingDay, "chkExceptionWorkingDay");
      this.chkExceptionWorkingDay.Name = "chkExceptionWorkingDay";
      this.chkExceptionWorkingDay.UseVisualStyleBackColor = true;
      // 
      // grpExceptionWorkingHours
      // 
      this.grpExceptionWorkingHours.Controls.Add(this.tlpExceptionWorkingHours);
      resources.ApplyResources(this.grpExceptionWorkingHours, "grpExceptionWorkingHours");
      this.grpExceptionWorkingHours.Name = "grpExceptionWorkingHours";
      this.grpExceptionWorkingHours.TabStop = false;
      // 
      // tlpExceptionWorkingHours
      // 
      resources.ApplyResources(this.tlpExceptionWorkingHours, "tlpExceptionWorkingHours");
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionEndHour5, 1, 6);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionEndHour1, 1, 2);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionStartHour5, 0, 6);
      this.tlpExceptionWorkingHours.Controls.Add(this.radExceptionWorkingHoursInherited, 0, 0);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionEndHour4, 1, 5);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionStartHour1, 0, 2);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionStartHour4, 0, 5);
      this.tlpExceptionWorkingHours.Controls.Add(this.radExceptionWorkingHoursException, 1, 0);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionEndHour3, 1, 4);
      this.tlpExceptionWorkingHours.Controls.Add(this.lblExceptionStartHour, 0, 1);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionStartHour3, 0, 4);
      this.tlpExceptionWorkingHours.Controls.Add(this.lblExceptionEndHour, 1, 1);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionEndHour2, 1, 3);
      this.tlpExceptionWorkingHours.Controls.Add(this.txtExceptionStartHour2, 0, 3);
      this.tlpExceptionWorkingHours.Name = "tlpExceptionWorkingHours";
      // 
      // txtExceptionEndHour5
      // 
      resources.ApplyResources(this.txtExceptionEndHour5, "txtExceptionEndHour5");
      this.txtExceptionEndHour5.Name = "txtExceptionEndHour5";
      // 
      // txtExceptionEndHour1
      // 
      resources.ApplyResources(this.txtExceptionEndHour1, "txtExceptionEndHour1");
      this.txtExceptionEndHour1.Name = "txtExceptionEndHour1";
      // 
      // txtExceptionStartHour5
      // 
      resources.ApplyResources(this.txtExceptionStartHour5, "txtExceptionStartHour5");
      this.txtExceptionStartHour5.Name = "txtExceptionStartHour5";
      // 
      // radExceptionWorkingHoursInherited
      // 
      resources.ApplyResources(this.radExceptionWorkingHoursInherited, "radExceptionWorkingHoursInherited");
      this.radExceptionWorkingHoursInherited.Checked = true;
      this.radExceptionWorkingHoursInherited.Name = "radExceptionWorkingHoursInherited";
      this.radExceptionWorkingHoursInherited.TabStop = true;
      this.radExceptionWorkingHoursInherited.UseVisualStyleBackColor = true;
      // 
      // txtExceptionEndHour4
      // 
      resources.ApplyResources(this.txtExceptionEndHour4, "txtExceptionEndHour4");
      this.txtExceptionEndHour4.Name = "txtExceptionEndHour4";
      // 
      // txtExceptionStartHour1
      // 
      resources.ApplyResources(this.txtExceptionStartHour1, "txtExceptionStartHour1");
      this.txtExceptionStartHour1.Name = "txtExceptionStartHour1";
      // 
      // txtExceptionStartHour4
      // 
      resources.ApplyResources(this.txtExceptionStartHour4, "txtExceptionStartHour4");
      this.txtExceptionStartHour4.Name = "txtExceptionStartHour4";
      // 
      // radExceptionWorkingHoursException
      // 
      resources.ApplyResources(this.radExceptionWorkingHoursException, "radExceptionWorkingHoursException");
      this.radExceptionWorkingHoursException.Name = "radExceptionWorkingHoursException";
      this.radExceptionWorkingHoursException.UseVisualStyleBackColor = true;
      // 
      // txtExceptionEndHour3
      // 
      resources.ApplyResources(this.txtExceptionEndHour3, "txtExceptionEndHour3");
      this.txtExceptionEndHour3.Name = "txtExceptionEndHour3";
      // 
      // lblExceptionStartHour
      // 
      resources.ApplyResources(this.lblExceptionStartHour, "lblExceptionStartHour");
      this.lblExceptionStartHour.Name = "lblExceptionStartHour";
      // 
      // txtExceptionStartHour3
      // 
      resources.ApplyResources(this.txtExceptionStartHour3, "txtExceptionStartHour3");
      this.txtExceptionStartHour3.Name = "txtExceptionStartHour3";
      // 
      // lblExceptionEndHour
      // 
      resources.ApplyResources(this.lblExceptionEndHour, "lblExceptionEndHour");
      this.lblExceptionEndHour.Name = "lblExceptionEndHour";
      // 
      // txtExceptionEndHour2
      // 
      resources.ApplyResources(this.txtExceptionEndHour2, "txtExceptionEndHour2");
      this.txtExceptionEndHour2.Name = "txtExceptionEndHour2";
      // 
      // txtExceptionStartHour2
      // 
      resources.ApplyResources(this.txtExceptionStartHour2, "txtExceptionStartHour2");
      this.txtExceptionStartHour2.Name = "txtExceptionStartHour2";
      // 
      // grpException
      // 
      this.grpException.Controls.Add(this.tlpException);
      resources.ApplyResources(this.grpException, "grpException");
      this.grpException.Name = "grpException";
      this.grpException.TabStop = false;
      // 
      // tlpException
      // 
      resources.ApplyResources(this.tlpException, "tlpException");
      this.tlpException.Controls.Add(this.radExceptionException, 1, 0);
      this.tlpException.Controls.Add(this.radExceptionInherited, 0, 0);
      this.tlpException.Name = "tlpException";
      // 
      // radExceptionException
      // 
      resources.ApplyResources(this.radExceptionException, "radExceptionException");
      this.radExceptionException.Name = "radExceptionException";
      this.radExceptionException.UseVisualStyleBackColor = true;
      // 
      // radExceptionInherited
      // 
      resources.ApplyResources(this.radExceptionInherited, "radExceptionInherited");
      this.radExceptionInherited.Checked = true;
      this.radExceptionInherited.Name = "radExceptionInherited";
      this.radExceptionInherited.TabStop = true;
      this.radExceptionInherited.UseVisualStyleBackColor = true;
      // 
      // tabExceptions
      // 
      this.tabExceptions.Controls.Add(this.tabPageMonthView);
      this.tabExceptions.Controls.Add(this.tabPageList);
      resources.ApplyResources(this.tabExceptions, "tabExceptions");
      this.tabExceptions.Name = "tabExceptions";
      this.tableLayoutPanel5.SetRowSpan(this.tabExceptions, 3);
      this.tabExceptions.SelectedIndex = 0;
      // 
      // tabPageMonthView
      // 
      this.tabPageMonthView.Controls.Add(this.monthCalendar1);
      resources.ApplyResources(this.tabPageMonthView, "tabPageMonthView");
      this.tabPageMonthView.Name = "tabPageMonthView";
      this.tabPageMonthView.UseVisualStyleBackColor = true;
      // 
      // monthCalendar1
      // 
      resources.ApplyResources(this.monthCalendar1, "monthCalendar1");
      this.monthCalendar1.MaxSelectionCount = 1;
      this.monthCalendar1.Name = "monthCalendar1";
      // 
      // tabPageList
      // 
      this.tabPageList.Controls.Add(this.lbExceptions);
      this.tabPageList.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.tabPageList, "tabPageList");
      this.tabPageList.Name = "tabPageList";
      this.tabPageList.UseVisualStyleBackColor = true;
      // 
      // lbExceptions
      // 
      resources.ApplyResources(this.lbExceptions, "lbExceptions");
      this.lbExceptions.FormattingEnabled = true;
      this.lbExceptions.Name = "lbExceptions";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.cmdDeleteException, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.cmdClearExceptions, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // cmdDeleteException
      // 
      resources.ApplyResources(this.cmdDeleteException, "cmdDeleteException");
      this.cmdDeleteException.Name = "cmdDeleteException";
      this.cmdDeleteException.UseVisualStyleBackColor = true;
      // 
      // cmdClearExceptions
      // 
      resources.ApplyResources(this.cmdClearExceptions, "cmdClearExceptions");
      this.cmdClearExceptions.Name = "cmdClearExceptions";
      this.cmdClearExceptions.UseVisualStyleBackColor = true;
      // 
      // timer1
      // 
      this.timer1.Interval = 50;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // ucCalendarEdit
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabMain);
      this.Name = "ucCalendarEdit";
      this.tabMain.ResumeLayout(false);
      this.tpCalendar.ResumeLayout(false);
      this.tpCalendar.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.grpCalendarWorkingHours.ResumeLayout(false);
      this.tlpCalendarWorkingHours.ResumeLayout(false);
      this.tlpCalendarWorkingHours.PerformLayout();
      this.grpCalendarWorkingDays.ResumeLayout(false);
      this.tlpCalendarWorkingDays.ResumeLayout(false);
      this.tlpCalendarWorkingDays.PerformLayout();
      this.tpExceptions.ResumeLayout(false);
      this.tpExceptions.PerformLayout();
      this.tableLayoutPanel5.ResumeLayout(false);
      this.tableLayoutPanel5.PerformLayout();
      this.grpExceptionWorkingHours.ResumeLayout(false);
      this.grpExceptionWorkingHours.PerformLayout();
      this.tlpExceptionWorkingHours.ResumeLayout(false);
      this.tlpExceptionWorkingHours.PerformLayout();
      this.grpException.ResumeLayout(false);
      this.tlpException.ResumeLayout(false);
      this.tlpException.PerformLayout();
      this.tabExceptions.ResumeLayout(false);
      this.tabPageMonthView.ResumeLayout(false);
      this.tabPageList.ResumeLayout(false);
      this.tabPageList.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion Designer generated code
  }
}
