using System.Runtime.Serialization;
using System.Xml.Serialization;
using IS.Foundation;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.ComponentModel;

using IS.Gantt.Extensions;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;

namespace IS.Gantt
{
	/// <summary>
	/// Represents data of task dependence.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    
    public class TaskRelation : FoundationItem, ISerializable, ITaskRelation, ICloneable
    {
		#region ISerializable Members

		/// <summary>
		/// Returns data for the object to be serialized.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> object that is populated with data.</param>
		/// <param name="context">The destination context for the serialization data.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("TaskKey", PredecessorKey);
			info.AddValue("DelayDays", m_DelayDays);
            info.AddValue("DelayDurationType", m_DelayDurationType, typeof(TaskItem.DurationTypes)); 
            info.AddValue("TaskRelationMode", m_TaskRelationMode, typeof(TaskRelationModes));
			info.AddValue("TaskRelationType", m_TaskRelationType, typeof(TaskRelationTypes));
			// SuccessorKey is written only for the Other state, which the undo mementos use; other
			// serializations omit it.
			if (context.State == StreamingContextStates.Other)
				info.AddValue("SuccessorKey", SuccessorKey);
		}

		/// <summary>
		/// Deserializes an instance using the specified info and context.
		/// </summary>
		/// <param name="info">The serialization info object that contains the information required to refresh the application.</param>
		/// <param name="context">The destination context for the serialization data.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TaskRelation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
            // The links must exist before the loop below assigns PredecessorKey and SuccessorKey
            // through them.
            InitCtor(context.Context as IGanttModelContext);
            SerializationInfoEnumerator sie = info.GetEnumerator();
			while (sie.MoveNext())
			{
				SerializationEntry se = sie.Current;
				// Entries are matched by name, so unknown or missing ones are skipped and absent
				// values keep their defaults.
				switch (se.Name)
				{
					// The predecessor key is stored under the name "TaskKey"; renaming it breaks
					// reading existing streams.
					case "TaskKey":
						PredecessorKey = se.Value as string;
						break;
					case "DelayDays":
						m_DelayDays = (double)se.Value;
						break;
                    case "DelayDurationType":
                        m_DelayDurationType = (TaskItem.DurationTypes)se.Value;
                        break;
                    case "TaskRelationMode":
                        m_TaskRelationMode = (TaskRelationModes)se.Value;
                        break;
                    case "TaskRelationType":
                        m_TaskRelationType = (TaskRelationTypes)se.Value;
                        break;

					case "SuccessorKey":
						SuccessorKey = se.Value as string;
						break;
				}
			}
		}
		#endregion




        /// <summary>
        /// Manager class for the links 
        /// </summary>
        protected ActiveGanttLink<TaskItem> m_Predecessor;
        protected ActiveGanttLink<TaskItem> m_Successor;

        /// <summary>
        /// Gets the model context.
        /// </summary>
        /// <value>The model context.</value>
        [XmlIgnore]
        public override IModelContext ModelContext
        {
            get
            {
                return m_ModelContext;
            }
            set
            {
                m_ModelContext = value;

               // Passes a new context on to both links so they resolve keys in the same model as
               // the relation.
               if (m_Predecessor != null && !object.ReferenceEquals(m_Predecessor.ModelContext, m_ModelContext))
                {
                    m_Predecessor.ModelContext = value;
                }
                if (m_Successor != null && !object.ReferenceEquals(m_Successor.ModelContext, m_ModelContext))
                {
                    m_Successor.ModelContext = value;
                }
            }
        }

        public IGanttModelContext GanttModelContext
        {
            // Null when the model context is not an IGanttModelContext.
            get { return base.ModelContext as IGanttModelContext; }
        }

        #region internal Properties

        /// <summary>
        /// The key of the pred.
        /// </summary>
        [XmlElement("Task")]
        [Browsable(false)]
        [DataMember(Name = "Predecessor")]
        public string PredecessorKey
        {
            // Keys and items go through the link objects, which exist only after InitCtor.
            get { return m_Predecessor.Key; }
            set { m_Predecessor.Key = value; }
        }

        /// <summary>
        /// Gets data of predecessor task.
        /// </summary>
        [XmlIgnore]
        public TaskItem Predecessor
        {
            get { return m_Predecessor.Item as TaskItem; }
            set { m_Predecessor.Item = value; }
        }

        /// <summary>
        /// The key of the succ.
        /// </summary>
        [DataMember(Name = "Successor")]
        [XmlIgnore]
        [Browsable(false)]
        public string SuccessorKey
        {
            get { return m_Successor.Key; }
            set { m_Successor.Key = value; }
        }

        /// <summary>
        /// Gets data of successor task.
        /// </summary>
        [XmlIgnore]
        public TaskItem Successor
        {
            get { return m_Successor.Item as TaskItem; }
            set { m_Successor.Item = value; }
        }

        /// <summary>
        /// Gets or sets the delay days.
        /// </summary>
        /// <value>The delay days.</value>
        [DataMember]
        public double DelayDays
        {
            get { return m_DelayDays; }
            set 
            {
                if (m_DelayDays != value)
                {
                    // Nonzero delays are rounded to the model's granularity; zero, or a relation
                    // without a context, stores the value unchanged.
                    if (value != 0.0d && m_ModelContext != null)
                        value = GranularityHelpers.RoundTimeSpan(TimeSpan.FromDays(value), GanttModelContext.Granularity).TotalDays; 

                    m_DelayDays = value;
                } 
            }
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DataMember]
        public TaskItem.DurationTypes DelayDurationType
        {
            get { return m_DelayDurationType; }
            set 
            { 
                if(m_DelayDurationType != value)
                    m_DelayDurationType = value; 
            }
        }

        /// <summary>
        /// Gets or sets the type of the task relation mode.
        /// </summary>
        /// <value>The type of the task relation mode.</value>
        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TaskRelationModes TaskRelationMode
        {
            get { return m_TaskRelationMode; }
            set 
            {
                if (m_TaskRelationMode != value)
                    m_TaskRelationMode = value; 
            }
        }

        /// <summary>
        /// Gets/Sets a value descibing the dependency
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TaskRelationTypes TaskRelationType
        {
            get { return m_TaskRelationType; }
            set
            {
                if (m_TaskRelationType != value)
                    m_TaskRelationType = value;
            }
        }

        #endregion

        #region Fields

        private double m_DelayDays;
        private TaskItem.DurationTypes m_DelayDurationType;
        private TaskRelationTypes m_TaskRelationType;

        /// <summary>
        /// Number of ticks representing the delta duration
        /// </summary>
        [XmlIgnore]
        public long cpm_ticks;

        [XmlIgnore]
        public long Ticks
        {
            get
            {
                return cpm_ticks;
            }
        }

        [XmlIgnore]
        public bool IsCriticalPath
        {
            get
            {
                try
                {
                    // Critical only when both linked tasks are critical; any exception while
                    // resolving the links is reported as not critical.
                    return m_Successor != null &&
                        m_Successor.Item != null &&
                        (m_Successor.Item as TaskItem).IsCriticalPath &&
                        m_Predecessor != null &&
                        m_Predecessor.Item != null &&
                        (m_Predecessor.Item as TaskItem).IsCriticalPath;

                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// New relations default to Hard mode.
        /// </summary>
        TaskRelationModes m_TaskRelationMode = TaskRelationModes.Hard;

        #endregion

        #region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TaskRelation"/> class.
        /// This constructor is needed for serializing a class from json
		/// </summary>
        public TaskRelation()
            : base()
		{
            InitCtor(this.m_ModelContext);
		}


        /// <summary>
		/// Initializes a new instance of the <see cref="TaskRelation"/> class.
		/// </summary>
        /// <param name="context">The context.</param>
        public TaskRelation(IModelContext context) : base(context) 
		{
            InitCtor(context);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskRelation"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="predecessor">The predecessor.</param>
        public TaskRelation(IModelContext context, TaskItem predecessor)
            : base(context)
        {
            // Set explicitly, alongside the base constructor, before InitCtor.
            m_ModelContext = context;
            InitCtor(context);
            Predecessor = predecessor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskRelation"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="predecessorKey">The predecessor key.</param>
        public TaskRelation(IModelContext context, string predecessorKey)
            : base(context)
        {
            m_ModelContext = context;
            InitCtor(context);

            PredecessorKey = predecessorKey;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskRelation"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="predecessor">The predecessor.</param>
        /// <param name="successor">The successor.</param>
        public TaskRelation(IModelContext context, TaskItem predecessor, TaskItem successor)
            : base(context)
        {
            m_ModelContext = context;
            InitCtor(context);
            // The predecessor is set before the successor, following the order of the constructor
            // arguments.
            Predecessor=predecessor;
            Successor=successor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskRelation"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="predecessorKey">The predecessor key.</param>
        /// <param name="successorKey">The successor key.</param>
        public TaskRelation(IModelContext context, string predecessorKey, string successorKey)
            : base(context)
        {
            m_ModelContext = context;
            InitCtor(context);
            PredecessorKey = predecessorKey;
            SuccessorKey = successorKey;
        }


        /// <summary>
        /// Standard code init
        /// </summary>
        /// <param name="context"></param>
        private void InitCtor(IModelContext context)
        {
            // Each link is bound to the context given here; a relation built without one gets
            // links without a context.
            m_Predecessor = new ActiveGanttLink<TaskItem>(context);
            m_Successor = new ActiveGanttLink<TaskItem>(context);
        }

		#endregion Constructors



        /// <summary>
        /// Indicates whether the current object is equal to another.
        /// Two relations are considered equal when they link the same tasks
        /// </summary>
        public bool Equals(TaskRelation x, TaskRelation y)
        {
            // A null on either side compares as unequal, including when both are null.
            if (x == null || y == null)
                return false;

            return x.PredecessorKey == y.PredecessorKey && x.SuccessorKey == y.SuccessorKey;
            
        }

        #region IDisposable via GarlaVex

        protected override void CleanupManagedResources()
        {
            // Only the predecessor link is disposed here.
            if (m_Predecessor != null)
                m_Predecessor.Dispose();
        }

        #endregion IDisposable via GarlaVex

        #region public Methods

        /// <summary>
        /// Releases the predecessor. 
        /// </summary>
        /// <remarks>This method should be called before deserialization has finished!</remarks>
        public void ReleasePredecessor()
        {
            m_Predecessor.ReleaseItem();
        }
         /// <summary>
        /// Releases the succesor. 
        /// </summary>
        /// <remarks>This method should be called before deserialization has finished!</remarks>
       public void ReleaseSuccessor()
        {
            m_Successor.ReleaseItem();
        }
        #endregion

        #region ICopyable

        /// <summary>
        /// Copies to target.
        /// </summary>
        /// <param name="retval">The retval.</param>
        /// <param name="targetContext">The target context.</param>
        /// <returns></returns>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            TaskRelation rel = base.CopyTo(retval, targetContext) as TaskRelation;

            // DelayDays goes through its setter, so the delay is rounded to the target context's
            // granularity if it has one.
            rel.DelayDays = this.m_DelayDays;
            rel.DelayDurationType = this.m_DelayDurationType;
            rel.TaskRelationMode = this.m_TaskRelationMode;
            rel.TaskRelationType = this.m_TaskRelationType;
            rel.PredecessorKey = this.PredecessorKey;
            rel.SuccessorKey = this.SuccessorKey;
            rel.Modified = this.Modified;
            return rel;
        }

        #endregion



        #region ICloneable Members


        public override object Clone(IModelContext targetContext)
        {
            // Built in the target context so the copied delay and keys are resolved there.
            var retVal = new TaskRelation(targetContext);
            return CopyTo(retVal, targetContext);
        }

        #endregion
    }

    /// <summary>
	///  Provides useful common implementation for subclasses of <see cref="TaskRelationCollectionBase"/>.
	/// </summary>
    [Serializable]
    [DataContract]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class TaskRelationCollectionBase : FoundationItemCollection<TaskRelation>
	{
        public TaskRelationCollectionBase()
            : base()
		{
        }

        public TaskRelationCollectionBase(IModelContext context, bool disposeItemsOnRemove)
            : base(context, disposeItemsOnRemove)
        {
        }

		/// <summary>
		/// Removes the TaskRelation of the specified task.
		/// </summary>
		/// <param name="task">The task.</param>
		public void RemoveTask(TaskItem task)
		{
            Remove(task.Key);
		}

        /// <summary>
        /// Removes the TaskRelation according to the key provided.
        /// </summary>
        /// <param name="taskKey">The task key.</param>
        public void RemoveTask(string taskKey)
        {
            Remove(taskKey);
        }

        /// <summary>
        /// Determines whether the specified task key is linked or not.
        /// </summary>
        /// <param name="taskKey">The task key.</param>
        /// <returns>
        /// 	<c>true</c> if the specified task key is linked; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsTask(string taskKey)
        {
            return ContainsKey(taskKey);
        }
		/// <summary>
		/// Indicates whether the specified task is linked or not.
		/// </summary>
		/// <param name="task">The task.</param>
		public bool ContainsTask(TaskItem task)
		{
            return ContainsKey(task.Key);
		}

        public TaskRelation FindTask(string key)
        {
            return FindItemByKey(key);
        }

        public TaskRelation FindTask(TaskItem task)
        {
            return FindItemByKey(task.Key);
        }


        /// <summary>
        /// Determines whether the specified task key is linked or not in the whole dependancy tree.
        /// </summary>
        /// <param name="taskKey">The task key.</param>
        /// <returns>
        /// 	<c>true</c> if the specified task key is linked; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsTaskDeep(string taskKey)
        {
            if (String.IsNullOrEmpty(taskKey))
            {
                // Null and empty keys are both rejected.
                throw new ArgumentNullException();
            }

            // Holds the predecessor keys already visited, so cycles in the dependency graph end
            // the recursion.
            HashSet<string> hashTasks = new HashSet<string>(StringComparer.Ordinal);
            return ContainsTaskDeepRecurse(taskKey, hashTasks);
        }


        internal bool ContainsTaskDeepRecurse(string taskKey, HashSet<string> hashTasks)
        {
            foreach (TaskRelation taskRelation in this)
            {
                // Predecessors that do not resolve to a task are skipped, so chains through them
                // are not searched.
                if (taskRelation.Predecessor != null)
                {
                    // avoid repeated testing and cyclical loops
                    if (!hashTasks.Contains(taskRelation.PredecessorKey))
                    {
                        // test on direct dependency
                        if (taskRelation.PredecessorKey == taskKey)
                        {
                            return true;
                        }
                        // test on dependencies deep in the tree
                        hashTasks.Add(taskRelation.PredecessorKey);

                        // The same visited set is passed down so a task reached by several paths
                        // is expanded only once.
                        if (taskRelation.Predecessor.ContainsDependencyDeepRecurse(taskKey, hashTasks))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
	}



    /// <summary>
    /// Implements default comparing of two <see cref="TaskRelation" /> items.
    /// </summary>
    public class TaskRelationComparerByTopoIndex : IComparer<TaskRelation>
    {
        /// <summary>
        /// Compares two <see cref="TaskRelation" /> items.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Numeric value indicating the result of comparing.</returns>
        public int Compare(TaskRelation item1, TaskRelation item2)
        {
            // Every relation must have a resolved Predecessor, or this dereference fails.
            int retVal = item1.Predecessor.TopoIndex.CompareTo(item2.Predecessor.TopoIndex);

            if (retVal == 0)
            {
                retVal = item1.Predecessor.CompareTo(item2.Predecessor);
            }

            return retVal;
        }
    }
}
