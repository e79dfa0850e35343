using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Drw = System.Drawing;
using Serial = System.Runtime.Serialization;

using IS.Foundation;
using IS.Gantt.Items;
using IS.Gantt.Extensions;
using IS.Gantt.Calendars;
using Newtonsoft.Json;
using System.Security.AccessControl;

using System.Xml;
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;

namespace IS.Gantt {
    /// <summary>
    /// Comes with all required task functions.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GanttItem))]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class TaskItem : GanttItem, IActiveGanttLinkTarget {
#region Types

        /// <summary>
        /// Defines how percent done values are applied.
        /// </summary>
        public enum DurationTypes {
            /// <summary>
            /// Uses full available working days, 
            /// </summary>
            FullWorkingDays,
            /// <summary>
            /// Uses total calendar working time, even if this is on half a day.
            /// </summary>
            /// <remarks>
            /// Uses total calendar working time, even if this is on half a day.
            /// This matches the expectations of MS Project users, however deviates 
            /// from the more common sense of most users.
            /// </remarks>
            TotalWorkingHours
        }

        /// <summary>
        /// Stored in m_Happiness; the setter below raises no change notification and does not set
        /// Modified. GetObjectData writes it only when the streaming context state is Other, and
        /// CopyTo always copies it.
        /// </summary>
        public enum TaskHappiness {
            neutral,
            happy,
            unhappy
        }

        /// <summary>
        /// Defines the type of a task item.
        /// </summary>
        public enum TaskTypes {
            /// <summary>
            /// Controlled by project manager. Overrides calendar, no duration.
            /// </summary>
            StaticTask,
            /// <summary>
            /// Units are fixed.Work and Duration are variable.
            /// </summary>
            FixedUnits,
            /// <summary>
            /// Work is fixed.Units and Duration are variable.
            /// </summary>
            FixedWork,
            /// <summary>
            /// Duration is fixed.Units and Work are variable.
            /// </summary>
            FixedDuration
        }

        /// <summary>
        /// Defines the priority of a task item.
        /// </summary>
        public enum TaskPriorities {
            /// <summary>
            /// Declared from High to Low, so High has the smallest numeric value; any code that
            /// sorts by the numeric value puts High first. The base GanttItem reports Normal for
            /// every item that is not a task.
            /// </summary>
            High, 
            Higher, 
            Normal, 
            Lower, 
            Low
        }

        /// <summary>
        /// Defines the state of a task item.
        /// </summary>
        public enum TaskStates {
            /// <summary>
            /// Done and Cancelled are copied by the Status setter to every part of a split task.
            /// SplitTask gives a new part Steady or Running, and GetClonedItemForMoving carries
            /// Waiting, Paused, Cancelled and Approval over to the moving tail.
            /// </summary>
            Steady, 
            Running,
            Waiting, 
            Paused, 
            Done,
            Cancelled,
            Approval
        }

#endregion

        /// <summary>
        /// Static, so one setting applies to every TaskItem in the process rather than to a single
        /// task or model.
        /// </summary>
        public static bool AllowUnitsAbove100Percent = false;

        /// <summary>
        /// A public field, so writing it raises no notification and does not set Modified. It is
        /// written to a binary stream only when the streaming context state is Other, and CopyTo
        /// copies it.
        /// </summary>
        [DataMember]
        [Browsable(false)]
        [XmlIgnore]
        public bool HasRuleErrors;

        /// <summary>
        /// Null until the TaskMachine property first creates it, and replaced whenever TaskType
        /// changes. Members that must not create a machine as a side effect (the ModelContext
        /// setter, RequiresRecalculation, Rewire, CleanupManagedResources) read this field directly
        /// and skip the call when it is null.
        /// </summary>
        [XmlIgnore]
        protected IS.Gantt.Items.TaskState.ITaskStateMachine m_TaskMachine;

        /// <summary>
        /// The base constructors apply this template when it is not Undefined, so a task built with
        /// a context starts with the task default style. A task built with a null context gets the
        /// style lazily, the first time FormatStyleWrapper is read.
        /// </summary>
        internal override DefaultFormatStyles DefaultTemplateStyle
        {
            get { return DefaultFormatStyles.TaskItemDefaultStyle; }
        }

        [XmlIgnore]
        public override IS.Foundation.IModelContext ModelContext {
			get {
                return base.ModelContext;
			}
			set {
                // Worked out before the base setter runs, because afterwards base.ModelContext
                // already equals value and the comparison would always be false.
                var change = !ReferenceEquals(base.ModelContext, value);
                base.ModelContext = value;

                // The relation and work collections resolve keys through their own context, so
                // each is pointed at the task's new model. Otherwise their items would keep
                // finding predecessors, resources and skills in the old model.
                if (m_Dependencies != null && !ReferenceEquals(m_Dependencies.ModelContext, value)) {
                    m_Dependencies.ModelContext = value;
                } //if
                if (m_Successors != null && !ReferenceEquals(m_Successors.ModelContext, value)) {
                    m_Successors.ModelContext = value;
                } //if
                if (m_Works != null && !ReferenceEquals(m_Works.ModelContext, value)) {
                    m_Works.ModelContext = value;
                } //if
                if (m_Resources != null && !ReferenceEquals(m_Resources.ModelContext, value)) {
                    m_Resources.ModelContext = value;
                } //if
                // The machine is only told when the context reference really changed, and only if
                // it already exists, so assigning the same context again or assigning it before
                // first use creates no machine.
                if (change && m_TaskMachine != null) {
                    TaskMachine.OnContextChange();
                } //if
			}
		}

        /// <summary>
        /// Created on first use through TaskStateMachine.GetInstance(this). All notifications such
        /// as OnStartDateChanged or OnDurationChanged go through this property, so calling any of
        /// them creates the machine.
        /// </summary>
        protected IS.Gantt.Items.TaskState.ITaskStateMachine TaskMachine {
            get {
                if (m_TaskMachine == null) {
                    m_TaskMachine = IS.Gantt.Items.TaskState.TaskStateMachine.GetInstance(this);
                } //if
                return m_TaskMachine;
            }
        }

        /// <summary>
        /// A new task is FixedUnits until TaskType is set; the deserializing constructor also
        /// resets to this value before reading the stream.
        /// </summary>
        protected TaskTypes m_TaskType = TaskTypes.FixedUnits;


        [DataMember()]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TaskTypes TaskType {
            get {
                return m_TaskType;
            }
            // A milestone is forced to StaticTask whatever is assigned. On a real change the
            // current machine is replaced by a new instance from GetInstance and the task is
            // marked Modified. The deserializing constructor goes through this setter, so a task
            // loaded with a type other than FixedUnits comes out Modified.
            set {
                if (IsMilestone) {
                    value = TaskTypes.StaticTask;
                } //if

                if (m_TaskType != value) {
                    m_TaskType = value;
                    m_TaskMachine = IS.Gantt.Items.TaskState.TaskStateMachine.GetInstance(this);
                    Modified = true;
                    NotifyPropertyChanged("TaskType");
                } //if
            }
        }

        [DataMember(Name = "Estimated")]
        protected bool m_Estimated = false;
        
        [DefaultValue(false)]
        public bool Estimated {
            get {
                return m_Estimated;
            }
            // A change is passed on to the rest of the split family: a part hands it to its root,
            // and the root hands it to each part. The early return on an equal value ends the
            // recursion; for example part A set true sets the root, and the root then sets A
            // (already true, so it stops) and every other part.
            set {
                if (m_Estimated == value) {
                    return;
                }
                m_Estimated = value;

                Modified = true;
                NotifyPropertyChanged("Estimated");

                var split = SplitRootItem;
                if (split != null) {
                    split.Estimated = value;
                } else if (SplitChildrenCount > 0) {
                    SplitChildren.ForEach(child => {
                        child.Estimated = value;
                    });
                } //if
            }
        }

        [DataMember(Name = "DurationType")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        protected internal DurationTypes m_DurationType = DurationTypes.FullWorkingDays;

        /// <summary>
        /// A StaticTask always reports FullWorkingDays, whatever is stored in m_DurationType.
        /// </summary>
        public DurationTypes DurationType {
            get {
                if (m_TaskType == TaskItem.TaskTypes.StaticTask) {
                    return DurationTypes.FullWorkingDays;
                } //if
                return m_DurationType; 
            }
            // Ignored for a StaticTask. On a change, and only when the task has a model and both
            // dates are defined, m_Duration is measured again as the working hours between the
            // current dates under the new type, so the dates stay put and the duration follows
            // them.
            set {
                if (m_DurationType != value && m_TaskType != TaskItem.TaskTypes.StaticTask) {
                    m_DurationType = value;

                    if (m_ModelContext != null && m_StartDate.IsDefined() && m_EndDate.IsDefined()) {
                        using (var cal = CombinedCalendar) {
                            m_Duration = cal.WorkingHoursInRange(m_StartDate, m_EndDate, m_DurationType);
                        } //using
                    } //if

                    Modified = true;
                    NotifyPropertyChanged("DurationType");
                } //if
            }
        }

        [DataMember(Name = "ASAP")]
        protected bool m_ASAP = false;

        [DefaultValue(false)]
        public bool ASAP {
            get {
                return m_ASAP;
            }
            set {
                if (m_ASAP != value) {
                    m_ASAP = value;
                    Modified = true;
                    NotifyPropertyChanged("ASAP");
                } //if
            }
        }

        /// <summary>
        /// The working duration used by every non-static task. It is kept apart from EndDate minus
        /// StartDate; for a StaticTask it is overwritten from the calendar span whenever Duration
        /// is read.
        /// </summary>
        protected internal System.TimeSpan m_Duration = System.TimeSpan.Zero;

        [Browsable(false)]
        [XmlElement("Duration")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DataMember(Name = "Duration")]
        public string XmlDuration {
            get {
                return XmlHelpers.SerializeTimespan(m_Duration);
            }
            // Writes m_Duration directly, so loading from XML skips the business-logic check, the
            // granularity minimum and the state-machine notification that the Duration setter
            // applies.
            set {
                m_Duration = XmlHelpers.DeserializeTimespan(value);
            }
        }

        [DefaultValue(typeof(TimeSpan), "0:0:0")]
        [XmlIgnore]
        public override System.TimeSpan Duration {
            // A milestone always has zero duration. A StaticTask copies its calendar span (EndDate
            // minus StartDate) into m_Duration on every read, so the field stays in step with its
            // dates.
            get {
                if (IsMilestone) {
                    return System.TimeSpan.Zero;
                }
                if (m_TaskType == TaskItem.TaskTypes.StaticTask) {
                    m_Duration = base.Duration;
                    return m_Duration;
                } //if
                return m_Duration;
            }
            // The business logic can refuse the change. A zero or negative value becomes the
            // smallest span of the current granularity, but only when the task has a model.
            // Outside an edit the end date is moved at once: a StaticTask gets start plus duration
            // rounded up, other types go through SetEndDateOnDuration. Inside an edit the end
            // date, Modified and the notification are left to the end of the edit.
            set {
                if (ModelContext != null && !GanttModelContext.BusinessLogic.CanSetDuration(this)) {
                    return;
                } //if

                if (value <= System.TimeSpan.Zero && m_ModelContext != null) {
                    value = GranularityHelpers.MinTimespanForGranularity(Granularity);
                } //if

                if (m_Duration == value) {
                    return;
                }

                m_Duration = value;

                TaskMachine.OnDurationChanged();
                
                if (IsEditing == false) {
                    if (m_TaskType == TaskTypes.StaticTask) {
                        SetEndDateDirect(m_StartDate.Add(m_Duration), true);
                    } else {
                        this.SetEndDateOnDuration();
                    } //if
                    Modified = true;
                    NotifyPropertyChanged("Duration");
                } //if
            }
        }

        [Browsable(false)]
        public override System.TimeSpan BaseDuration {
            // The plain calendar span from StartDate to EndDate, without the working-time rules of
            // Duration; zero for a milestone. MinOverDueDate, IsOverDue and the static branch of
            // SplitTask measure progress against it.
            get {
                if (IsMilestone) {
                    return System.TimeSpan.Zero;
                } //if
                return base.Duration;
            }
        }

        [XmlIgnore]
        public override bool Modified {
            // Also counts as modified while the dates differ from those saved when Modified was
            // last set to false. A milestone compares only the start date, since its end date
            // always equals its start.
            get {
                if (IsMilestone) {
                    return base.Modified || (m_StartDate != m_UnmodifiedStartDate);
                } //if
                return base.Modified || (m_StartDate != m_UnmodifiedStartDate) || (m_EndDate != m_UnmodifiedEndDate);
            }
            set {
                base.Modified = value;
            }
        }

        [Description("Start Date")]
        [Category("Date Range")]
        public override DateTime StartDate {
            get {
                return m_StartDate;
            }
            // The changed flag is raised during an edit even when the value is equal. For a split
            // part, a start at or before its split predecessor's end makes the setter call
            // MergeSplitTail and return without moving the start. Otherwise the start is clamped
            // and floored by SetStartDateDirect, a milestone's end follows the start, and the
            // state machine is told.
            set {
                if (IsEditing) {
                    m_StartDateChangedFlag = true;
                } //if

                if (m_StartDate != value) {

                    if (m_SplitPredecessorKey.IsNullOrEmpty() == false) {
                        var predecessor = SplitPredecessor;
                        if (predecessor != null && predecessor.EndDate >= value) {
                            // whuups! we received an invalid startdate somehow
                            MergeSplitTail();
                            return;
                        } //if
                    } //if

                    SetStartDateDirect(value, true);
                    if (m_IsMilestone) {
                        m_EndDate = m_StartDate;
                    } //if
                    
                    TaskMachine.OnStartDateChanged();

                } //if
            }
        }

        [Description("End Date")]
        [Category("Date Range")]
        public override DateTime EndDate {
            get {
                // A milestone reports its start date as its end, whatever is stored in m_EndDate.
                if (m_IsMilestone) {
                    return m_StartDate;
                } //if
                return m_EndDate;
            }
            // For a milestone the value moves the start date (with clamping and rounding) and the
            // end is pulled along to it. For other tasks the end is clamped and rounded up by
            // SetEndDateDirect. In both cases the state machine is then told the end date changed.
            set {
                if (IsEditing) {
                    m_EndDateChangedFlag = true;
                } //if

                if (m_EndDate != value) {

                    if (m_IsMilestone) {
                        SetStartDateDirect(value, true);
                        m_EndDate = m_StartDate;
                    } else {
                        SetEndDateDirect(value, true);
                    } //if

                    TaskMachine.OnEndDateChanged();

                } //if
            }
        }

        /// <summary>
        /// DateTime.MinValue stands for no earliest start; SetStartDateDirect clamps a start to
        /// this value when it is defined.
        /// </summary>
        protected DateTime m_EarliestStartDate = DateTime.MinValue;

        /// <summary>
        /// Data-contract form of the earliest start: written in UTC and converted back to local
        /// time when read, so the stored value does not depend on the time zone of the process that
        /// wrote it.
        /// </summary>
        [XmlIgnore]
        [DataMember(EmitDefaultValue = false, Name = "EarliestStartDate")]
        [Newtonsoft.Json.JsonIgnore]
        protected DateTime EarliestStartDateUTC {
            get {
                return m_EarliestStartDate.ToUniversalTime();
            }
            set {
                m_EarliestStartDate = value.ToLocalTime();
            }
        }

        /// <summary>
        /// DateTime.MaxValue stands for no latest start; the setter below falls back to it for an
        /// undefined value.
        /// </summary>
        protected DateTime m_LatestStartDate = DateTime.MaxValue;

        [Newtonsoft.Json.JsonIgnore]
        [DataMember(EmitDefaultValue = false, Name = "LatestStartDate")]
        [XmlIgnore]
        protected DateTime LatestStartDateUTC {
            get {
                return m_LatestStartDate.ToUniversalTime();
            }
            set {
                m_LatestStartDate = value.ToLocalTime();
            }
        }

        protected DateTime m_EarliestEndDate = DateTime.MinValue;

        [XmlIgnore]
        [DataMember(EmitDefaultValue = false, Name = "EarliestEndDate")]
        [Newtonsoft.Json.JsonIgnore]
        protected DateTime EarliestEndDateUTC {
            get {
                return m_EarliestEndDate.ToUniversalTime();
            }
            set {
                m_EarliestEndDate = value.ToLocalTime();
            }
        }

        protected DateTime m_LatestEndDate = DateTime.MaxValue;

        [Newtonsoft.Json.JsonIgnore]
        [DataMember(EmitDefaultValue = false, Name = "LatestEndDate")]
        [XmlIgnore]
        protected DateTime LatestEndDateUTC {
            get {
                return m_LatestEndDate.ToUniversalTime();
            }
            set {
                m_LatestEndDate = value.ToLocalTime();
            }
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DataMember(Name = "StartDateRule")]
        protected DateRules m_StartDateRule;

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DataMember(Name = "EndDateRule")]
        protected DateRules m_EndDateRule;

