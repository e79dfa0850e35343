/*
 * The complete tasks, groups and baselines of a project as one command payload.
 */
using IS.Foundation;
using System.Collections.Generic;

namespace IS.Gantt.CommandApi
{
    public class FullLocalData : IGanttCommandData
    {
        public IList<TaskItem> Tasks { get; set; }
        public IList<GroupItem> Groups { get; set; }
        public IList<ProjectBaseline> Baselines { get; set; }
        /// <summary>
        /// True when any of the three lists is not IsNullOrEmpty.
        /// </summary>
        public bool HasData { get { return !this.Tasks.IsNullOrEmpty() || !this.Groups.IsNullOrEmpty()|| !this.Baselines.IsNullOrEmpty(); } }
    }
}
