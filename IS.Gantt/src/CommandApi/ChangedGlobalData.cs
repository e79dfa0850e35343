/*
 * Carries changed resources, skills, calendars and format styles, with added and removed keys and
 * short infos of removed items, as one command payload.
 */
using IS.Foundation;
using System.Collections.Generic;

namespace IS.Gantt.CommandApi
{
    public class ChangedGlobalData : IGanttCommandData
    {
        public IList<ResourceItem> Resources { get; set; }
        public IList<SkillItem> Skills { get; set; }
        public IList<object> Calendars { get; set; }
        public IList<object> FormatStyles { get; set; }
        public string[] AddedKeys { get; set; }
        public string[] RemovedKeys { get; set; }
        public ItemShortInfo[] RemovedItems { get; set; }
        /// <summary>
        /// True as soon as any one of the seven members is not IsNullOrEmpty, so a payload holding
        /// only removed keys still counts.
        /// </summary>
        public bool HasData { get { return !this.Resources.IsNullOrEmpty() || !this.Skills.IsNullOrEmpty() || !this.Calendars.IsNullOrEmpty() || !this.FormatStyles.IsNullOrEmpty() || !this.AddedKeys.IsNullOrEmpty() || !this.RemovedKeys.IsNullOrEmpty() || !this.RemovedItems.IsNullOrEmpty(); } }
    }
}
