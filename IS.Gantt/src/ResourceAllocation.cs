using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Security.Permissions;
using System.Threading.Tasks;

using IS.Foundation;
using IS.Gantt.Extensions;

namespace IS.Gantt
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemText))]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
    #region [Rev:0] ResourceAllocation WCF Serlialization Settings
#if PocketPC
    [DataContract()]
#else
    [DataContract()]
#endif
    #endregion
    public class ResourceAllocation : FoundationItem, IResourceAllocation
    {
        #region [Member:0] Public Properties & Kernel Functions ***********
        //KERNEL
        protected ActiveGanttLink<TaskItem> m_ActiveLink;
        protected double m_Unit;

        public override string Key
        {
            get
            {
                return TaskKey;
            }
            set
            {
                base.Key = value;
            }
        }

        public override IModelContext ModelContext
        {
            get
            {
                return base.ModelContext;
            }
            set
            {
                base.ModelContext = value;
                if (m_ActiveLink != null && m_ActiveLink.ModelContext != m_ModelContext)
                {
                    m_ActiveLink.ModelContext = value;
                    if (!KsFoundationExtensions.IsDefined(StartDate) || !KsFoundationExtensions.IsDefined(EndDate))
                    {
                        TaskItem linkedTask = m_ActiveLink.Item as TaskItem;
                        if (linkedTask != null)
                        {
                            StartDate = linkedTask.StartDate;
                            EndDate = linkedTask.EndDate;
                        }
                    }
                }
            }
        }

        //XML Serialization
        //This is to be used for Key serialization only
        [Browsable(false)]
        [XmlElement("Task")]
        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "Task")]
        #endregion
        public string TaskKey
        {
            get
            {
                return m_ActiveLink.Key;
            }
            set
            {
                if (m_ActiveLink.Key != value)
                {
                    m_ActiveLink.Key = value;
                }
            }
        }

        [XmlIgnore]
        public string SplitRootItemKey => Task?.SplitRootItemKey;

        [XmlIgnore]
        public TaskItem Task
        {
            get
            {
                return m_ActiveLink.Item as TaskItem;
            }
            set
            {
                if (m_ActiveLink.Item != value)
                {
                    m_ActiveLink.Item = value;
                }

                if(value != null)
                {
                    StartDate = value.StartDate;
                    EndDate = value.EndDate;
                }
            }
        }

        public string TaskCalendarKey => Task?.CalendarKey;

        public Calendars.CalendarCombinationModes TaskCalendarCombinationMode => Task?.ProjectCalendarCombinationMode ?? Calendars.CalendarCombinationModes.None;

        public TaskItem.TaskStates TaskStatus
        {
            get
            {
                return Task?.Status ?? TaskItem.TaskStates.Steady;
            }
            set
            {
                ; // don't set the task status for a RA
            }
        }

        public TaskItem.TaskPriorities Priority
        {
            get
            {
                return (TaskItem.TaskPriorities?)Task?.Priority ?? TaskItem.TaskPriorities.Normal;
            }
            set
            {
                ; // don't set the task priority
            }
        }

        public Double PercentDone
        {
            get
            {
                return Task?.PercentDone ?? 0 ;
            }
            set
            {
                ; // don't set the PercentDone on the Task
            }
        }

        #endregion
        #region [Member:3] DateRange Support ****************************
        #region [Rev:0] Date Objects
        [JsonProperty]
        public DateTime StartDate { get; set; }
        [JsonProperty]
        public DateTime EndDate { get; set; }
        #endregion
        #region [Rev:0] Date Serializer Props
        //These are UTC time stamps
        #region [Rev:0] WCF Serlialization Settings
        [XmlIgnore]
        [JsonIgnore]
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
        #endregion
        #endregion
        #region [Member:4] Resource Unit Percent
        #region [Rev:0] ResourceAllocation WCF Serlialization Settings
        [DataMember(Name = "Units")]
        #endregion
        public double Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit != value)
                {
                    m_Unit = value;
                }
            }
        }
        #endregion
        #region [Member:5] Public Interface Support Methods and Properties Datasource Member Visibility
        public string TaskText
        {
            get
            {
                TaskItem task = Task;
                if (task != null)
                    return task.Text;
                else
                    return string.Empty;
            }
        }
        public string ProjectText
        {
            get 
            {
                if (m_ModelContext != null)
                    return (ModelContext as IGanttModelContext).Project.Text;
                else
                    return string.Empty;
            }
        }
        //IBasicItem Implemented
        public string Text => TaskText;
        public String Description
        {
            get 
            {
                if (Task == null)
                    return string.Empty;
                else
                    return Task.Description; 
            }
        }
        public int RowPosition => 0;
        public GanttItemType ItemType => GanttItemType.TaskItem;
        public string Role => String.Empty;
        public IExpandableItem ParentItem => Task?.ParentItem;
        #endregion
        #region [Member:10] ResourceAllocation Ctor/Dtor
        //Important Kernel Constructor Methods
        public ResourceAllocation() 
        {
            InitCtor();
        }
        public ResourceAllocation(IModelContext context) : base(context)
        {
            InitCtor();
        }
        private void InitCtor()
        {
            //Initialize our ActiveLink
            m_ActiveLink = new ActiveGanttLink<TaskItem>(ModelContext);

        }
        #endregion
        #region [Member:14] Serializable Support Methods **********************
        #region [Rev:16] GetObjectData
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        #region [Rev:0] GetObjectData Security Updates
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        #endregion
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            //[Rev:GetObjectData_Kernel_Object_Ckeys]
            info.AddValue("TaskKey", this.TaskKey);
            
            //[Rev:GetObjectData_UnitPercent]
            info.AddValue("Unit", m_Unit);

            //[Rev:GetObjectData_StartDate]
            info.AddValue("StartDate", this.StartDate);
            info.AddValue("EndDate", this.EndDate);
        }
        #endregion
        #region [Rev:16] ResourceAllocation Deserialization Constructor
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ResourceAllocation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitCtor();

            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry currentItem = enumerator.Current;

                if (currentItem.Name == "StartDate")
                    this.StartDate = (DateTime)currentItem.Value;
                else if (currentItem.Name == "EndDate")
                    this.EndDate = (DateTime)currentItem.Value;
                else if (currentItem.Name == "TaskKey")
                    this.TaskKey = currentItem.Value as String;
                else if (currentItem.Name == "Unit")
                    m_Unit = (double)currentItem.Value;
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
            return Task;            
        }

        public void UpdateDates()
        {
            TaskItem ta = Task;
            if (ta != null)
            {
                StartDate = ta.StartDate;
                EndDate = ta.EndDate;
            }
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

        public string ProjectKey
        {
            get
            {
                if (m_ModelContext != null)
                    return (ModelContext as IGanttModelContext).Project.Key;
                else
                    return String.Empty;
            }
        }
        #endregion
        #region [Member:26] KsObject Overrides ********************************
        public override string ToString()
        {
            return String.Format("{0} - {1} ({2}%) - {3}", this.StartDate.ToString(), this.EndDate.ToString(), m_Unit.ToString("n1"), this.TaskText);
        }
        #endregion

        #region [Rev:0] InternalRevisions CopyTo KsObject Template Method
        #region [Rev:0] CopyTo ResourceAllocation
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

            ResourceAllocation ra = retval as ResourceAllocation;
            //[Rev:CopyTo_ResourceAllocation_Kernel_Variables]   
            ra.m_ActiveLink.ModelContext = targetContext as IGanttModelContext;
            ra.TaskKey = this.TaskKey;
                        
            ra.m_Unit = m_Unit;
            ra.StartDate = this.StartDate;
            ra.EndDate = this.EndDate;

            return ra;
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
            if (m_ActiveLink != null)
            {
                m_ActiveLink.Dispose();
            }
            // Call base implementation
            base.CleanupManagedResources();
        }
        #endregion
        #endregion

        #region [Member:32] Deferral Refuters
        public object GetProperty(string key)
        {
            if (Task != null)
                return Task.GetProperty(key);
            return null;
        }
        #endregion

        #region [Member:35] Clone Support

        public override Object Clone(IModelContext targetContext)
        {
            return CopyTo(new ResourceAllocation(targetContext), targetContext);
        }


        #endregion

    }// END: ResourceAllocation
}// END: IS.Gantt
