/*
 * A settable snapshot of a project's key, state, name, manager, description, task counts, dates
 * and audit fields, used as command data. It can be built empty, from a model context's Project,
 * or from ProjectSettings directly. Building copies the values once, so later changes to the
 * project do not show up in it.
 */
using IS.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace IS.Gantt.CommandApi
{
    public class ProjectInfo : IGanttCommandData
    {
        public string Key { get; set; }
        
        /// <summary>
        /// StringEnumConverter writes the state to JSON by name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectStates Status { get; set; }

        public string Name { get; set; }
        public string Manager { get; set; }
        public string Description { get; set; }
        public int TaskCount { get; set; }
        public int NewTaskCount { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime Created { get; set; }
        public string CreatedBy { get; set; }
        public DateTime Changed { get; set; }
        public string ChangedBy { get; set; }

        public ProjectInfo()
        {
        }

        /// <summary>
        /// The context must not be null, because its Project is passed on to the settings
        /// constructor.
        /// </summary>
        public ProjectInfo(IGanttModelContext context) : this(context.Project)
        {
        }

        public ProjectInfo(ProjectSettings project)
        {
            Key = project.Key;
            Status = project.ProjectState;
            Name = project.Text;
            Manager = project.Manager;
            Description = project.Description;
            // TaskCount stays 0 when the project has no model context.
            if (project.GanttModelContext != null)
            {
                TaskCount = project.GanttModelContext.Tasks.Count;
            }
            NewTaskCount = project.NewTaskCount;
            StartDate = project.StartDate;
            EndDate = project.EndDate;
            // The audit fields come from named entries in the project's property store, converted
            // with SafeDateTime and SafeString instead of read from typed members.
            Created = project.GetProperty("created").SafeDateTime();
            CreatedBy = project.GetProperty("created by").SafeString();
            Changed = project.GetProperty("changed").SafeDateTime();
            ChangedBy = project.GetProperty("changed by").SafeString();
        }
    }
}
