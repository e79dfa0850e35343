/*
 * Tracks whether a Gantt task's dates, duration, work and resources are in step, and recalculates
 * them when an edit ends. Change notifications set dirty flags in a shared FlagsClass and move a
 * Consistent task to Inconsistent. Edits run from OnBeginEdit to OnEndEdit: entering InEdit
 * records the pre-edit dates, and leaving it runs Compute and then clears the flags. Compute hands
 * off to the subclass's ComputeImpl, chosen by task type in GetInstance, which reads the flags
 * through the protected helpers below. The transition table is built once in the static
 * constructor and shared by every instance.
 */
using System;
using System.Threading.Tasks;
using IS.Foundation;
using System.Windows.Forms;
using IS.Gantt.Calendars;
using static IS.Gantt.GanttItem;
using IS.Gantt.Extensions;

namespace IS.Gantt.Items.TaskState
{
    /// <summary>
    /// Base of the per-task-type state machines; subclasses supply only ComputeImpl and may
    /// override FinalizeComputation.
    /// </summary>
    public abstract class TaskStateMachine : StateMachine<TaskStateMachine>, ITaskStateMachine
    {
        // States
        public static State Loading = new State("Loading");
        public static State Inconsistent = new State("Inconsistent");
        /// <summary>
        /// EnterEdit runs on entering InEdit and ExitEdit is registered as its exit handler, so the
        /// recalculation is bound to leaving the edit state.
        /// </summary>
        public static State InEdit = new State("InEdit", EnterEdit, ExitEdit);
        /// <summary>
        /// Entering Consistent clears every change flag, so flags only ever describe changes made
        /// since the task last became consistent.
        /// </summary>
        public static State Consistent = new State("Consistent", EnterConsistent);
        public static State Disposing = new State("Disposing");

        // Events
        private static Event eContextChange = new Event("Context Change");
        private static Event eBeginLoad = new Event("Begin Load Completed");
        private static Event eLoadModelCompleted = new Event("Load Model Completed");
        private static Event eBeginEdit = new Event("Begin Edit");
        private static Event eEndEdit = new Event("End Edit");
        private static Event eCancelEdit = new Event("Cancel Edit");
        private static Event eCompleteConsistent = new Event("Complete Consistent");
        /// <summary>
        /// Shares its display name with eCompleteConsistent but is a separate instance; the table
        /// below reacts to neither.
        /// </summary>
        private static Event eCompleteInconsistent = new Event("Complete Consistent");
        private static Event eDisposing = new Event("Disposing");
        private static Event eStartDateChanged = new Event("StartDate Changed");
        private static Event eEndDateChanged = new Event("EndDate Changed");
        private static Event eDurationChanged = new Event("Duration Changed");
        private static Event eConstraintsChanged = new Event("Constraints Changed");
        private static Event eWorkChanged = new Event("Work Changed");
        private static Event eUnitsChanged = new Event("Units Changed");
        private static Event eResourceItemsChanged = new Event("ResourceItems Changed");
        private static Event eWorkItemsChanged = new Event("WorkItems Changed");
        private static Event ePreferredResourcesChanged = new Event("Preferred Resources Changed");

        /// <summary>
        /// While true, the On*Changed notifications still fire their events but leave the change
        /// flags alone. This stops ComputeImpl's own writes to dates or duration from looking like
        /// user changes.
        /// </summary>
        private bool m_ComputeFlag = false; // Flag para que las modificaciones hechas dentro del Compute no afecten a los flags del FlagsClass

        public TaskItem Task { get; private set; }
        public IGanttModelContext ModelContext => Task.GanttModelContext;

        /// <summary>
        /// New machines start Inconsistent (see GetInstance), so this is true until a task first
        /// reaches Consistent.
        /// </summary>
        public bool RequiresRecalculation => CurrentState == Inconsistent;

        protected FlagsClass Flags { get; set; }

