using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Xml.Serialization;
using Newtonsoft.Json;

using IS.Foundation;
using IS.Gantt.Extensions;

namespace IS.Gantt
{
#if PocketPC
#else
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemText))]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    #region [Rev:0] ResourceAllocation WCF Serlialization Settings
    [DataContract()]
    #endregion
    public class ResourceAllocationExternal : FoundationItem, IResourceAllocation
    {
        #region [Member:0] Public Properties & Kernel Functions ***********
        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "Project")]
        #endregion
        public string ProjectKey { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "Task")]
        #endregion
        public string TaskKey { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "SplitRootItem")]
        #endregion
        public string SplitRootItemKey { get; set; }

        [XmlIgnore]
        public TaskItem Task
        {
            get
            {
                return null;
            }
            set
            {
                throw new ArgumentException("Task is readonly for external allocations");
            }
        }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "TaskCalendar")]
        #endregion
        public string TaskCalendarKey { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "TaskCalendarCombinationMode")]
        #endregion
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Calendars.CalendarCombinationModes TaskCalendarCombinationMode { get; set; }

        //start 
        [JsonProperty]
        public DateTime StartDate { get; set; }

        //end
        [JsonProperty]
        public DateTime EndDate { get; set; }
        

        [XmlIgnore]
        [JsonIgnore]
        #region [Rev:0] WCF Serlialization Settings
        [DataMember(EmitDefaultValue = false, Name = "EndDate")]
        #endregion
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

        [XmlIgnore]
        [JsonIgnore]
        #region [Rev:0] WCF Serlialization Settings
        [DataMember(EmitDefaultValue = false, Name = "StartDate")]
        #endregion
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

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "Units")]
        #endregion
        public double Unit { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember()]
        #endregion
        public string TaskText { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember()]
        #endregion
        public string ProjectText { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember()]
        #endregion
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TaskItem.TaskStates TaskStatus { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember()]
        #endregion
        public TaskItem.TaskPriorities Priority { get; set; }

        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember()]
        #endregion
        public double PercentDone { get; set; }

        #endregion
        #region [Member:5] Public Interface Support Methods and Properties Datasource Member Visibility
        //IBasicItem Implemented
        public string Text => TaskText;
        public string Description => ProjectText;
        public int RowPosition => 0;
        public GanttItemType ItemType => GanttItemType.TaskItem;
        public string Role => String.Empty;
        public IExpandableItem ParentItem => null;
        #endregion
        #region [Member:10] ResourceAllocation Ctor/Dtor
        public ResourceAllocationExternal()
        {
        }
        public ResourceAllocationExternal(IModelContext context) : base(context)
        {
        }
        #endregion
        #region [Member:14] Serializable Support Methods **********************
        #region [Rev:16] GetObjectData
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        #region [Rev:0] GetObjectData Security Updates
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        #endregion
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            //[Rev:GetObjectData_Kernel_Object_Ckeys]
            info.AddValue("ProjectKey", this.ProjectKey);
            info.AddValue("TaskKey", this.TaskKey);
            info.AddValue("SplitRootItemKey", this.SplitRootItemKey);

            info.AddValue("TaskCalendarKey", this.TaskCalendarKey);
            info.AddValue("TaskCalendarCombinationMode", this.TaskCalendarCombinationMode, typeof(Calendars.CalendarCombinationModes));

            //[Rev:GetObjectData_StartDate]
            info.AddValue("StartDate", this.StartDate);
            info.AddValue("EndDate", this.EndDate);

            info.AddValue("Unit", this.Unit);

            info.AddValue("TaskText", this.TaskText);
            info.AddValue("ProjectText", this.ProjectText);

            info.AddValue("TaskStatus", this.TaskStatus, typeof(TaskItem.TaskStates));
            info.AddValue("Priority", this.Priority, typeof(TaskItem.TaskPriorities));
            info.AddValue("PercentDone", this.PercentDone);

        }
        #endregion
        #region [Rev:16] ResourceAllocation Deserialization Constructor
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ResourceAllocationExternal(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry currentItem = enumerator.Current;

                switch (currentItem.Name)
                {
                    case "StartDate":
                        StartDate = (DateTime)currentItem.Value;
                        break;
                    case "EndDate":
                        EndDate = (DateTime)currentItem.Value;
                        break;

                    case "ProjectKey":
                        ProjectKey = (string)currentItem.Value;
                        break;
                    case "TaskKey":
                        TaskKey = (string)currentItem.Value;
                        break;
                    case "SplitRootItemKey":
                        SplitRootItemKey = (string)currentItem.Value;
                        break;
                    case "TaskCalendarKey":
                        TaskCalendarKey = (string)currentItem.Value;
                        break;
                    case "TaskCalendarCombinationMode":
                        TaskCalendarCombinationMode = (Calendars.CalendarCombinationModes)currentItem.Value;
                        break;

                    case "Unit":
                        Unit = (double)currentItem.Value;
                        break;

                    case "TaskText":
                        TaskText = (string)currentItem.Value;
                        break;
                    case "ProjectText":
                        ProjectText = (string)currentItem.Value;
                        break;

                    case "TaskStatus":
                        TaskStatus = (TaskItem.TaskStates)currentItem.Value;
                        break;
                    case "Priority":
                        Priority = (TaskItem.TaskPriorities)currentItem.Value;
                        break;
                    case "PercentDone":
                        PercentDone = (Double)currentItem.Value;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion
        #endregion
        #region [Member:20] Common Support ***********************************
        public override int GetHashCode()
        {
            return m_ModelContext.SafeHash().CombineHash(TaskKey.SafeHash()).CombineHash(ProjectKey.SafeHash());
        }
        public TaskItem ToTask()
        {
            TaskItem t = new TaskItem(m_ModelContext, TaskItem.TaskTypes.StaticTask);
            t.SetTemplateFormatStyle(DefaultFormatStyles.TaskItemAlienProjectStyle);
            t.Key = this.TaskKey;
            t.SplitRootItemKey = this.SplitRootItemKey;
            t.Text = this.TaskText;
            t.Description = this.ProjectText;
            t.StartDate = this.StartDate;
            t.EndDate = this.EndDate;
            t.CalendarKey = this.TaskCalendarKey;
            t.Status = this.TaskStatus;
            t.Priority = this.Priority;
            t.PercentDone = this.PercentDone;
            t.ItemFlags = GanttItemFlags.ResourceAllocationAlienTask;
            return t;
        }
        #region [Rev:0] KsComParser ShouldSerialize property for DateTime Support
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        #region [Rev:0] WCF Serlialization Settings
        #endregion
        public bool ShouldSerializeStartDateUTC()
        {
            return KsFoundationExtensions.IsDefined(StartDate);
        }
        #endregion
        #endregion
        #region [Member:26] KsObject Overrides ********************************
        public override string ToString()
        {
            return String.Format("{0} - {1} ({2}%) - {3}", this.StartDate.ToString(), this.EndDate.ToString(), this.Unit.ToString("n1"), this.TaskText);
        }
        #endregion
        #region [Rev:0] InternalRevisions CopyTo KsObject Template Method
        #region [Rev:0] CopyTo ResourceAllocationExternalTemp
        /// <summary>
        /// Copies teh local object values to the 'retval' parameter and returns back to the caller.  If you wish to override this method
        /// make sure to build your explicit sub-member assignments in your overloaded method and then call the base implementation of CopyTo
        /// and return the explicit return value from the base call.
        /// </summary>
        /// <param name="retval">KsObject type to copy our local values to.  Should never be null.</param>
        /// <returns>KsObject type pointed to by referencing KsObject type.</returns>
        public override Object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            base.CopyTo(retval, targetContext);

            ResourceAllocationExternal ra = retval as ResourceAllocationExternal;
            //[Rev:CopyTo_ResourceAllocation_Kernel_Variables]   
            ra.ProjectKey = this.ProjectKey;
            ra.TaskKey = this.TaskKey;
            ra.SplitRootItemKey = this.SplitRootItemKey;
            ra.TaskCalendarKey = this.TaskCalendarKey;
            ra.TaskCalendarCombinationMode = this.TaskCalendarCombinationMode;
            ra.TaskText = this.TaskText;
            ra.ProjectText = this.ProjectText;
            ra.StartDate = this.StartDate;
            ra.EndDate = this.EndDate;
            ra.Unit = this.Unit;
            ra.TaskStatus = this.TaskStatus;
            ra.Priority = this.Priority;
            ra.PercentDone = this.PercentDone;

            return ra;
        }
        #endregion
        #region [Rev:0] Clone ResourceAllocationExternalTemp
        /// <summary>
        /// This function returns a replica copy of this instance.  All the public values get copied to a new instance of the same type which is then
        /// returned to the caller.  This function is the same as the CopyTo().
        /// </summary>
        /// <returns>KsObject type that is a duplicate copy of this instance.</returns>
        public override object Clone()
        {
            return CopyTo(new ResourceAllocationExternal(m_ModelContext), m_ModelContext);
        }

        public override object Clone(IModelContext targetContext)
        {
            return CopyTo(new ResourceAllocationExternal(targetContext), targetContext);
        }
        #endregion
        #endregion
        #region [Member:30] ResourceAllocation Compare Methods
        public int Compare(IDateRange x, IDateRange y)
        {
            return IDateRangeExtensions.Compare(x, y);
        }
        public int CompareTo(IDateRange val)
        {
            return IDateRangeExtensions.Compare(this, val);
        }

        public int Compare(IDateRangeKey x, IDateRangeKey y)
        {
            return IDateRangeExtensions.Compare(x, y);
        }
        public int CompareTo(IDateRangeKey val)
        {
            return IDateRangeExtensions.Compare(this, val);
        }
        #endregion
        #region [Rev:0] Foundation KsObject  Template Members
        #region [Rev:0] CleanupManagedResources
        /// <summary>
        /// Function called by the base Dispose(bool) function to cleanup managed memory and references.  Implementations of this function should
        /// be defensive and check for null mem members before deleting them.  This method will likely be called mulitple times in the dispose
        /// chain.  Care must be taken in the numerous functions used that they won't fault on multipled dispose calls.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            //*** Cleanup Managed Memory Calls Here  ***
            //***             req: Defensive Coding Here
            // Call base implementation
            base.CleanupManagedResources();
        }
        #endregion
        #endregion

        #region [Member:32] Deferral Refuters
        public object GetProperty(string key)
        {
            return null;
        }
        #endregion

    }// END: ResourceAllocationExternal
#endif
}// END: IS.Gantt