        [JsonProperty]
        [Description("Earliest start date")]
        [Category("Date Range")]
        public DateTime EarliestStartDate {
            get {
                return m_EarliestStartDate;
            }
            // An undefined value means no constraint and becomes MinValue. With a model the date
            // is floored to the granularity, so a start constraint never lies between two time
            // steps; without a model it is stored as given. The state machine is told so the task
            // can be rescheduled inside the new bounds.
            set {
                if (value.IsDefined() == false) {
                    value = DateTime.MinValue;
                } //if
                if (m_EarliestStartDate != value) {
                    if (m_ModelContext != null) {
                        m_EarliestStartDate = GranularityHelpers.FloorDate(value, Granularity);
                    } else {
                        m_EarliestStartDate = value;
                    } //if

                    TaskMachine.OnConstraintsChanged();
                    Modified = true;
                    NotifyPropertyChanged("EarliestStartDate");
                } //if
            }
        }

        [JsonProperty]
        [Category("Date Range")]
        [Description("Latest start date")]
        public DateTime LatestStartDate {
            get {
                return m_LatestStartDate;
            }
            // An undefined value becomes MaxValue, which means no latest start. Like the earliest
            // start it is floored to the granularity only when the task belongs to a model.
            set {
                if (value.IsDefined() == false) {
                    value = DateTime.MaxValue;
                } //if

                if (m_LatestStartDate != value) {
                    if (m_ModelContext != null) {
                        m_LatestStartDate = GranularityHelpers.FloorDate(value, Granularity);
                    } else {
                        m_LatestStartDate = value;
                    } //if
                    TaskMachine.OnConstraintsChanged();
                    Modified = true;
                    NotifyPropertyChanged("LatestStartDate");
                } //if
            }
        }

        [DefaultValue(DateRules.AnyDay)]
        [Description("Start-Date Rule")]
        [Category("Date Range")]
        public DateRules StartDateRule {
            get {
                return m_StartDateRule;
            }
            // Only a real change sets Modified and tells the state machine that the constraints
            // changed.
            set {
                if (m_StartDateRule != value) {
                    m_StartDateRule = value;
                    Modified = true;
                    TaskMachine.OnConstraintsChanged();
                    NotifyPropertyChanged("StartDateRule");
                } //if
            }
        }

        [DefaultValue(DateRules.AnyDay)]
        [Description("End-Date Rule")]
        [Category("Date Range")]
        public DateRules EndDateRule {
            get {
                return m_EndDateRule;
            }
            set {
                if (m_EndDateRule != value) {
                    m_EndDateRule = value;
                    Modified = true;
                    TaskMachine.OnConstraintsChanged();
                    NotifyPropertyChanged("EndDateRule");
                } //if
            }
        }

        [JsonProperty]
        [Description("Earliest end date")]
        [Category("Date Range")]
        public DateTime EarliestEndDate {
            // A milestone reports no earliest end, since its end is bound to its start.
            get {
                if (m_IsMilestone) {
                    return DateTime.MinValue;
                }
                return m_EarliestEndDate;
            }
            // An undefined value becomes MinValue. With a model the value is rounded up to the
            // granularity, the direction used for end dates, so for example with hourly steps 9:40
            // becomes 10:00.
            set {
                if (value.IsDefined() == false) {
                    value = DateTime.MinValue;
                } //if
                if (m_EarliestEndDate != value) {
                    if (m_ModelContext != null) {
                        m_EarliestEndDate = GranularityHelpers.CeilDate(value, Granularity);
                    } else {
                        m_EarliestEndDate = value;
                    } //if

                    TaskMachine.OnConstraintsChanged();
                    Modified = true;
                    NotifyPropertyChanged("EarliestEndDate");
                } //if
            }
        }

        [JsonProperty]
        [Category("Date Range")]
        [Description("Latest end date")]
        public DateTime LatestEndDate {
            get {
                // A milestone reports no latest end, for the same reason as the earliest end.
                if (m_IsMilestone) {
                    return DateTime.MaxValue;
                }
                return m_LatestEndDate;
            }
            // An undefined value becomes MaxValue; with a model the value is rounded up to the
            // granularity before it is stored and the state machine is told.
            set {
                if (value.IsDefined() == false) {
                    value = DateTime.MaxValue;
                } //if
                if (m_LatestEndDate != value) {
                    if (m_ModelContext != null) {
                        m_LatestEndDate = GranularityHelpers.CeilDate(value, Granularity);
                    } else {
                        m_LatestEndDate = value;
                    } //if
                    TaskMachine.OnConstraintsChanged();
                    Modified = true;
                    NotifyPropertyChanged("LatestEndDate");
                } //if
            }
        }

        private DateTime m_PausedDate = DateTime.MinValue;

        [JsonProperty]
        public DateTime PausedDate {
            get {
                return m_PausedDate;
            }
            // Stored as given: no rounding, no business-logic check and no state-machine call,
            // only Modified and a notification.
            set {
                if (m_PausedDate != value) {
                    m_PausedDate = value;
                    Modified = true;

                    NotifyPropertyChanged("PausedDate");
                } //if
            }
        }

        /// <summary>
        /// Data-contract form of the paused date, written in UTC and turned back into local time
        /// when read.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "PausedDate")]
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        protected DateTime PausedDateUTC {
            get {
                return m_PausedDate.ToUniversalTime();
            }
            set {
                m_PausedDate = value.ToLocalTime();
            }
        }

        public override string DurationForDisplay {
            // A milestone shows no duration. A StaticTask shows its calendar span in the base
            // format; other types format the stored working duration with their own duration type.
            get {
                if (m_IsMilestone) {
                    return "";
                } //if
                if (m_TaskType == TaskItem.TaskTypes.StaticTask) {
                    return base.DurationForDisplay;
                } //if
                return Helpers.TimeSpan2String(m_Duration, m_DurationType);
            }
        }

        private bool CanEdit {
            // False while the task is being deserialized and while it has no model; BeginEdit, the
            // full EndEdit and every Recalculate overload do nothing then.
            get {
                if (IsDeSerializing) {
                    return false;
                } //if
                return ModelContext != null;
            }
        }

        public bool RequiresRecalculation {
            // Reads the field, not the TaskMachine property, so asking does not create a machine;
            // a task without one reports false.
            get {
                if (m_TaskMachine != null) {
                    return m_TaskMachine.RequiresRecalculation;
                } //if
                return false;
            }
        }

        public DateTime MinDate {
            get {
                // The latest MinDate among assigned resources that have a calendar key. With no
                // such resource the default MinValue applies and nothing is limited. For example,
                // resources allowed from day 5 and from day 10 give day 10, the first day both
                // allow.
                return m_Resources
                    .Select(res => res.Resource)
                    .OfType<ResourceItem>()
                    .Where(r => !r.CalendarKey.IsNullOrEmpty())
                    .Select(r => r.MinDate)
                    .DefaultIfEmpty(DateTime.MinValue)
                    .Max();
            }
        }

        public DateTime MaxDate {
            get {
                // The earliest MaxDate among assigned resources that have a calendar key, or
                // MaxValue when none has one, so the task must end before the first resource limit
                // is reached.
                return m_Resources
                    .Select(res => res.Resource)
                    .OfType<ResourceItem>()
                    .Where(r => !r.CalendarKey.IsNullOrEmpty())
                    .Select(r => r.MaxDate)
                    .DefaultIfEmpty(DateTime.MaxValue)
                    .Min();
            }
        }

        [DataMember(Name = "IsMilestone")]
        protected bool m_IsMilestone = false;

        [DefaultValue(false)]
        [Browsable(true)]
        public bool IsMilestone {
            get {
                return m_IsMilestone;
            }
            // A task cannot become a milestone while IsSplitGroupTask is true for it, but it can
            // always stop being one. Becoming a milestone forces the task type to StaticTask;
            // turning the flag off leaves the type as it is.
            set {
                if (m_IsMilestone != value && (!value || !this.IsSplitGroupTask())) {
                    m_IsMilestone = value;
                    if (value) {
                        TaskType = TaskTypes.StaticTask;
                    } //if
                    Modified = true;
                    NotifyPropertyChanged("IsMilestone");
                } //if
            }
        }

