/*
 * Provides a lightweight model context for solver runs that owns its own task and resource
 * collections, with change tracking and disposal on cleanup turned off. Skills, calendars, project
 * settings, granularity, baselines and the default calendar are read from the parent Gantt model,
 * and their setters throw here. Undo, redo, modification tracking and messaging do nothing here.
 * Clone builds a copy with fresh collections filled by CopyTo, and afterwards SetGanttModelContext
 * or TakeAppartTasks rewires or detaches the collections. The status string moves through
 * Initializing, Loading, Rewiring, Interactive and Closing as these methods run.
 */
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using IS.Gantt;

namespace IS.Gantt.Solver
{
    public class SolverModelContext : ModelContextFoundation, IGanttModelContext
    {
        IGanttModelBusinessLogic m_BusinessLogic;
        /// <summary>
        /// Setting the logic also points its ModelContext back at this context, so assigning null
        /// throws.
        /// </summary>
        public IGanttModelBusinessLogic BusinessLogic { get => m_BusinessLogic; set { m_BusinessLogic = value; m_BusinessLogic.ModelContext = this; } }
        protected TaskItemCollection m_Tasks;
        protected ResourceItemCollection m_Resources;
        protected GroupItemCollection m_EmptyGroups;
        public WbsNumberingModes WbsNumberingMode { get; set; }

        public IGanttModelContext GanttModelContext { get; protected set; }

        /// <summary>
        /// Assigning a collection switches off its change tracking and its item disposal on
        /// cleanup, so assigning null throws here.
        /// </summary>
        public TaskItemCollection Tasks { get => m_Tasks; set { m_Tasks = value;  m_Tasks.TrackChanges = false; m_Tasks.CleanUpAndDisposeItems = false; } }
        public ResourceItemCollection Resources { get => m_Resources; set { m_Resources = value; m_Resources.TrackChanges = false; m_Resources.CleanUpAndDisposeItems = false; } }

