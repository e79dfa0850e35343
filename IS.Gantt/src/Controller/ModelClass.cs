/*
 * Holds the data of one Gantt project, meaning its tasks, groups, resources, skills, calendars,
 * format-style templates, baselines and project settings, and connects each collection back to
 * itself as model context with one shared change-tracking flag. Undo and redo use one history per
 * collection plus one for view state, which is copied into a GanttHistoryProxy. Undo points
 * snapshot the six collections as mementos in parallel tasks, and restores run under a shared
 * lock. Every load follows the same bracket: BeginLoadData detaches collection events and suspends
 * layout, the data is replaced, then EndLoadData rewires, fixes, recalculates, resets flags and
 * resumes layout. Binary files, XML files and project templates are all read through that bracket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;

using IS.Foundation;

using GenericUndoRedo;

using IS.Gantt;
using IS.Gantt.Properties;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;
using IS.Gantt.Solver;

namespace IS.Gantt.Controller
{	
	/// <summary>
	/// Acts as the IGanttModelContext for the controllers and as owner of every item collection.
	/// Each undo history is typed on one of the owner interfaces and is constructed with this
	/// instance, which is how a history reaches the collection it snapshots.
	/// </summary>
	public class ModelClass : ModelContextFoundation,
									 IGanttModelContext, 
									 ITaskItemCollectionOwner, 
									 IGroupItemCollectionOwner, 
									 IResourceItemCollectionOwner,
									 ISkillItemCollectionOwner,
									 ICalendarItemCollectionOwner,
                                     ITemplateFormatStyleProviderOwner,
                                     IGanttHistoryProxyOwner,
                                     IProjectBaselineProvider
	{
        #region Controller Relationships
		/// <summary>
		/// Uses an "as" cast, so this is null when no main controller is attached or it is of
		/// another type. Most members below dereference it without a check, so they need an
		/// attached MainGanttControllerClass.
		/// </summary>
		public MainGanttControllerClass MainGanttController 
		{
			get { return MainController as MainGanttControllerClass; }
		}
		
		/// <summary>
		/// Returns null until a ParentController is set, and otherwise reads the control through
		/// MainGanttController.
		/// </summary>
		public virtual GanttControl GanttControl 
		{
			get 
			{
				if (ParentController == null)
					return null;
				else
					return MainGanttController.GanttControl;
			}
		}
        #endregion ..Controller Relationships
        #region Properties
        /// <summary>
        /// Not serialized. A loaded model gets its logic again through the BusinessLogic setter.
        /// </summary>
        [NonSerialized]
        private IGanttModelBusinessLogic m_BusinessLogic = null;

		[XmlIgnore]
		public IGanttModelBusinessLogic BusinessLogic
		{
			get { return m_BusinessLogic; }
			// A null value is replaced by the nil business logic, so the getter is never null once
			// the constructor has run and callers need no null checks. The assigned logic always
			// gets this model as its ModelContext.
			set
			{
				if (value == null)
					value = new GanttModelNilBusinessLogic();
				m_BusinessLogic = value;
				m_BusinessLogic.ModelContext = this;
			}
		}
		
		/// <summary>
		/// Created in the constructor and emptied by Clear.
		/// </summary>
		public ItemFlagsProvider ItemFlagsProvider {get; private set;}
		
		public WbsNumberingModes WbsNumberingMode { get; set; }
		
		/// <summary>
		/// The lock taken by Undo, Redo, RedoIsolated, HistorySetIsolated,
		/// HistorySetUndoPointFromIsolated, HistoryClearIsolated and HistoryClear while they touch
		/// the histories.
		/// </summary>
		private readonly object LockMementum = new object();

        /// <summary>
        /// Resolves a type and key pair into an item for ResolveItem. It is built in the
        /// constructor around this model.
        /// </summary>
        private ResolveKeyActions m_ResolveActions;

        /// <summary>
        /// Mirrors the controller's item-layout suspension, so it needs MainGanttController to be
        /// set.
        /// </summary>
        public override bool IsBindingSuspended
        {
            get { return MainGanttController.SuspensionController.IsItemLayoutSuspended; }
        }

        #region ProjectBaselines
        protected ProjectBaselineCollection m_ProjectBaselines = null;
        /// <summary>
        /// All collection properties here follow the same pattern. Assigning the instance already
        /// held does nothing. Otherwise the old collection is cleared before it is dropped, and a
        /// non-null new one gets CleanUpAndDisposeItems on, this model as context and the current
        /// tracking flag. Null is accepted and leaves the property null.
        /// </summary>
        public ProjectBaselineCollection ProjectBaselines
        {
            get
            {
                return m_ProjectBaselines;
            }
            set
            {
                if (m_ProjectBaselines != value)
                {
                    if (m_ProjectBaselines != null)
                        m_ProjectBaselines.Clear();
                    m_ProjectBaselines = value;
                    if (m_ProjectBaselines != null)
                    {
                        m_ProjectBaselines.CleanUpAndDisposeItems = true;
                        m_ProjectBaselines.ModelContext = this;
                        m_ProjectBaselines.TrackChanges = m_TrackChanges;
                    }
                }
            }
        }

        /// <summary>
        /// Gives an empty sequence when there are no baselines. Otherwise the result is a lazy
        /// filter that reads Visible again on every enumeration.
        /// </summary>
        public IEnumerable<ProjectBaseline> VisibleProjectBaselines
        {
            get
            {
                return ProjectBaselines == null ? Enumerable.Empty<ProjectBaseline>() : 
                                                  m_ProjectBaselines.Where(bl => bl.Visible);
            }
        }
        #endregion ProjectBaselines

        #region Tasks
        /// <summary>
        /// Setting this through the property wires the collection. Assigning m_Tasks directly, as
        /// DeSerializeData does, leaves the wiring to FinalizeDeSerialization.
        /// </summary>
        public virtual TaskItemCollection Tasks
		{
			get { return m_Tasks; }
			set
			{
				if (m_Tasks != value)
				{				
					if (m_Tasks != null)
						m_Tasks.Clear();
					m_Tasks = value;
					if (m_Tasks != null)
					{
                        m_Tasks.CleanUpAndDisposeItems = true;
						m_Tasks.ModelContext = this;
						m_Tasks.TrackChanges = m_TrackChanges;
					}
				}
			}
		}
		/// <summary>
		/// Protected internal, so code that writes this field skips the setter's clearing and
		/// wiring.
		/// </summary>
		protected internal TaskItemCollection m_Tasks;
        #endregion Tasks

        #region Groups
        /// <summary>
        /// Same replace-and-wire pattern as Tasks.
        /// </summary>
        public virtual GroupItemCollection Groups
		{
			get { return m_Groups; }
			set
			{
				if (m_Groups != value)
				{	
					if (m_Groups != null)
						m_Groups.Clear();
					m_Groups = value;
					if (m_Groups != null)
					{
                        m_Groups.CleanUpAndDisposeItems = true;
						m_Groups.ModelContext = this;
						m_Groups.TrackChanges = m_TrackChanges;
					}
				}
			}
		}
		protected internal GroupItemCollection m_Groups;
        #endregion Groups

        #region Resources
        /// <summary>
        /// Same replace-and-wire pattern as Tasks.
        /// </summary>
        public virtual ResourceItemCollection Resources
		{
			get { return m_Resources; }
			set
			{
				if (m_Resources != value)
				{
					if (m_Resources != null)
						m_Resources.Clear();
					m_Resources = value;
					if (m_Resources != null)
					{
                        m_Resources.CleanUpAndDisposeItems = true;
						m_Resources.ModelContext = this;
						m_Resources.TrackChanges = m_TrackChanges;
					}
				}
			}
		}
		protected internal ResourceItemCollection m_Resources;
        #endregion Resources


        #region .....CalendarList..
        /// <summary>
        /// Same replace-and-wire pattern as Tasks. Clear and FinalizeDeSerialization re-add the
        /// default calendar after the list is emptied or loaded.
        /// </summary>
        public virtual IS.Gantt.Calendars.CalendarCollection CalendarList
		{
			get { return m_CalendarList; }
			set
			{
				if (m_CalendarList != value)
				{			
					if (m_CalendarList != null)
						m_CalendarList.Clear();
					m_CalendarList = value;
					if (m_CalendarList != null)
					{
                        m_CalendarList.CleanUpAndDisposeItems = true;
						m_CalendarList.ModelContext = this;
						m_CalendarList.TrackChanges = m_TrackChanges;
					}
				}
			}
		}
		protected internal IS.Gantt.Calendars.CalendarCollection m_CalendarList;

        /// <summary>
        /// Looks up the calendar whose key is the text form of Guid.Empty. It is null when there is
        /// no list or no calendar with that key.
        /// </summary>
        public IS.Gantt.Calendars.Calendar DefaultCalendar
        {
            get
            {
                if (CalendarList == null)
                    return null;
                return CalendarList.FindItemByKey(Guid.Empty.ToString());
            }
        }
        #endregion ...CalendarList..

        #region Skills
        /// <summary>
        /// Same replace-and-wire pattern as Tasks.
        /// </summary>
        public virtual SkillItemCollection Skills
		{
			get { return m_Skills; }
			set
			{
				if (m_Skills != value)
				{
					if (m_Skills != null)
						m_Skills.Clear();
					m_Skills = value;
					if (m_Skills != null)
					{
                        m_Skills.CleanUpAndDisposeItems = true;
						m_Skills.ModelContext = this;
						m_Skills.TrackChanges = m_TrackChanges;
					}
				}
			}
		}
		protected internal SkillItemCollection m_Skills;
        #endregion ..Skills..

        #region FormatStyleTemplates..
        /// <summary>
        /// Unlike the item collections, no TrackChanges value is pushed here, and the TrackChanges
        /// setter also leaves this provider out.
        /// </summary>
        public virtual FormatStyleProvider FormatStyleTemplates
        {
            get { return m_FormatStyleTemplates; }
            set
            {
                if (m_FormatStyleTemplates != value)
                {
                    if (m_FormatStyleTemplates != null)
                        m_FormatStyleTemplates.Clear();
                    m_FormatStyleTemplates = value;
                    if (m_FormatStyleTemplates != null)
                    {
                        m_FormatStyleTemplates.CleanUpAndDisposeItems = true;
                        m_FormatStyleTemplates.ModelContext = this;
                    }
                }
            }
        }
        protected FormatStyleProvider m_FormatStyleTemplates = null;
        #endregion FormatStyleTemplates..

        // Because the BusinessLogic is not serialized, make it easily accessible for serialization purposes
        // and to keep and specialize the BusinessLogic interface to the serialization in derived classes.
        #region Serialization Plumbing 
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        TaskItemCollection ITaskItemCollectionOwner.TaskItemCollection
		{
			// Goes through the public property, so a collection assigned through the owner
			// interface is cleared, replaced and wired exactly like a direct assignment.
			get { return Tasks; }
			set { Tasks = value; }
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		GroupItemCollection IGroupItemCollectionOwner.GroupItemCollection
		{
			get { return Groups; }
			set { Groups = value; }
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		ResourceItemCollection IResourceItemCollectionOwner.ResourceItemCollection
		{
			get { return Resources; }
			set { Resources = value; }
		}
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        SkillItemCollection ISkillItemCollectionOwner.SkillItemCollection
		{
			get { return Skills; }
			set { Skills = value; }
		}
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IS.Gantt.Calendars.CalendarCollection ICalendarItemCollectionOwner.CalendarItemCollection
		{
			get { return CalendarList; }
			set { CalendarList = value; }
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        FormatStyleProvider ITemplateFormatStyleProviderOwner.TemplateFormatStyleProvider
        {
            get { return FormatStyleTemplates; }
            set { FormatStyleTemplates = value; }
        }
		#endregion

		#region Project
		/// <summary>
		/// Replacing the settings disposes the previous instance. The new value is dereferenced at
		/// once, so it must not be null, and it gets this model and the current GanttControl, which
		/// may still be null.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Always)]
        public ProjectSettings Project
		{
			get
			{
				return m_Project;
			}
			set
			{
				if (m_Project != value)
				{
					if (m_Project != null)
						m_Project.Dispose();
					m_Project = value;
					m_Project.ModelContext = this;				
					m_Project.GanttControl = GanttControl;
				}
			}
		}
		private ProjectSettings m_Project;
		#endregion Project
		
		#region GanttHistoryProxy
		/// <summary>
		/// Holds view state such as dates, scroll position, view mode, granularity, selection and
		/// layout mode for the view-state undo history.
		/// </summary>
		private GanttHistoryProxy m_GanttHistory = new GanttHistoryProxy();
		
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		GanttHistoryProxy IGanttHistoryProxyOwner.GanttHistoryProxy
		{
			// Refreshes the proxy from the live control before returning it, so a reader through
			// the owner interface sees the current view state and not a stale copy.
			get
			{
				SetGanttHistoryProxyValues();
				return m_GanttHistory;
			}
			set
			{
				// Values stored here reach the control only when GetGanttHistoryProxyValues copies
				// them back.
				m_GanttHistory = value;
			}
		}
		#endregion ..GanttHistoryProxy
        #endregion ..Properties


        #region HistoryData
        /// <summary>
        /// One history per collection plus historyGantt for view state. The constructor builds them
        /// without a capacity argument, and the MaxUndoLevels setter rebuilds them with one.
        /// </summary>
        private GenericUndoRedo.UndoRedoHistory<ITaskItemCollectionOwner> historyTasks = null;
		private GenericUndoRedo.UndoRedoHistory<IGroupItemCollectionOwner> historyGroups = null;
		private GenericUndoRedo.UndoRedoHistory<IResourceItemCollectionOwner> historyResources = null;
		private GenericUndoRedo.UndoRedoHistory<ISkillItemCollectionOwner> historySkills = null;
		private GenericUndoRedo.UndoRedoHistory<ICalendarItemCollectionOwner> historyCalendars = null;
        private GenericUndoRedo.UndoRedoHistory<ITemplateFormatStyleProviderOwner> historyTemplateStyles = null;
        private GenericUndoRedo.UndoRedoHistory<IGanttHistoryProxyOwner> historyGantt = null;

		[Browsable(false)]
		public bool CanUndo { get { return  historyTasks.CanUndo || historyGroups.CanUndo || historyResources.CanUndo  || 
		                                    historySkills.CanUndo || historyCalendars.CanUndo || historyTemplateStyles.CanUndo ||
		                                    historyGantt.CanUndo; }}
		[Browsable(false)]
		public bool CanRedo { get { return  historyTasks.CanRedo || historyGroups.CanRedo || historyResources.CanRedo  || 
		                                    historySkills.CanRedo || historyCalendars.CanRedo || historyTemplateStyles.CanRedo ||
		                                    historyGantt.CanRedo; }}
		
		/// <summary>
		/// Backing value for MaxUndoLevels. The histories built by the constructor are not created
		/// from it.
		/// </summary>
		private int m_MaxUndoLevels = 100;		
		[System.ComponentModel.DefaultValue(100)]
		public int MaxUndoLevels
		{
			get { return m_MaxUndoLevels; }
			// Negative values are clamped, for example -5 becomes 0. Any real change discards
			// every history, and for a value above 0 seven new histories are built with that
			// capacity. At 0 the existing histories are only cleared and kept. HistoryClear also
			// raises OnHistoryChanged, so the controller must be attached.
			set
			{
                value = Math.Max(0, value);
				if (m_MaxUndoLevels != value)
				{
					m_MaxUndoLevels = value;
					HistoryClear();
					if (m_MaxUndoLevels > 0) {
						historyTasks = new GenericUndoRedo.UndoRedoHistory<ITaskItemCollectionOwner>(this, m_MaxUndoLevels);
						historyGroups = new GenericUndoRedo.UndoRedoHistory<IGroupItemCollectionOwner>(this, m_MaxUndoLevels);
						historyResources = new GenericUndoRedo.UndoRedoHistory<IResourceItemCollectionOwner>(this, m_MaxUndoLevels);
						historySkills = new GenericUndoRedo.UndoRedoHistory<ISkillItemCollectionOwner>(this, m_MaxUndoLevels);
						historyCalendars = new GenericUndoRedo.UndoRedoHistory<ICalendarItemCollectionOwner>(this, m_MaxUndoLevels);
                        historyTemplateStyles = new GenericUndoRedo.UndoRedoHistory<ITemplateFormatStyleProviderOwner>(this, MaxUndoLevels);
						historyGantt = new GenericUndoRedo.UndoRedoHistory<IGanttHistoryProxyOwner>(this, m_MaxUndoLevels);
					}
				}
			}
		}
		#endregion ..HistoryData


		#region ModelData

        /// <summary>
        /// The flag given to each collection by the setters, the constructor and
        /// FinalizeDeSerialization.
        /// </summary>
        private bool m_TrackChanges = true;
		public bool TrackChanges
		{
			get { return m_TrackChanges; }
			// Always pushes the value, with no equality check, to every collection that exists.
			// The format-style templates are not included.
			set
			{
				m_TrackChanges = value;
				if (m_Tasks != null)
					m_Tasks.TrackChanges = value;
				if (m_Groups != null)
					m_Groups.TrackChanges = value;
				if (m_Resources != null)
					m_Resources.TrackChanges = value;
				if (m_Skills != null)
					m_Skills.TrackChanges = value;
				if (m_CalendarList != null)
					m_CalendarList.TrackChanges = value;
                if (m_ProjectBaselines != null)
                    m_ProjectBaselines.TrackChanges = value;
			}
		}
		
		private bool bModified;
		/// <summary>
		/// The model counts as modified when its own flag or any part reports a change. Baselines
		/// and templates are skipped when null. The other collections, Project and historyGantt
		/// must exist or the getter throws.
		/// </summary>
		public bool Modified
		{
			get 
            {
                return  bModified || 
                        m_Tasks.Modified || 
                        m_Groups.Modified || 
                        m_Resources.Modified ||
                        m_Skills.Modified || 
                        m_CalendarList.Modified || 
                        (m_ProjectBaselines != null && m_ProjectBaselines.Modified) || 
                        (m_FormatStyleTemplates != null && m_FormatStyleTemplates.Modified) || 
                        m_Project.Modified || 
                        historyGantt.Modified;
            }
		}

        protected Granularities m_Granularity = Granularities.HalfDay;
        /// <summary>
        /// Setting the current value does nothing. A slave control in a split view only stores the
        /// value. Otherwise the model is marked modified, every task date is snapped to the new
        /// granularity and the controller is told. Undo and redo set this too when restoring view
        /// state.
        /// </summary>
        public Granularities Granularity
        {
            get { return m_Granularity; }
            set
            {
                if (m_Granularity == value)
                    return;
                m_Granularity = value;
                
                if (   (MainGanttController.SplitViewController == null) 
                    || (!MainGanttController.SplitViewController.IsSlaveControl))
                { 
                    bModified = true;
                    SetTaskDatesToGranularity();
                    MainGanttController.OnGranularityChanged();
                }
            }
        }

        private bool m_AllowDependencies = true;
        public bool AllowDependencies
        {
            get { return m_AllowDependencies; }
            set { m_AllowDependencies = value; }
        }


        /// <summary>
        /// Only stores the flag. Nothing is recalculated or raised here.
        /// </summary>
        private bool m_EnableCriticalPath = true;
        public bool EnableCriticalPath
        {
            get { return m_EnableCriticalPath; }
            set
            {
                if (m_EnableCriticalPath == value)
                    return;
                m_EnableCriticalPath = value;
            }
        }

        private GanttControl.DiagramTypes m_DiagramType;
        /// <summary>
        /// The value is stored even without a control. With a control it is copied into the
        /// settings. ResourcePlan also turns off path dimming and changes a TextAndResources text
        /// display to Text. Last, the view models are rebuilt for the new type and the change is
        /// announced through the controller's Do.
        /// </summary>
        public GanttControl.DiagramTypes DiagramType
        {
            get { return m_DiagramType; }
            set
            {
                if (m_DiagramType == value)
                    return;
                    
                m_DiagramType = value;
                if (GanttControl == null)
                    return;
                GanttControl.GanttSettings.DiagramType = m_DiagramType;
                if (m_DiagramType == GanttControl.DiagramTypes.ResourcePlan)
                {
                    GanttControl.GanttSettings.PathDimming = false;
                    if (GanttControl.GanttSettings.ItemTextDisplay == GanttControl.ItemTextDisplayModes.TextAndResources)
                        GanttControl.GanttSettings.ItemTextDisplay = GanttControl.ItemTextDisplayModes.Text;
                }
                MainGanttController.Do(main => 
                                    {
                                        main.InitViewModels(m_DiagramType);
                                        main.OnDiagramTypeChanged();
                                    });
            }
        }
        #endregion ..ModelData

        /// <summary>
        /// Alias for MainGanttController.
        /// </summary>
        public MainGanttControllerClass Controller { get { return MainGanttController; } }
        
        #region EmbeddedObjects
        /// <summary>
        /// Created in the constructor with random bar colors and reset by Clear.
        /// </summary>
        private ColorCycler m_ColorCycler;
        public ColorCycler ColorCycler { get { return m_ColorCycler; } }
        
        #endregion
        
        #region CTOR and Event Handlers
        /// <summary>
        /// The order matters. The business logic and the histories exist before any collection is
        /// assigned, and the collections go through their setters so they are wired at once. The
        /// default calendar and the default format styles are added before the project settings are
        /// created.
        /// </summary>
        public ModelClass()
        {
			// Sets the nil logic explicitly, so BusinessLogic is never null after construction.
			BusinessLogic = new GanttModelNilBusinessLogic();

            ItemFlagsProvider = new ItemFlagsProvider(this);
		
			historyTasks = new GenericUndoRedo.UndoRedoHistory<ITaskItemCollectionOwner>(this);
			historyGroups = new GenericUndoRedo.UndoRedoHistory<IGroupItemCollectionOwner>(this);
			historyResources = new GenericUndoRedo.UndoRedoHistory<IResourceItemCollectionOwner>(this);
			historySkills = new GenericUndoRedo.UndoRedoHistory<ISkillItemCollectionOwner>(this);
			historyCalendars = new GenericUndoRedo.UndoRedoHistory<ICalendarItemCollectionOwner>(this);
            historyTemplateStyles = new GenericUndoRedo.UndoRedoHistory<ITemplateFormatStyleProviderOwner>(this);
            historyGantt = new GenericUndoRedo.UndoRedoHistory<IGanttHistoryProxyOwner>(this);
			                                     
			m_ResolveActions = new ResolveKeyActions(this);

			// Assigned to the field, not through the setter, and filled with the default styles at
			// once.
			m_FormatStyleTemplates = new FormatStyleProvider(this, true);
			// Some defaults
			m_FormatStyleTemplates.AddDefaultFormatStyles();

			// Each setter call below clears nothing, because the fields are still null, and wires
			// the new empty collection.
			Tasks = new TaskItemCollection(this, true);
			Groups = new GroupItemCollection(this, true);
			Resources = new ResourceItemCollection(this, true);
			Skills = new SkillItemCollection(this, true);
			CalendarList = new IS.Gantt.Calendars.CalendarCollection(this, true);
			if (m_CalendarList != null) // Could be null if serialization is in progress.
				m_CalendarList.AddDefaultCalendar();
				
			ProjectBaselines = new ProjectBaselineCollection(this, true);
			
			// The Project setter already attaches the model and control. The two lines after it
			// set the same values again.
			Project = new ProjectSettings();
			m_Project.ModelContext = this;				
			m_Project.GanttControl = GanttControl;

            // New models number WBS codes automatically until a caller changes the mode.
            WbsNumberingMode = WbsNumberingModes.Auto;

            m_ColorCycler = new ColorCycler();
            m_ColorCycler.RandomBarColors = true;
		}
		
		/// <summary>
		/// The cost and work totals are computed by the task collection. The optional filter is
		/// passed on unchanged, and a null filter is the default.
		/// </summary>
		public decimal TotalCost(Predicate<TaskItem> filter = null)  		                             
		{
			return m_Tasks.TotalCost(filter); 
		}
		
		public decimal CompletedCost(Predicate<TaskItem> filter = null)  
		{
			return m_Tasks.CompletedCost(filter); 
		}
		
		public decimal PlannedCost(Predicate<TaskItem> filter = null)  
		{
			return m_Tasks.PlannedCost(filter); 
		}
		
		public decimal TotalWorkingHours(Predicate<TaskItem> filter = null)	
		{
			return m_Tasks.TotalWork(filter); 
		}
		
		/// <summary>
		/// When the persistency manager can provide baselines, it does all the work, including
		/// visibility. Otherwise a missing collection is created, a snapshot of the current data is
		/// taken and shown or hidden as requested, the rows are refreshed, the model is marked
		/// modified and listeners are told.
		/// </summary>
		public void AddProjectBaseline(string text, string description, ProjectBaselineTypes baselineType, bool baselineVisible)
		{
		    IPersistencyManager PersMgr = MainGanttController.PersistencyManager;
		    if ( (PersMgr != null) && PersMgr.IsProjectBaselineProvider)
		    {
		            PersMgr.AddProjectBaseLine(text, description, baselineType, baselineVisible);
		    }
		    else
		    {
                if (ProjectBaselines == null)
                    ProjectBaselines = new ProjectBaselineCollection(this, true);
                ProjectBaseline bl = ProjectBaselines.TakeSnapshot(text, description, baselineType);
                bl.Visible = baselineVisible;
                
        		MainGanttController.Do(main =>
       											{
       												main.LayoutLogicController.PerformRowsUpdate();
       												SetModified();
       												main.OnBaselinesChanged();
       											});

		    }
		}
		/// <summary>
		/// An unknown key does nothing. A baseline that still holds items is only made visible
		/// again. An empty one can be filled only by a baseline-providing persistency manager, and
		/// this method does not set Visible on that path. Without such a provider the baseline
		/// stays as it was.
		/// </summary>
		public void LoadProjectBaseline(string key)
		{
		    ProjectBaseline bl = ProjectBaselines.FindItemByKey(key);
		    if (bl == null)
                return;
            if (!bl.Items.IsNullOrEmpty())
            {
                bl.Visible = true;
                return;
            }
		    IPersistencyManager PersMgr = MainGanttController.PersistencyManager;
		    if ( (PersMgr != null) && PersMgr.IsProjectBaselineProvider)
		    {
                PersMgr.LoadProjectBaseline(key);
            }
		}
		/// <summary>
		/// Any exception is swallowed, so the baselines after a failing one are left loaded.
		/// </summary>
		public void UnloadAllProjectBaselines()
		{
            try
            {
                if (ProjectBaselines != null)
                    ProjectBaselines.ForEach(bl => UnloadProjectBaseline(bl.Key));
            }
            catch 
            {
            }
		}
		/// <summary>
		/// Only baselines that the persistency manager can reload lose their items. A locally taken
		/// snapshot keeps its items and is only hidden, because LoadProjectBaseline could not bring
		/// them back and instead just shows a baseline that still has items.
		/// </summary>
		public void UnloadProjectBaseline(string key)
		{
		    ProjectBaseline bl = ProjectBaselines.FindItemByKey(key);
		    if (bl == null)
                return;
		    IPersistencyManager PersMgr = MainGanttController.PersistencyManager;
            //If the project baseline provider is a PersisteceManager then we assume it made itself a lot of space
            //by free'ing up the items of the project baseline.
		    if ((PersMgr != null) && PersMgr.IsProjectBaselineProvider && (bl.Items != null) )
		    {
                bl.Items.Clear();
            }
            bl.Visible = false;
		}

		/// <summary>
		/// Yields one entry for each visible baseline that holds the task. For example, with three
		/// visible baselines of which two contain the key, two entries are returned, in collection
		/// order.
		/// </summary>
		public IEnumerable<ProjectBaselineData> VisibleProjectBaselineTasks(string taskKey)
		{
			return VisibleProjectBaselines
						.Where(bl => bl.Items.ContainsKey(taskKey))
						.Select(bl => bl.Items[taskKey]);
		}

		#endregion ..CTOR and Event Handlers		
		
		#region Behaviors


        #region OverridableBehaviors
		/// <summary>
		/// All resolution is handed to the ResolveKeyActions built in the constructor.
		/// </summary>
		public override IActiveLinkTarget ResolveItem(Type type, string key)
		{
			return m_ResolveActions.Resolve(type, key);
		}
		#endregion ...Overridable Behaviors

        #region SynchronousBehaviours
        /// <summary>
        /// Starts a load with change tracking on.
        /// </summary>
        public void BeginLoadData()
        {
            BeginLoadData(true);
        }

        /// <summary>
        /// Prepare for data loading operation. In general it clears all collections, sets trackingflags,
        /// enters a critical section while resetting any locks and freezings
        /// </summary>
        /// <param name="trackChanges">
        /// If truet tracking of changes is turned on (and on by default)
        /// </param>
        public void BeginLoadData(bool trackChanges)
		{
			// Collection events are detached first, so replacing or restoring whole collections
			// does not restart the items-changed timer once per change. EndLoadData attaches them
			// again.
			ReleaseCollectionEvents();

			// This must always be reset. Otherwise SerializeData may fail to true (e.g. version 1.1.3 of the app).
			TrackChanges = trackChanges;

			// Without a controller only the events and tracking flag are handled. Otherwise layout
			// is suspended and the critical section is entered until EndLoadData leaves it.
			if (MainGanttController != null)
			{
				MainGanttController.SuspensionController.SuspendItemLayout(false);
				MainGanttController.BeginCriticalSection();
				MainGanttController.ControllerStatus = "Loading";
			}
		}


        /// <summary>
        /// This is the counterpart operation to the BeginLoadData. It also helps with the finalization
        /// of the deserialization. Things such as recalculation, fixing consistency, clearing histories.
        /// Defining the modification state of the model, rebuilding the selected items.
        /// Basically it brings the model into the state where it can be displayed and edited.
        /// </summary>
        /// <param name="options">
        /// includes all possibilities, most of which are described in the code. Please use bitwise or to
        /// construct an value with multiple options from the EndLoadDataOptions enumeration.
        /// </param>
		public void EndLoadData(EndLoadDataOptions options)
		{
			// Rewiring runs first, because the consistency fix, the recalculation and
			// FixBusinessLogic below work on collections that must already have this model as
			// context and be finalized.
			FinalizeDeSerialization(options.HasFlag(EndLoadDataOptions.FinalizeProjectSettings));
			
			try
			{
				// FixConsistency runs before the recalculation, so the tasks are recalculated
				// against repaired references.
				if (options.HasFlag(EndLoadDataOptions.FixConsistency))
					FixConsistency();

				if (options.HasFlag(EndLoadDataOptions.RecalculateTasks) && Tasks != null)
					Tasks.Recalculate();


				// this may fix item IDs and so we need to do this after EndLoadData 
				// has reconnected all collections.
				if (options.HasFlag(EndLoadDataOptions.FixConsistency))
					this.FixBusinessLogic(/*ReassignItemIDs*/false);

				// Clears every dirty flag once the data is fixed and recalculated.
				if (options.HasFlag(EndLoadDataOptions.ResetModifiedState))
					ResetModified();

				// This sets the SelectedItems of all viewmodels for all afteload collections in one pass.
				if (options.HasFlag(EndLoadDataOptions.RebuildSelectedItems))
					RebuildSelectedItems();
				else if (options.HasFlag(EndLoadDataOptions.RebuildSelectedItemsBack))
					RebuildSelectedItemsBack();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Failures while restoring the status, leaving the critical section or resuming
				// layout are swallowed, so the history clearing, notifications and event setup
				// below still run.
				try
				{
				    MainGanttController.Do(main => 
				                            {
                                                main.RestoreControllerStatus();
                                                main.EndCriticalSection(false);
                                                // The rows and bars are rebuilt from the collections just loaded or restored.
                                                main.LayoutLogicController.NeedsRowsUpdate();
                                                // Matches the suspension in BeginLoadData, so the
                                                // rows marked for update just above are laid out
                                                // here.
                                                main.SuspensionController.ResumeItemLayout();
				                            });
                }
				catch (Exception) 
				{}
				// History is cleared if we just loaded a whole project, not if we load a smaller selection of items
				// from a larger repository (e.g. a repository).
				if (options.HasFlag(EndLoadDataOptions.ClearHistory))
					HistoryClear();
					
				// Notifies in a fixed order: project settings, then after-load, then baselines.
				MainGanttController.Do(main =>
				                            {
                								main.OnProjectSettingsChanged(Project);
                								main.OnAfterLoadProject(Project);
				                                main.OnBaselinesChanged();
				                            });

				// Attaches the collection events again. It is guarded, so this does nothing if
				// they are still attached.
				SetupCollectionEvents();
				// Runs again after the notifications above, so any flag they set is cleared as
				// well.
				if (options.HasFlag(EndLoadDataOptions.ResetModifiedState))
					ResetModified();
                // Tracking is always turned back on, so BeginLoadData(false) only switches it off
                // for the length of the load.
                TrackChanges = true;
            }
		}

		/// <summary>
		/// Convenience overload that also runs the project-settings hooks.
		/// </summary>
		public void FinalizeDeSerialization()
		{
			FinalizeDeSerialization(true);
		}

        /// <summary>
        /// Yields the collections in a fixed order that sets the finalize order. Fields may be
        /// null, and callers filter with OfType, which drops null entries, so a missing baseline
        /// collection is skipped.
        /// </summary>
        protected IEnumerable<IFoundationItemCollection> GetCollections ()
        {
            yield return m_FormatStyleTemplates; 
            yield return m_ProjectBaselines;
            yield return m_CalendarList;
            yield return m_Skills;
            yield return m_Resources;
            yield return m_Tasks;
            yield return m_Groups;
        }

		/// <summary>
		/// Needs MainGanttController, and, when FinalizeProjectSettings is true, a non-null
		/// m_Project.
		/// </summary>
		public void FinalizeDeSerialization(bool FinalizeProjectSettings)
		{
            if (FinalizeProjectSettings)
				m_Project.FinalizeDeSerializationBeforeLoad(this);

			// Written to the field only. The loop below then gives every collection tracking on.
			m_TrackChanges = true;
			MainGanttController.ControllerStatus = "Rewiring";
			
			NextLayoutVersion();
			// Just being save...
			if (m_CalendarList != null) // Could be null if serialization is in progress.
				m_CalendarList.AddDefaultCalendar();
			if (m_FormatStyleTemplates != null)
				m_FormatStyleTemplates.AddDefaultFormatStyles();

			// First pass: every collection, including those assigned straight to fields by
			// deserialization, gets this model as context. Only then does the second pass finalize
			// them one after another in the GetCollections order.
			GetCollections().OfType<IFoundationItemCollection>().ForEach(col => col.ModelContext = this);
            GetCollections().OfType<IFoundationItemCollection>().ForEach(col => 
			                                                                {
                                                                                col.FinalizeDeSerialization();
                                                                                col.CleanUpAndDisposeItems = true;
                                                                                col.TrackChanges = m_TrackChanges;
			                                                                });
                                                                            
			
			MainGanttController.RestoreControllerStatus();

			// The after-load hook gets the control, which may be null when no ParentController is
			// set.
			if (FinalizeProjectSettings)
				m_Project.FinalizeDeSerializationAfterLoad(this.GanttControl);
        }


        #endregion ..SynchronousBehaviors

        #region IsolatedBehaviours
        /// <summary>
        /// Possibly an inefficient implementation currently of the thread save version of undo history.
        /// </summary>
		public void Undo()
		{
		    // Returns without action unless the current view allows editing, the control's own
		    // MaxUndoLevels (not this model's) is at least 1, and some history can undo.
		    // GanttControl and its CurrentView must exist.
		    if (!(this.GanttControl.CurrentView.AllowEdit &&
                this.GanttControl.MaxUndoLevels >= 1) || 
                !CanUndo)
			    return;
			// The lock is held until the finally block below, so undo, redo and the history
			// methods that take the same lock cannot overlap.
			Monitor.Enter(LockMementum);
			// Captured so the view-mode change event fires only when the undo actually changed the
			// mode.
			GanttControl.ViewModes OldViewMode = this.GanttControl.ViewMode;
			try
			{
				Helpers.CursorWait();
				BeginLoadData();
				// The six collection histories undo in parallel, each only if it has a step of its
				// own. WaitAll returns after at most 30000 ms (30 seconds) even if some are still
				// running. A task that throws makes WaitAll throw an AggregateException.
				System.Threading.Tasks.Task.WaitAll(new[] {
                        Task.Run(() => 
							        {
        						        if (historyTasks.CanUndo)
						                    historyTasks.Undo();
					                }),
				        Task.Run(() => 
					                {
						                if (historyGroups.CanUndo)
						                    historyGroups.Undo();
					                }),
				        Task.Run(() => 
					                {
        						        if (historyResources.CanUndo)
						                    historyResources.Undo();
					                }),
				        Task.Run(() => 
					                {
						                if (historyCalendars.CanUndo)
						                    historyCalendars.Undo();
                                    }),
                        Task.Run(() =>
                                    {
                                        if (historySkills.CanUndo)
                                            historySkills.Undo();
                                    }),
                        Task.Run(() =>
                                    {
                                        if (historyTemplateStyles.CanUndo)
                                            historyTemplateStyles.Undo();
                                    })
				    }, 30000);

				// View state is undone last, on the calling thread, and then copied back onto the
				// control. This can change the granularity, dates, view mode, selection and scroll
				// position.
				if (historyGantt.CanUndo)
				{
					historyGantt.Undo();
					GetGanttHistoryProxyValues();
				}
			}
			catch (Exception ex)
            { 
                throw ex; 
            }
			finally
			{
				// Only the selection is rebuilt. There is no consistency fix, recalculation,
				// history clearing or flag reset, so the restored snapshot stays as the history
				// held it.
				EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
				
				Helpers.CursorDefault();
				Monitor.Exit(LockMementum);
			}
			// Raised after the lock is released. The view-mode event fires only when the mode
			// differs from the one captured before the undo.
			MainGanttController.Do(main => 
			                                {
                                                if (this.GanttControl != null && this.GanttControl.ViewMode != OldViewMode)
                    							    main.OnViewModeChanged();
    							                main.StartItemsChangedEventTimer();
    							                main.OnUndoRedoCalled();
			                                 });

        }

		public void Redo()
		{
		    // Same guard as Undo, but it checks CanRedo.
		    if (!(this.GanttControl.CurrentView.AllowEdit &&
                this.GanttControl.MaxUndoLevels >= 1) || 
                !CanRedo)
			    return;

			Monitor.Enter(LockMementum);
			GanttControl.ViewModes OldViewMode = this.GanttControl.ViewMode;
			try
			{
				Helpers.CursorWait();

				BeginLoadData();

				// Each collection history redoes only if it has a redo step. WaitAll returns after
				// at most 30000 ms.
				System.Threading.Tasks.Task.WaitAll(new[] {
                        Task.Run(() => 
							        {
        						        if (historyTasks.CanRedo)
						                    historyTasks.Redo();
					                }),
				        Task.Run(() => 
					                {
						                if (historyGroups.CanRedo)
						                    historyGroups.Redo();
					                }),
				        Task.Run(() => 
					                {
										if (historyResources.CanRedo)
						                    historyResources.Redo();
					                }),
				        Task.Run(() => 
					                {
        						        if (historyCalendars.CanRedo)
						                    historyCalendars.Redo();
					                }),
                        Task.Run(() =>
                                    {
                                        if (historySkills.CanRedo)
                                            historySkills.Redo();
                                    }),
                        Task.Run(() =>
                                    {
                                        if (historyTemplateStyles.CanRedo)
                                            historyTemplateStyles.Redo();
                                    })
				}, 30000);

				// View state is redone and applied to the control after the collections, as in
				// Undo.
				if (historyGantt.CanRedo)
				{
					historyGantt.Redo();
					GetGanttHistoryProxyValues();
				}
			}
			catch (Exception)
            { 
                throw; 
            }
			finally
			{
				EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
				
				Helpers.CursorDefault();
				Monitor.Exit(LockMementum);
			}

            // The same notifications as Undo, but called directly instead of through Do.
            MainGanttControllerClass main = MainGanttController;
            if (this.GanttControl != null && this.GanttControl.ViewMode != OldViewMode)
                main.OnViewModeChanged();
            main.StartItemsChangedEventTimer();
            main.OnUndoRedoCalled();
		}
		
		/// <summary>
		/// Unlike Redo, there is no edit or undo-level check. RedoIsolated is called on all six
		/// collection histories unconditionally, and the view-state history is not touched. WaitAll
		/// here has no timeout.
		/// </summary>
		internal void RedoIsolated()
		{
			Monitor.Enter(LockMementum);
            GanttControl.ViewModes OldViewMode = this.GanttControl.ViewMode;
			try
			{
				Helpers.CursorWait();
				BeginLoadData();
				System.Threading.Tasks.Task.WaitAll(
                        Task.Run(() => 
							        {
										historyTasks.RedoIsolated();
					                }),
				        Task.Run(() => 
					                {
										historyGroups.RedoIsolated();
					                }),
				        Task.Run(() => 
					                {
										historyResources.RedoIsolated();
					                }),
				        Task.Run(() => 
					                {
        								historyCalendars.RedoIsolated();
					                }),
                        Task.Run(() =>
                                    {
                                        historySkills.RedoIsolated();
                                    }),
                        Task.Run(() =>
                                    {
                                        historyTemplateStyles.RedoIsolated();
                                    })
				    );
			}
			catch (Exception)
            { 
                throw; 
            }
			finally
			{
				EndLoadData(EndLoadDataOptions.RebuildSelectedItems);
				
				Helpers.CursorDefault();
				Monitor.Exit(LockMementum);
			}
			// Raised after the lock is released. OnUndoRedoCalled is not raised on this path.
			MainGanttController.StartItemsChangedEventTimer();
            if (this.GanttControl != null && this.GanttControl.ViewMode != OldViewMode)
        	    MainGanttController.OnViewModeChanged();
		}

		/// <summary>
		/// Copies the current view state into the proxy. The granularity comes from this model and
		/// everything else from the control, which must exist. A missing selection is stored as a
		/// null key.
		/// </summary>
		private void SetGanttHistoryProxyValues()
		{
			m_GanttHistory.StartDate = GanttControl.StartDate;
			m_GanttHistory.EndDate = GanttControl.EndDate;
			m_GanttHistory.ScrollYValue = GanttControl.vScrollBar.Value;
			m_GanttHistory.ViewMode = GanttControl.ViewMode;
			m_GanttHistory.Granularity = Granularity;
			if (GanttControl.LastSelectedItem == null)
				m_GanttHistory.LastSelectedItemKey = null;
			else
				m_GanttHistory.LastSelectedItemKey = GanttControl.LastSelectedItem.Key;
			m_GanttHistory.TaskLayoutUserMode = MainGanttController.LayoutLogicController.TaskLayoutUserMode;
			m_GanttHistory.Modified = GanttControl.Modified;
		}
		
		/// <summary>
		/// Applies a restored proxy to the control. Setting Granularity may snap every task date
		/// and raise events. The saved key is looked up in tasks first, then in groups, and a key
		/// found in neither leaves the selection unchanged.
		/// </summary>
		private void GetGanttHistoryProxyValues()
		{
			try
			{
				Granularity = m_GanttHistory.Granularity;
				GanttControl.StartDate = m_GanttHistory.StartDate;
				GanttControl.EndDate = m_GanttHistory.EndDate;
				GanttControl.ViewMode = m_GanttHistory.ViewMode;
				MainGanttController.LayoutLogicController.m_TaskLayoutUserMode = m_GanttHistory.TaskLayoutUserMode;
                if (!String.IsNullOrEmpty(m_GanttHistory.LastSelectedItemKey))
                {
                    if (m_Tasks.ContainsKey(m_GanttHistory.LastSelectedItemKey))
                        MainGanttController.CurrentView.LastSelectedItem = m_Tasks.FindItemByKey(m_GanttHistory.LastSelectedItemKey);
                    else if (m_Groups.ContainsKey(m_GanttHistory.LastSelectedItemKey))
                        MainGanttController.CurrentView.LastSelectedItem = m_Groups.FindItemByKey(m_GanttHistory.LastSelectedItemKey);
                }
                
				GanttControl.vScrollBar.Enabled = true;
				// The scroll value is clamped to the current range. For example, with Minimum 0,
				// Maximum 500 and LargeChange 100, a saved value of 450 gives min(400, 450) = 400,
				// then max(0, 400) = 400.
				GanttControl.vScrollBar.Value = Math.Max(GanttControl.vScrollBar.Minimum,
														Math.Min(  GanttControl.vScrollBar.Maximum - GanttControl.vScrollBar.LargeChange,
																	m_GanttHistory.ScrollYValue)); 
																				
				// The model-level dirty flag comes from the snapshot. Because every exception in
				// this method is swallowed, a failure earlier leaves this and later values
				// unchanged.
				bModified = m_GanttHistory.Modified;
			}
			catch {}
		}

        /// <summary>
        /// All histories are atomic
        /// </summary>
		public void HistorySetUndoPoint()
		{
		    // Does nothing when the control's MaxUndoLevels is below 1. The view state is recorded
		    // first on the calling thread, then the six collections are snapshotted in parallel,
		    // with a wait of at most 20000 ms. This method does not take LockMementum.
		    if (GanttControl.MaxUndoLevels < 1)
			    return;
			try
			{
				SetGanttHistoryProxyValues();
				historyGantt.Do(new GanttHistoryProxyMemento(m_GanttHistory));
				System.Threading.Tasks.Task.WaitAll(new[] {
                        Task.Run(() => 
					                {
        						        historyTasks.Do(new TaskItemCollectionMemento(this.m_Tasks));
					                }),
				        Task.Run(() => 
					                {
						                historyGroups.Do(new GroupItemCollectionMemento(this.m_Groups));
					                }),
				        Task.Run(() => 
					                {
        						        historyResources.Do(new ResourceItemCollectionMemento(this.m_Resources));
					                }),
				        Task.Run(() => 
					                {
						                historyCalendars.Do(new CalendarItemCollectionMemento(this.m_CalendarList));
                                    }),
                        Task.Run(() =>
                                    {
                                        historySkills.Do(new SkillItemCollectionMemento(this.m_Skills));
                                    }),
                        Task.Run(() =>
                                    {
                                        historyTemplateStyles.Do(new TemplateFormatStyleProviderMemento(this.m_FormatStyleTemplates));
                                    })
				}, 20000);
			}
			catch (Exception ex)
            { 
                throw ex; 
            }
		}
		
		/// <summary>
		/// The isolated form of HistorySetUndoPoint. It stores snapshots through DoIsolated under
		/// the lock and waits for all tasks with no timeout.
		/// </summary>
		internal void HistorySetIsolated()
		{
		    if (GanttControl.MaxUndoLevels < 1)
			    return;
			Monitor.Enter(LockMementum);
			try
			{
				SetGanttHistoryProxyValues();
				historyGantt.DoIsolated(new GanttHistoryProxyMemento(m_GanttHistory));
				System.Threading.Tasks.Task.WaitAll(
                        Task.Run(() => 
					                {
        						        historyTasks.DoIsolated(new TaskItemCollectionMemento(this.m_Tasks));
					                }),
				        Task.Run(() => 
					                {
						                historyGroups.DoIsolated(new GroupItemCollectionMemento(this.m_Groups));
					                }),
				        Task.Run(() => 
					                {
        						        historyResources.DoIsolated(new ResourceItemCollectionMemento(this.m_Resources));
					                }),
				        Task.Run(() => 
					                {
						                historyCalendars.DoIsolated(new CalendarItemCollectionMemento(this.m_CalendarList));
                                    }),
                        Task.Run(() =>
                                    {
                                        historySkills.DoIsolated(new SkillItemCollectionMemento(this.m_Skills));
                                    }),
                        Task.Run(() =>
                                    {
                                        historyTemplateStyles.DoIsolated(new TemplateFormatStyleProviderMemento(this.m_FormatStyleTemplates));
                                    })
				);
			}
			catch (Exception ex)
            { 
                throw ex; 
            }
			                   
                finally
			{
				Monitor.Exit(LockMementum);
			}
		}		

		/// <summary>
		/// Turns the isolated snapshots in every history into an undo point under the lock, then
		/// raises OnHistoryChanged once the lock is released.
		/// </summary>
		internal void HistorySetUndoPointFromIsolated()
		{
		    if (GanttControl.MaxUndoLevels < 1)
			    return;
			Monitor.Enter(LockMementum);
			try
			{
				SetGanttHistoryProxyValues();
				historyGantt.SetUndoFromIsolated();
				System.Threading.Tasks.Task.WaitAll(
                        Task.Run(() => 
					                {
        						        historyTasks.SetUndoFromIsolated();
					                }),
				        Task.Run(() => 
					                {
						                historyGroups.SetUndoFromIsolated();
					                }),
				        Task.Run(() => 
					                {
        						        historyResources.SetUndoFromIsolated();
					                }),
				        Task.Run(() => 
					                {
						                historyCalendars.SetUndoFromIsolated();
                                    }),
                        Task.Run(() =>
                                    {
                                        historySkills.SetUndoFromIsolated();
                                    }),
                        Task.Run(() =>
                                    {
                                        historyTemplateStyles.SetUndoFromIsolated();
                                    })
				);
			}
			catch (Exception ex)
            { 
                throw ex; 
            }
			                   
                finally
			{
				Monitor.Exit(LockMementum);
			}
			MainGanttController.OnHistoryChanged();
		}			

		/// <summary>
		/// Clears the isolated snapshots one after another on the calling thread, in contrast to
		/// the parallel methods above.
		/// </summary>
		internal void HistoryClearIsolated()
		{
		    if (GanttControl.MaxUndoLevels < 1)
			    return;
			Monitor.Enter(LockMementum);
			try
			{
				historyGantt.ClearIsolated();
				historyTasks.ClearIsolated();
				historyGroups.ClearIsolated();
				historyResources.ClearIsolated();
				historySkills.ClearIsolated();
				historyCalendars.ClearIsolated();
                historyTemplateStyles.ClearIsolated();
			}
			catch (Exception)
            { 
            	throw;
            }

			finally
			{
				Monitor.Exit(LockMementum);
			}

		}
        #endregion ..Isolated Behaviors

		/// <summary>
		/// Null checks let this run whatever histories exist. It does not check the control's
		/// MaxUndoLevels and always raises OnHistoryChanged after the lock is released.
		/// </summary>
		public void HistoryClear()
		{
			Monitor.Enter(LockMementum);
			try
			{
                if (historyTasks != null)
				    historyTasks.Clear();
                if (historyGroups != null)
				    historyGroups.Clear();
                if (historyResources != null)
				    historyResources.Clear();
                if (historySkills != null)
				    historySkills.Clear();
                if (historyCalendars != null)
				    historyCalendars.Clear();
                if (historyTemplateStyles != null)
                    historyTemplateStyles.Clear();
                if (historyGantt != null)
				    historyGantt.Clear();
			}
			catch (Exception) 
			{
				throw;
			}
			finally
			{
				Monitor.Exit(LockMementum);
			}

			MainGanttController.OnHistoryChanged();
		}
        /// <summary>
        /// Sets only the model-level flag. The collections keep their own flags.
        /// </summary>
        public void SetModified()
        {
            bModified = true;
        }
		
		/// <summary>
		/// Clears only the model-level flag, unlike ResetModified, which clears every part.
		/// </summary>
		public void ResetModifiedFlag()
		{
			bModified = false;
		}
		
		/// <summary>
		/// Reset dirty flags
		/// </summary>
		public void ResetModified()
		{
			// Tasks, Groups, Resources, Skills, CalendarList, Project and historyGantt must exist.
			// Baselines and templates are reset only when present.
			bModified = false;
			Tasks.ResetModified();
			Groups.ResetModified();
			Resources.ResetModified();
			Skills.ResetModified();
			CalendarList.ResetModified();
			
			if (ProjectBaselines != null)
				ProjectBaselines.ResetModified();
            if (FormatStyleTemplates != null)
                FormatStyleTemplates.ResetModified();
            Project.Modified = false;
			historyGantt.ResetCurrentModified();
		}
		
		public void SetHistoryModified()
		{
			// Marks the view-state history as modified.
			historyGantt.SetHistoryModified();
		}

		#region BinarySerialization
        /// <summary>
        /// Writes a fixed sequence: a header int, then tasks, groups, resources, calendars, skills,
        /// project settings and baselines. DeSerializeData reads back exactly this order, so a
        /// change to either side needs the same change in the other. The format-style templates are
        /// not written.
        /// </summary>
        public void SerializeData(string fileName)
        {
            MainGanttController.OnBeforeSaveProject();
		    Helpers.CursorWait();
		    Stream stream = null;
            int numOfTables = 2;
            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            try
            {
                stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(stream, numOfTables);
                formatter.Serialize(stream, m_Tasks);
                formatter.Serialize(stream, m_Groups);
                formatter.Serialize(stream, m_Resources);
                formatter.Serialize(stream, m_CalendarList);
                formatter.Serialize(stream, m_Skills);
                // Lets the project settings gather their values before they are written.
                m_Project.FillMemberVariables();
                formatter.Serialize(stream, m_Project);
                formatter.Serialize(stream, m_ProjectBaselines);
            }
            catch (SerializationException)
            {
                throw;
            }
            catch (Exception)
            {
                // The cursor is also reset in finally, so it is restored on every path.
                Helpers.CursorDefault();
                throw;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                Helpers.CursorDefault();
            }
        }
        
        /// <summary>
        /// Runs only when some calendar has IsResourceCalendar set but is not a ResourceCalendar
        /// instance. Each such calendar is copied into a new ResourceCalendar, while all other
        /// calendars move into the new list as the same objects.
        /// </summary>
        private void FixCalendarList()
        {
            if (!m_CalendarList.IsNullOrEmpty() && m_CalendarList.Any(cal => cal.IsResourceCalendar && !(cal is ResourceCalendar)))
            {
                IS.Gantt.Calendars.CalendarCollection NewCalendarList = new IS.Gantt.Calendars.CalendarCollection();
                foreach (IS.Gantt.Calendars.Calendar cal in m_CalendarList)
                {
                    if (cal.IsResourceCalendar)
                    {
                        ResourceCalendar calendarCopy = new ResourceCalendar();
                        cal.CopyTo(calendarCopy);
                        NewCalendarList.Add(calendarCopy);
                    }
                    else
                       NewCalendarList.Add(cal); 
                }
                // The old list is cleared with tracking and item disposal off, because the
                // calendars that moved are still in use in the new list. CleanUpAndDisposeItems
                // for the new list is set later by FinalizeDeSerialization.
                m_CalendarList.TrackChanges = false;
                m_CalendarList.CleanUpAndDisposeItems = false;
                m_CalendarList.Clear();
                m_CalendarList = NewCalendarList;
                m_CalendarList.ModelContext = this;
                m_CalendarList.TrackChanges = m_TrackChanges;
            }
        }

        /// <summary>
        /// Represents the central deserialisation functionality 
        /// on the local filesystem using binary serialisation.
        /// </summary>
        /// <param name="fileName">
        /// the path
        /// </param>
        public void DeSerializeData(string fileName)
        {
            // The current model is emptied before the file is opened, so a file that cannot be
            // opened still leaves an empty model.
            MainGanttController.OnBeforeLoadProject();
            Clear();
            Helpers.CursorWait();
            Stream tap = null;
            try
            {
                tap = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                // An open failure resets the cursor and rethrows before BeginLoadData, so no load
                // bracket is open on this path.
                tap?.Dispose();
                Helpers.CursorDefault();
                throw ex;
            }
            // Sets this model as the context's additional object, so objects being deserialized
            // can reach the model.
            StreamingContext context = new StreamingContext(StreamingContextStates.File, this);
			BeginLoadData();
            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, context);
			formatter.Binder = new VersionIndependentDeserializationBinder();

		    try
		    {
				// The header is read to keep the stream position aligned, and the collections
				// follow in the order SerializeData wrote them.
				int numOfTables = (int)formatter.Deserialize(tap);

				// Assigned to the fields, bypassing the setters. The old instances were already
				// emptied by Clear, and the wiring happens in FinalizeDeSerialization through
				// EndLoadData.
				m_Tasks = (TaskItemCollection)formatter.Deserialize(tap);
				m_Groups = (GroupItemCollection)formatter.Deserialize(tap);
				m_Resources = (ResourceItemCollection)formatter.Deserialize(tap);
				m_CalendarList = (IS.Gantt.Calendars.CalendarCollection)formatter.Deserialize(tap);
				m_Skills = (SkillItemCollection)formatter.Deserialize(tap);
				m_Project = (ProjectSettings)formatter.Deserialize(tap);
				// one table optional; at the end to retain backwards compatibility.
                if (tap.Position < tap.Length)
				    m_ProjectBaselines = (ProjectBaselineCollection)formatter.Deserialize(tap);
			}
		    catch (SerializationException ex)
		    {
		    throw ex;
		    }
		    catch (IOException ex)
		    {
		    throw ex;
		    }
		    catch (Exception ex)
		    {
		        throw ex;
		    }
		    finally
		    {
				// The finally block runs on failure too, so a partly read model is still finalized
				// and the load bracket is always closed.
				if (tap != null)
				{
					tap.Close();
					tap.Dispose();
				}
				// A deserialized clsProject is copied into a new ProjectSettings and disposed, so
				// on this path the model keeps a ProjectSettings instance.
				if (m_Project is clsProject)
				{
					ProjectSettings priorProject = new ProjectSettings(this);
					m_Project.CopyTo(priorProject);
					m_Project.Dispose();
					m_Project = priorProject;
				}
				// The calendar list is corrected before EndLoadData, so the rewiring and
				// consistency fix see the corrected list.
				FixCalendarList();
			    EndLoadData(EndLoadDataOptions.FinalizeProjectSettings | EndLoadDataOptions.ResetModifiedState | EndLoadDataOptions.ClearHistory |
					EndLoadDataOptions.FixConsistency | EndLoadDataOptions.RebuildSelectedItems);
                
                // After a binary load the control always returns to the task view.
                GanttControl.ViewMode = GanttControl.ViewModes.Tasks;
				Helpers.CursorDefault();
			}
        }
		#endregion ..BinarySerialization

		#region XmlSerializationOfGanttModel
        /// <summary>
        /// The whole model is wrapped in a ProjectAdapter and written by the model's XML
        /// serializer. Flush(true) forces the data to disk before the stream is closed.
        /// </summary>
        public void SerializeDataXML(string fileName)
        {
            MainGanttController.OnBeforeSaveProject();
		    Helpers.CursorWait();
            GanttModelXmlSerializer GMSerializer = null;
            ProjectAdapter PAdapter = new ProjectAdapter(this);
            FileStream Stream = null;
            try
            {
				GMSerializer = new GanttModelXmlSerializer(this);
			    Stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
				GMSerializer.Serialize(Stream, typeof(ProjectAdapter), PAdapter);
			    Stream.Flush(true);
			    Stream.Close();
		    }
		    catch (Exception ex)
		    {
		    	throw ex;
		    }
		    finally
		    {
                if (Stream != null)
                {
                    Stream.Dispose();
                    Stream = null;
                }
				Helpers.CursorDefault();
			}
        }
        
        /// <summary>
        /// The controller hook and wait cursor are used only when a control exists. Unlike
        /// DeSerializeData, the model is not cleared first. A differential load merges through
        /// FinalizeDifferentialLoad, and otherwise FinalizeDeserialization applies the adapter.
        /// </summary>
        public void DeSerializeDataXML(string fileName, bool DifferentialLoad)
        {
			if (GanttControl != null)
			{
				MainGanttController.OnBeforeLoadProject();
				Helpers.CursorWait();
			}
			
            GanttModelXmlSerializer GMSerializer = null;
            ProjectAdapter PAdapter = new ProjectAdapter(this);
            FileStream Stream = null;
            try
            {
			    BeginLoadData();

				GMSerializer = new GanttModelXmlSerializer(this);
			    Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				PAdapter = (ProjectAdapter)GMSerializer.Deserialize(Stream, typeof(ProjectAdapter));
				if (DifferentialLoad)
					PAdapter.FinalizeDifferentialLoad(this);
				else
                	PAdapter.FinalizeDeserialization(this);
				// The business logic is fixed before EndLoadData, while the load bracket is still
				// open.
				this.FixBusinessLogic(/*ReassignItemIDs*/false);
            }
		    catch (Exception ex)
		    {
		    	throw ex;
		    }
            finally
            {
			    if (Stream != null)
			    {
				    Stream.Close();
					Stream.Dispose();
				}
				// Only the selection is rebuilt. The histories, dirty flags and consistency are
				// left as they are.
				EndLoadData(EndLoadDataOptions.RebuildSelectedItems);

				Helpers.CursorDefault();
			}
        }

        /// <summary>
        /// Writes only the project settings, not the items, to the file.
        /// </summary>
        public void SerializeProjectTemplate(string fileName)
        {
            MainGanttController.OnBeforeSaveProject();
		    Helpers.CursorWait();
            GanttModelXmlSerializer GMSerializer = null;
            FileStream Stream = null;
            try
            {
				GMSerializer = new GanttModelXmlSerializer(this);
			    Stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
				GMSerializer.Serialize(Stream, typeof(ProjectSettings), m_Project);
			    Stream.Flush(true);
			    Stream.Close();
		    }
		    catch (Exception ex)
		    {
		    	throw ex;
		    }
		    finally
		    {
                if (Stream != null)
                {
                    Stream.Dispose();
                    Stream = null;
                }
				Helpers.CursorDefault();
			}
        }
        
        /// <summary>
        /// Replaces only the project settings. The collections are kept.
        /// </summary>
        public void DeserializeProjectTemplate(string fileName)
        {
            MainGanttController.OnBeforeLoadProject();
		    Helpers.CursorWait();
            GanttModelXmlSerializer GMSerializer = null;
            FileStream Stream = null;
            try
            {
				BeginLoadData();
				GMSerializer = new GanttModelXmlSerializer(this);
			    Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				// Assigned to the field without the setter, so EndLoadData with
				// FinalizeProjectSettings attaches the new settings.
				m_Project = (ProjectSettings)GMSerializer.Deserialize(Stream, typeof(ProjectSettings));
            }
		    catch (Exception ex)
		    {
		    	throw ex;
		    }
            finally
            {
			    if (Stream != null)
			    {
				    Stream.Close();
					Stream.Dispose();
				}
				// Whether deserialization failed or returned null, the model is left with a fresh
				// ProjectSettings instead of none.
				if (m_Project == null)
                    m_Project = new ProjectSettings();
				EndLoadData(EndLoadDataOptions.FinalizeProjectSettings | EndLoadDataOptions.RebuildSelectedItems);

				Helpers.CursorDefault();
			}
        }
		#endregion ..XmlSerializationOfGanttModel

        /// <summary>
        /// Repairs collections in a fixed order: skills, calendars and resources first, each only
        /// when present, then groups and tasks, which must exist. Layout is suspended throughout
        /// and resumed in finally.
        /// </summary>
        public void FixConsistency()
        {
            MainGanttController.SuspensionController.SuspendItemLayout();
            try
            {
                if (m_Skills != null)
                    m_Skills.FixConsistency();
                if (m_CalendarList != null)
                    m_CalendarList.FixConsistency();
                if (m_Resources != null)
                    m_Resources.FixConsistency();
                m_Groups.FixConsistency();
                m_Tasks.FixConsistency();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                MainGanttController.SuspensionController.ResumeItemLayout(false);
            }
        }

        /// <summary>
        /// Runs under SyncObject, and inside the controller's critical section when a controller
        /// exists. The item collections are emptied. Calendars and format styles get their defaults
        /// back, and the project settings are reset.
        /// </summary>
        public override void Clear()
		{			
			lock (SyncObject)
			{
				MainGanttControllerClass main = MainGanttController;
				if (main != null)
				{
					main.ControllerStatus = "Closing";
					main.BeginCriticalSection();
				}
						
				m_Tasks.Clear();
				m_Groups.Clear();
				m_Resources.Clear();
				m_Skills.Clear();
				m_CalendarList.Clear();
				m_CalendarList.AddDefaultCalendar();
				m_FormatStyleTemplates.Clear();
				m_FormatStyleTemplates.AddDefaultFormatStyles();
				m_Project.ResetNew();
				if (m_ProjectBaselines != null)
					m_ProjectBaselines.Clear();
				ItemFlagsProvider.Clear();

				if (main != null)
				{
					main.EndCriticalSection(false);
					main.ClearStatusStack();
				}

                // The solver fitness is a static value, so clearing any model resets it for all of
                // them.
                IS.Gantt.Solver.GeneticSolver.LastSolverFitness = (BigDecimal)decimal.Zero;
                m_ColorCycler.Reset();
                
                // Layout and settings notifications fire only while item layout is not suspended.
                if (main != null && !main.SuspensionController.IsItemLayoutSuspended)
                {
			        main.OnLayoutPerformed();
			        main.OnProjectSettingsChanged(Project);
                }
            }
		}

        #region Collection Change Handling
        /// <summary>
        /// Prevents the handler from being attached twice or detached when it was never attached.
        /// </summary>
        private bool m_CollectionEventsAllocated = false;
        /// <summary>
        /// Any add, remove or reset in one of the five watched collections restarts the
        /// controller's items-changed timer.
        /// </summary>
        private void BaseItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MainGanttController.StartItemsChangedEventTimer();
        }

        /// <summary>
        /// Only resources, groups, tasks, skills and calendars are watched. Events must be released
        /// before one of these instances is replaced, because release detaches from whatever
        /// instance the field holds at that moment.
        /// </summary>
        public virtual void SetupCollectionEvents()
        {
            if (!m_CollectionEventsAllocated)
            {
                m_Resources.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Groups.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Tasks.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Skills.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_CalendarList.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);

                m_CollectionEventsAllocated = true;
            }
        }

        public virtual void ReleaseCollectionEvents()
        {
            if (m_CollectionEventsAllocated)
            {
                m_Resources.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Groups.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Tasks.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_Skills.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);
                m_CalendarList.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseItemCollection_CollectionChanged);

                m_CollectionEventsAllocated = false;
            }
        }
        #endregion ..Collection Change Handling
        #endregion ..Behaviors
		
        #region Helpers
        /// <summary>
        /// Only the current view is rebuilt, and only when view models exist.
        /// </summary>
        public void RebuildSelectedItems()
        {
            MainGanttController.Do(main => 
                                        {
                                            if (!main.ViewModels.IsNullOrEmpty())
                                            {
                                                main.CurrentView.RebuildSelectedItems();
                                            }
                                        });
        }

        /// <summary>
        /// After the rebuild, the last selected item is looked up again by parent key and key, so
        /// it refers to the current view model's instance.
        /// </summary>
        public void RebuildSelectedItemsBack()
        {
            MainGanttController.Do(main => 
                                        {
                                            if (!main.ViewModels.IsNullOrEmpty())
                                            {
                                                main.CurrentView.RebuildSelectedItemsBack();
                                                GanttItem item = main.CurrentView.LastSelectedItem;
                                                if (item != null)
                                                    main.CurrentView.LastSelectedItem = main.CurrentView.ResolveViewModelItem(item.ParentItemKey, item.Key);
                                            }
                                        });
        }

        /// <summary>
        /// Layout stays suspended during the recalculation and is resumed with false afterwards.
        /// </summary>
        public void RecalculateTasks()
        {
		    MainGanttController.Do(main => 
		                            {
						                main.SuspensionController.SuspendItemLayout();
						                m_Tasks.Recalculate();
						                main.SuspensionController.ResumeItemLayout(false);		                
                                    });
        }

        /// <summary>
        /// Does nothing without tasks. Otherwise every task date is snapped to the current
        /// granularity while layout is suspended.
        /// </summary>
        public void SetTaskDatesToGranularity()
        {
		    if (Tasks.Count > 0)
			{
				MainGanttController.SuspensionController.SuspendItemLayout();
				Tasks.SetTaskDatesToGranularity();
				MainGanttController.SuspensionController.ResumeItemLayout();
			}
        }
        #endregion ..Helpers
        
		/// <summary>
		/// Calls the parameterless PerformTaskLayout. Derived classes can override this overload.
		/// </summary>
		public virtual void PerformTaskLayout(IEnumerable<TaskItem> Tasks, IEnumerable<TaskItem> SelectedTasks = null)
		{
			this.PerformTaskLayout();
		}
		
		/// <summary>
		/// Collection events are detached before the collections are cleared and the project
		/// settings are disposed. The base cleanup runs last.
		/// </summary>
		protected override void CleanupManagedResources()
		{
		    ReleaseCollectionEvents();
			if (m_Groups != null)
				m_Groups.Clear();
			if (m_Resources != null)
				m_Resources.Clear();
			if (m_Tasks != null)
				m_Tasks.Clear();
			if (m_Skills != null)
				m_Skills.Clear();
			if (m_CalendarList != null)
				m_CalendarList.Clear();
			if (m_Project != null)
				m_Project.Dispose();
			if (m_FormatStyleTemplates != null)
				m_FormatStyleTemplates.Clear();
			
			base.CleanupManagedResources();
		}
	}
}