        [DataMember(Name = "Priority")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        protected TaskPriorities m_Priority = TaskPriorities.Normal;

        [DefaultValue(TaskPriorities.Normal)]
        [XmlElement("Priority")]
        [Browsable(true)]
        public override TaskPriorities Priority {
            get {
                return m_Priority;
            }
            set {
                if (m_Priority != value) {
                    m_Priority = value;
                    Modified = true;
                    NotifyPropertyChanged("Priority");
                } //if
            }
        }

        [DataMember(Name = "PercentDone")]
        protected double m_PercentDone = 0d;

        [DefaultValue(0d)]
        public double PercentDone {
            get {
                return m_PercentDone;
            }
            // The business logic may refuse the value under the lock and then receives the old and
            // clamped new value. The clamp keeps the field within 0 to 1: 1.3 becomes 1.0 and -0.2
            // becomes 0.0. The unclamped value is what CanSetPercentDone sees, and Modified plus
            // the notification come after the lock is released.
            set {
                if (m_PercentDone != value) {
                    lock (SyncObject) {
                        if (ModelContext != null && !GanttModelContext.BusinessLogic.CanSetPercentDone(this, value)) {
                            return;
                        } //if

                        var oldPercentDone = m_PercentDone;
                        m_PercentDone = Math.Max(Math.Min(value, 1.0), 0.0);

                        if (ModelContext != null) {
                            GanttModelContext.BusinessLogic.OnSetPercentDone(this, oldPercentDone, m_PercentDone);
                        } //if
                    } //lock
                    Modified = true;

                    NotifyPropertyChanged("PercentDone");
                } //if
            }
        }

        [XmlIgnore]
        public double PercentDonePercent {
            // Percent form of PercentDone: 50 reads and writes as 0.5, and the setter passes
            // through the same clamp and business-logic check.
            get {
                return PercentDone * 100.0;
            }
            set {
                PercentDone = value / 100.0;
            }
        }

        [DataMember(Name = "Status")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        protected TaskStates m_Status = TaskStates.Steady;

        [DefaultValue(TaskStates.Steady)]
        public TaskStates Status {
            get {
                return m_Status;
            }
            // The business logic can refuse the status and is told about old and new values under
            // the lock. Done and Cancelled are then passed to the whole split family, but only if
            // the status still equals the requested one after the handlers ran. The equality check
            // at the top ends the recursion between root and parts.
            set {
                if (m_Status != value) {

                    lock (SyncObject) {
                        if (ModelContext != null && !GanttModelContext.BusinessLogic.CanSetStatus(this, value)) {
                            return;
                        } //if

                        var oldStatus = m_Status;
                        m_Status = value;

                        if (ModelContext != null) {
                            GanttModelContext.BusinessLogic.OnSetStatus(this, oldStatus, m_Status);
                        } //if
                    } //lock

                    Modified = true;

                    NotifyPropertyChanged("Status");

                    if (value == TaskStates.Cancelled || value == TaskStates.Done) {
                        if (m_Status == value) {
                            //All child tasks must have the same status as the parent task
                            var split = SplitRootItem;
                            if (split != null) {
                                split.Status = value;
                            } else if (SplitChildrenCount > 0) {
                                SplitChildren.ForEach(child => {
                                    child.Status = value;
                                });
                            } //if
                        }
                    } //if
                } //if
            }
        }

        /// <summary>
        /// Computes the earliest date where the CPOD would be in the future
        /// </summary>
        [Browsable(false)]
        public DateTime MinOverDueDate {
            // Not overdue at all when done or fully complete. Otherwise it is now minus the share
            // of the calendar span already done, rounded up: a 10-day task at 30 percent gives now
            // minus 3 days, which is the latest start date the task could have without being
            // overdue.
            get {
                if (m_Status == TaskStates.Done || m_PercentDone >= 1.0) {
                    return DateTime.MinValue;
                } else {
                    DateTime now = DateTime.Now;
                    return GranularityHelpers.CeilDate(now.Subtract(TimeSpan.FromDays(BaseDuration.TotalDays * m_PercentDone)), Granularity);
                } //if
            }
        }

        public bool IsOverDue {
            // True when the point the progress has reached lies in the past: a task starting on
            // day 0 with a 10-day span and 30 percent done reaches day 3, so it is overdue once
            // that moment has passed.
            get {
                if (m_Status == TaskStates.Done || m_PercentDone >= 1.0) {
                    return false;
                }
                return m_StartDate.AddDays(BaseDuration.TotalDays * m_PercentDone) < DateTime.Now;
            }
        }

        [DataMember()]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DefaultValue(TaskHappiness.neutral)]
        public TaskHappiness Happiness {
            // Plain field access, with no Modified flag and no notification.
            get => m_Happiness;
            set { m_Happiness = value; }
        }
        protected internal TaskHappiness m_Happiness = TaskHappiness.neutral;

        public override bool IsVisibleExpanded {
            // Only the direct parent's IsExpanded is checked before the item's own Visible flag; a
            // parent further up is not looked at here.
            get {
                bool parentExpanded = true;
                if (ParentItem != null) {
                    parentExpanded = ParentItem.IsExpanded;
                } //if

                if (parentExpanded) {
                    return base.IsVisibleExpanded;
                } else {
                    return false;
                } //if
            }
        }

#region  Dependencies

        /// <summary>
        /// Relations in which this task is the successor and the relation's Predecessor is the
        /// other task. Rewire and AddDependency mirror each of them into the predecessor's
        /// successor list.
        /// </summary>
        protected TaskRelationCollection m_Dependencies = null;


        [EditorBrowsable( EditorBrowsableState.Never)]
        [XmlArray("Dependencies")]
        [Browsable(false)]
        [DataMember(Name = "Dependencies")]
        public TaskRelationCollection DependenciesXml {
            get {
                return m_Dependencies;
            }
            // Every relation set here is marked to be cleaned up and disposed with the collection;
            // the value must not be null, because its flag is set without a check.
            set {
                m_Dependencies = value;
                m_Dependencies.CleanUpAndDisposeItems = true;
            }
        }

        [XmlIgnore]
        public IEnumerable<TaskRelation> Dependencies {
            get {
                lock (SyncObject) {
                    return m_Dependencies;
                }
            }
        }

        /// <summary>
        /// Relations in which this task is the predecessor. GetObjectData does not write them; they
        /// are rebuilt from the successors' dependencies by Rewire and AddDependency.
        /// </summary>
        protected internal TaskSuccessorCollection m_Successors = null;

        public IEnumerable<TaskRelation> Successors {
            get {
                return m_Successors;
            }
        }

        /// <summary>
        /// The same collection as Dependencies, seen from the successor's side.
        /// </summary>
        public IEnumerable<TaskRelation> Predecessors {
            get {
                return m_Dependencies;
            }
        }
       
#endregion

#region Resources

        protected internal ResourceRelationCollection m_Resources = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("Resources")]
        [Browsable(false)]
        [DataMember(Name = "Resources")]
        public ResourceRelationCollection ResourcesXml {
            get {
                return m_Resources;
            }
            // The previous collection is cleared before it is replaced, and a new one is marked to
            // dispose its items with it.
            set {
                if (!ReferenceEquals(m_Resources, value)) {
                    if (m_Resources != null) {
                        m_Resources.Clear();
                    } //if
                    m_Resources = value;
                    if (m_Resources != null) {
                        m_Resources.CleanUpAndDisposeItems = true;
                    } //if
                } //if
            }
        }

        [XmlIgnore]
        public IEnumerable<ResourceRelation> Resources {
            get {
                return m_Resources;
            }
        }

#endregion

#region Works

        protected internal WorkItemCollection m_Works = null;


        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("Works")]
        [Browsable(false)]
        [DataMember(Name = "Works")]
        public WorkItemCollection WorksXml {
            get {
                return m_Works;
            }
            set {
                // Same replacement rule as ResourcesXml: the old collection is cleared and the new
                // one is marked to dispose its items.
                if (!ReferenceEquals(m_Works, value)) {
                    if (m_Works != null) {
                        m_Works.Clear();
                    }
                    m_Works = value;
                    if (m_Works != null) {
                        m_Works.CleanUpAndDisposeItems = true;
                    }
                }
            }
        }

        [XmlIgnore]
        public IEnumerable<WorkItem> Works {
            get {
                return m_Works;
            }
        }
#endregion