        /// <summary>
        /// Groups come from a private empty collection created in the constructor, not from the
        /// parent model.
        /// </summary>
        public GroupItemCollection Groups { get => m_EmptyGroups; set { throw new Exception("Groups are used from main model."); } }
        public SkillItemCollection Skills { get => GanttModelContext.Skills; set { throw new Exception("Skills are used from main model."); } }
        public CalendarCollection CalendarList { get => GanttModelContext.CalendarList; set { throw new Exception("Calendars are used from main model."); } }
        public virtual FormatStyleProvider FormatStyleTemplates { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public ProjectBaselineCollection ProjectBaselines { get => GanttModelContext.ProjectBaselines; set { throw new NotSupportedException(); } }
        public ProjectSettings Project { get => GanttModelContext.Project; set { throw new Exception("Project is used from main model."); } }

        public bool Modified => false;

        public virtual bool CanUndo => false;

        public virtual bool CanRedo => false;

        public Granularities Granularity { get => GanttModelContext.Granularity; set { throw new Exception("Granularity is used from main model."); } }

        public GanttControl.DiagramTypes DiagramType { get => GanttControl.DiagramTypes.Gantt; set => throw new Exception("DiagramType is used from main model."); }

        protected string m_ControllerStatus="Initializing";

        public MainGanttControllerClass Controller => null;

        public Calendar DefaultCalendar => GanttModelContext.DefaultCalendar;

        public bool RandomBarColors => false;

        public ColorCycler ColorCycler => GanttModelContext.ColorCycler;

        public bool AllowDependencies => GanttModelContext.AllowDependencies;

        /// <summary>
        /// Always reports true, and assigned values are discarded.
        /// </summary>
        public bool EnableCriticalPath { get => true; set => _ = value; }

        public SolverModelContext(string key, IController parent)
        {
            // The cast yields null for a parent that is not an IGanttModelContext, and the
            // business-logic clone below dereferences it, so such a parent throws.
            GanttModelContext = parent as IGanttModelContext;
            m_EmptyGroups = new GroupItemCollection(this, true);
            WbsNumberingMode = WbsNumberingModes.Manual;
            // The parent's logic is cloned and assigned through the property, which points the
            // clone's ModelContext at this context.
            BusinessLogic = ((parent as IGanttModelContext).BusinessLogic).Clone();
            }


        /// <summary>Method can be used to transition from computer model back to an interactive model</summary>
        public void SetGanttModelContext(IGanttModelContext model)
        {
            // Only the collections' ModelContext changes here and individual items keep theirs,
            // unlike TakeAppartTasks, which clears both.
            if (m_Tasks!=null)
            {
                m_Tasks.ModelContext = model;
            }
            if (m_Resources!=null)
            {
                m_Resources.ModelContext = model;
            }
        }

        /*Method to reset references for GC after Compute*/
        public void TakeAppartTasks()
        {
            if(m_Tasks!=null)
            {
                m_Tasks.ModelContext = null;
                m_Tasks.ForEach(t => t.ModelContext = null);
            }
            if (m_Resources != null)
            {
                m_Resources.ModelContext = null;
                m_Resources.ForEach(t => t.ModelContext = null);
            }
        }

        public override IActiveLinkTarget ResolveItem(Type type, string key)
        {
            return this.ResolveGanttItem(type, key);
        }

        public void SetModified()
        {
        }

        public void ResetModified()
        {
        }

        public virtual void Undo()
        {
        }

        public virtual void Redo()
        {
        }

        public void RecalculateTasks()
        {
        }

        public virtual void PerformTaskLayout(IEnumerable<TaskItem> Tasks, IEnumerable<TaskItem> SelectedTasks = null)
        {
            // Both arguments are ignored, and layout is handed to a parameterless
            // PerformTaskLayout.
            this.PerformTaskLayout();
        }

        /// <summary>
        /// The target's Resources and Tasks must already be set. Resources are cloned into it
        /// before tasks, and its status reads Loading until the copy finishes.
        /// </summary>
        public SolverModelContext CopyTo(SolverModelContext retval)
        {
            retval.m_ControllerStatus = "Loading";
            m_Resources.ForEach(t => retval.m_Resources.Add(t.Clone(retval, false) as ResourceItem));

            m_Tasks.ForEach(t => retval.m_Tasks.Add(t.Clone(retval, false) as TaskItem));

            retval.m_ControllerStatus = "Interactive";
            return retval;
        }

        public IModelContext Clone()
        {
            // The new context shares this context's parent model, gets a fresh GUID string as key,
            // and receives empty collections that CopyTo fills.
            var retval = new SolverModelContext(Guid.NewGuid().ToString(), GanttModelContext);
            retval.Tasks = new TaskItemCollection(retval, true);
            retval.Resources = new ResourceItemCollection(retval, true);
            return CopyTo(retval);
        }

        public void BeginLoadData(bool trackchanges = false)
        {
            // The trackchanges argument is ignored. Setting TrackChanges forces tracking off on
            // both collections, so both must be non-null.
            m_ControllerStatus = "Loading";
            TrackChanges = false;
        }

        public void EndLoadData(EndLoadDataOptions options = default)
        {
            FinalizeDeSerialization();
        }

        public void FinalizeDeSerialization()
        {
            // Collections are pointed back at this context before their own finalization,
            // resources ahead of tasks, while the status shows Rewiring.
            m_ControllerStatus = "Rewiring";
            m_Resources.ModelContext = this;
            m_Tasks.ModelContext = this;

            m_Resources.FinalizeDeSerialization();
            m_Tasks.FinalizeDeSerialization();
            m_ControllerStatus = "Interactive";
        }

        public override void Clear()
        {
            // The status stays Closing afterwards, and each collection is cleared only if present.
            m_ControllerStatus = "Closing";
            if (m_Resources != null)
            {
                m_Resources.Clear();
            }
            if (m_EmptyGroups != null)
            {
                m_EmptyGroups.Clear();
            }
            if (m_Tasks != null)
            {
                m_Tasks.Clear();
            }
        }
        protected override void CleanupManagedResources()
        {
            // Disposal clears all three collections before the base cleanup runs.
            Clear();
            base.CleanupManagedResources();
        }


        /// <summary>
        /// Reads always return false, and any assignment only switches tracking off again on both
        /// collections.
        /// </summary>
        public bool TrackChanges { get => false; set { m_Tasks.TrackChanges = false; m_Resources.TrackChanges = false; } }

        public override bool IsBindingSuspended => true;
        public override string ControllerStatus => m_ControllerStatus;

        /// <summary>
        /// Messages are discarded.
        /// </summary>
        public override void SendMessage(IFoundationMessage message)
        {
        }
    }
}