        /// <summary>
        /// These getters read false once Flags is null, so callers need no null check of their own.
        /// </summary>
        public bool StartDateChanged => Flags == null ? false : Flags.StartDateChanged;
        public bool EndDateChanged => Flags == null ? false : Flags.EndDateChanged;
        public bool DurationChanged => Flags == null ? false : Flags.DurationChanged;
        public bool ConstraintsChanged => Flags == null ? false : Flags.ConstraintsChanged;
        public bool WorkChanged => Flags == null ? false : Flags.WorkChanged;
        public bool UnitsChanged => Flags == null ? false : Flags.UnitsChanged;
        public bool ResourceItemsChanged => Flags == null ? false : Flags.ResourceItemsChanged;
        public bool WorkItemsChanged => Flags == null ? false : Flags.WorkItemsChanged;
        public bool PreferredResourcesChanged => Flags == null ? false : Flags.PreferredResourcesChanged;

        // Devuelve true si se esta realizando alguna operacion grafica, por ejemplo mover la tarea arriba o abajo,
        // o redimensionarla por la derecha o izquierda.
        protected bool IsMoving => Task.ModelContext?.ControllerStatus == "Moving" ||
                                   Task.ModelContext?.ControllerStatus == "ResizingLeft" ||
                                   Task.ModelContext?.ControllerStatus == "ResizingRight";

        /// <summary>
        /// Subclass-specific recalculation, run only through Compute and while m_ComputeFlag is
        /// set.
        /// </summary>
        protected abstract void ComputeImpl();

        /// <summary>
        /// Picks the subclass for the task's TaskType. Any type without a case here throws
        /// InvalidOperationException, so a new task type needs its own case.
        /// </summary>
        public static TaskStateMachine GetInstance(TaskItem ownerTask)
        {
            State initialState = Inconsistent;

            switch (ownerTask.TaskType)
            {
                case TaskItem.TaskTypes.StaticTask:
                    return new TaskStateMachineStaticTask(initialState, ownerTask);
                case TaskItem.TaskTypes.FixedUnits:
                    return new TaskStateMachineFixedUnits(initialState, ownerTask);
                case TaskItem.TaskTypes.FixedWork:
                    return new TaskStateMachineFixedWork(initialState, ownerTask);
                case TaskItem.TaskTypes.FixedDuration:
                    return new TaskStateMachineFixedDuration(initialState, ownerTask);
                default:
                    // Not reached + warning control
                    throw new System.InvalidOperationException();
            }
        }


        /// <summary>
        /// Snapshots start, end and duration when editing begins. Reset does not clear these
        /// values, so they hold until the next edit starts.
        /// </summary>
        public static void EnterEdit(TaskStateMachine m, Event e, State state, object args = null)
        {
            m.Flags.StartDateBeforeEdit = m.Task.StartDate;
            m.Flags.EndDateBeforeEdit = m.Task.EndDate;
            m.Flags.DurationBeforeEdit = m.Task.Duration;
        }

        /// <summary>
        /// Computes first and resets afterwards, because Compute reads the flags that Reset clears.
        /// KeepDuration, TaskShiftMode and Recalculate survive the reset and stay as the last
        /// OnEndEdit left them.
        /// </summary>
        public static void ExitEdit(TaskStateMachine m, State state, Event e, object args = null)
        {
            m.Compute();
            m.Flags.Reset();
        }

        public static void EnterConsistent(TaskStateMachine m, Event e, State state, object args = null)
        {
            m.Flags.Reset();
        }
        
        static TaskStateMachine() 
        {
            // Loading only moves on to Inconsistent or Disposing, so a finished load always leaves
            // the task needing recalculation.
            Loading
                .When(eLoadModelCompleted, (TaskStateMachine m, State s, Event e) =>  Inconsistent)
                .When(eDisposing, (m, s, e) => Disposing);
            Inconsistent
                .When(eBeginLoad, (m, s, e) => Loading)
                .When(eBeginEdit, (m, s, e) => InEdit)
                .When(eDisposing, (m, s, e) => Disposing);
            // InEdit has no transitions for the field-change events, so changes made during an
            // edit only set flags, and ExitEdit consumes them.
            InEdit
                .When(eBeginLoad, (m, s, e) => Loading)
                .When(eEndEdit, (m, s, e) => Consistent)
                .When(eCancelEdit, (m, s, e) => Inconsistent)
                .When(eContextChange, (m, s, e) => Inconsistent)
                .When(eDisposing, (m, s, e) => Disposing);
            Consistent
                .When(eBeginLoad, (m, s, e) => Loading)
                .When(eBeginEdit, (m, s, e) => InEdit)
                .When(eContextChange, (m, s, e) => m.PreviousState)
                .When(eStartDateChanged, (m, s, e) => Inconsistent)
                .When(eEndDateChanged, (m, s, e) => Inconsistent)
                .When(eDurationChanged, (m, s, e) => Inconsistent)
                .When(eConstraintsChanged, (m, s, e) => Inconsistent)
                .When(eWorkChanged, (m, s, e) => Inconsistent)
                .When(eUnitsChanged, (m, s, e) => Inconsistent)
                .When(eResourceItemsChanged, (m, s, e) => Inconsistent)
                .When(eWorkItemsChanged, (m, s, e) => Inconsistent)
                .When(ePreferredResourcesChanged, (m, s, e) => Inconsistent)
                .When(eDisposing, (m, s, e) => Disposing);
        }

