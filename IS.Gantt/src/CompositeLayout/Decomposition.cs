/*
 * Places one partition of tasks on the timeline. Layout fixes the start, lets the model context
 * lay out the tasks and then strings the non-critical tasks end to end; setting StartDate later
 * moves every task by the same offset.
 */
using IS.Foundation;
using System;
using System.Linq;

namespace IS.Gantt.CompositeLayout
{
    public class Decomposition : IDecomposition
    {

        public IComposition CompositeOwner { get; private set; }
        public IGanttPartition Partition { get; private set; }

        private DateTime m_StartDate;
        /// <summary>
        /// Start date of the tasks which is of the critical path
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                // Example: moving StartDate two days later adds two days to each task's StartDate,
                // each change wrapped in BeginEdit and EndEdit.
                var offset = value - m_StartDate;
                Partition.Tasks.ForEach(task =>
                {
                    task.BeginEdit();
                    task.StartDate += offset;
                    task.EndEdit();
                });
                m_StartDate = value;
            }
        }
        public DateTime EndDate { get { return StartDate.Add(Partition.Span); } }


        public event EventHandler DateRangeChanged;
        public void OnDateRangeChanged() { if (this.DateRangeChanged != null) this.DateRangeChanged(this, EventArgs.Empty); }
        public Decomposition(IComposition owner, IGanttPartition partition)
        {
            this.CompositeOwner = owner;
            this.Partition = partition;
        }

        public void Layout(DateTime startDate)
        {
            // Writes the field, not the property, so tasks are not shifted here.
            this.m_StartDate = startDate;
            this.Partition.Tasks.Where(t => t.IsCriticalPath).ForEach(task =>
            {
                task.StartDate = this.StartDate;
            });
            CompositeOwner.ModelContext.PerformTaskLayout(Partition.Tasks, null);
            // Span is read after the context layout, so it reflects the new dates.
            DateTime dtMax = this.StartDate.Add(this.Partition.Span);
            DateTime dtTemp = this.m_StartDate;
            Partition.Tasks.Where(t => !t.IsCriticalPath).ForEach(task =>
            {
                task.BeginEdit();
                task.StartDate = dtTemp;
                task.EndEdit();
                 dtTemp= task.EndDate;
                // Example: with a ten-day span and three four-day tasks, they start at day 0, 4
                // and 8; the third ends at day 12, past the limit, so the next starts at day 0
                // again.
                if (dtTemp > dtMax) dtTemp = m_StartDate;
            
            });
            this.OnDateRangeChanged();
        }
    }

}
