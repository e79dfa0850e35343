/*
 * Holds a Gantt model's collections (tasks, resources, groups, skills, calendars, format styles
 * and baselines) and passes project, undo/redo, controller and color questions on to a parent
 * IGanttModelContext when one is set. Loading runs in this order: BeginLoadData, then XML
 * deserialization into the properties, then EndLoadData. EndLoadData calls
 * FinalizeDeSerialization, which attaches each collection to this context and then finalizes the
 * collections in a fixed order. The ShouldSerialize methods keep null or empty collections out of
 * the XML. TrackChanges copies one flag to every collection that is present.
 */
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace IS.Gantt.Controller
{
    public abstract class GanttModelContextBase : ModelContextFoundation, IGanttModelContext
    {
        /// <summary>
        /// Parent context. When it is null the forwarding members fall back to fixed defaults: null
        /// for Project, Controller and ColorCycler, false for CanUndo and CanRedo, and true for
        /// AllowDependencies.
        /// </summary>
        [NonSerialized]
        protected IGanttModelContext m_ModelContext;

		/// <summary>
		/// Written only through the BusinessLogic setter, so the logic always points back at this
		/// context; InitCtor installs the nil logic.
		/// </summary>
		private IGanttModelBusinessLogic m_BusinessLogic;

		protected TaskItemCollection m_Tasks;

        protected ResourceItemCollection m_Resources;

        protected GroupItemCollection m_Groups;

        protected SkillItemCollection m_Skills;

        protected CalendarCollection m_CalendarList;

		protected FormatStyleProvider m_FormatStyleTemplates;

		protected ProjectBaselineCollection m_ProjectBaselines;

        protected bool m_Modified;

        protected Granularities m_Granularity;

        protected GanttControl.DiagramTypes m_DiagramType;

        /// <summary>
        /// BeginLoadData writes this field directly, so starting a load does not pass the flag on
        /// to the collections the way the TrackChanges setter does.
        /// </summary>
        private bool m_TrackChanges;

		/// <summary>
		/// Status text moves through "Loading", "Rewiring" and "Interactive" during a load and
		/// becomes "Closing" on cleanup; SetControllerStatus can store any other string.
		/// </summary>
		protected string m_ControllerStatus;


        [XmlIgnore]
		public virtual IGanttModelContext ModelContext
        {
            get
            {
                return m_ModelContext;
            }
            set
            {
                m_ModelContext = value;
                // Granularity and diagram type are copied once, at assignment. Later changes on
                // the parent are not seen here, and assigning null keeps the values copied before.
                if (m_ModelContext != null)
                {
                    m_Granularity = m_ModelContext.Granularity;
                    m_DiagramType = m_ModelContext.DiagramType;

                }
            }
        }

        /// <summary>
        /// One of the actual implementations of GanttModelBusinessLogic or an instance 
        /// of GanttModelNilBusinessLogic to disable unwanted business logic. 
        /// </summary>
        [XmlIgnore]
        public virtual IGanttModelBusinessLogic BusinessLogic
        {
            get { return m_BusinessLogic; }
            set {
				m_BusinessLogic = value; 
				// The new logic is dereferenced to point it at this context, so assigning null
				// throws NullReferenceException.
				m_BusinessLogic.ModelContext = this; 
			}
        }

        public virtual WbsNumberingModes WbsNumberingMode { get; set; }

        public virtual TaskItemCollection Tasks
        {
            get
            {
                return m_Tasks;
            }
            set
            {
                m_Tasks = value;
            }
        }

        public virtual ResourceItemCollection Resources
        {
            get
            {
                return m_Resources;
            }
            set
            {
                m_Resources = value;
            }
        }

        public virtual GroupItemCollection Groups
        {
            get
            {
                return m_Groups;
            }
            set
            {
                m_Groups = value;
            }
        }

        public virtual SkillItemCollection Skills
        {
            get
            {
                return m_Skills;
            }
            set
            {
                m_Skills = value;
            }
        }

        public virtual CalendarCollection CalendarList
        {
            get
            {
                return m_CalendarList;
            }
            set
            {
                m_CalendarList = value;
            }
        }

        public virtual Calendar DefaultCalendar
        {
            get
            {
                // The default calendar is the one keyed by Guid.Empty in string form. The parent
                // is asked only when this context has no calendar list at all, not when its own
                // list lacks that calendar.
                if (m_CalendarList != null)
                    return m_CalendarList.FindItemByKey(Guid.Empty.ToString());
                else if (ModelContext != null)
                    return ModelContext.DefaultCalendar;
                return null;
            }
        }

		[XmlIgnore]
		public virtual FormatStyleProvider FormatStyleTemplates
		{
			get
			{
				return m_FormatStyleTemplates;
			}
			set
			{
				m_FormatStyleTemplates = value;
			}
		}

		public ProjectBaselineCollection ProjectBaselines
		{
			get
			{
				return m_ProjectBaselines;
			}
			set
			{
				m_ProjectBaselines = value;
			}
		}

        /// <summary>
        /// Just a hack for xml serializer to load a List that requires
        /// the ModelContext to be set.
        /// </summary>
        [XmlArray("FormatStyleTemplates")]
        [XmlArrayItem("FormatStyle")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public FormatStyleBase[] FormatStyleTemplatesXml
        {
            get
            {
                // XmlSerializer reads templates through this array. The getter hands out a fresh
                // array, and the real store is the FormatStyleProvider.
                if (m_FormatStyleTemplates == null)
                {
                    return null;
                }
                else
                {
                    return this.FormatStyleTemplates.ToArray();
                }
            }
            set
            {
                // A new provider bound to this context replaces any existing one, and each
                // deserialized style is then added to it.
                this.m_FormatStyleTemplates = new FormatStyleProvider(this,true);
                value.ForEach(t => this.m_FormatStyleTemplates.Add(t));
            }
        }

        /// <summary>
        /// Redirect to ModelContext.Project
        /// </summary>
        public virtual ProjectSettings Project
        {
            get
            {
                // Project is not stored locally; without a parent it is null. The setter always
                // throws.
                if (ModelContext == null)
                {
                    return null;
                }
                return ModelContext.Project;
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Returns whether a call to undo will be successful
        /// </summary>
        public virtual bool CanUndo
        {
            get
            {
                if (ModelContext != null)
                    return ModelContext.CanUndo;
                return false;
            }
        }

		/// <summary>
		/// Returns whether a call to Redo will be successful
		/// </summary>
		public virtual bool CanRedo
		{
			get
			{
                if (ModelContext != null)
                    return ModelContext.CanRedo;
				return false;
			}
		}

        public virtual bool Modified
        {
            get
            {
                return m_Modified;
            }
            set
            {
                m_Modified = value;
            }
        }

		public virtual Granularities Granularity
        {
            get
            {
                return m_Granularity;
            }
            set
            {
                m_Granularity = value;
            }
        }

        public virtual GanttControl.DiagramTypes DiagramType
        {
            get
            {
                return m_DiagramType;
            }
            set
            {
                m_DiagramType = value;
            }
        }

        [XmlIgnore]
        public virtual MainGanttControllerClass Controller
        {
            get
            {
                if (ModelContext == null)
                {
                    return null;
                }
                return ModelContext.Controller;
            }
        }

        public virtual ColorCycler ColorCycler
        {
            get
            {
                if (ModelContext == null)
                {
                    return null;
                }
                return ModelContext.ColorCycler;
            }
        }

		public virtual bool AllowDependencies
		{
			get
			{
				// Without a parent, dependencies are allowed by default, while CanUndo and CanRedo
				// report false.
				if (ModelContext == null)
				{
					return true;
				}
				return ModelContext.AllowDependencies;
			}
		}

        public bool TrackChanges
        {
            get { return m_TrackChanges; }
            set {
                // Only collections present at this moment receive the flag; a collection assigned
                // later keeps its own setting until this setter runs again.
                m_TrackChanges = value;

                if (m_Tasks != null)
                {
                    m_Tasks.TrackChanges = value;
                }
                if (m_Groups != null)
                {
                    m_Groups.TrackChanges = value;
                }
                if (m_Resources != null)
                {
                    m_Resources.TrackChanges = value;
                }
                if (m_Skills != null)
                {
                    m_Skills.TrackChanges = value;
                }
                if (m_CalendarList != null)
                {
                    m_CalendarList.TrackChanges = value;
                }
            }
        }

        public override bool IsBindingSuspended
        {
            // Reading this property always throws NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        public override string ControllerStatus
        {
            get
            {
                return m_ControllerStatus;
            }
        }

        /// <summary>
        /// Controls whether or not to highlight the critical path.
        /// </summary>
        public virtual bool EnableCriticalPath { get; set; }

        /// <summary>
        /// Chaining to the other constructor already runs InitCtor, so this constructor runs it
        /// twice. For example, a nil business logic is created and assigned twice.
        /// </summary>
        public GanttModelContextBase()
            : this(null)
        {
            InitCtor();
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public GanttModelContextBase(IGanttModelContext ganttControlContext)
        {
            // Assigning through the property also copies granularity and diagram type from a
            // non-null context.
            ModelContext = ganttControlContext;
            InitCtor();
        }

        /// <summary>
        /// Common initializations for the constructors
        /// </summary>
        protected virtual void InitCtor()
        {
            // Defaults are manual WBS numbering and the nil business logic. The method is virtual
            // and runs inside the base constructor, so an override runs before the derived
            // constructor's body.
            WbsNumberingMode = WbsNumberingModes.Manual;
			BusinessLogic = new GanttModelNilBusinessLogic();

        }

        /// <summary>
        /// Implements lookup of a key ref for IS.Foundation.ISerializeXmlWithKeyRefOnLoad
        /// </summary>
        public override IActiveLinkTarget ResolveItem(Type type, string key)
        {
            return this.ResolveGanttItem(type, key);
        }

        public virtual bool ShouldSerializeWbsNumberingMode()
        {

            return true;
        }

        public virtual bool ShouldSerializeTasks()
        {
            // Following the XmlSerializer ShouldSerialize convention, a null or empty collection
            // produces no element.
            return (!Tasks.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeResources()
        {
            return (!Resources.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeGroups()
        {
            return (!Groups.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeSkills()
        {
            return (!Skills.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeCalendarList()
        {
            return (!CalendarList.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeFormatStyleTemplatesXml()
        {
            // The provider behind the XML array is what gets checked, so the array property is
            // skipped when no templates exist.
            return (!FormatStyleTemplates.IsNullOrEmpty());
        }

        public virtual bool ShouldSerializeProject()
        {
            return true;
        }

        /// <summary>
        /// Redirects to ModelContext object, which should either be a GanttControlBase or derived object.
        /// </summary>
        public virtual void Undo()
        {
            if (ModelContext != null)
            {
                this.ModelContext.Undo();
            }
 
        }

        /// <summary>
        /// Redirects to ModelContext object, which should either be a GanttControlBase or derived object.
        /// </summary>
        public virtual void Redo()
        {
            if (ModelContext != null)
            {
                this.ModelContext.Redo();
            }
        }

        public virtual void SetModified()
        {
            m_Modified = true;
        }

        public virtual void ResetModified()
        {
            m_Modified = false;
        }

        /// <summary>
        /// Serialize methods
        /// </summary>
        public virtual bool ShouldSerializeGranularity()
        {
            // Always true, so granularity is always written, even at its default value.
            bool retval = true;
            return retval;
        }

        public virtual void RecalculateTasks()
        {
            // Unlike FinalizeDeSerialization, this has no null check, so Tasks must be assigned
            // before it is called.
            Tasks.Recalculate();
        }

        /// <summary>
        /// Serialize methods
        /// </summary>
        public virtual bool ShouldSerializeDiagramType()
        {
            bool retval = true;
            return retval;
        }

        public virtual IModelContext Clone()
        {
            throw new NotSupportedException();
        }

        #region IGanttModelContext Members

        public virtual void BeginLoadData(bool trackchanges)
        {
            // Marks the context as loading; the flag goes to the field only, and the collections
            // keep their current TrackChanges.
            this.m_ControllerStatus = "Loading";
            m_TrackChanges = trackchanges;
        }

        public virtual void EndLoadData(EndLoadDataOptions options)
        {
            // The options argument is not used. Status becomes "Interactive" only after rewiring
            // completes, and if finalizing throws it stays "Rewiring".
            FinalizeDeSerialization();
            this.m_ControllerStatus = "Interactive";
        }

		public void SetControllerStatus(string status)
		{
			m_ControllerStatus = status;
		}

		public virtual bool ShouldSerializeControllerStatus()
		{
			return true;
		}

		

        public virtual void FinalizeDeSerialization()
        {
            this.m_ControllerStatus = "Rewiring";

            NextLayoutVersion();
            // The first pass gives every present collection this context before any of them is
            // finalized in the second pass. Both passes use the same order: calendars, skills,
            // groups, resources, tasks.
            if (m_CalendarList != null)
                m_CalendarList.ModelContext = this;
            if (m_Skills != null)
                m_Skills.ModelContext = this;

            if (m_Groups != null)
                m_Groups.ModelContext = this;

            if (m_Resources != null)
                m_Resources.ModelContext = this;
			
            if (m_Tasks != null)
                m_Tasks.ModelContext = this;

            if (m_CalendarList != null)
			{
                m_CalendarList.FinalizeDeSerialization();
                // The default calendar is added after the calendar list is finalized, and before
                // skills, groups, resources and tasks are finalized.
                m_CalendarList.AddDefaultCalendar();
			}
            if (m_Skills != null)
                m_Skills.FinalizeDeSerialization();

            if (m_Groups != null)
                m_Groups.FinalizeDeSerialization();

            if (m_Resources != null)
                m_Resources.FinalizeDeSerialization();

            if (m_Tasks != null)
                m_Tasks.FinalizeDeSerialization();
        }

        public virtual void PerformTaskLayout(IEnumerable<TaskItem> Tasks, IEnumerable<TaskItem> SelectedTasks = null)
        {
            // Both arguments are ignored; the call goes to the parameterless PerformTaskLayout.
            this.PerformTaskLayout();
        }

		#endregion

		public virtual bool ShouldSerializeEnableCriticalPath()
		{
			return true;
		}

		protected override void CleanupManagedResources()
		{
			// The context detaches from its parent before base cleanup. Because this goes through
			// the setter, the copied granularity and diagram type remain.
			m_ControllerStatus = "Closing";
			ModelContext = null;
			base.CleanupManagedResources();
		}
	}
}
