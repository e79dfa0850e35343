/*
 * Four state machine variants recompute a task's dates, duration, resource units and work after an
 * edit. They differ mainly in the order of the CalcUnits, CalcWorks and CalcDuration calls each
 * branch makes. Every ComputeImpl has the same frame. It leaves early if the task has no model
 * context or the flags aren't dirty, applies constraints, settles dates, and stops if the task is
 * moving; otherwise it branches on which flags report a change. Each branch copies proposed unit
 * and work values into the resource and work collections, runs the task's Calc and Adjust steps,
 * and ends with CalcHappiness. An unhappy result while KeepDuration is set clears KeepDuration,
 * sets Recalculate and runs the loop again; exceptions are logged and mark the task unhappy with
 * rule errors.
 */
namespace IS.Gantt.Items.TaskState
{
    using System;
    using IS.Foundation;
    using IS.Gantt.Extensions;

    /// <summary>
    /// Class for managing task behavior where duration is fixed
    /// </summary>
    public class TaskStateMachineFixedDuration : TaskStateMachine, ITaskStateMachine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskStateMachineFixedDuration"/> class. 
        /// </summary>
        /// <param name="initial">
        /// Initial state of the task
        /// </param>
        /// <param name="task">
        /// Given <see cref="TaskItem"/>
        /// </param>
        public TaskStateMachineFixedDuration(StateMachine<TaskStateMachine>.State initial, TaskItem task) : base(initial, task)
        {
        }
        #region Methods
        /// <inheritdoc/>
        protected override void ComputeImpl()
        {
            TaskItem task = Task;

            // Returns before the try block, so a task without a model context or with clean flags
            // skips FinalizeComputation as well as all recomputation.
            if (task.ModelContext == null || !Flags.IsDirty)
            {
                return;
            }

            // ComputeConstraints runs outside the try block, so an exception from it is neither
            // logged nor turned into rule errors here, and FinalizeComputation does not run.
            ComputeConstraints();

            // Any of these three flags routes the pass through the duration branch, which takes
            // priority over the resource and work branches even when those flags are also set.
            bool durationChanged = Flags.StartDateChanged || Flags.EndDateChanged || Flags.DurationChanged;

            try
            {
                // Runs before the branches, so the unit and work calls below see the dates and
                // duration it settles.
                ComputeDatesAndDurationNonStatic(durationChanged);

                // A move returns here without touching units or work; the finally block still
                // calls FinalizeComputation.
                if (IsMoving)
                {
                    return;
                }
                bool resetValues = true;

                // Because the retry below clears KeepDuration before looping, the body runs at
                // most twice unless something inside sets KeepDuration back to true.
                for (; ; )
                {
                    #region duration changed
                    // With durationChanged set but Recalculate false, this pass computes nothing
                    // and leaves Happiness as it was, so the retry check reads the previous value.
                    if (durationChanged)
                    {
                        if (Flags.Recalculate)
                        {
                            #region this setup is different from the others only here

                            // Proposed units and work hours become the working values before
                            // CalcWorks and CalcUnits derive from them.
                            task.m_Resources.SetUnitsFromProposedValues();
                            task.m_Works.SetWorkHoursFromProposedValues();

                            task.CalcWorks();


                            // CalcUnits reports whether the units came out exact; an inexact
                            // result goes to AdjustSmallUnits, an exact one to AdjustBigUnits,
                            // whose return value is kept in adjusted.
                            bool exact = task.CalcUnits();
                            bool adjusted = false;
                            if (!exact)
                            {
                                task.AdjustSmallUnits();
                            }
                            else
                            {
                                adjusted = task.AdjustBigUnits();
                            }

                            // Short-circuit evaluation means CalcDuration runs only when units
                            // were inexact or adjusted, and CalcUnits runs again only when
                            // CalcDuration returns true. Example: exact true, adjusted false never
                            // calls CalcDuration.
                            if ((!exact || adjusted) && task.CalcDuration(Flags.TaskShiftMode))
                            {
                                task.CalcUnits();
                            }

                            // Unless KeepDuration holds, the computed units and work hours are
                            // written back as proposed values, which the next
                            // SetUnitsFromProposedValues call reads.
                            if (!Flags.KeepDuration && resetValues)
                            {
                                task.m_Resources.SetProposedValuesFromUnits();
                                task.m_Works.SetProposedValuesFromWorkHours();
                            }


                            #endregion

                            task.CalcHappiness();
                            // Example: exact true with adjusted false gives UnitsChanged true;
                            // exact false leaves adjusted false and gives UnitsChanged false.
                            Flags.UnitsChanged = exact || adjusted;
                        }
                    }
                    #endregion
                    #region resource changed
                    else if (Flags.ResourceItemsChanged || Flags.UnitsChanged)
                    {
                        // Only units are taken from proposed values here; work hours come from
                        // CalcWorks and are then copied back as proposed, and duration is not
                        // recomputed in this branch.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.CalcWorks();
                        if (resetValues)
                        {
                            task.m_Works.SetProposedValuesFromWorkHours();
                        }
                        task.CalcHappiness();
                    }
                    #endregion
                    #region work changed
                    else if (Flags.WorkChanged || Flags.WorkItemsChanged)
                    {
                        // Work edits apply both proposed units and proposed work hours, then
                        // derive units with the same exact/adjust sequence as the duration branch
                        // before CalcWorks recomputes work.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.m_Works.SetWorkHoursFromProposedValues();

                        bool exact = true;
                        bool adjusted = false;

                        exact = task.CalcUnits();
                        if (!exact)
                        {
                            task.AdjustSmallUnits();
                        }
                        else
                        {
                            adjusted = task.AdjustBigUnits();
                        }

                        if ((!exact || adjusted) && task.CalcDuration(Flags.TaskShiftMode))
                        {
                            task.CalcUnits();
                        }

                        task.CalcWorks();
                        if (resetValues)
                        {
                            // In this branch the units, not the work hours, are written back as
                            // proposed values.
                            task.m_Resources.SetProposedValuesFromUnits();
                        }

                        Flags.UnitsChanged = exact || adjusted;
                        task.CalcHappiness();
                    }
                    #endregion

                    //if task happiness is unhappy and keepDuration is true, change the behaviour
                    if (task.Happiness == TaskItem.TaskHappiness.unhappy && Flags.KeepDuration)
                    {
                        // Clearing KeepDuration makes the second pass skip this retry and return;
                        // durationChanged is left as it was, so the same branch runs again.
                        Flags.KeepDuration = false;
                        Flags.Recalculate = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
#pragma warning disable CC0004 // Inline catch blocks with a call to LogException.
            catch (Exception ex)
            {
                // The exception is not rethrown; it is logged with the tag Inline, and the task is
                // flagged unhappy with rule errors instead.
                Logging.LogError(ex, "Inline"); 
                task.Happiness = TaskItem.TaskHappiness.unhappy;
                task.HasRuleErrors = true;

            }
#pragma warning restore CC0004 // Inline catch blocks with a call to LogException.
            finally
            {
                // Runs on every exit once the try block is entered, including the IsMoving return
                // and the loop's return.
                FinalizeComputation();
            }
        }
        /// <summary>
        /// Explicit interface implementation returning the base CurrentState; it is reachable only
        /// through an ITaskStateMachine reference.
        /// </summary>
        StateMachine<TaskStateMachine>.State ITaskStateMachine.CurrentState => base.CurrentState;
        #endregion

    }

    /// <summary>
    /// Class for managing task behavior where units is fixed
    /// </summary>
    public class TaskStateMachineFixedUnits : TaskStateMachine, ITaskStateMachine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskStateMachineFixedUnits"/> class. 
        /// </summary>
        /// <param name="initial">
        /// Initial state of the task
        /// </param>
        /// <param name="task">
        /// Given <see cref="TaskItem"/>
        /// </param>
        public TaskStateMachineFixedUnits(StateMachine<TaskStateMachine>.State initial, TaskItem task) : base(initial, task)
        {
        }

        #region Methods
        /// <inheritdoc/>
        protected override void ComputeImpl()
        {
            TaskItem task = Task;

            // Same guard, constraint and date steps as the other variants; the differences lie in
            // the branch bodies.
            if (task.ModelContext == null || !Flags.IsDirty)
            {
                return;
            }

            ComputeConstraints();

            bool durationChanged = Flags.StartDateChanged || Flags.EndDateChanged || Flags.DurationChanged;

            try
            {
                ComputeDatesAndDurationNonStatic(durationChanged);

                if (IsMoving)
                {
                    return;
                }
                bool resetValues = true;

                for (; ; )
                {
                    #region duration changed
                    if (durationChanged)
                    {
                        if (Flags.Recalculate)
                        {
                            #region this setup is different from the others only here
                            // With KeepDuration, both proposed sets are applied and CalcDuration
                            // runs before CalcWorks, its return value ignored.
                            if (Flags.KeepDuration)
                            {
                                task.m_Resources.SetUnitsFromProposedValues();
                                task.m_Works.SetWorkHoursFromProposedValues();
                                task.CalcDuration(Flags.TaskShiftMode);
                                
                                task.CalcWorks();
                                

                                // Resources are assigned to work only when the work item list
                                // itself changed.
                                if (Flags.WorkItemsChanged)
                                {
                                    task.AssignResourcesToWork();
                                }

                                // When AdjustWork returns true, duration and work are recomputed
                                // once more in the same order.
                                if (task.AdjustWork())
                                {
                                    task.CalcDuration(Flags.TaskShiftMode);
                                    
                                    task.CalcWorks();
                                }
                            }
                            else
                            {
                                // Without KeepDuration only units are applied. Work comes from
                                // CalcWorks, duration is not recomputed, and UnitsChanged is set
                                // regardless of the result.
                                task.m_Resources.SetUnitsFromProposedValues();

                                task.CalcWorks();


                                if (resetValues)
                                {
                                    task.m_Works.SetProposedValuesFromWorkHours();
                                }
                                Flags.UnitsChanged = true;
                            }
                            #endregion

                            task.CalcHappiness();
                        }
                    }
                    #endregion
                    #region resource changed
                    else if (Flags.WorkChanged || Flags.WorkItemsChanged || Flags.UnitsChanged || Flags.ResourceItemsChanged)
                    {
                        // Any work, unit or resource change takes this single path: apply both
                        // proposed sets, recompute duration with its result ignored, then
                        // recompute work.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.m_Works.SetWorkHoursFromProposedValues();
                        task.CalcDuration(Flags.TaskShiftMode);

                        task.CalcWorks();

                        task.CalcHappiness();
                    }
                    #endregion

                    //if task happiness is unhappy and keepDuration is true, change the behaviour
                    if (task.Happiness == TaskItem.TaskHappiness.unhappy && Flags.KeepDuration)
                    {
                        // The second pass re-enters the same branch with KeepDuration false; in
                        // the duration branch that selects the non-KeepDuration path.
                        Flags.KeepDuration = false;
                        Flags.Recalculate = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
#pragma warning disable CC0004 // Inline catch blocks with a call to LogException.
            catch (Exception ex)
            {
                // Same handling as the other variants: logged, not rethrown, and the task is
                // marked unhappy with rule errors.
                Logging.LogError(ex, "Inline");
                task.Happiness = TaskItem.TaskHappiness.unhappy;
                task.HasRuleErrors = true;
            }
#pragma warning restore CC0004 // Inline catch blocks with a call to LogException.
            finally
            {
                FinalizeComputation();
            }
        }
        /// <summary>
        /// Same explicit ITaskStateMachine.CurrentState passthrough as in the other state machines.
        /// </summary>
        StateMachine<TaskStateMachine>.State ITaskStateMachine.CurrentState => base.CurrentState;
        #endregion
    }

    /// <summary>
    /// Class for managing task behavior where work is fixed
    /// </summary>
    public class TaskStateMachineFixedWork : TaskStateMachine, ITaskStateMachine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskStateMachineFixedWork"/> class. 
        /// </summary>
        /// <param name="initial">
        /// Initial state of the task
        /// </param>
        /// <param name="task">
        /// Given <see cref="TaskItem"/>
        /// </param>
        public TaskStateMachineFixedWork(StateMachine<TaskStateMachine>.State initial, TaskItem task) : base(initial, task)
        {
        }

        #region Methods
        /// <inheritdoc/>
        protected override void ComputeImpl()
        {
            TaskItem task = Task;

            if (task.ModelContext == null || !Flags.IsDirty)
            {
                return;
            }

            ComputeConstraints();

            bool durationChanged = Flags.StartDateChanged || Flags.EndDateChanged || Flags.DurationChanged;

            try
            {
                ComputeDatesAndDurationNonStatic(durationChanged);

                if (IsMoving)
                {
                    return;
                }
                bool resetValues = true;

                for (; ; )
                {
                    #region duration changed
                    if (durationChanged)
                    {
                        if (Flags.Recalculate)
                        {
                            #region this setup is different from the others only here
                            if (Flags.KeepDuration)
                            {
                                // CalcHappiness runs here before any unit or duration step, and
                                // again at the end of the branch after CalcWorks.
                                task.m_Resources.SetUnitsFromProposedValues();
                                task.m_Works.SetWorkHoursFromProposedValues();

                                task.CalcHappiness();

                                bool exact = true;
                                bool adjusted = false;
                                // exact stays true when CalcDuration returns false, so that case
                                // always goes to AdjustBigUnits. Example: CalcDuration false and
                                // AdjustBigUnits false skip the second CalcDuration and give
                                // UnitsChanged true.
                                if (task.CalcDuration(Flags.TaskShiftMode))
                                {
                                    exact = task.CalcUnits();
                                }

                                if (!exact)
                                {
                                    task.AdjustSmallUnits();
                                }
                                else
                                {
                                    adjusted = task.AdjustBigUnits();
                                }

                                if ((!exact || adjusted) && task.CalcDuration(Flags.TaskShiftMode))
                                {
                                    task.CalcUnits();
                                }

                                Flags.UnitsChanged = exact || adjusted;
                            }
                            else
                            {
                                task.m_Resources.SetUnitsFromProposedValues();
                                task.m_Works.SetWorkHoursFromProposedValues();

                                bool exact = true;
                                bool adjusted = false;
                                // Without KeepDuration, units are computed first, and duration
                                // only afterwards when they were inexact or adjusted.
                                exact = task.CalcUnits();
                                if (!exact)
                                {
                                    task.AdjustSmallUnits();
                                }
                                else
                                {
                                    adjusted = task.AdjustBigUnits();
                                }

                                // Both paths write the units back as proposed values. On the
                                // inexact or adjusted path this happens before CalcDuration and
                                // the second CalcUnits, so the proposed units hold the adjusted
                                // values, not the recomputed ones.
                                if (!exact || adjusted)
                                {
                                    if (resetValues)
                                    {
                                        task.m_Resources.SetProposedValuesFromUnits();
                                    }
                                    if (task.CalcDuration(Flags.TaskShiftMode))
                                    {
                                        task.CalcUnits();
                                    }
                                }
                                else
                                {
                                    if (resetValues)
                                    {
                                        task.m_Resources.SetProposedValuesFromUnits();
                                    }
                                }

                                Flags.UnitsChanged = exact || adjusted;
                            }
                            #endregion

                            // Work and happiness are recomputed after either sub-path, so both see
                            // the final units and duration.
                            task.CalcWorks();
                            task.CalcHappiness();
                        }
                    }
                    #endregion
                    #region other changed
                    else if (Flags.WorkChanged || Flags.WorkItemsChanged || Flags.UnitsChanged || Flags.ResourceItemsChanged)
                    {
                        // Same unit and duration sequence as the KeepDuration path above, without
                        // its early CalcHappiness.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.m_Works.SetWorkHoursFromProposedValues();

                        bool exact = true;
                        bool adjusted = false;
                        if (task.CalcDuration(Flags.TaskShiftMode))
                        {
                            exact = task.CalcUnits();
                        }

                        if (!exact)
                        {
                            task.AdjustSmallUnits();
                        }
                        else
                        {
                            adjusted = task.AdjustBigUnits();
                        }

                        if ((!exact || adjusted) && task.CalcDuration(Flags.TaskShiftMode))
                        {
                            task.CalcUnits();
                        }

                        Flags.UnitsChanged = exact || adjusted;

                        task.CalcWorks();
                        task.CalcHappiness();
                    }
                    #endregion

                    //if task happiness is unhappy and keepDuration is true, change the behaviour
                    if (task.Happiness == TaskItem.TaskHappiness.unhappy && Flags.KeepDuration)
                    {
                        Flags.KeepDuration = false;
                        Flags.Recalculate = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
#pragma warning disable CC0004 // Inline catch blocks with a call to LogException.
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
                task.Happiness = TaskItem.TaskHappiness.unhappy;
                task.HasRuleErrors = true;
            }
#pragma warning restore CC0004 // Inline catch blocks with a call to LogException.
            finally
            {
                FinalizeComputation();
            }
        }
        /// <summary>
        /// Same explicit ITaskStateMachine.CurrentState passthrough as in the other state machines.
        /// </summary>
        StateMachine<TaskStateMachine>.State ITaskStateMachine.CurrentState => base.CurrentState;
        #endregion
    }
    /// <summary>
    /// Class for managing behavior of static tasks
    /// </summary>
    public class TaskStateMachineStaticTask : TaskStateMachine, ITaskStateMachine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskStateMachineStaticTask"/> class. 
        /// </summary>
        /// <param name="initial">
        /// Initial state of the task
        /// </param>
        /// <param name="task">
        /// Given <see cref="TaskItem"/>
        /// </param>
        public TaskStateMachineStaticTask(StateMachine<TaskStateMachine>.State initial, TaskItem task) : base(initial, task)
        {
        }

        #region

        /// <inheritdoc/>
        protected override void ComputeImpl()
        {
            TaskItem task = Task;

            if (task.ModelContext == null || !Flags.IsDirty)
            {
                return;
            }

            // Read before ComputeConstraints, so the end-date reset below uses the duration as it
            // stood at this point.
            TimeSpan oldDuration = task.m_Duration;
            ComputeConstraints();

            // Unlike the other variants, this flag is not passed to a date computation; it only
            // selects the loop branch, and the retry below can set it.
            bool durationChanged = Flags.StartDateChanged || Flags.EndDateChanged || Flags.DurationChanged;

            try
            {
                // Static tasks call ComputeWorkResourceAllocation here instead of
                // ComputeDatesAndDurationNonStatic, then set the dates themselves.
                ComputeWorkResourceAllocation();

                if (Flags.DurationChanged)
                {
                    // The end is rebuilt from the start and the saved duration. Example: a start
                    // of 09:00 with an oldDuration of 8 hours puts the end at 17:00 the same day.
                    task.SetEndDateDirect(task.StartDate.Add(oldDuration));
                }
                else if (Flags.KeepDuration && Flags.DurationBeforeEdit > TimeSpan.Zero)
                {
                    // Reset the duration to it's old value.
                    if (Flags.TaskShiftMode == GanttItem.TaskShiftModes.fromLeft)
                    {
                        // fromLeft anchors the start: the end becomes start plus
                        // DurationBeforeEdit and the start is then re-derived from it. Any other
                        // shift mode anchors the end in the same way. Example: 2 days from a
                        // Monday 00:00 start gives a Wednesday 00:00 end. A DurationBeforeEdit of
                        // zero or less skips the reset.
                        task.SetEndDateDirect(task.StartDate.Add(Flags.DurationBeforeEdit));
                        task.SetStartDateDirect(task.EndDate.Subtract(Flags.DurationBeforeEdit));
                    }
                    else
                    {
                        task.SetStartDateDirect(task.EndDate.Subtract(Flags.DurationBeforeEdit));
                        task.SetEndDateDirect(task.StartDate.Add(Flags.DurationBeforeEdit));
                    }
                }



                // IsMoving is checked only after the date reset, so a moving static task still has
                // its dates restored but gets no unit or work changes.
                if (IsMoving)
                {
                    return;
                }
                bool resetValues = true;

                for (; ; )
                {
                    #region milestone processing
                    // Milestones are checked first, so any change on them clears work and zeroes
                    // both proposed and actual units. Neutral happiness is not unhappy, so the
                    // loop ends after this pass.
                    if (task.IsMilestone)
                    {
                        task.m_Works.Clear();
                        foreach (ResourceRelation rc in task.Resources)
                        {
                            rc.ProposedUnit = 0;
                            rc.Unit = 0;
                        }
                        task.Happiness = TaskItem.TaskHappiness.neutral;
                    }
                    #endregion
                    #region duration changed
                    else if (durationChanged)
                    {
                        if (Flags.Recalculate)
                        {
                            // Both sub-paths apply proposed units and recompute work; only without
                            // KeepDuration are the work hours copied back as proposed values. No
                            // branch in this loop calls CalcDuration.
                            if (Flags.KeepDuration)
                            {
                                task.m_Resources.SetUnitsFromProposedValues();
                                task.CalcWorks();
                            }
                            else
                            {
                                task.m_Resources.SetUnitsFromProposedValues();
                                task.CalcWorks();
                                if (resetValues)
                                {
                                    task.m_Works.SetProposedValuesFromWorkHours();
                                }
                            }

                            task.CalcHappiness();
                        }
                    }
                    #endregion
                    #region resource changed
                    else if (Flags.ResourceItemsChanged || Flags.UnitsChanged)
                    {
                        // Unit or resource changes leave the proposed work values untouched.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.CalcWorks();
                        task.CalcHappiness();
                    }
                    #endregion
                    #region work changed
                    else if (Flags.WorkChanged || Flags.WorkItemsChanged)
                    {
                        // Work edits derive units from the proposed work with CalcUnits and ignore
                        // its return value, without the adjust steps the other variants use.
                        task.m_Resources.SetUnitsFromProposedValues();
                        task.m_Works.SetWorkHoursFromProposedValues();

                        task.CalcUnits();
                        task.CalcWorks();

                        task.CalcHappiness();
                    }
                    #endregion

                    //if task happiness is unhappy and keepDuration is true, change the behaviour
                    //recalculate == true causes loop once more...
                    if (task.Happiness == TaskItem.TaskHappiness.unhappy && Flags.KeepDuration)
                    {
                        Flags.KeepDuration = false;
                        // Setting durationChanged forces the second pass into the duration branch.
                        // KeepDuration is now false there, so the work hours are copied back as
                        // proposed values.
                        durationChanged = true;
                        Flags.Recalculate = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
#pragma warning disable CC0004 // Inline catch blocks with a call to LogException.
            catch (Exception ex)
            {
                // Same handling as the other variants: logged, not rethrown, and the task is
                // marked unhappy with rule errors.
                Logging.LogError(ex, "Inline");
                task.Happiness = TaskItem.TaskHappiness.unhappy;
                task.HasRuleErrors = true;
            }
#pragma warning restore CC0004 // Inline catch blocks with a call to LogException.
            finally
            {
                FinalizeComputation();
            }
        }
        /// <summary>
        /// Same explicit ITaskStateMachine.CurrentState passthrough as in the other state machines.
        /// </summary>
        StateMachine<TaskStateMachine>.State ITaskStateMachine.CurrentState => base.CurrentState;
        #endregion
    }
}
