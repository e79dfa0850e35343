using System.Windows.Forms;
using IS.Gantt.Dialogs.EditControls;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Adds, removes and edits the calendars of the project. The list editor works on a copy,
    /// which is written to the chart's calendar list on OK.
    /// </summary>
    public class CalendarListDialog : EditFormBase
    {
        private TabPage tabCalendars;
        private ucCalendarListEdit ucCalendarListEdit1;

        public CalendarListDialog()
        {
            InitializeComponent();
            DialogKey = "CalendarListDialog";
            TitleVisible = false;
        }

        protected override void SetCaption()
        {
            Text = tabCalendars.Text;
        }

        /// <summary>
        /// There is no item: the editors are filled from the chart.
        /// </summary>
        protected override void GetValues()
        {
            InitData();
            EnableControls();
            ResetModified();
        }

        protected override bool SaveValues(bool FinalSave)
        {
            if (!ucCalendarListEdit1.SaveValues(FinalSave))
                return false;
            // Tasks are recalculated on OK when their calendars may have changed.
            m_CalendarChanged = m_CalendarChanged || ucCalendarListEdit1.Modified;
            return true;
        }

        private void InitializeComponent()
        {
            tabCalendars = new TabPage { Name = "tabCalendars", Text = "Calendars", UseVisualStyleBackColor = true };
            ucCalendarListEdit1 = new ucCalendarListEdit { Name = "ucCalendarListEdit1", Dock = DockStyle.Fill };
            SuspendLayout();
            tabCalendars.Controls.Add(ucCalendarListEdit1);
            tabMain.Controls.Add(tabCalendars);
            Name = "CalendarListDialog";
            ClientSize = new System.Drawing.Size(640, 480);
            FormBorderStyle = FormBorderStyle.Sizable;
            ResumeLayout(false);
        }
    }
}
