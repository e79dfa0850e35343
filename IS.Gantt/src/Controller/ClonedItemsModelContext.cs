/*
 * Holds its own task and group collections on top of another model context, sharing that context's
 * resources, skills, project settings and calendar list. GetModelContextForSelectedItems does not
 * set Tasks or Groups, so both must be assigned before EndLoadData, which dereferences them.
 * EndLoadData then points each collection back at this instance and adopts the source context's
 * controller status. Format templates, baselines, granularity, diagram type, controller, default
 * calendar and colour cycler are read through from the source. Change tracking, modification,
 * undo, redo and layout calls do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using IS.Gantt.Extensions;
using IS.Foundation;


namespace IS.Gantt.Controller
{
	public class ClonedItemsModelContext : ModelContextFoundation, IGanttModelContext
	{
		#region Private Variables

		/// <summary>
		/// Source context for the shared collections and read-through properties; set once in the
		/// constructor.
		/// </summary>
		protected IGanttModelContext m_ModelContext;
		protected TaskItemCollection m_Tasks;
		protected ResourceItemCollection m_Resources;
		protected GroupItemCollection m_Groups;
		protected SkillItemCollection m_Skills;
		protected IS.Gantt.Calendars.CalendarCollection m_CalendarList;
		protected ProjectSettings m_Project;
		/// <summary>
		/// Reported by ControllerStatus; set to "Loading", "Rewiring" or "Closing", and to the
		/// source's status once rewiring ends.
		/// </summary>
		protected string m_ControllerStatus;
		#endregion
		#region Properties

		/// <summary>
		/// Always reads false; assigning throws NotSupportedException.
		/// </summary>
		public bool TrackChanges
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		public IGanttModelBusinessLogic BusinessLogic { get; set; }
		public Gantt.WbsNumberingModes WbsNumberingMode { get; set; }

		[XmlIgnore]
		public IGanttModelContext ModelContext { get { return m_ModelContext; } }
		public TaskItemCollection Tasks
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
		public ResourceItemCollection Resources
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
		public GroupItemCollection Groups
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
		public SkillItemCollection Skills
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
		public IS.Gantt.Calendars.CalendarCollection CalendarList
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
		public FormatStyleProvider FormatStyleTemplates
		{
			get { return m_ModelContext.FormatStyleTemplates; }
			set { throw new NotSupportedException(); }
		}
		public ProjectBaselineCollection ProjectBaselines
		{
			get { return m_ModelContext.ProjectBaselines; }
			set { throw new NotSupportedException(); }
		}
		public ProjectSettings Project
		{
			get
			{
				return m_Project;
			}
			set
			{
				m_Project = value;
			}
		}

		public bool Modified
		{
			get { return false; }
		}
		public virtual bool CanUndo
		{
			get { return false; }
		}
		public virtual bool CanRedo
		{
			get { return false; }
		}
		/// <summary>
		/// Reads the source control's model; assignments are ignored.
		/// </summary>
		public Granularities Granularity
		{
			get { return m_ModelContext.Controller.GanttControl.Model.Granularity; }
			set { }
		}
		public GanttControl.DiagramTypes DiagramType
		{
			get { return m_ModelContext.Controller.GanttControl.DiagramType; }
			set { }
		}
		public MainGanttControllerClass Controller { get { return m_ModelContext.Controller; } }
		public Gantt.Calendars.Calendar DefaultCalendar { get { return m_ModelContext.Controller.GanttControl.DefaultCalendar; } }
		public Gantt.ColorCycler ColorCycler { get { return m_ModelContext.ColorCycler; } }
		/// <summary>
		/// Even reading this throws NotSupportedException.
		/// </summary>
		public bool AllowDependencies
		{
			get { throw new NotSupportedException(); }
		}
		/// <summary>
		/// Always true, so this context always reports its binding as suspended.
		/// </summary>
		public override bool IsBindingSuspended { get { return true; } }
		public bool EnableCriticalPath
		{
			get { return false; }
			set { }
		}
		public override string ControllerStatus { get { return m_ControllerStatus; } }
		#endregion
		#region Static Creators

		/// <summary>
		/// Takes the source's resources, skills, project and calendar list; Tasks and Groups stay
		/// unset until assigned.
		/// </summary>
		public static ClonedItemsModelContext GetModelContextForSelectedItems(IGanttModelContext ModelContext)
		{
			ClonedItemsModelContext modelcontext = new ClonedItemsModelContext(ModelContext);
			modelcontext.SetControllerStatus("Loading");
			modelcontext.m_Resources = ModelContext.Resources;
			modelcontext.m_Skills = ModelContext.Skills;
			modelcontext.m_Project = ModelContext.Project;
			modelcontext.m_CalendarList = ModelContext.CalendarList;


			return modelcontext;
		}
		#endregion
		#region Load/Save

		public void BeginLoadData(bool trackchanges)
		{
			m_ControllerStatus = "Loading";
		}
		public void EndLoadData(EndLoadDataOptions options)
		{
			FinalizeDeSerialization();
		}
		/// <summary>
		/// Sets each collection's ModelContext to this instance before calling its
		/// FinalizeDeSerialization, groups first, then replaces "Rewiring" with the source's status
		/// read through ISubController.
		/// </summary>
		public void FinalizeDeSerialization()
		{
			m_ControllerStatus = "Rewiring";

			m_Groups.ModelContext = this;
			m_Tasks.ModelContext = this;

			m_Groups.FinalizeDeSerialization();
			m_Tasks.FinalizeDeSerialization();
			m_ControllerStatus = ((ISubController)m_ModelContext).ControllerStatus;
		}

		#endregion
		#region Resolve Items
		/// <summary>
		/// For TaskItem keys the local tasks are searched first, then the source context's tasks; a
		/// key found in neither, or any other type, goes to ResolveGanttItem.
		/// </summary>
		public override IActiveLinkTarget ResolveItem(Type type, string key)
		{
			if (type == typeof(TaskItem))
			{
				TaskItem t = m_Tasks.FindItemByKey(key);
				if (t == null)
				{
					t = this.ModelContext.Tasks.FindItemByKey(key);
				}
				if (t != null)
				{
					return t;
				}
			}

			return this.ResolveGanttItem(type, key);
		}

		#endregion
		/// <summary>
		/// Copies the source's business logic and fixes WBS numbering to Manual.
		/// </summary>
		public ClonedItemsModelContext(IGanttModelContext context)
		{
			m_ModelContext = context;
			BusinessLogic = m_ModelContext.BusinessLogic;
			WbsNumberingMode = Gantt.WbsNumberingModes.Manual;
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
		/// <summary>
		/// Recalculates only the local task collection.
		/// </summary>
		public void RecalculateTasks()
		{
			m_Tasks.Recalculate();
		}
		public void SuspendItemLayout()
		{

		}
		public void SuspendItemLayout(bool showCursor)
		{

		}
		public void ResumeItemLayout()
		{

		}


		public virtual void PerformTaskLayout(IEnumerable<TaskItem> Tasks, IEnumerable<TaskItem> SelectedTasks = null)
		{

		}

		public void SetControllerStatus(string status)
		{
			m_ControllerStatus = status;
		}

		public IS.Foundation.IModelContext Clone() { throw new NotSupportedException(); }

		/// <summary>
		/// Empties only the local tasks and groups through Collection&lt;T&gt;.Clear; the shared
		/// resources, skills and calendars are left untouched.
		/// </summary>
		public override void Clear()
		{
			m_ControllerStatus = "Closing";

			((Collection<TaskItem>)m_Tasks).Clear();
			((Collection<GroupItem>)m_Groups).Clear();
		}
		/// <summary>
		/// Disposal clears the local items before the base cleanup runs.
		/// </summary>
		protected override void CleanupManagedResources()
		{
			this.Clear();

			base.CleanupManagedResources();
		}
	}


}