        /// <summary>
        /// Afterwards, every member that reads Task or ModelContext would throw a
        /// NullReferenceException.
        /// </summary>
        public void FreeResources()
        {
            Task = null;
        }

        /// <summary>
        /// Unlike OnStartDateChanged, sets the flag without firing an event and without checking
        /// m_ComputeFlag, so the state does not change.
        /// </summary>
        public void SetStartDateDirty()
        {
            Flags.StartDateChanged = true;
        }

        public void SetEndDateDirty()
        {
            Flags.EndDateChanged = true;
        }

        public TaskStateMachine(State initial, TaskItem task)
            : base(initial)
        {
            Task = task;
            Flags = new FlagsClass();
        }

        public void OnContextChange()
        {
            EventHappens(eContextChange);
        }

        public void OnBeginLoad()
        {
            EventHappens(eBeginLoad);
        }

        public void OnEndLoad()
        {
            EventHappens(eLoadModelCompleted);
        }

        public void OnBeginEdit()
        {
            EventHappens(eBeginEdit);
        }

        /// <summary>
        /// The options are stored before the event fires because ExitEdit's Compute reads them
        /// during the InEdit-to-Consistent transition.
        /// </summary>
        public void OnEndEdit(bool KeepDuration, TaskShiftModes TaskShiftMode, bool Recalculate)
        {
            Flags.KeepDuration = KeepDuration;
            Flags.TaskShiftMode = TaskShiftMode;
            Flags.Recalculate = Recalculate;
            EventHappens(eEndEdit);
        }

        public void OnCancelEdit()
        {
            EventHappens(eCancelEdit);
        }

        public void OnDisposing()
        {
            // No setteamos la propiedad Disposing porque sino se termina produciendo una StackOverflow
            EventHappens(eDisposing);
        }

        /// <summary>
        /// The flag is set only outside Compute, but the event always fires, so a change during
        /// computation can still move a Consistent task to Inconsistent.
        /// </summary>
        public void OnStartDateChanged()
        {
            if (!m_ComputeFlag)
                Flags.StartDateChanged = true;
            EventHappens(eStartDateChanged);
        }

        public void OnEndDateChanged()
        {
            if (!m_ComputeFlag)
                Flags.EndDateChanged = true;
            EventHappens(eEndDateChanged);
        }

        public void OnDurationChanged()
        {
            if (!m_ComputeFlag)
                Flags.DurationChanged = true;
            EventHappens(eDurationChanged);
        }

        public void OnConstraintsChanged()
        {
            if (!m_ComputeFlag)
                Flags.ConstraintsChanged = true;
            EventHappens(eConstraintsChanged);
        }

        public void OnWorkChanged()
        {
            if (!m_ComputeFlag)
                Flags.WorkChanged = true;
            EventHappens(eWorkChanged);
        }

        public void OnUnitsChanged()
        {
            if (!m_ComputeFlag)
                Flags.UnitsChanged = true;
            EventHappens(eUnitsChanged);
        }

        public void OnResourceItemsChanged()
        {
            if (!m_ComputeFlag)
                Flags.ResourceItemsChanged = true;
            EventHappens(eResourceItemsChanged);

        }

        public void OnWorkItemsChanged()
        {
            if (!m_ComputeFlag)
                Flags.WorkItemsChanged = true;
            EventHappens(eWorkItemsChanged);

        }

        public void OnPreferredResourcesChanged()
        {
            if (!m_ComputeFlag)
                Flags.PreferredResourcesChanged = true;
            EventHappens(ePreferredResourcesChanged);

        }

