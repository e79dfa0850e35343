/*
 * The project-level counterpart of ChangedGlobalData: changed tasks, groups and baselines, with
 * added and removed keys and removed item infos, as one command payload.
 */
using IS.Foundation;
using System.Collections.Generic;

namespace IS.Gantt.CommandApi
{
    public class ChangedLocalData : IGanttCommandData
    {
        public IList<TaskItem> Tasks { get; set; }
        public IList<GroupItem> Groups { get; set; }
        public IList<ProjectBaseline> Baselines { get; set; }
        public string[] AddedKeys { get; set; }
        public string[] RemovedKeys { get; set; }
        public ItemShortInfo[] RemovedItems { get; set; }
        /// <summary>
        /// True when any of the six members is not IsNullOrEmpty.
        /// </summary>
        public bool HasData { get { return !this.Tasks.IsNullOrEmpty() || !this.Groups.IsNullOrEmpty() || !this.Baselines.IsNullOrEmpty() || !this.AddedKeys.IsNullOrEmpty() || !this.RemovedKeys.IsNullOrEmpty() || !this.RemovedItems.IsNullOrEmpty(); } }
    }
}