#region Calendar
        protected string m_CalendarKey = null;
        
        [DataMember(Name = "Calendar")]
        public string CalendarKey {
            get {
                return m_CalendarKey;
            }
            // An empty string and the string form of Guid.Empty both mean no calendar and are
            // stored as null. On a change outside loading the task is recalculated keeping its
            // duration, so the end date moves to fit the working time of the new calendar.
            set {
                if (value == "" || value == Guid.Empty.ToString()) {
                    value = null;
                }

                if (m_CalendarKey != value) {
                    m_CalendarKey = value;
                    Modified = true;
                    if (ModelContext != null && ((ISubController) ModelContext).ControllerStatus != "Loading") {
                        Recalculate(true);
                    } //if
                    NotifyPropertyChanged("CalendarKey");
                }
            }
        }

        [XmlIgnore]
        private IGanttCalendar Calendar {
            get {
                // Null without a model or a key; otherwise the key is looked up in the model's
                // calendar list on each read.
                if (m_ModelContext == null || string.IsNullOrEmpty(m_CalendarKey)) {
                    return null;
                } else {
                    return GanttModelContext.CalendarList.FindItemByKey( m_CalendarKey );
                } //if
            }
        }

        [DataMember(Name = "ProjectCalendarCombinationMode")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        protected CalendarCombinationModes m_ProjectCalendarCombinationMode;

        /// <summary>
        /// Sets the way the task calendar and the project calander are combined (intersection (AND) or union (OR))
        /// </summary>
        [DefaultValue(CalendarCombinationModes.None)]
        public CalendarCombinationModes ProjectCalendarCombinationMode {
            get {
                return m_ProjectCalendarCombinationMode;
            }
            set {
                if (m_ProjectCalendarCombinationMode != value) {
                    m_ProjectCalendarCombinationMode = value;
                    Modified = true;
                    NotifyPropertyChanged("ProjectCalendarCombinationMode");
                } //if
            }
        }

        public CombinedCalendar CombinedCalendar {
            // In a resource plan, a task with exactly one resource uses that resource's calendar.
            // Without a calendar key the model's default calendar is used alone; otherwise the
            // task calendar is combined with the default calendar in the chosen mode. The last two
            // cases build a new CombinedCalendar on each read, which the callers here dispose with
            // using.
            get {
                if (m_ModelContext == null) {
                    return null;
                } //if

                if (m_ModelContext != null && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan
                    && m_Resources != null && m_Resources.Count == 1) {
                    return m_Resources.First().Resource.CombinedCalendar;
                } //if
                if (string.IsNullOrEmpty(m_CalendarKey)) {
                    return new CombinedCalendar(GanttModelContext.DefaultCalendar, null, CalendarCombinationModes.None);
                } //if
                return new CombinedCalendar(Calendar, GanttModelContext.DefaultCalendar, m_ProjectCalendarCombinationMode);
            }
        }
#endregion

        [XmlIgnore]
        [DataMember()]
        public Int32 TopoIndex { get; set; }

        [DataMember(Name = "ConnectedComponentIndex")]
        private Int32 m_ConnectedComponentIndex = 0;

        [XmlIgnore]
        [DefaultValue(0)]
        public Int32 ConnectedComponentIndex {
            get {
                return m_ConnectedComponentIndex;
            }
            // The index is written straight into each split part's field, so the parts share the
            // root's component index without passing the change on any further.
            set {
                if (m_ConnectedComponentIndex == value) {
                    return;
                } //if
                m_ConnectedComponentIndex = value;

                if (m_SplitChildren != null && !m_SplitChildren.IsNullOrEmpty<TaskItem>()) {
                    m_SplitChildren.ForEach(t => {
                        t.m_ConnectedComponentIndex = value;
                    });
                } //if
            }
        }

        [XmlIgnore]
        public int solver_rank = 0;

        [DataMember(Name = "IsCriticalPath")]
        private bool m_IsCriticalPath = false;

        /// <summary>
        /// Like ConnectedComponentIndex, the value is written into the fields of the split parts,
        /// so the whole split family shows the same critical-path state.
        /// </summary>
        [DefaultValue(false)]
        public bool IsCriticalPath {
            get {
                return m_IsCriticalPath;
            }
            set {
                if (m_IsCriticalPath == value) {
                    return;
                } //if
                m_IsCriticalPath = value;

                if (m_SplitChildren != null && !m_SplitChildren.IsNullOrEmpty<TaskItem>()) {
                    m_SplitChildren.ForEach(t => {
                        t.m_IsCriticalPath = value;
                    });
                } //if
            }
        }

        /// <summary>
        /// Scratch values kept outside XML: GetObjectData does not write them, the deserializing
        /// constructor resets the dates to MinValue and the slacks to zero, and CopyTo does not
        /// copy them.
        /// </summary>
        [XmlIgnore]
        public long cpm_est = 0;

        [XmlIgnore]
        public DateTime CPM_EST = DateTime.MinValue;

        [XmlIgnore]
        public long cpm_lst = 0;

        [XmlIgnore]
        public DateTime CPM_LST = DateTime.MinValue;

        [XmlIgnore]
        public long cpm_eet = 0;

        [XmlIgnore]
        public DateTime CPM_EET = DateTime.MinValue;

        [XmlIgnore]
        public long cpm_let = 0;

        [XmlIgnore]
        public DateTime CPM_LET = DateTime.MinValue;

        [XmlIgnore]
        public TimeSpan CPM_SlackForward = TimeSpan.Zero;

        [XmlIgnore]
        public TimeSpan CPM_SlackBackward = TimeSpan.Zero;

        protected double m_CostPerHour = 0;

        [DataMember]
        [DefaultValue(0)]
        public double CostPerHour {
            get {
                return m_CostPerHour;
            }
            // Each cost setter only sets Modified and notifies; no recalculation follows a cost
            // change.
            set {
                if (m_CostPerHour == value) {
                    return;
                } //if
                m_CostPerHour = value;

                Modified = true;

                NotifyPropertyChanged("CostPerHour");
            }
        }

        protected double m_FixedCost = 0;

        [DataMember]
        [DefaultValue(0)]
        public double FixedCost {
            get {
                return m_FixedCost;
            }
            set {
                if (m_FixedCost == value) {
                    return;
                } //if
                m_FixedCost = value;

                Modified = true;

                NotifyPropertyChanged("FixedCost");
            }
        }

        protected double m_CostPerCalendarDay = 0;

        [DataMember]
        [DefaultValue(0)]
        public double CostPerCalendarDay {
            get {
                return m_CostPerCalendarDay;
            }
            set {
                if (m_CostPerCalendarDay == value) {
                    return;
                } //if
                m_CostPerCalendarDay = value;

                Modified = true;

                NotifyPropertyChanged("CostPerCalendarDay");
            }
        }

        /// <summary>
        /// Always false for a task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete]
        [Browsable(false)]
        public bool IsResourceHeaderItem {
            get { return false; }
        }

        protected List<ProjectBaselineItem> m_BaselineItems;
        [XmlIgnore]
        public List<ProjectBaselineItem> BaselineItems {
            get {
                return m_BaselineItems;
            }
            // Replacing the list with a different one disposes the objects in the old list first;
            // assigning the same list does nothing.
            set {
                if (!ReferenceEquals(m_BaselineItems, value)) {
                    if (m_BaselineItems != null) {
                        m_BaselineItems.DisposeListObjects();
                    } //if
                    m_BaselineItems = value;
                } //if
            }
        }

        [DataMember(Name = "WbsNumber")]
        protected WbsNumber m_WbsNumber = null;

        public override WbsNumber WbsNumber {
            get {
                return m_WbsNumber;
            }
            // Passed through the split family the same way as Estimated; the equality check ends
            // the recursion once every member holds the value.
            set {
                if (m_WbsNumber == value) {
                    return;
                } //if

                m_WbsNumber = value;
                var split = SplitRootItem;
                if (split != null) {
                    split.WbsNumber = value;
                } else if (SplitChildrenCount > 0) {
                    SplitChildren.ForEach(child => {
                        child.WbsNumber = value;
                    });
                } //if
            }
        }

        /// <summary>
        /// Set only on a split root and sorted by DateRangeComparer, so Last is the part that ends
        /// the chain. It is not serialized; Rewire and AddSplitChild rebuild it from each part's
        /// root key.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private BinarySortedList<TaskItem> m_SplitChildren = null;

        [XmlIgnore]
        public BinarySortedList<TaskItem> SplitChildren {
            get => m_SplitChildren;
        }

        public int SplitChildrenCount {
            get {
                if (m_SplitChildren == null) {
                    return 0;
                }
                return m_SplitChildren.Count;
            }
        }

        /// <summary>
        /// Set on each split part to its root's key; null on a root and on a task that is not
        /// split.
        /// </summary>
        protected string m_SplitRootItemKey = null;

        [XmlElement("SplitRootItem")]
        [DefaultValue("")]
        [DataMember(Name = "SplitRootItem")]
        [Browsable(false)]
        public string SplitRootItemKey {
            get => m_SplitRootItemKey;
            set => m_SplitRootItemKey = value;
        }

        [XmlIgnore]
        public TaskItem SplitRootItem {
            // Looked up in the model's task list on every read; null without a model, task list or
            // key.
            get {
                if (m_SplitRootItemKey.IsNullOrEmpty() || m_ModelContext == null || GanttModelContext.Tasks == null) {
                    return null;
                }
                return GanttModelContext.Tasks.FindItemByKey(m_SplitRootItemKey);
            }
        }

        protected string m_SplitPredecessorKey = null;

        [Browsable(false)]
        [XmlIgnore]
        [DataMember(Name = "SplitPredecessor")]
        [DefaultValue("")]
        public string SplitPredecessorKey {
            // When no predecessor key is stored but the root is known, it is derived from the
            // task's position in the root's sorted parts. With parts A, B, C, part C gets B. The
            // first part keeps an empty key here, although AddSplitChild gives it the root's key.
            get {
                if (m_SplitPredecessorKey.IsNullOrEmpty() && !m_SplitRootItemKey.IsNullOrEmpty()) {
                    // recalculate the predecessor if not yet set
                    var root = SplitRootItem;
                    if (root != null && !root.SplitChildren.IsNullOrEmpty<TaskItem>()) {
                        int idx = root.SplitChildren.IndexOf(this);
                        if (idx > 0) {
                            m_SplitPredecessorKey = root.SplitChildren[idx - 1].Key;
                        } //if
                    } //if
                } //if
                return m_SplitPredecessorKey;
            }
            set => m_SplitPredecessorKey = value;
        }

        [XmlIgnore]
        public TaskItem SplitPredecessor {
            // Resolved through SplitPredecessorKey, so reading it may first derive and store the
            // key.
            get {
                if (m_ModelContext == null || GanttModelContext.Tasks == null || SplitPredecessorKey.IsNullOrEmpty()) {
                    return null;
                }
                return GanttModelContext.Tasks.FindItemByKey(m_SplitPredecessorKey);
            }
        }

        /// <summary>
        /// True from the moment GetClonedItemForMoving records a split date until
        /// CloneBackMovingItem clears it.
        /// </summary>
        public bool IsSplitting => m_MovingSplitDate.IsDefined();

        /// <summary>
        /// Set on the original task while a partly done task is dragged; MinValue the rest of the
        /// time.
        /// </summary>
        protected DateTime m_MovingSplitDate = DateTime.MinValue;

        public override DateTime SplitDateByPercentDone {
            // The date the done share of the task reaches, rounded up to the granularity. A
            // StaticTask adds that share of its calendar span: 40 hours at 25 percent gives start
            // plus 10 hours. Other types add the current working hours along their combined
            // calendar, so nights and weekends are skipped. At zero percent it is the start date.
            get {
                if (PercentDone > 0) {
                    var t = m_StartDate;
                    if (this.TaskType == TaskItem.TaskTypes.StaticTask) {
                        t = t.AddHours(BaseDuration.TotalHours * PercentDone);
                    } else {
                        using (var cal = this.CombinedCalendar) {
                            t = cal.AddDurationToDateTotalHours(t, this.CurrentWorkingHours());
                        } //using
                    } //if
                    return GranularityHelpers.CeilDate(t, Granularity);
                } else {
                    return StartDate;
                }
            }
        }

        public override DateTime EndDateForRendering {
            get {
                if (m_MovingSplitDate.IsDefined()) {
                    return m_MovingSplitDate;
                }
                return EndDate;
            }
        }

        public override DateTime SplitGroupEndDate {
            get {
                // A split root reports and moves the end date of its last part, so the group spans
                // the whole family; other tasks use their own end date.
                if (ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) && !m_SplitChildren.IsNullOrEmpty<TaskItem>()) {
                    return m_SplitChildren.Last.EndDate;
                }
                return base.SplitGroupEndDate;
            }
            set {
                if (ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) && !m_SplitChildren.IsNullOrEmpty<TaskItem>()) {
                    m_SplitChildren.Last.EndDate = value;
                } else {
                    EndDate = value;
                } //if
            }
        }

        [XmlIgnore]
        public override int GroupLevel {
            get {
                return base.GroupLevel;
            }
            // Placement setters like this one pass the value on to each split part, so the parts
            // stay on the root's row and level; the parts have no parts of their own, so it goes
            // no further.
            set {
                base.GroupLevel = value;
                if (m_SplitChildren != null) {
                    m_SplitChildren.ForEach(c => { c.GroupLevel = value; });
                } //if
            }
        }

        [XmlIgnore]
        public override int RowIndex {
            get {
                return base.RowIndex;
            }
            set {
                base.RowIndex = value;
                if (m_SplitChildren != null) {
                    m_SplitChildren.ForEach(c => { c.RowIndex = value; });
                } //if
            }
        }

        [XmlIgnore]
        public string ComputedAssignedResources {
            get {
                // Names of the resources assigned to every work item, joined with commas; a
                // resource assigned to two works is listed twice. Any exception is logged and
                // yields an empty string.
                try {
                    if (m_Works != null) {
                        return string.Join(", ", m_Works
                            .SelectMany(work => work.AssignedResources.Select(res => res.Resource.Text))
                        );
                    } //if
                } catch (Exception ex) {
                    Logging.LogError(ex);
                    return string.Empty;
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string ComputedWorkPoints {
            get {
                try {
                    // One entry per work item, the skill's text or "any skills" when the work has
                    // no skill.
                    if (m_Works != null) {
                        return string.Join(", ", m_Works
                                                .Select(w => w.Skill != null ? w.Skill.Text : "any skills")
                                                );
                    } //if
                } catch (Exception ex) {
                    Logging.LogError(ex);
                    return string.Empty;
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public decimal ComputedCost {
            get {
                // TotalCost is computed elsewhere; a failure is logged and reported as zero cost.
                try {
                    return this.TotalCost();
                } catch (Exception ex) {
                    Logging.LogError(ex);
                    return 0;
                }
            }
        }

        [XmlIgnore]
        public double ComputedWorkHours {
            get {
                // Total work as hours, or zero when the calculation throws.
                try {
                    TimeSpan span = this.TotalWork();
                    return span.TotalHours;
                } catch (Exception ex) {
                    Logging.LogError(ex);
                    return 0d;
                }
            }
        }

        [XmlIgnore]
        public override bool Visible {
            get {
                return base.Visible;
            }
            // Showing or hiding a root shows or hides all its split parts with it.
            set {
                base.Visible = value;
                if (m_SplitChildren != null) {
                    m_SplitChildren.ForEach(c => { c.Visible = value; });
                } //if
            }
        }
            

        [XmlIgnore]
        public override int SubRowIndex {
            get {
                return base.SubRowIndex;
            }
            set {
                base.SubRowIndex = value;
                if (m_SplitChildren != null) {
                    m_SplitChildren.ForEach(c => { c.SubRowIndex = value; });
                } //if
            }
        }

        [XmlIgnore]
        public override int SubRowCount {
            get {
                return base.SubRowCount;
            }
            set {
                base.SubRowCount = value;
                if (m_SplitChildren != null) {
                    m_SplitChildren.ForEach(c => { c.SubRowCount = value; });
                } //if
            }
        }

        public override GanttFlagStates FlagStatus {
            get {
                return base.FlagStatus;
            }
            // A split part writes its flag under its root, so flagging any part flags the root. If
            // the root cannot be found the part keeps the flag itself.
            set {
                if (!SplitRootItemKey.IsNullOrEmpty()) {
                    var rootItem = SplitRootItem;
                    if (rootItem != null) {
                        rootItem.FlagStatus = value;
                        return;
                    } //if
                } //if
                base.FlagStatus = value;
            }
        }

#region Constructors
        /// <summary>
        /// The base constructor has already run, so these constructors only add the task
        /// collections.
        /// </summary>
        public TaskItem() {
            InitCtor();
        }

        public TaskItem(IModelContext context)
            : base(context) {
            InitCtor();
        }

        /// <summary>
        /// The type is set after the collections exist, through the setter, so a type other than
        /// FixedUnits creates a new state machine and marks the task Modified.
        /// </summary>
        public TaskItem(IModelContext context, TaskTypes taskType)
            : base(context) {
            InitCtor();
            TaskType = taskType;
        }

        /// <summary>
        /// The collections take the context that the base constructor stored, which may be null.
        /// They get it again from the ModelContext setter once the task joins a model.
        /// </summary>
        private void InitCtor() {
            this.m_ItemType = GanttItemType.TaskItem;
            m_Resources = new ResourceRelationCollection(ModelContext, true);
            m_Works = new WorkItemCollection(ModelContext, true);
            m_Dependencies = new TaskRelationCollection(ModelContext, true);
            m_Successors = new TaskSuccessorCollection(ModelContext, false);
        }
#endregion

#region Serialization

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Successor relations and split parts are not written; both are rebuilt when the
            // loaded task is rewired. The paused date is written only when it is defined.
            base.GetObjectData(info, context);
            info.AddValue("TaskType", m_TaskType, typeof(TaskTypes));
            info.AddValue("DurationType", m_DurationType, typeof(DurationTypes));
            info.AddValue("Duration", m_Duration, typeof(System.TimeSpan));

            info.AddValue("Estimated", m_Estimated);
            info.AddValue("ASAP", m_ASAP);

            info.AddValue("PercentDone", m_PercentDone);

            info.AddValue("EarliestStartDate", m_EarliestStartDate);
            info.AddValue("LatestStartDate", m_LatestStartDate);
            info.AddValue("EarliestEndDate", m_EarliestEndDate);
            info.AddValue("LatestEndDate", m_LatestEndDate);
            info.AddValue("StartDateRule", m_StartDateRule, typeof(DateRules));
            info.AddValue("EndDateRule", m_EndDateRule, typeof(DateRules));

            if (m_PausedDate.IsDefined()) {
                info.AddValue("PausedDate", m_PausedDate);
            }
            info.AddValue("IsMilestone", m_IsMilestone);

            info.AddValue("Priority", m_Priority, typeof(TaskPriorities));
            info.AddValue("Status", m_Status, typeof(TaskStates));

            info.AddValue("Dependencies", m_Dependencies, typeof(TaskRelationCollection));
            info.AddValue("Resources", m_Resources, typeof(ResourceRelationCollection));
            info.AddValue("Works", m_Works, typeof(WorkItemCollection));

            info.AddValue("CalendarKey", m_CalendarKey, typeof(string));
            info.AddValue("ProjectCalendarCombinationMode", m_ProjectCalendarCombinationMode, typeof(CalendarCombinationModes));

            info.AddValue("WbsNumber", this.WbsNumber, typeof(WbsNumber));

            info.AddValue("CostPerHour", m_CostPerHour, typeof(double));
            info.AddValue("CostPerCalendarDay", m_CostPerCalendarDay, typeof(double));
            info.AddValue("FixedCost", m_FixedCost, typeof(double));

            info.AddValue("SplitRootItemKey", m_SplitRootItemKey, typeof(string));
            // Solver and layout state such as rule errors, critical path, indexes and happiness
            // travels only when the streaming context state is Other.
            if (context.State == StreamingContextStates.Other) {
                info.AddValue("SplitPredecessorKey", m_SplitPredecessorKey, typeof(string));
                info.AddValue("HasRuleErrors", HasRuleErrors);
                info.AddValue("IsCriticalPath", IsCriticalPath);
                info.AddValue("ConnectedComponentIndex", m_ConnectedComponentIndex);
                info.AddValue("TopoIndex", TopoIndex);
                info.AddValue("solver_rank", solver_rank);
                info.AddValue("Happiness", m_Happiness, typeof(TaskHappiness));
            }
        }


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TaskItem(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // Fields are reset first because a stream may lack any entry; a missing entry then
            // leaves the default in place.
            m_TaskType = TaskTypes.FixedUnits;
            m_Duration = System.TimeSpan.Zero;

            m_EarliestStartDate = DateTime.MinValue;
            m_LatestStartDate = DateTime.MaxValue;
            m_EarliestEndDate = DateTime.MinValue;
            m_LatestEndDate = DateTime.MaxValue;

            m_Priority = TaskPriorities.Normal;

            CPM_EST = DateTime.MinValue;
            CPM_LST = DateTime.MinValue;
            CPM_EET = DateTime.MinValue;
            CPM_LET = DateTime.MinValue;
            CPM_SlackForward = TimeSpan.Zero;
            CPM_SlackBackward = TimeSpan.Zero;

            m_MovingSplitDate = DateTime.MinValue;

            // Successors are never written, so an empty collection is created here and filled
            // during Rewire.
            m_Successors = new TaskSuccessorCollection(ModelContext, false);

            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext()) {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name) {
                    case "TaskType":
                        // Set through the setter, so a new state machine is fetched and the task
                        // is marked Modified. m_IsMilestone is still false here, because it is
                        // written to the stream after TaskType.
                        TaskType = (TaskTypes)entry.Value;
                        break;

                    case "DurationType":
                        m_DurationType = (DurationTypes)entry.Value;
                        break;

                    case "Duration":
                        m_Duration = (TimeSpan)entry.Value;
                        break;

                    case "Estimated":
                        m_Estimated = (bool)entry.Value;
                        break;

                    case "ASAP":
                        m_ASAP = (bool)entry.Value;
                        break;

                    case "PercentDone":
                        m_PercentDone = (double)entry.Value;
                        break;

                    case "EarliestStartDate":
                        m_EarliestStartDate = (DateTime)entry.Value;
                        break;

                    case "LatestStartDate":
                        m_LatestStartDate = (DateTime)entry.Value;
                        break;

                    case "EarliestEndDate":
                        m_EarliestEndDate = (DateTime)entry.Value;
                        break;

                    case "LatestEndDate":
                        m_LatestEndDate = (DateTime)entry.Value;
                        break;

                    case "StartDateRule":
                        m_StartDateRule = (DateRules)entry.Value;
                        break;

                    case "EndDateRule":
                        m_EndDateRule = (DateRules)entry.Value;
                        break;

                    case "PausedDate":
                        m_PausedDate = (DateTime)entry.Value;
                        break;

                    case "IsMilestone":
                        m_IsMilestone = (bool)entry.Value;
                        break;

                    case "Priority":
                        m_Priority = (TaskPriorities)entry.Value;
                        break;

                    case "Status":
                        m_Status = (TaskStates)entry.Value;
                        break;

                    case "Dependencies":
                        try {
                            m_Dependencies = entry.Value as TaskRelationCollection;
                        } catch (Exception) {
                            m_Dependencies = new TaskRelationCollection(m_ModelContext, true);
                            m_Dependencies.CleanUpAndDisposeItems = true;
                        }
                        break;

                    case "Resources":
                        m_Resources = entry.Value as ResourceRelationCollection;
                        if (m_Resources != null) {
                            m_Resources.CleanUpAndDisposeItems = true;
                        }
                        break;

                    case "Works":
                        m_Works = entry.Value as WorkItemCollection;
                        if (m_Works != null) {
                            m_Works.CleanUpAndDisposeItems = true;
                        }
                        break;

                    case "CalendarKey":
                        m_CalendarKey = (string)entry.Value;
                        break;

                    case "ProjectCalendarCombinationMode":
                        m_ProjectCalendarCombinationMode = (CalendarCombinationModes)entry.Value;
                        break;

                    case "WbsNumber":
                        m_WbsNumber = entry.Value as WbsNumber;
                        break;

                    case "CostPerHour":
                        m_CostPerHour = (double)entry.Value;
                        break;

                    case "CostPerCalendarDay":
                        m_CostPerCalendarDay = (double)entry.Value;
                        break;

                    case "FixedCost":
                        m_FixedCost = (double)entry.Value;
                        break;

                    case "SplitRootItemKey":
                        m_SplitRootItemKey = (string)entry.Value;
                        break;

                    case "SplitPredecessorKey":
                        m_SplitPredecessorKey = (string)entry.Value;
                        break;

                    case "HasRuleErrors":
                        HasRuleErrors = (bool)entry.Value;
                        break;

                    case "IsCriticalPath":
                        // Goes through the property, which also writes into split parts; none
                        // exist yet during deserialization.
                        IsCriticalPath = (bool)entry.Value;
                        break;

                    case "ConnectedComponentIndex":
                        m_ConnectedComponentIndex = (int)entry.Value;
                        break;

                    case "TopoIndex":
                        TopoIndex = (int)entry.Value;
                        break;

                    case "solver_rank":
                        solver_rank = (int)entry.Value;
                        break;

                    case "Happiness":
                        m_Happiness = (TaskHappiness)entry.Value;
                        break;
                } //switch
            } //while

            // A stream without a WBS number still leaves the task with an empty one.
            if (m_WbsNumber == null) {
                m_WbsNumber = new WbsNumber();
            }
        }
#endregion

#region Rewire

        public override void Rewire() {
            // The load notifications bracket the whole rewiring, but only when a machine already
            // exists, so rewiring alone creates none.
            if (m_TaskMachine != null) {
                m_TaskMachine.OnBeginLoad();
            }

            // Each link is restored in its own try block, so one broken resource or predecessor is
            // logged and the rest are still connected. The finally block ends the load
            // notification even after the early return below.
            try {
            base.Rewire();

                var flags = ItemFlags;

                // A split part registers itself with its root, which rebuilds the root's sorted
                // list of parts; this happens only inside a ModelClass.
                if (!SplitRootItemKey.IsNullOrEmpty() && m_ModelContext is IS.Gantt.Controller.ModelClass) {
                    try {
                        SplitRootItem.AddSplitChild(this);
                    } catch( Exception ex ) {
                        Logging.LogError(ex);
                    } //try-catch
                } //if

                try { 
                    this.AssignResourcesToWork();
                } catch( Exception ex ) {
                    Logging.LogError(ex);
                } //try-catch

                // Each assigned resource is subscribed to for messages and receives the task as a
                // child, so resource rows show their tasks again.
                m_Resources
                    .Where(r => r.Resource != null)
                    .ForEach(r => { 
                        try {
                            this.SayHello(r.Resource);
                            r.Resource.AddChild(this);
                        } catch( Exception ex) {
                            Logging.LogError(ex);
                        } //try-catch
                    });
              
                if (m_Dependencies == null) {
                    return;
                }
                // Each dependency whose predecessor does not yet list this task gets its successor
                // side restored on the predecessor, and this task listens to the predecessor's
                // messages.
                m_Dependencies
                    .Where(d => d.Predecessor != null && !d.Predecessor.ContainsSuccessor(this.Key))
                    .ForEach(d => {
                        d.Successor = this;
                        try {
                            d.Predecessor.AddSuccessor(d);
                            this.SayHello(d.Predecessor);
                        } catch(Exception ex) {
                            Logging.LogError(ex);
                        } //try-catch
                    });

            } catch( Exception ex ) {
                Logging.LogError(ex);
            } finally {
                if (m_TaskMachine != null) {
                    m_TaskMachine.OnEndLoad();
                }
            } //try-catch
        }
#endregion

        public override void FixConsistency() {
            // Latest dates that are not defined return to MaxValue so the clamps in the date
            // setters keep working.
            base.FixConsistency();

            if (!m_LatestStartDate.IsDefined()) {
                m_LatestStartDate = DateTime.MaxValue;
            }
            if (!m_LatestEndDate.IsDefined()) {
                m_LatestEndDate = DateTime.MaxValue;
            }

            // Registration with the split root is repeated here; AddOrUpdate keeps a part from
            // appearing twice.
            if (!string.IsNullOrEmpty(SplitRootItemKey)) {
                try {
                    SplitRootItem.Do(root => {
                        root.AddSplitChild(this);
                    });
                } catch (Exception ex) {
                    Logging.LogError(ex);
                } //try-catch
            }

            // WORKAROUND - sometimes dependencies-references are pushed through as State.Other without the search from Xml finding the dependency item - don't kno why :-(
            m_Dependencies
                .Where(tr => (!String.IsNullOrEmpty(tr.PredecessorKey) && tr.Predecessor == null)
                          || (!String.IsNullOrEmpty(tr.SuccessorKey) && tr.Successor == null))
                .ToList()
                .ForEach(tr => {
                    // The ToList snapshot lets relations be removed while they are being walked.
                    m_Dependencies.Remove(tr);
                });
        }

        #region Serialization

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeLatestStartDateUTC() {
            return m_LatestStartDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeLatestEndDateUTC() {
            return m_LatestEndDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializePausedDateUTC() {
            return m_PausedDate.IsDefined();
        }

#endregion
    
        /// <summary>
        /// These four methods write the fields directly: no rounding, no state-machine notification
        /// and no Modified flag.
        /// </summary>
        public void ResetStartDateConstrains() {
            m_EarliestStartDate = DateTime.MinValue;
            m_LatestStartDate = DateTime.MaxValue;
        }

        public void ResetEndDateConstrains() {
            m_EarliestEndDate = DateTime.MinValue;
            m_LatestEndDate = DateTime.MaxValue;
        }

        /// <summary>
        /// Pins the start to its current value by making the earliest and latest start equal.
        /// </summary>
        public void SetStartDateConstrains() {
            m_EarliestStartDate = m_StartDate;
            m_LatestStartDate = m_StartDate;
        }

        /// <summary>
        /// Pins the end likewise; CloneBackMovingItem uses it to freeze the finished part in front
        /// of a new split.
        /// </summary>
        public void SetEndDateConstrains() {
            m_EarliestEndDate = m_EndDate;
            m_LatestEndDate = m_EndDate;
        }

        #region Serialization
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeEarliestStartDate() {
            return m_EarliestStartDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeLatestStartDate() {
            return m_LatestStartDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeEarliestEndDate() {
            return m_EarliestEndDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeLatestEndDate() {
            return m_LatestEndDate.IsDefined();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializePausedDate() {
            return m_PausedDate.IsDefined();
        }
#endregion

        /// <summary>
        /// Does nothing while CanEdit is false. The machine hears OnBeginEdit only when the counter
        /// has just become 1, that is for the outermost edit.
        /// </summary>
        public override void BeginEdit() {
            if (CanEdit == false) {
                return;
            }

            base.BeginEdit();

            if (m_EditCounter == 1) {
                TaskMachine.OnBeginEdit();
            }
        }

        /// <summary>
        /// Keeps the duration unless the state machine recorded a duration change during the edit,
        /// in which case the dates follow the new duration.
        /// </summary>
        public override void EndEdit() {
            if (IsEditing == false) {
                return;
            }

            EndEdit(!TaskMachine.DurationChanged, TaskShiftModes.fromLeft, true);
        }

        public override void EndEdit(bool KeepDuration) {
            if (IsEditing == false) {
                return;
            }
            EndEdit(KeepDuration, TaskShiftModes.fromLeft, true);
        }

        /// <summary>
        /// The machine recalculates while the counter is still 1, before the base call drops it to
        /// zero, resets the changed flags and marks the task Modified if the dates moved.
        /// </summary>
        public override void EndEdit(bool KeepDuration, TaskShiftModes TaskShiftMode, bool Recalculate) {
            if (CanEdit == false) {
                return;
            }
            if (m_EditCounter == 1) {
                TaskMachine.OnEndEdit(KeepDuration, TaskShiftMode, Recalculate);
            }

            base.EndEdit(KeepDuration, TaskShiftMode, Recalculate);
        }

        /// <summary>
        /// The machine is told before the base restores the dates saved by the outermost BeginEdit.
        /// </summary>
        public override void CancelEdit() {
            if (IsEditing == false) {
                return;
            }

            TaskMachine.OnCancelEdit();

            base.CancelEdit();
        }

        /// <summary>
        /// Keeps the duration unless the state machine recorded a duration change.
        /// </summary>
        public void Recalculate() {
            if (CanEdit == false) {
                return;
            }
            Recalculate(!TaskMachine.DurationChanged);
        }

        public void Recalculate(bool KeepDuration) {
            if (CanEdit == false) {
                return;
            }
            Recalculate(KeepDuration, TaskShiftModes.fromLeft);
        }

        /// <summary>
        /// Has no effect during an open edit; the edit's own end recalculates. Otherwise it opens
        /// an edit, marks the start (fromLeft) or the end dirty, and closes the edit with
        /// recalculation.
        /// </summary>
        public void Recalculate(bool KeepDuration, TaskShiftModes TaskShiftMode) {
            if (CanEdit == false || IsEditing) {
                return;
            }

            this.BeginEdit();

            if (TaskShiftMode == TaskShiftModes.fromLeft) {
                TaskMachine.SetStartDateDirty();
            } else {
                TaskMachine.SetEndDateDirty();
            }

            this.EndEdit(KeepDuration, TaskShiftMode, true);
        }

        /// <summary>
        /// Clamps into the start constraints and then into the resource calendar limits before the
        /// base floors the date. The resource limits are applied last, so they win when they
        /// conflict with a constraint. With an earliest start on day 10, a value on day 8 becomes
        /// day 10.
        /// </summary>
        protected internal override void SetStartDateDirect(DateTime value, bool RoundDate) {

            // limit within the range of the start constraints
            if (m_EarliestStartDate.IsDefined() && value < m_EarliestStartDate) {
                value = m_EarliestStartDate;
            } //if
            if (m_LatestStartDate.IsDefined() && value > m_LatestStartDate) {
                value = m_LatestStartDate;
            } //if

            // limit within the range of the general constraints
            if (m_EarliestStartDate.IsDefined() && value < m_EarliestStartDate) {
                value = m_EarliestStartDate;
            } //if
            if (m_LatestStartDate.IsDefined() && value > m_LatestStartDate) {
                value = m_LatestStartDate;
            } //if

            // limit the range of the project:
            value = value.Max(MinDate);
            value = value.Min(MaxDate);

            base.SetStartDateDirect(value, RoundDate);
        }

        /// <summary>
        /// The default end constraints are MinValue and MaxValue, so the comparisons need no
        /// defined-check. The resource limits come last, MaxDate before MinDate, so MinDate wins
        /// when the two conflict.
        /// </summary>
        protected internal override void SetEndDateDirect(DateTime value, bool RoundDate) {
            // limit within the range of the start constraints
            if (value < m_EarliestEndDate) {
                value = m_EarliestEndDate;
            } //if
            if (value > m_LatestEndDate) {
                value = m_LatestEndDate;
            } //if

            // limit within the range of the general constraints
            if (value < m_EarliestEndDate) {
                value = m_EarliestEndDate;
            } //if
            if (value > m_LatestEndDate) {
                value = m_LatestEndDate;
            } //if

            // limit the range of the project:
            value = value.Min(MaxDate);
            value = value.Max(MinDate);

            base.SetEndDateDirect(value, RoundDate);
        }

#region Dependency Management
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeDependenciesXml() {
            return (m_Dependencies.IsNullOrEmpty()) == false;
        }

        /// <summary>
        /// Looks in this task's dependencies for the relation whose predecessor is the given task.
        /// </summary>
        public TaskRelation FindDependency(TaskItem task) {
            return m_Dependencies.FindTask(task);
        }

        public TaskRelation FindDependency(string taskkey) {
            return m_Dependencies.FindTask(taskkey);
        }

        public void UpdateDependencyTaskKey(TaskRelation rel, string newTaskKey) {
            m_Dependencies.ChangeItemKey(rel, newTaskKey);
        }

        internal bool ContainsDependencyDeepRecurse(string taskKey, HashSet<string> hashTasks) {
            return m_Dependencies.ContainsTaskDeepRecurse(taskKey, hashTasks);
        }

        /// <summary>
        /// AddDependency uses this check to refuse a relation that would close a cycle.
        /// </summary>
        public bool ContainsDependencyDeep(string taskKey) {
            return m_Dependencies.ContainsTaskDeep(taskKey);
        }

        public bool ContainsDependency(TaskItem task) {
            return m_Dependencies.ContainsTask(task);
        }

        public bool ContainsDependency(string taskKey) {
            return m_Dependencies.ContainsTask(taskKey);
        }

        /// <summary>
        /// Throws ArgumentException for a null relation, a missing predecessor key, a successor key
        /// of another task, or, inside a model, a foreign context or an unresolved predecessor. It
        /// returns false when the predecessor is already recorded or already lists this task as
        /// successor, or when the predecessor depends, directly or through others, on this task. If
        /// B depends on A, making B a predecessor of A is refused. The successor key is set before
        /// the last two checks.
        /// </summary>
        public bool AddDependency(TaskRelation relation) {
            lock (SyncObject) {
                if (relation == null) {
                    throw new ArgumentException("relation must not be null");
                } //if
                if (String.IsNullOrEmpty(relation.PredecessorKey)) {
                    throw new ArgumentException("relation.PredecessorKey must not be null");
                } //if
                if (!String.IsNullOrEmpty(relation.SuccessorKey) && relation.SuccessorKey != this.Key) {
                    throw new ArgumentException("Invalid relation.SuccessorKey, must match this.Key");
                } //if
                if (this.ModelContext != null) {
                    if (!ReferenceEquals(relation.ModelContext, this.ModelContext)) {
                        throw new ArgumentException("relation.ModelContext does not match this.ModelContext");
                    } //if
                    if (relation.Predecessor == null) {
                        throw new ArgumentException("relation.Predecessor cannot be resolved");
                    } //if
                    if (!ReferenceEquals(relation.Predecessor.ModelContext, this.ModelContext)) {
                        throw new ArgumentException("relation.Predecessor.ModelContext mismatch.");
                    } //if
                } //if

                if (ContainsDependency(relation.PredecessorKey)) {
                    return false;
                } //if

                relation.SuccessorKey = this.Key;

                if (relation.ModelContext != null) {
                    if (relation.Predecessor.ContainsSuccessor(this.Key)) {
                        return false;
                    } //if
                    if (relation.Predecessor.ContainsDependencyDeep(this.Key)) {
                        return false;
                    } //if
                } //if
                // The relation is stored on both sides: in this task's dependencies and in the
                // predecessor's successors.
                m_Dependencies.Add(relation);
                if (relation.ModelContext != null && relation.Predecessor != null) {
                    relation.Predecessor.AddSuccessor(relation);
                } //if
                Modified = true;
                return true;
            }
        }

        public TaskRelation AddOrUpdateDependency(string taskKey) {
            return AddOrUpdateDependency(this.GanttModelContext.Tasks.FindItemByKey(taskKey));
        }
        /// <summary>
        /// The delay, and in the overload below the relation mode, are written to the new or
        /// already existing relation.
        /// </summary>
        public TaskRelation AddOrUpdateDependency(TaskItem b, double delayDays) {
            var rel = AddOrUpdateDependency(b);
            if(rel != null) {
                rel.DelayDays = delayDays;
            }
            return rel;
        }
        public TaskRelation AddOrUpdateDependency(TaskItem b, double delayDays, TaskRelationModes taskRelationMode) {
            var rel = AddOrUpdateDependency(b);
            if(rel != null) {
                rel.DelayDays = delayDays;
                rel.TaskRelationMode = taskRelationMode;
            }
            return rel;
        }

        /// <summary>
        /// Null and self give null. A split part as predecessor is replaced by its root, unless
        /// both belong to the same split family, or this task is its root; those give null too.
        /// Parts C1 and C2 of one root therefore cannot depend on each other. An existing relation
        /// is returned unchanged, and a new one that AddDependency refuses is disposed.
        /// </summary>
        public TaskRelation AddOrUpdateDependency(TaskItem b) {
            lock (SyncObject) {
                if (b == null) {
                    return null;
                } //if

                if (ReferenceEquals(b, this)) {
                    // a task cannot be dependent on itself
                    return null;
                } //if

                if (!b.SplitRootItemKey.IsNullOrEmpty()) {
                    // cannot set dependencies directly on subitems of split issues
                    // instead set it on the root

                    if ( b.SplitRootItemKey == this.SplitRootItemKey ) {
                        return null;
                    } //if
                    if ( b.SplitRootItemKey == this.Key) {
                        return null;
                    } //if

                    var parent = b.SplitRootItem;
                    if (parent != null) {
                        return AddOrUpdateDependency(parent);
                    } //if

                    return null;
                } //if

                TaskRelation rel = m_Dependencies.FindTask(b);
                if (rel == null) {
                    rel = new TaskRelation(this.ModelContext, b);
                    if (AddDependency(rel) == false) {
                        rel.Dispose();
                        return null;
                    } //if
                    
                    return rel;
                } //if

                // the direction is already set correctly, so simply return the result
                return rel;
            }
        }

        public void RemoveDependency(string taskKey) {
            // Its own key and a task without a model are ignored.
            if (taskKey == this.Key || this.GanttModelContext == null ) {
                return;
            } //if
            RemoveDependency(this.GanttModelContext.Tasks.FindItemByKey(taskKey));
        }

        public void RemoveDependency(TaskItem task) {
            if (task == null || ReferenceEquals(task,this)) {
                return;
            } //if

            // The relation is removed in whichever direction exists, the task as predecessor first
            // and then as successor.
            if (m_Dependencies.ContainsTask(task)) {
                RemovePredecessor(task);

            } else if (m_Successors.ContainsTask(task)) {
                RemoveSuccessor(task);

            } //if
        }

        public void RemovePredecessor(string taskKey) {
            RemovePredecessor(this.GanttModelContext.Tasks.FindItemByKey(taskKey));
        }

        /// <summary>
        /// A split part is replaced by its root, matching AddOrUpdateDependency, which only records
        /// roots.
        /// </summary>
        public void RemovePredecessor(TaskItem task) {
            if (task != null && !task.SplitRootItemKey.IsNullOrEmpty()) {
                var parent = task.SplitRootItem;
                if (parent != null) {
                    RemovePredecessor(parent);
                }
                return;
            }

            if (task == null
                || ReferenceEquals(task, this)
                || m_Dependencies.ContainsTask(task.Key) == false) {
                return;
            } //if

            var rel = m_Dependencies.FindTask(task.Key);
            // Auto-dispose is switched off so the relation survives its removal from this list and
            // from the predecessor's successors. Any exception during removal is caught; the
            // finally block then restores auto-dispose, disposes the relation once and sets
            // Modified.
            m_Dependencies.CleanUpAndDisposeItems = false;
            try {
                m_Dependencies.RemoveTask(task);
                task.RemoveSuccessor(this);

            } catch (Exception) {
            } finally {
                m_Dependencies.CleanUpAndDisposeItems = true;
                if (rel != null && rel.IsDisposed == false) {
                    rel.Dispose();
                }
                Modified = true;
            } //try
        }

        /// <summary>
        /// A relation that has already been disposed is removed from the successor list on the spot
        /// and counts as absent.
        /// </summary>
        public bool ContainsSuccessor(string taskKey) {
            var rel = m_Successors.FindItemByKey(taskKey);
            if (rel == null) {
                return false;
            } else {
                if (rel.IsDisposed) {
                    m_Successors.Remove(taskKey);
                    return false;
                } else {
                    return true;
                } //if
            } //if
        }

        public void RemoveSuccessor(string taskKey) {
            RemoveSuccessor(this.GanttModelContext.Tasks.FindItemByKey(taskKey));
        }

        /// <summary>
        /// Only this task's successor list changes; the successor keeps its own dependency entry.
        /// </summary>
        public void RemoveSuccessor(TaskItem task) {
            if (task == null || ReferenceEquals(task, this)) {
                return;
            } //if

            if (m_Successors.ContainsTask(task.Key)) {
                m_Successors.Remove(task.Key);
            } //if
        }

        /// <summary>
        /// The relation must point from this task to another one. An existing relation for the same
        /// successor is replaced by the given one.
        /// </summary>
        public void AddSuccessor(TaskRelation relation) {
            if (relation == null) {
                return;
            } //if
            if (relation.SuccessorKey == this.Key) {
                throw new ArgumentException("relation.SuccessorKey must not match this.Key");
            } //if
            if (relation.PredecessorKey != this.Key) {
                throw new ArgumentException("relation.PredecessorKey must match this.Key");
            } //if

            if (m_Successors.ContainsTask(relation.SuccessorKey)) {
                m_Successors.RemoveTask(relation.SuccessorKey);
            } //if
            if (!m_Successors.ContainsTask(relation.SuccessorKey)) {
                m_Successors.Add(relation);
            } //if
        }

        /// <summary>
        ///  This method cleans up dependencies to get a new grow-start.
        /// </summary>
        public void ClearDependencies() {
            // The snapshot is needed because each removal changes the collection; only relations
            // in which this task is the successor are removed.
            lock (SyncObject) {
                m_Dependencies.ToList().ForEach(tr => {
                    RemoveDependency(tr.Predecessor);
                });
                Modified = true;
            }
        }

        public TaskRelation PredecessorRelation(TaskItem predecessor) {
            lock (SyncObject) {
                if (predecessor == null) {
                    return null;
                }
                return m_Dependencies.FindTask(predecessor.Key);
            }
        }

        public TaskRelation SuccessorRelation(TaskItem successor) {
            return m_Successors.FindTask(successor);
		}
#endregion

#region Resource Allocation
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeResourcesXml() {
            // Resources are written to XML only when at least one is assigned.
            return (m_Resources.IsNullOrEmpty() == false);
        }

        public ResourceRelation FindResourceRelation(ResourceItem resource) {
            return m_Resources.FindRelation(resource);
        }

        public ResourceRelation FindResourceRelation(string resourceKey) {
            return m_Resources.FindRelation(resourceKey);
        }

        public bool ContainsResource(ResourceItem resource) {
            return m_Resources.ContainsResource(resource);
        }

        public bool ContainsResource(string resourceKey) {
            return m_Resources.ContainsResource(resourceKey);
        }

        /// <summary>
        /// An existing relation for the same resource takes over the given units and
        /// responsibility, and the machine is told the units changed. Otherwise the given relation
        /// itself is added, the resource changes are announced, and inside a model the task
        /// subscribes to the resource and becomes its child. Each branch runs in its own edit, so
        /// closing it recalculates; Modified is set in both cases.
        /// </summary>
        public ResourceRelation AddOrUpdateResource(ResourceRelation rel) {
            if (rel == null) {
                return null;
            } //if

            Modified = true;

            var relation = m_Resources.FindRelation(rel.ResourceKey);
            if (relation != null) {
                BeginEdit();

                relation.ProposedUnit = rel.ProposedUnit;
                relation.Responsible = rel.Responsible;
                relation.Unit = rel.Unit;
                
                TaskMachine.OnUnitsChanged();

                EndEdit();
                return relation;
            } else {
                BeginEdit();

                m_Resources.Add(rel);
                TaskMachine.OnResourceItemsChanged();

                EndEdit();

                if (m_ModelContext != null && rel.Resource != null) {
                    this.SayHello(rel.Resource);
                    rel.Resource.AddChild(this);
                } //if
            } //if
            return rel;
        }

        public ResourceRelation AddOrUpdateResource(string resourceKey, double proposedUnit = 1d, bool responsible = false) {
            lock (SyncObject) {
                // The resource is resolved through the model context, so the task needs a model
                // here.
                var resource = m_ModelContext.ResolveItem(typeof(ResourceItem), resourceKey) as ResourceItem;
                if (resource != null) {
                    return AddOrUpdateResource(resource, proposedUnit, responsible);
                } //if
                return null;
            }
        }

        /// <summary>
        /// Null gives null. In a resource plan a task holds one resource: every other one is
        /// removed and the task moves to the resource's row. A new relation starts with Unit and
        /// ProposedUnit both equal to proposedUnit, for example 0.5 for half time. An existing one
        /// changes units only when the proposed unit differs, and then its actual unit is reset to
        /// the proposal as well. The edit closes keeping the duration.
        /// </summary>
        public ResourceRelation AddOrUpdateResource(ResourceItem resource, double proposedUnit = 1d, bool responsible = false) {
            lock (SyncObject) {
                if (resource == null) {
                    return null;
                } //if

                BeginEdit();
                
                if (m_ModelContext != null && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan) {
                    m_Resources
                        .Where(relation => relation.ResourceKey != resource.Key)
                        .Select(relation => relation.Resource)
                        .ToList()
                        .ForEach(r => {
                            RemoveResource(r);
                        });
                    this.RowIndex = resource.RowIndex;
                } //if

                var relation = m_Resources.FindRelation(resource);
                if (relation == null) {
                    if (m_ModelContext != null) {
                        this.SayHello(resource);
                    } //if

                    relation = new ResourceRelation(ModelContext, resource);
                    relation.Unit = proposedUnit;
                    relation.ProposedUnit = proposedUnit;
                    relation.Responsible = responsible;

                    m_Resources.Add(relation);
                    TaskMachine.OnResourceItemsChanged();

                } else {
                    if (relation.ProposedUnit != proposedUnit) {
                        relation.Unit = proposedUnit;
                        relation.ProposedUnit = proposedUnit;
                        TaskMachine.OnUnitsChanged();
                    } //if
                    relation.Responsible = responsible;
                }

                Modified = true;
                
                EndEdit(true);

                if (m_ModelContext != null) {
                    resource.AddChild(this);
                } //if
                return relation;
            }
        }

        /// <summary>
        /// Returns true whenever the key names a resource of the model, whether or not it was
        /// assigned to this task.
        /// </summary>
        public bool RemoveResource(string key) {
            lock (SyncObject) {
                ResourceItem resource = GanttModelContext.Resources.FindItemByKey(key);
                if (resource != null) {
                    RemoveResource(resource);
                    return true;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// The resource is taken out of every work's preferred and assigned lists, the
        /// subscriptions are dropped both ways, and the relation is removed, all in one edit that
        /// keeps the duration. The resource then removes the task from its children even if it was
        /// not assigned.
        /// </summary>
        public void RemoveResource(ResourceItem resource) {
            lock (SyncObject) {
                BeginEdit();
                foreach (var work in m_Works) {
                    if (work.PreferredResources.Contains(resource)) {
                        work.RemovePreferredResource(resource.Key);
                        TaskMachine.OnWorkItemsChanged();
                    }

                    if (work.AssignedResources.ContainsResource(resource)) {
                        work.AssignedResources.RemoveResource(resource);
                        TaskMachine.OnWorkItemsChanged();
                    }
                }

                if (m_Resources.ContainsResource(resource)) {
                    this.Unsubscribe(resource);
                    resource.Unsubscribe(this);
                    
                    m_Resources.RemoveResource(resource);
                    TaskMachine.OnResourceItemsChanged();
                    Modified = true;
                    
                }
                EndEdit(true);

                resource.RemoveChild(this);
            }
        }
#endregion

#region Work Management
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeWorksXml() {
            // Work items are written to XML only when there is at least one.
            return (m_Works.IsNullOrEmpty() == false);
        }

        public bool ContainsWork(string workKey) {
            lock (SyncObject) {
                return m_Works.ContainsKey(workKey);
            }
        }

        public WorkItem FindWork(string workKey) {
            lock (SyncObject) {
                return m_Works.FindItemByKey( workKey );
            }
        }

        /// <summary>
        /// Matches by reference; with a null skill it finds the first work that has no skill.
        /// </summary>
        public WorkItem FindWork(SkillItem skill) {
            lock (SyncObject) {
                return m_Works.Where(w => ReferenceEquals(w.Skill, skill)).FirstOrDefault();
            }
        }

        /// <summary>
        /// The machine is told only when something was actually removed.
        /// </summary>
        public void ClearWork() {
            lock (SyncObject) {
                if (m_Works.Count > 0) {
                    m_Works.Clear();
                    TaskMachine.OnWorkItemsChanged();
                } //if
            }
        }

        public WorkItem RemoveWork(SkillItem skill) {
            lock (SyncObject) {
                WorkItem work = FindWork(skill);
                if (work != null) {
                    m_Works.Remove(work);
                    TaskMachine.OnWorkItemsChanged();
                    return work;
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// A work from another context is moved into the task's model before it is added.
        /// </summary>
        public void AddWork(WorkItem work) {
            lock (SyncObject) {
                if (m_ModelContext != null && !ReferenceEquals(work.ModelContext, m_ModelContext)) {
                    work.ModelContext = ModelContext;
                } //if
                m_Works.Add(work);
                TaskMachine.OnWorkItemsChanged();
            }
        }

        /// <summary>
        /// The work for the skill is reused or created. Its hours and maximum entity count are
        /// overwritten and its preferred resources replaced; null leaves the list empty. A new work
        /// is announced as a change of the work list, an existing one as a change of work.
        /// </summary>
        public WorkItem SetWork(SkillItem skill, double proposedHours, int maxEntities = 1, ResourceItem[] preferredResources = null) {
            lock (SyncObject) {
                WorkItem w = FindWork(skill);
                if (w == null) {
                    w = new WorkItem(m_ModelContext);
                    m_Works.Add(w);
                    TaskMachine.OnWorkItemsChanged();
                } else {
                    TaskMachine.OnWorkChanged();
                } //if

                w.Skill = skill;
                w.ProposedWorkHours = proposedHours;
                w.MaxEntities = maxEntities;

                w.ClearPreferredResources();
                if (preferredResources == null) {
                    // explicitly do not fill in preferred resources list, as none are beeing delivered
                } else {
                    preferredResources.ForEach(r => {
                        w.AddPreferredResource(r.Key);
                    });
                } //if

                Modified = true;
                return w;
            }
        }

        public void RemoveSkill(SkillItem skill) {
            RemoveWork(skill);
        }
#endregion

        /// <summary>
        /// A Modified message from a resource can change how work is divided, so the task is
        /// recalculated keeping its duration. The base then handles a parent's GoodBye.
        /// </summary>
        public override void OnNext(FoundationMessage value) {
            switch (value.Body) {
                case "Modified":
                    if (value.ItemType == typeof(ResourceItem)) {
                        // a resource changed, so we might have to change our work splitting ...
                        TaskMachine.OnResourceItemsChanged();
                        Recalculate(true);
                        Modified = true;
                    }
                    break;
            }
            base.OnNext(value);
        }

        #region Serialization
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeWbsNumber() {
            if( this.WbsNumber != null && this.ModelContext != null && GanttModelContext.WbsNumberingMode != WbsNumberingModes.Unset ) {
                return GanttModelContext.DiagramType == GanttControl.DiagramTypes.Gantt;
            } //if
            return false;
        }
#endregion

        /// <summary>
        /// Modified is read first and restored last because setters used here, such as TaskType and
        /// the cost properties, set it. The target's old dependencies are taken off their
        /// predecessors' successor lists before they are replaced by clones. Resource relations are
        /// cloned without duplicating a resource key. Split keys are copied, split parts are not,
        /// and the scratch solver fields are left out.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext, bool cloneFormatStyles) {
            var retTask = base.CopyTo(retval, targetContext, cloneFormatStyles) as TaskItem;
            var modified = this.Modified;
            retTask.TaskType = m_TaskType;
            retTask.m_Duration = m_Duration;
            retTask.m_DurationType = m_DurationType;
            retTask.m_Estimated = m_Estimated;
            retTask.m_ASAP = m_ASAP;

            if (retTask.m_Dependencies == null) {
                retTask.m_Dependencies = new TaskRelationCollection(targetContext, true);
            } else if (retTask.m_Dependencies.Count > 0) {
                retTask.m_Dependencies
                    .Where(tr => tr.Predecessor != null)
                    .ForEach(tr => {
                        tr.Predecessor.RemoveSuccessor(retTask.Key);
                    });
                retTask.m_Dependencies.Clear();
            } //if
            if (m_Dependencies.Count > 0) {
                retTask.m_Dependencies.AddRangeCloned(m_Dependencies, targetContext);
            } //if

            retTask.m_EarliestStartDate = m_EarliestStartDate;
            retTask.m_LatestStartDate = m_LatestStartDate;
            retTask.m_EarliestEndDate = m_EarliestEndDate;
            retTask.m_LatestEndDate = m_LatestEndDate;
            retTask.m_StartDateRule = m_StartDateRule;
            retTask.m_EndDateRule = m_EndDateRule;

            retTask.m_PausedDate = m_PausedDate;
            retTask.m_IsMilestone = m_IsMilestone;
            retTask.m_ItemType = m_ItemType;

            retTask.m_PercentDone = m_PercentDone;
            retTask.m_Priority = m_Priority;
            retTask.m_Status = m_Status;

            if (retTask.m_Resources == null) {
                retTask.m_Resources = new ResourceRelationCollection(targetContext, true);
            } else if (retTask.m_Resources.Count > 0) {
                retTask.m_Resources.Clear();
            } //if
            m_Resources.ForEach(rel => {
                if (retTask.m_Resources.ContainsResource(rel.ResourceKey) == false) {
                    retTask.m_Resources.Add(rel.Clone(targetContext) as ResourceRelation);
                } //if
            });

            if (retTask.m_Works == null) {
                retTask.m_Works = new WorkItemCollection(targetContext, true);
            } else if (retTask.m_Works.Count > 0) {
                retTask.m_Works.Clear();
            } //if
            if (m_Works.Count > 0) {
                retTask.m_Works.AddRangeCloned(m_Works, targetContext);
            } //if

            retTask.m_CalendarKey = m_CalendarKey;
            retTask.m_ProjectCalendarCombinationMode = m_ProjectCalendarCombinationMode;
            retTask.SubRowIndex = SubRowIndex;

            retTask.HasRuleErrors = HasRuleErrors;
            retTask.m_IsCriticalPath = m_IsCriticalPath;
            retTask.TopoIndex = TopoIndex;
            retTask.m_ConnectedComponentIndex = m_ConnectedComponentIndex;
            retTask.solver_rank = solver_rank;
            retTask.m_Happiness = m_Happiness;

            if (m_WbsNumber != null) {
                retTask.m_WbsNumber = m_WbsNumber.Clone() as WbsNumber;
            } else {
                retTask.m_WbsNumber = null;
            }
            retTask.FixedCost = FixedCost;
            retTask.CostPerHour = CostPerHour;
            retTask.CostPerCalendarDay = CostPerCalendarDay;

            retTask.m_SplitRootItemKey = m_SplitRootItemKey;
            retTask.m_SplitPredecessorKey = m_SplitPredecessorKey;

            retTask.Modified = modified;

            return retTask;
        }

        /// <summary>
        /// Before the base detaches the task, it leaves each predecessor's successor list and each
        /// resource's children, so neither side keeps pointing at it.
        /// </summary>
        public override void CleanUp() {

            m_Dependencies
                .Where(tr => tr.Predecessor != null)
                .ForEach(tr => {
                    tr.Predecessor.RemoveSuccessor(this);
                });

            m_Resources
                .Where(rel => rel.Resource != null)
                .ForEach(rel => {
                    rel.Resource.RemoveChild(this);
                });

            base.CleanUp();
        }
        
        /// <summary>
        /// The machine hears about the disposal before the collections are emptied and frees its
        /// own resources only afterwards; baseline items are disposed and their list cleared.
        /// </summary>
        protected override void CleanupManagedResources() {

            if (m_TaskMachine != null) {
                m_TaskMachine.OnDisposing();
            } //if
            
            if (m_Resources != null) {
                m_Resources.Clear();
            } //if

            if (m_Works != null) {
                m_Works.Clear();
            } //if

            if (m_Dependencies != null) {
                m_Dependencies.Clear();
            } //if

            if (m_Successors != null) {
                m_Successors.Clear();
            } //if

            if (m_TaskMachine != null) {
                m_TaskMachine.FreeResources();
            } //if

            if (BaselineItems != null) {
                BaselineItems.DisposeListObjects();
                BaselineItems.Clear();
            } //if
            base.CleanupManagedResources();
        }

        /// <summary>
        /// The first part creates the sorted list, marks this task as split parent and turns its
        /// ASAP off. Each part loses ASAP, is flagged as split item and takes the root's component
        /// index. The tail flag is moved to whatever part sorts last. The chain is then relinked:
        /// with parts A then B, A's predecessor is the root and B's is A; adding C between them
        /// relinks to A, C, B.
        /// </summary>
        public void AddSplitChild(TaskItem child) {
            if (child == null) {
                return;
            }
            if (m_SplitChildren == null) {
                m_SplitChildren = new BinarySortedList<TaskItem>(new DateRangeComparer());
                ItemFlags |= GanttItemFlags.SplitTaskParent;
                m_ASAP = false;
            } //if
            
            child.m_ASAP = false;
            child.ItemFlags |= GanttItemFlags.SplitTaskItem;
            child.m_ConnectedComponentIndex = this.m_ConnectedComponentIndex;
            if (m_SplitChildren.Count > 0 && !m_SplitChildren.Contains(child)) {
                m_SplitChildren.Last.ItemFlags &= ~GanttItemFlags.SplitTaskTail;
            } //if
            m_SplitChildren.AddOrUpdate(child);

            m_SplitChildren.Last.ItemFlags |= GanttItemFlags.SplitTaskTail;

            var prev = this;
            // repairing all child items
            m_SplitChildren.ForEach( t => {
                t.m_SplitRootItemKey = this.Key;
                t.m_SplitPredecessorKey = prev.Key;
                prev = t;
            });

            // and repair the parent flags
            this.ItemFlags |= GanttItemFlags.SplitTaskParent;
            this.ItemFlags &= ~GanttItemFlags.SplitTaskTail;
            this.ItemFlags &= ~GanttItemFlags.SplitTaskItem;
        }

        /// <summary>
        /// Removes a child item from the task splitting list, and fixes flags on the remaining children
        /// </summary>
        /// <param name="child">The split-child item to be removed</param>
        /// <returns></returns>
        public bool RemoveSplitChild(TaskItem child) {

            // Returns false for a null child, a root with no parts, or a task that is not one of
            // the parts; the removed part keeps its own flags and keys.
            if (child == null || m_SplitChildren.IsNullOrEmpty() == true ) {
                return false;
            } //if

            if (m_SplitChildren.Remove(child) == false) {
                return false;
            } //if

            // When the last part goes, the root loses every split flag and becomes a plain task
            // again.
            if (m_SplitChildren.Count == 0) {
                // there are no childs left, so remove parent attributes

                ItemFlags &= ~GanttItemFlags.SplitTaskParent;
                ItemFlags &= ~GanttItemFlags.SplitTaskTail;
                ItemFlags &= ~GanttItemFlags.SplitTaskItem;

            } else {
                // there are some childs left => recalc parent/predecesor relations, and fix some falgs
                var prev = this;
                m_SplitChildren.ForEach( (t) => {
                    // After a removal, each remaining child points at the previous child as its
                    // predecessor, and the first child points at the root.
                    t.m_SplitRootItemKey = this.Key;
                    t.m_SplitPredecessorKey = prev.Key;
                    prev = t;
                });

                // and mark the split tail item
                m_SplitChildren.Last.ItemFlags |= GanttItemFlags.SplitTaskTail;
            } //if

            return true;
        }

        /// <summary>
        /// Folds the last split part into its split predecessor. Progress is weighted by working
        /// hours: 30 hours at 100 percent plus 10 hours at 0 percent gives 30 over 40, 75 percent.
        /// Below 100 percent the predecessor's end constraints are lifted, and its duration grows
        /// by the part's duration in an edit that does not keep the duration. If both parts have no
        /// working hours, progress and duration stay as they are.
        /// </summary>
        public bool MergeSplitTail() {
            if( m_SplitChildren.IsNullOrEmpty() ) {
                return false;
            } //if
            var task = m_SplitChildren.Last;

            var predecessor = task.SplitPredecessor;
            if (predecessor == null) {
                return false;
            } //if

            TimeSpan effectiveWorkingTimeOld = TimeSpan.FromHours(predecessor.DurationWorkingHours());
            TimeSpan effectiveWorkingTimeNew = TimeSpan.FromHours(task.DurationWorkingHours());

            if (effectiveWorkingTimeOld.Ticks + effectiveWorkingTimeNew.Ticks > 0) {
                predecessor.m_PercentDone = Math.Min(1.0, ((effectiveWorkingTimeOld.Ticks * predecessor.PercentDone) + (effectiveWorkingTimeNew.Ticks * task.PercentDone)) / (effectiveWorkingTimeOld.Ticks + effectiveWorkingTimeNew.Ticks));
                if (predecessor.PercentDone < 1.0) {
                    predecessor.ResetEndDateConstrains();
                }
                predecessor.BeginEdit();
                predecessor.Duration += task.Duration;
                predecessor.EndEdit(false, TaskShiftModes.fromLeft, true);
            }

            // The part's resources are removed before it leaves the split list, so its work no
            // longer counts for those resources.
            var resources = task.Resources.ToList();
            // now remove resources from task, to allow saving the work hours
            resources.ForEach(rel => {
                task.RemoveResource(rel.Resource);
            });

            // and move the unallocated work hours back to predecessor, and garbage the tail entry
            if (this == null) {
                // empty
            } else {
                RemoveSplitChild(task);
            } //if

            return true;
        }

        /// <summary>
        /// This method splits a task to the delivered <code>splitDate</code> The new task which is
        /// created holds the rest of the work and starts with the delivered <code>startDate2</code>.
        /// </summary>
        /// <param name="splitDate">The target end date for the splitted task part.</param>
        /// <param name="startDate2">The target start-date for the splitted task part.</param>
        /// <returns>
        ///  <code>true</code> if the task has been split,
        ///  <code>false</code> if the split could not be created from the input parameters.
        /// </returns>
        public bool SplitTask(DateTime splitDate, DateTime startDate2) {
            // The split date is rounded up and must lie strictly inside the task; the task also
            // needs a model whose business logic allows the split.
            if (splitDate.IsDefined() == false) {
                return false;
            }
            
            splitDate = GranularityHelpers.CeilDate(splitDate, this.Granularity);

            if (splitDate <= this.StartDate || splitDate >= this.EndDate || ModelContext == null || !GanttModelContext.BusinessLogic.CanSplitTask(this) ) {
                return false;
            }

            double origHours = 0;
            double newHours = 0;
            double newPercentDone = 1.0;

            if (this.TaskType == TaskItem.TaskTypes.StaticTask) {
                origHours = BaseDuration.TotalHours;
                newHours = (splitDate - StartDate).TotalHours;
            } else {
                using (var cal = this.CombinedCalendar) {

                    origHours = cal.WorkingHoursInRangeTotalHours(StartDate, EndDate).TotalHours;
                    newHours = cal.WorkingHoursInRangeTotalHours(StartDate, splitDate).TotalHours;
                } //using
            } //if

            // A task with no working hours cannot be split.
            if (origHours <= 0) {
                return false;
            }

            // The share of working time before the split, and the progress the first part gets
            // when all done work is placed before the split. Split after 10 of 40 hours: share
            // 0.25. At 10 percent done the first part gets 0.4 and the new part 0. At 30 percent
            // the first part gets 1.0 and the new part 0.2, so it starts Running.
            newPercentDone = newHours / origHours;

            double earliestProgress = this.PercentDone / newPercentDone; // this would be the earliest task progress, if all time would be applied after the split date
            double remainingPercentDone = 0.0;

            if (earliestProgress > 1.0) {
                remainingPercentDone = Math.Min(1.0, earliestProgress - 1);
                earliestProgress = 1.0;
            } //if

            // find out which instance of the task which is currently beeing processed is the source for this action
            TaskItem source = this;
            // When this is a view or drag clone inside a ModelClass, the original task from the
            // current view is split instead.
            if ((source.ItemFlags.HasFlag(GanttItemFlags.Cloned) || source.ItemFlags.HasFlag(GanttItemFlags.ViewModelClone))
                && m_ModelContext is IS.Gantt.Controller.ModelClass
                ) {
                source = (m_ModelContext as IS.Gantt.Controller.ModelClass).MainGanttController.CurrentView.ResolveOriginalItem(Key) as TaskItem;
            } //if

            // The new part is a clone under a new key, added to the model with no progress and no
            // constraints. It is first placed at the split date without keeping the duration, then
            // moved to startDate2 keeping it. A running part is pinned to startDate2.
            var newTask = source.Clone(ModelContext) as TaskItem;
            newTask.Key = System.Guid.NewGuid().ToString();
            source.GanttModelContext.Tasks.Add(newTask);
            newTask.m_PercentDone = 0.0;
            if (remainingPercentDone == 0.0) {
                newTask.m_Status = TaskItem.TaskStates.Steady;
            } else {
                newTask.m_Status = TaskItem.TaskStates.Running;
            } //if
                        
            newTask.ResetStartDateConstrains();
            newTask.ResetEndDateConstrains();
            newTask.BeginEdit();
            newTask.StartDate = splitDate;
            newTask.EndEdit(false, TaskShiftModes.fromLeft, true);

            newTask.BeginEdit();
            newTask.StartDate = startDate2;

            if (newTask.m_Status == TaskStates.Running) {
                // if tasks are running, the running-date is defined
                newTask.EarliestStartDate = startDate2;
                newTask.LatestStartDate = startDate2;
            } //if

            newTask.EndEdit(true, TaskShiftModes.fromLeft, true);

            // The source loses its end constraints and is cut at the split date, recalculated from
            // the right so its start stays put.
            source.ResetEndDateConstrains();
            source.BeginEdit();
            source.EndDate = splitDate;
            source.EndEdit(false, TaskShiftModes.fromRight, true);

            // An unsplit source becomes the root; a source that is itself a part hands its root
            // key to the new part.
            if (source.SplitRootItemKey.IsNullOrEmpty()) {
                source.AddSplitChild(newTask);
            } else {
                newTask.SplitRootItemKey = source.SplitRootItemKey;
            } //if
            source.PercentDone = earliestProgress;
            newTask.PercentDone = remainingPercentDone;

            // The cloned resource relations are registered again, so each resource knows the new
            // part and the new part listens to it.
            newTask.Resources.ForEach(rel => {
                newTask.AddOrUpdateResource(rel);
                newTask.SayHello(rel.Resource);
                rel.Resource.AddChild(newTask);
            });

            source.SayModified();
            return true;
        }

        /// <summary>
        /// Splitting is allowed only when the caller permits it, the business logic agrees and a
        /// partly done task (between 0 and 100 percent) is being moved.
        /// </summary>
        public override GanttItem GetClonedItemForMoving(IS.Gantt.Controller.ClonedItemsModelContext context, string controllerStatus, bool allowSplit) {

            allowSplit &= (this.ModelContext as IGanttModelContext).BusinessLogic.CanSplitTask(this);

            DateTime splitDate = DateTime.MinValue;
            if (allowSplit && controllerStatus == "Moving" && PercentDone > 0.0 && PercentDone < 1.0) {
                splitDate = this.SplitDateByPercentDone;
            } //if

            TaskItem retval = null;
            // A split drag needs the split date strictly inside the task, and the task must be
            // neither cancelled nor done. The original then keeps only its done share: it records
            // the split date, which shortens its drawn bar, and gives up selection and the tail
            // flag.
            if (splitDate.IsDefined() && splitDate > m_StartDate && splitDate < m_EndDate && GanttModelBusinessLogicExtensions.IsCanceledOrDone(this) == false) {
                this.m_MovingSplitDate = splitDate;

                // Note: this is somehow evil - we change the source here - but what to do?
                this.m_Selected = false;

                retval = this.Clone(context) as TaskItem;
                retval.ItemFlags |= GanttItemFlags.Cloned | GanttItemFlags.SplitTaskItem | GanttItemFlags.SplitTaskTail;
                this.ItemFlags &= ~GanttItemFlags.SplitTaskTail;
                retval.m_Selected = true;
                retval.Key = System.Guid.NewGuid().ToString();

                retval.SplitPredecessorKey = this.Key;

                if (retval.m_Works != null) {
                    retval.m_Works
                        .OfType<WorkItem>()
                        .ForEach(w => { 
                            retval.m_Works.ChangeItemKey(w, System.Guid.NewGuid().ToString());
                        });
                } //if
                if (retval.m_Resources != null) {
                    retval.m_Resources
                       .OfType<ResourceRelation>()
                       .ForEach(r => {
                           retval.m_Resources.ChangeItemKey(r, System.Guid.NewGuid().ToString());
                       });
                } //if
                if (retval.m_Dependencies != null) {
                    retval.m_Dependencies
                        .OfType<TaskRelation>()
                        .ForEach(t => {
                            retval.m_Dependencies.ChangeItemKey(t, System.Guid.NewGuid().ToString());
                        });
                } //if
                retval.PercentDone = 0;

                retval.BeginEdit();
                retval.m_Status = TaskItem.TaskStates.Steady;
                retval.ResetStartDateConstrains();
                retval.ResetEndDateConstrains();
                retval.StartDate = m_MovingSplitDate;
                retval.EndDate = this.EndDate;
                retval.EarliestStartDate = this.StartDate;
                retval.LockToRow = true;

                retval.EndEdit(false, TaskShiftModes.fromLeft, true);

                // These states carry over to the remaining part; Running, Steady and Done do not.
                switch( m_Status ) {
                    case TaskItem.TaskStates.Waiting:
                    case TaskItem.TaskStates.Paused:
                    case TaskItem.TaskStates.Cancelled:
                    case TaskItem.TaskStates.Approval:
                        retval.m_Status = m_Status;
                        break;
                }

            } else {
                retval = this.Clone(context) as TaskItem;
                retval.m_Selected = this.Selected;
                retval.ItemFlags |= GanttItemFlags.Cloned;
            } //if

            switch (controllerStatus) {
                case "Moving":
                    retval.ItemFlags |= GanttItemFlags.Moving;
                    break;
                case "ResizingLeft":
                    retval.ItemFlags |= GanttItemFlags.ResizingLeft;
                    break;
                case "ResizingRight":
                    retval.ItemFlags |= GanttItemFlags.ResizingRight;
                    break;
            }
            return retval;
        }

        public override GanttItem CloneBackMovingItem(IS.Gantt.Controller.ModelClass model, string status) {
            var origTask = model.Tasks.FindItemByKey(this.Key);
            if (ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem)) {
                var predecessor = model.Tasks.FindItemByKey(this.SplitPredecessorKey);

                if (origTask == null) {
                    // the existing data might not ahve the split-flags set correctly (because the split-point changed) - so put it back in place
                    predecessor.m_MovingSplitDate = predecessor.SplitDateByPercentDone;
                } //if

                var splitItemParent = predecessor.SplitRootItemKey.IsNullOrEmpty() ? predecessor : (this.SplitRootItemKey.IsNullOrEmpty() ? model.Tasks.FindItemByKey(predecessor.SplitRootItemKey) : model.Tasks.FindItemByKey(this.SplitRootItemKey));

                // During a split drag, a drop at or before the split date cancels the split: the
                // predecessor becomes the tail again and is returned.
                if (predecessor.m_MovingSplitDate.IsDefined()) {
                    if (this.StartDate <= predecessor.m_MovingSplitDate) {
                        predecessor.m_MovingSplitDate = DateTime.MinValue;
                        predecessor.ItemFlags &= ~GanttItemFlags.Cloned;
                        predecessor.ItemFlags |= GanttItemFlags.SplitTaskTail;
                        return predecessor;
                    }
                    
                    var split = this.Clone(model) as TaskItem;
                    split.ItemFlags |= GanttItemFlags.SplitTaskItem;
                    split.ItemFlags &= ~GanttItemFlags.Cloned;
                    split.ItemFlags &= ~GanttItemFlags.Moving;
                    split.ItemFlags &= ~GanttItemFlags.ResizingLeft;
                    split.ItemFlags &= ~GanttItemFlags.ResizingRight;

                    split.Key = System.Guid.NewGuid().ToString();
                    model.Tasks.Add(split);

                    split.m_RowIndex = predecessor.RowIndex;
                    split.m_SubRowIndex = predecessor.SubRowIndex;
                    split.m_SubRowCount = predecessor.SubRowCount;
                    split.m_ConnectedComponentIndex = predecessor.ConnectedComponentIndex;
                    split.m_PercentDone = 0;

                    split.Resources.ForEach(rel => {
                        split.AddOrUpdateResource(rel);
                        split.SayHello(rel.Resource);
                        rel.Resource.AddChild(split);
                    });

                    if (split.ParentItem != null) {
                        split.ParentItem.AddChild(split);
                    }

                    // The predecessor is cut at the split date, marked fully done and pinned at
                    // that end, and loses its drag flags before the new part is added to the root.
                    predecessor.BeginEdit();
                    predecessor.EndDate = predecessor.m_MovingSplitDate;
                    predecessor.EndEdit(false, TaskShiftModes.fromRight, true);
                    predecessor.m_PercentDone = 1.0;
                    predecessor.SetEndDateConstrains();
                    predecessor.ItemFlags &= ~GanttItemFlags.Cloned;
                    predecessor.ItemFlags &= ~GanttItemFlags.SplitTaskTail;
                    predecessor.m_Selected = false;
                    predecessor.m_MovingSplitDate = DateTime.MinValue;

                    split.SplitPredecessorKey = predecessor.Key;
                    split.SplitRootItemKey = splitItemParent.Key;

                    splitItemParent.AddSplitChild(split);

                    return split;
                } else {
                    
                    // An existing part dropped onto or before its predecessor's end is merged into
                    // it with the same hour-weighted progress as MergeSplitTail. It is then
                    // removed from the root's parts and the model, and the predecessor is selected
                    // and returned. A part dropped later falls through to the plain update below.
                    if (this.StartDate <= predecessor.EndDate) {
                        TimeSpan effectiveWorkingTimeOld = TimeSpan.FromHours(predecessor.DurationWorkingHours());
                        TimeSpan effectiveWorkingTimeNew = TimeSpan.FromHours(this.DurationWorkingHours());

                        if (effectiveWorkingTimeOld.Ticks + effectiveWorkingTimeNew.Ticks > 0) {
                            predecessor.m_PercentDone = Math.Min(1.0, ((effectiveWorkingTimeOld.Ticks * predecessor.PercentDone) + (effectiveWorkingTimeNew.Ticks * this.PercentDone)) / (effectiveWorkingTimeOld.Ticks + effectiveWorkingTimeNew.Ticks));
                            if (predecessor.PercentDone < 1.0) {
                                predecessor.ResetEndDateConstrains();
                            }
                            predecessor.BeginEdit();
                            predecessor.Duration += this.Duration;
                            predecessor.EndEdit(false, TaskShiftModes.fromLeft, true);
                        }

                        splitItemParent?.RemoveSplitChild(origTask);
                        
                        model.Tasks.Remove(this.Key);
                        predecessor.m_Selected = true;
                        return predecessor;
                    }

                }
            }

            origTask.m_RowIndex = this.RowIndex;
            origTask.m_SubRowIndex = this.SubRowIndex;
            origTask.m_SubRowCount = this.SubRowCount;
            origTask.m_ConnectedComponentIndex = this.ConnectedComponentIndex;

            origTask.BeginEdit();
            // A move keeps the duration and only shifts the start. A resize takes start and
            // duration and recalculates without keeping the duration. Any other status asserts in
            // a debug build and cancels the edit.
            switch (status) {
                case "Moving":
                    origTask.StartDate = this.StartDate;
                    origTask.EndEdit(true, TaskShiftModes.fromLeft);
                    break;
                case "ResizingLeft":
                case "ResizingRight":
                    origTask.StartDate = this.StartDate;
                    origTask.Duration = this.Duration;
                    origTask.EndEdit(false, TaskShiftModes.fromLeft);
                    break;
                default:
                    Debug.Assert(false, $"CloneBackMovingItem'{status}' unknown");
                    origTask.CancelEdit();
                    break;
            }

            return origTask;
        }

        /// <summary>
        /// A new TaskItem in the target context is filled by CopyTo; without style cloning it
        /// shares icons and gets its own wrapper of the same style.
        /// </summary>
        public override object Clone(IModelContext targetContext) {
            return CopyTo(new TaskItem(targetContext), targetContext);
        }

        public override object Clone(IModelContext targetContext, bool cloneFormatStyles) {
            return CopyTo(new TaskItem(targetContext), targetContext, cloneFormatStyles);
        }
    }
}