        /// <summary>
        /// Returns without computing when there is no model context or the business logic rejects
        /// the task, and the flags stay as they are. Any exception from ComputeImpl is logged and
        /// not rethrown, so the edit still ends normally.
        /// </summary>
        private void Compute()
        {
            if (Task.ModelContext == null || !Task.GanttModelContext.BusinessLogic.CanComputeTaskState(Task))
                return;

            try
            {
                m_ComputeFlag = true; // Cualquier setteo de Flags.callePropiedad = true; sera ignorado hasta que se resetee
                ComputeImpl();
            }
            catch (Exception e)
            {
                Foundation.Logging.LogError(e, "Inline");
            }
            finally
            {
                // Cleared in finally so that later user changes are flagged again even after
                // ComputeImpl throws.
                m_ComputeFlag = false;
            }
        }

        /// <summary>
        /// Pushes the start date, and the end date for non-milestones, inside the task's
        /// constraints. It is skipped during drag or resize, when recalculation was not requested,
        /// or when the task has no constraints.
        /// </summary>
        protected void ComputeConstraints()
        {
            if (IsMoving || !Flags.Recalculate || !Task.HasConstraints()) return;

            DateTime constrainedStartDate = Task.GetStartDateWithConstraints(Task.StartDate);

            if (constrainedStartDate != Task.StartDate)
            {
                Task.SetStartDateDirect(Task.ShiftStartDate(constrainedStartDate));
                // Set directly rather than through OnStartDateChanged, so m_ComputeFlag does not
                // suppress it and FinalizeComputation sees the date as modified.
                Flags.StartDateChanged = true;
            }

            if(!Task.IsMilestone) // Le aplicamos los constraints de end date solo si el task no EEEES milestone
            {
                DateTime constrainedEndDate = Task.GetEndDateWithConstraints(Task.EndDate);

                if (constrainedEndDate != Task.EndDate)
                {
                    Task.SetEndDateDirect(Task.ShiftEndDate(constrainedEndDate));
                    Flags.EndDateChanged = true;
                }
            }
        }

        protected void ComputeWorkResourceAllocation()
        {
            // Resources are reassigned only when work, work items or resource items changed; unit
            // or preferred-resource changes alone do not trigger it.
            if (Flags.WorkChanged || Flags.WorkItemsChanged || Flags.ResourceItemsChanged)
            {
                Task.AssignResourcesToWork();
            }
        }

        /// <summary>
        /// The checks run in priority order: a duration change wins, then both dates changed, then
        /// one date. bDurationTimeChanged recomputes duration only when neither date flag is set.
        /// </summary>
        protected void ComputeDatesAndDurationNonStatic(bool bDurationTimeChanged)
        {
            // Seteamos las fecha de inicio y fin acorde a la duracion:
            ComputeWorkResourceAllocation();

            if (Flags.DurationChanged)
            {
                // An explicit duration change keeps the start date and moves the end to fit the
                // duration.
                Task.SetEndDateOnDuration();
            }
            else if (Flags.StartDateChanged && Flags.EndDateChanged)
            {
                // With both dates moved, the duration is kept only if KeepDuration is set and the
                // duration is non-zero. Otherwise it is the working time between the new dates.
                if (!Flags.KeepDuration || Task.m_Duration == TimeSpan.Zero)
                {
                    Task.m_Duration = Task.CombinedCalendar.WorkingHoursInRange(Task.StartDate, Task.EndDate, Task.DurationType);
                    // A range with no working time would give a zero duration, so the
                    // granularity's minimum span is used instead.
                    if(Task.m_Duration <= TimeSpan.Zero)
                    {
                        Task.m_Duration = GranularityHelpers.MinTimespanForGranularity(Task.Granularity);
                    }
                }
                // With both ends moved, fromLeft anchors the start and recomputes the end; any
                // other mode anchors the end and recomputes the start.
                if (Flags.TaskShiftMode == TaskShiftModes.fromLeft)
                {
                    Task.SetEndDateOnDuration();
                }
                else
                {
                    Task.SetStartDateOnDuration();
                }
            }
            else if (Flags.StartDateChanged || Flags.EndDateChanged)
            {
                if (!Flags.KeepDuration)
                {
                    // With one date moved and KeepDuration off, the duration becomes the working
                    // time between the current dates. With KeepDuration on, the old duration
                    // stands.
                    Task.m_Duration = Task.CombinedCalendar.WorkingHoursInRange(Task.StartDate, Task.EndDate, Task.DurationType);
                }
                // When the duration is not positive it is raised to the granularity minimum. Here
                // fromLeft recomputes the start and any other mode the end, the reverse of the
                // branch above.
                if(Task.m_Duration <= TimeSpan.Zero)
                {
                    Task.m_Duration = GranularityHelpers.MinTimespanForGranularity(Task.Granularity);
                    if (Flags.TaskShiftMode == TaskShiftModes.fromLeft)
                    {
                        Task.SetStartDateOnDuration();
                    }
                    else
                    {
                        Task.SetEndDateOnDuration();
                    }
                }
                else if (Flags.TaskShiftMode == TaskShiftModes.fromLeft || !Flags.KeepDuration)
                {
                    Task.SetEndDateOnDuration(true, Flags.KeepDuration);
                }
                else
                {
                    Task.SetStartDateOnDuration(true, Flags.KeepDuration);
                }
            }

            // For a change in duration time alone, the dates stay and only the stored duration is
            // rebuilt from them, with the same minimum as above.
            if (bDurationTimeChanged && !Flags.StartDateChanged && !Flags.EndDateChanged)
            {
                Task.m_Duration = Task.CombinedCalendar.WorkingHoursInRange(Task.StartDate, Task.EndDate, Task.DurationType);
                if(Task.m_Duration <= TimeSpan.Zero)
                {
                    Task.m_Duration = GranularityHelpers.MinTimespanForGranularity(Task.Granularity);
                }
            }
        }

