/*
 * The complete resources, skills, calendars and format styles as one command payload, unlike the
 * change set in ChangedGlobalData.
 */
using IS.Foundation;
using System.Collections;
using System.Collections.Generic;

namespace IS.Gantt.CommandApi
{
    public class FullGlobalData : IGanttCommandData
    {
        public IList<ResourceItem> Resources { get; set; }
        public IList<SkillItem> Skills { get; set; }
        public IList<object> Calendars { get; set; }
        public IList<object> FormatStyles { get; set; }
        /// <summary>
        /// True when any of the four lists is not IsNullOrEmpty.
        /// </summary>
        public bool HasData { get { return !this.Resources.IsNullOrEmpty() || !this.Skills.IsNullOrEmpty() || !this.Calendars.IsNullOrEmpty() || !this.FormatStyles.IsNullOrEmpty(); } }
    }
}
