/*
 * Holds a per-task snapshot of scheduling values (dates, progress, cost, work, duration, type,
 * status, calendar and related keys) so a baseline can be compared with the live task later. It is
 * filled either from a live TaskItem or by copying another instance, and related resources,
 * predecessors and successors are kept only as key strings. Serialization is split: JSON writes
 * the local StartDate and EndDate directly, while data-contract serialization goes through
 * protected UTC properties, and ShouldSerialize methods drop zero or empty values.
 */
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace IS.Gantt
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ProjectBaselineData
    {
        #region KEY DATA MEMBERS

        /// <summary>
        /// Excluded from XML and carries neither DataMember nor JsonProperty, so these serializers
        /// do not write it; the task constructor fills it from the baseline's key.
        /// </summary>
        [XmlIgnore]
        public string BaselineKey { get; set; }

        /// <summary>
        /// Written as XML attribute and as data member "Task"; ProjectBaselineItem.CurrentTask uses
        /// it to find the live task.
        /// </summary>
        [DataMember(Name="Task")]
        [XmlAttribute]
        public string TaskKey { get; set; }

        [DataMember(Name="SplitRootItem")]
        public string SplitRootItemKey { get; set; }
               
        /// <summary>
        /// Kept in local time; JSON writes it as is, while the data-contract form comes from
        /// EndDateUTC and StartDateUTC under the names EndDate and StartDate.
        /// </summary>
        [JsonProperty]
        public DateTime StartDate { get; set; }

        [JsonProperty]
        public DateTime EndDate { get; set; }

        #endregion

        #region Date/Time Elements

        /// <summary>
        /// Converts EndDate to UTC on write and back to local time on read, so the stored value
        /// does not depend on the writing machine's time zone; ToUniversalTime treats an
        /// Unspecified kind as local.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "EndDate")]
        [XmlIgnore]
        [JsonIgnore]
        protected DateTime EndDateUTC
        {
            get
            {
                return EndDate.ToUniversalTime();
            }
            set
            {
                EndDate = value.ToLocalTime();
            }
        }

        /// <summary>
        /// Same UTC round trip as EndDateUTC, applied to StartDate.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "StartDate")]
        [XmlIgnore]
        [JsonIgnore]
        protected DateTime StartDateUTC
        {
            get
            {
                return StartDate.ToUniversalTime();
            }
            set
            {
                StartDate = value.ToLocalTime();
            }
        }        
        #endregion

        #region DEFINED ELEMENTS......
        
        /// <summary>
        /// Zero is the default and is left out of output, both through EmitDefaultValue and
        /// ShouldSerializePercentDone.
        /// </summary>
        [DefaultValue(0.0D)]
        [DataMember(EmitDefaultValue = false, Name = "PercentDone")]
        public double PercentDone { get; set; }

        
        [DataMember(Name = "TotalCost")]
        public decimal TotalCost { get; set; }


        [DataMember(Name = "TotalWork")]
        public TimeSpan TotalWork { get; set; }

        [DataMember(Name = "Duration")]
        public TimeSpan Duration { get; set; }

        
        /// <summary>
        /// Enums in this class are written to JSON by name rather than number, so renaming an enum
        /// member changes how stored data reads back.
        /// </summary>
        [DataMember(Name = "DurationType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskItem.DurationTypes DurationType { get; set; }

        [DataMember(Name = "TaskType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskItem.TaskTypes TaskType { get; set; }

        
        [DataMember(Name = "IsMilestone", EmitDefaultValue = false)]
        [DefaultValue(false)]
        public bool IsMilestone { get; set; }

        
        [DataMember(Name = "Status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskItem.TaskStates Status { get; set; }

        
        [DataMember(Name = "Calendar")]
        public string CalendarKey { get; set; }

        [DefaultValue(CalendarCombinationModes.None)]
        [DataMember(Name = "ProjectCalendarCombinationMode", EmitDefaultValue = false)]
        [JsonConverter(typeof(StringEnumConverter))]
        public CalendarCombinationModes ProjectCalendarCombinationMode { get; set; }

        
        /// <summary>
        /// Resource, predecessor and successor entries are key strings; these lists can be null
        /// after the copy constructor.
        /// </summary>
        [DataMember(Name = "Resources")]
        public List<string> Resources { get; set; }

        
        [DataMember(Name = "Predecessors")]
        public List<string> Predecessors { get; set; }

        
        [DataMember(Name = "Successors")]
        public List<string> Successors { get; set; }
        #endregion

        /// <summary>
        /// Used by deserializers; every member keeps its default and the three lists stay null.
        /// </summary>
        public ProjectBaselineData()
        {
        }

        /// <summary>
        /// Scalar values are assigned directly, while the key lists are copied into new List
        /// instances so later edits to either object do not reach the other.
        /// </summary>
        public ProjectBaselineData(ProjectBaselineData source)
        {
            this.BaselineKey = source.BaselineKey;
            this.TaskKey = source.TaskKey;
            this.SplitRootItemKey = source.SplitRootItemKey;

            this.StartDate = source.StartDate;
            this.EndDate = source.EndDate;

            this.PercentDone = source.PercentDone;

            this.TotalCost = source.TotalCost;
            this.TotalWork = source.TotalWork;

            this.Duration = source.Duration;
            this.DurationType = source.DurationType;
            this.TaskType = source.TaskType;
            this.IsMilestone = source.IsMilestone;
            this.Status = source.Status;

            this.CalendarKey = source.CalendarKey;
            this.ProjectCalendarCombinationMode = source.ProjectCalendarCombinationMode;


            // A null or empty source list (per IsNullOrEmpty) leaves this list null rather than
            // empty: a source with zero successors gives Successors == null.
            if (!source.Resources.IsNullOrEmpty())
            {
                this.Resources = source.Resources.ToList();
            }
            if (!source.Predecessors.IsNullOrEmpty())
            {
                this.Predecessors = source.Predecessors.ToList();
            }
            if (!source.Successors.IsNullOrEmpty())
            {
                this.Successors = source.Successors.ToList();
            }
        }

        public ProjectBaselineData(string baselineKey, TaskItem task)
        {
            this.BaselineKey = baselineKey;
            this.TaskKey = task.Key;
            this.SplitRootItemKey = task.SplitRootItemKey;

            this.StartDate = task.StartDate;
            this.EndDate = task.EndDate;

            this.PercentDone = task.PercentDone;

            // Cost and work are computed by TaskItem methods at this moment and stored as plain
            // values.
            this.TotalCost = task.TotalCost();
            this.TotalWork = task.TotalWork();

            this.Duration = task.Duration;
            this.DurationType = task.DurationType;
            this.TaskType = task.TaskType;
            this.IsMilestone = task.IsMilestone;
            this.Status = task.Status;
            this.CalendarKey = task.CalendarKey;
            this.ProjectCalendarCombinationMode = task.ProjectCalendarCombinationMode;

            // Relations are reduced to the related keys; unlike the copy constructor, all three
            // lists are always created, possibly empty.
            this.Resources = task.Resources.Select(rel => rel.ResourceKey).ToList();
            this.Predecessors = task.Predecessors.Select(p => p.PredecessorKey).ToList();
            this.Successors = task.Successors.Select(s => s.SuccessorKey).ToList();
        }

        #region Serialization conditions

        /// <summary>
        /// Naming-convention hook read by serializers such as Json.NET and XmlSerializer; returns
        /// the IsDefined check on StartDate.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeStartDateUTC()
        {
            return StartDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializePercentDone()
        {
            // Only strictly positive progress is written; 0 or a negative value is skipped.
            return (this.PercentDone > 0.0D);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeResources()
        {
            // Null or empty lists are left out of output; predecessors and successors below follow
            // the same rule.
            return !Resources.IsNullOrEmpty();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializePredecessors()
        {
            return !Predecessors.IsNullOrEmpty();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeSuccessors()
        {
            return !Successors.IsNullOrEmpty();
        }
        #endregion
    }
}
