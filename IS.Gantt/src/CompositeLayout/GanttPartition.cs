/*
 * Holds a ranked list of tasks and measures the time they cover.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.Gantt.CompositeLayout
{
    public class GanttPartition : IGanttPartition
    {

        /// <summary>
        /// The caller's list is kept as given, so later changes to it show here.
        /// </summary>
        public List<TaskItem> m_Tasks;
        public IEnumerable<TaskItem> Tasks { get { return m_Tasks; } }

        public int Rank { get; private set; }
        public TimeSpan Span
        {
            get
            {
                // Latest end minus earliest start; LINQ Max and Min throw on an empty list.
                return m_Tasks.Max(t => t.EndDate) - m_Tasks.Min(t => t.StartDate);
            }
        }
        public GanttPartition(List<TaskItem> tasks, int rank)
        {
            this.m_Tasks = tasks;
            this.Rank = rank;
        }
    }
}
