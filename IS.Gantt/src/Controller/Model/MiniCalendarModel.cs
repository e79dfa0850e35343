/*
 * A model context working on its own cloned copy of another context's calendars.
 */
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using Newtonsoft.Json;
using Serilog;

namespace IS.Gantt.Controller.Model
{
    public class MiniCalendarModel : GanttModelContextBase
    {

        #region Construction and Destruction


        public MiniCalendarModel(IGanttModelContext ModelContext)
            : base(ModelContext)
        {
            m_CalendarList = new Calendars.CalendarCollection(this, false);
            // Modified flags are reset and tracking switched on only after copying, so the clones
            // start unmodified and only later edits count.
            m_CalendarList.AddRangeCloned(ModelContext.CalendarList, this);
            m_CalendarList.ResetModified();
            m_CalendarList.TrackChanges = true;
        }

        public override void Clear()
        {
            this.SetControllerStatus("Closing");
            if (m_CalendarList != null) m_CalendarList.Clear();
        }
        #endregion

    }
}