        /// <summary>
        /// Date or duration changes report a modification only in the Gantt diagram type or when
        /// recalculation was requested. Resource or unit changes report text only when no date or
        /// duration flag is set.
        /// </summary>
        protected virtual void FinalizeComputation()
        {
            if (Flags.StartDateChanged || Flags.EndDateChanged || Flags.DurationChanged)
            {
                if (ModelContext.DiagramType == GanttControl.DiagramTypes.Gantt || Flags.Recalculate)
                {
                    Task.SayModified();
                }
            }
            else if (Flags.ResourceItemsChanged || Flags.UnitsChanged)
            {
                Task.SayText("Resources Modified");
            }
        }
        #region ITaskStateMachine Interface

        State ITaskStateMachine.CurrentState => CurrentState;

        #endregion

        #region Flags Class
        /// <summary>
        /// Change flags and edit options for one machine; Reset clears only the change flags.
        /// </summary>
        protected class FlagsClass
        {
            /// <summary>
            /// Covers eight of the nine change flags; PreferredResourcesChanged alone does not make
            /// the task dirty.
            /// </summary>
            public bool IsDirty
            {
                get
                {
                    return StartDateChanged ||
                        EndDateChanged ||
                        DurationChanged ||
                        ConstraintsChanged ||
                        WorkChanged ||
                        UnitsChanged ||
                        ResourceItemsChanged ||
                        WorkItemsChanged;
                }
            }

            public bool KeepDuration { get; set; }
            public TaskShiftModes TaskShiftMode { get; set; }
            public bool Recalculate { get; set; }

            public DateTime StartDateBeforeEdit { get; set; }
            public DateTime EndDateBeforeEdit { get; set; }
            public TimeSpan DurationBeforeEdit { get; set; }

            public bool StartDateChanged { get; set; }
            public bool EndDateChanged { get; set; }
            public bool DurationChanged { get; set; }
            public bool ConstraintsChanged { get; set; }
            public bool WorkChanged { get; set; }
            public bool UnitsChanged { get; set; }
            public bool ResourceItemsChanged { get; set; }
            public bool WorkItemsChanged { get; set; }
            public bool PreferredResourcesChanged { get; set; }

            /// <summary>
            /// Leaves KeepDuration, TaskShiftMode, Recalculate and the before-edit snapshot as they
            /// are.
            /// </summary>
            public void Reset()
            {
                StartDateChanged = false;
                EndDateChanged = false;
                DurationChanged = false;
                ConstraintsChanged = false;
                WorkChanged = false;
                UnitsChanged = false;
                ResourceItemsChanged = false;
                WorkItemsChanged = false;
                PreferredResourcesChanged = false;
            }
        }
        
        #endregion
    }

}
