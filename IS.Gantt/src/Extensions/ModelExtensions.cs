/*
 * Schedules Gantt tasks with a calendar-aware critical path method. PerformTaskLayout aligns ASAP
 * tasks, keeps the non-split tasks that pass IsValidTask, and topologically sorts them. It then
 * runs PushForward in ascending TopoIndex to set earliest dates and move starts right, and
 * PushBack in descending TopoIndex to set latest dates and pull ends left. ShiftStart, ShiftEnd,
 * AddDuration and SubstractDuration switch between plain BaseDuration arithmetic for static tasks
 * and the task's combined calendar for all others. CalcCriticalPath repeats both passes in raw
 * ticks to flag zero-slack tasks, and the remaining helpers resolve items by key, build combined
 * calendars, read controller status and repair business-logic state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Foundation;
using IS.Gantt;

namespace IS.Gantt.Extensions
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Calls must stay in this order: the forward pass reads predecessor CPM_EET values, the
        /// backward pass needs maxEET and reads successor CPM_LST values, and rule errors and
        /// min/max dates are taken only after both passes have moved tasks.
        /// </summary>
        public static void PerformTaskLayout(this IGanttModelContext context)
        {
            TaskItemCollection tasks = context.Tasks;
            // An empty collection returns before NextLayoutVersion, so the layout version only
            // advances when there is something to lay out.
            if (!tasks.Any()) return;
            IGanttModelBusinessLogic BusinessLogic = context.BusinessLogic;
            context.NextLayoutVersion();
            // MinDate must be current before ASAP alignment and root seeding; it is computed again
            // at the end because both passes can move task dates.
            tasks.CalcMinMaxDate();
            DateTime minDate = tasks.MinDate;

            // ASAP alignment runs only when there are at least two tasks; each ASAP task is pulled
            // back to the earliest date found over all tasks.
            if (tasks.Count() > 1)
            {
                tasks.Where(t => t.ASAP)
                    .ForEach(task => AlignTaskASAP(task, minDate));
            }

            // Only items with an empty SplitRootItemKey take part in the passes, and tasks without
            // a defined, positive date range (or a dated milestone) are skipped entirely.
            List<TaskItem> RootTasks = tasks.Where(t => t.SplitRootItemKey.IsNullOrEmpty() && IsValidTask(t) ).ToList();

            // A true result from TopoSort is treated as a cycle: the error is logged and layout
            // stops before any CPM values are reset, so tasks keep the dates and CPM values they
            // had before.
            if (RootTasks.TopoSort())
            {
                Logging.LogError(RootTasks, "RootTasks are cyclic !");
                return;
            }
            RootTasks.CalcConnectedComponents();

            // Seeds every task before the passes: HasRuleErrors is cleared, and only dependency
            // roots get an earliest window that starts at minDate. All other CPM dates are reset
            // to DateTime.MinValue so that values from an earlier layout cannot leak into the
            // comparisons in PushForward and PushBack.
            RootTasks.ForEach(t =>
            {
                t.HasRuleErrors = false;
                // Recalculation runs only when the business logic allows a state computation and
                // the task has flagged itself as needing it.
                if (context.BusinessLogic.CanComputeTaskState(t) && t.RequiresRecalculation)
                    t.Recalculate(true);

                if (t.IsDependencyRoot())
                {
                    t.CPM_EST = minDate;
                    using (var cal = t.CombinedCalendar)
                    {
                        // Example: minDate is Monday 08:00 and the calendar adds one working day,
                        // so CPM_EET becomes the end of that working day as computed by the task's
                        // combined calendar.
                        t.CPM_EET = AddDuration(t, t.CPM_EST, cal);
                    }
                }
                else
                {
                    t.CPM_EST = DateTime.MinValue;
                    t.CPM_EET = DateTime.MinValue;
                }
                t.CPM_LST = DateTime.MinValue;
                t.CPM_LET = DateTime.MinValue;
            });

            // Ascending TopoIndex guarantees that each predecessor has its CPM_EST and CPM_EET set
            // before any of its successors reads them.
            RootTasks.OrderBy(t => t.TopoIndex)
                                               .ForEach(task => PushForward(task, BusinessLogic));

            // The project end is the latest defined CPM_EET among tasks that have no successors.
            // When no leaf has a defined value, DateTime.MaxValue is used.
            DateTime maxEET = RootTasks.Where(t => t.IsDependencyLeaf() && t.CPM_EET.IsDefined())
                                   .Select(t => t.CPM_EET)
                                   .DefaultIfEmpty(DateTime.MaxValue)
                                   .Max();

            RootTasks.ForEach(task =>
            {
                // Every task starts the backward pass with the project end as its latest end, but
                // never earlier than its own current SplitGroupEndDate. PushBack then tightens
                // this from the successors.
                task.CPM_LET = maxEET;
                task.CPM_LET = task.CPM_LET.Max(task.SplitGroupEndDate);
                using (var cal = task.CombinedCalendar)
                {
                    // The latest start is derived from the latest end through the task's calendar,
                    // or through BaseDuration for static tasks.
                    task.CPM_LST = SubstractDuration(task, task.CPM_LET, cal);
                }
            });

            // Descending TopoIndex makes sure successors already hold their final CPM_LST and
            // CPM_LET before their predecessors read them.
            RootTasks.OrderByDescending(t => t.TopoIndex)
                                               .ForEach(task => PushBack(task, BusinessLogic));

            // Rule errors are evaluated on all tasks, including split items, after the dates have
            // settled.
            SetRuleErrors(tasks);
            tasks.CalcMinMaxDate();
            if (context.EnableCriticalPath)
            {
                // The tick-based critical path runs only when the context enables it, so
                // IsCriticalPath is left untouched on other layout calls.
                CalcCriticalPath(RootTasks);
            }
       }

        /// <summary>
        /// Accepts a dated milestone, or any task whose end is defined and strictly later than its
        /// start. Example: a non-milestone with start and end both at Mar 1 08:00 is rejected.
        /// </summary>
        public static bool IsValidTask(this TaskItem task)
        {
           return ((task != null && task.StartDate.IsDefined() && task.IsMilestone) 
               || (task.EndDate.IsDefined() && (task.EndDate > task.StartDate)));
        }
        #region parallel planning / netwerkdiagram

        // Forward Pass / Vorwärtsrechnung, Backward Pass / Rückwärtsrechnung


        /// <summary>
        /// führt den eigentlichen Vorwärtslauf durch und legt das frühste Abreiten / Erste- Mal-fertig
        /// fest
        /// </summary>
        /// called by: PerformTaskLayout
        /// <param name="task"></param>
        /// <param name="businessLogic"></param>
        private static void PushForward(this TaskItem task, IGanttModelBusinessLogic businessLogic)
        {
            // Tasks the business logic refuses to push keep their dates and CPM values unchanged,
            // including CPM_SlackBackward.
            if (!businessLogic.CanBePushed(task)) return;
            using (var calendar = task.CombinedCalendar)
            {
                // Only hard relations to predecessors that the logic allows to push others are
                // considered, handled in predecessor topological order.
                task.Predecessors.Where(tr => tr.TaskRelationMode == TaskRelationModes.Hard &&
                                                                         tr.Predecessor != null &&
                                                                         businessLogic.CanPushOther(tr.Predecessor))
                                                          .OrderBy(t => t.Predecessor.TopoIndex)
                                                          .ForEach(tr =>
                {
                    DateTime newTaskStart = DateTime.MinValue;
                    DateTime newTaskEnd = DateTime.MinValue;
                    TaskItem predecessor = tr.Predecessor;
                    switch (tr.TaskRelationType)
                    {
                        case TaskRelationTypes.EndStart:
                            // EndStart: the task may start once the predecessor has finished. The
                            // later of its computed earliest end and its real split-group end is
                            // used, and that time is snapped to working time.
                            newTaskStart = ShiftStart(task, predecessor.CPM_EET.Max(predecessor.SplitGroupEndDate), calendar);
                            if (tr.DelayDays != 0)
                            {
                                // The delay is converted to a TimeSpan by its duration type and
                                // applied through the calendar. cpm_ticks stores the size of the
                                // resulting shift. Example: DelayDays 2 with FullWorkingDays
                                // passes two days to AddDurationToDate.
                                var d = calendar.AddDurationToDate(newTaskStart, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType);
                                tr.cpm_ticks = Math.Abs((newTaskStart - d).Ticks);  //used for CPM-calculations only!
                                newTaskStart = ShiftStart(task, d, calendar);
                            }
                            else
                                tr.cpm_ticks = 0;
                            // The end is always derived from the final start, so a delay moves the
                            // whole task window.
                            newTaskEnd = ShiftEnd(task, AddDuration(task, newTaskStart, calendar), calendar);
                            break;
                        case TaskRelationTypes.StartStart:
                            // StartStart anchors on the predecessor's start, taking the later of
                            // its CPM_EST and its actual StartDate.
                            newTaskStart = ShiftStart(task, predecessor.CPM_EST.Max(predecessor.StartDate), calendar); ;
                            if (tr.DelayDays != 0)
                            {
                                var d = task.CombinedCalendar.AddDurationToDate(newTaskStart, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType);
                                tr.cpm_ticks = Math.Abs((newTaskStart - d).Ticks);  //used for CPM-calculations only!
                                newTaskStart = ShiftStart(task, d, calendar);
                            }
                            else
                                tr.cpm_ticks = 0;
                            newTaskEnd = ShiftEnd(task, AddDuration(task, newTaskStart, calendar), calendar);
                            break;

                        #region  EndEnd and StartEnd are new!
                        case TaskRelationTypes.EndEnd:
                            // EndEnd fixes the task end to the predecessor's end first, then
                            // derives the start backwards by the task duration.
                            newTaskEnd = ShiftEnd(task, predecessor.CPM_EET.Max(predecessor.SplitGroupEndDate), calendar);
                            if (tr.DelayDays != 0)
                            {
                                var d = task.CombinedCalendar.AddDurationToDate(newTaskEnd, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType);
                                tr.cpm_ticks = Math.Abs((newTaskEnd - d).Ticks);  //used for CPM-calculations only!
                                newTaskEnd = ShiftEnd(task, d, calendar);
                            }
                            else
                                tr.cpm_ticks = 0;
                            newTaskStart = ShiftStart(task, SubstractDuration(task, newTaskEnd, calendar), calendar);
                            break;
                        case TaskRelationTypes.StartEnd:
                            // StartEnd lets the predecessor's start bound the task end, and the
                            // start is derived backwards from that end.
                            newTaskEnd = ShiftEnd(task, predecessor.CPM_EST.Max(predecessor.StartDate), calendar);
                            if (tr.DelayDays != 0)
                            {
                                var d = task.CombinedCalendar.AddDurationToDate(newTaskEnd, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType);
                                tr.cpm_ticks = Math.Abs((newTaskEnd - d).Ticks);  //used for CPM-calculations only!
                                newTaskEnd = ShiftEnd(task, d, calendar);
                            }
                            else
                                tr.cpm_ticks = 0;
                           newTaskStart = ShiftStart(task, SubstractDuration(task, newTaskEnd, calendar), calendar);
                            break;
                        #endregion

                    }
                    // Flooring the start and ceiling the end to the task granularity can only
                    // widen the window, never shorten it.
                    newTaskStart = newTaskStart.FloorDate(task.Granularity);
                    newTaskEnd = newTaskEnd.CeilDate(task.Granularity);
                    // The first relation always sets the window, and later relations replace it
                    // only with a later start. Example: EndStart candidates of Mar 3 and Mar 5
                    // leave CPM_EST at Mar 5 whatever order they arrive in.
                    if (!task.CPM_EST.IsDefined() || !task.CPM_EET.IsDefined() || (task.CPM_EST < newTaskStart))
                    {
                        task.CPM_EST = newTaskStart;
                        task.CPM_EET = newTaskEnd;
                    }
                });




                //if there is no startdate fixed, shift it
                if (task.CPM_EST.IsDefined() && (task.StartDate < task.CPM_EST))
                {
                    //Move all dates as well
                    task.BeginEdit();
                    // The task is only ever moved later, never earlier. EndEdit with fromLeft
                    // recalculates the end from the new start.
                    task.StartDate = task.CPM_EST;
                    task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, Recalculate: true);
                    // After EndEdit the real dates can differ from the CPM values because of
                    // calendar snapping. The earliest dates are capped at the real dates, and the
                    // latest dates are raised to at least the real dates.
                    task.CPM_EST = task.CPM_EST.Min(task.StartDate);
                    task.CPM_EET = task.CPM_EET.Min(task.SplitGroupEndDate);
                    task.CPM_LET = task.CPM_LET.Max(task.SplitGroupEndDate);
                    task.CPM_LST = task.CPM_LST.Max(task.StartDate);
                }
                // Backward slack is how far the real start lies after the earliest possible start,
                // and it is zero when the task starts on or before that point.
                if (task.StartDate <= task.CPM_EST)
                    task.CPM_SlackBackward = TimeSpan.Zero;
                else
                    task.CPM_SlackBackward = task.StartDate - task.CPM_EST;
            }
        }

        /// <summary>
        /// Legt das spætestmögliche Abreiten fest.
        /// </summary>
        /// called by PerformTaskLayout
        /// <param name="task"></param>
        /// <param name="businessLogic"></param>
        private static void PushBack(this TaskItem task, IGanttModelBusinessLogic businessLogic)
        {
            // Mirror of PushForward for latest dates. Tasks that cannot be pushed keep their
            // CPM_SlackForward and latest values.
            if (!businessLogic.CanBePushed(task)) return;
            using (var calendar = task.CombinedCalendar)
            {
                // Only hard relations to successors the logic allows to push others are
                // considered, handled in descending successor TopoIndex.
                task.Successors.Where(tr => tr.TaskRelationMode == TaskRelationModes.Hard &&
                                                               tr.Successor != null && 
                                                               businessLogic.CanPushOther(tr.Successor))
                                          .OrderByDescending(t => t.Successor.TopoIndex)
                                          .ForEach(tr =>
                    {
                        DateTime newTaskStart = DateTime.MinValue;
                        DateTime newTaskEnd = DateTime.MinValue;
                        TaskItem successor = tr.Successor;
                        switch (tr.TaskRelationType)
                        {
                            case TaskRelationTypes.EndStart:
                                // EndStart backwards: the task must end by the successor's start,
                                // taking the later of its CPM_LST and its real StartDate. The
                                // delay is taken off using the successor's calendar.
                                newTaskEnd = ShiftEnd(task, successor.CPM_LST.Max(successor.StartDate),calendar);
                                if (tr.DelayDays != 0)
                                    newTaskEnd = ShiftEnd(task, successor.CombinedCalendar.SubstractDurationFromDate(newTaskEnd, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType), calendar);
                                newTaskStart = ShiftStart(task, SubstractDuration(task, newTaskEnd, calendar), calendar);
                                break;
                            case TaskRelationTypes.StartStart:
                                // StartStart backwards: the task start is bounded by the successor
                                // start minus the delay, and the end follows from the duration.
                                newTaskStart = ShiftStart(task, successor.CPM_LST.Max(successor.StartDate), calendar);
                                if (tr.DelayDays != 0)
                                    newTaskStart = ShiftStart(task, successor.CombinedCalendar.SubstractDurationFromDate(newTaskStart, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType), calendar);
                                newTaskEnd = ShiftEnd(task, AddDuration(task, newTaskStart, calendar), calendar);
                                break;

                            #region  EndEnd and StartEnd are new!
                            case TaskRelationTypes.EndEnd:
                                // EndEnd backwards: the task end is bounded by the successor's
                                // latest end or its split-group end, whichever is later.
                                newTaskEnd =  ShiftEnd(task, successor.CPM_LET.Max(successor.SplitGroupEndDate), calendar);
                                if (tr.DelayDays != 0)
                                    newTaskEnd = ShiftEnd(task, successor.CombinedCalendar.SubstractDurationFromDate(newTaskEnd, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType), calendar);
                                newTaskStart = ShiftStart(task, SubstractDuration(task, newTaskEnd, calendar), calendar);
                                break;
                            case TaskRelationTypes.StartEnd:
                                // StartEnd backwards: the successor's end bounds the task start,
                                // and the task end is derived forward by the duration.
                                newTaskStart = ShiftStart(task, successor.CPM_LET.Max(successor.SplitGroupEndDate), calendar);
                                if (tr.DelayDays != 0)
                                    newTaskStart = ShiftStart(task, successor.CombinedCalendar.SubstractDurationFromDate(newTaskStart, tr.DelayDays.ToDuration(tr.DelayDurationType), tr.DelayDurationType), calendar);
                                newTaskEnd = ShiftEnd(task, AddDuration(task, newTaskStart, calendar), calendar);
                                break;

                            #endregion


                        }
                        // The window is widened to granularity boundaries, the same way as in the
                        // forward pass.
                        newTaskStart = newTaskStart.FloorDate(task.Granularity);
                        newTaskEnd = newTaskEnd.CeilDate(task.Granularity);
                        // The first relation sets the window, and later relations replace it only
                        // with an earlier end, so the tightest successor constraint wins.
                        if (!task.CPM_LET.IsDefined() || !task.CPM_LST.IsDefined() || (task.CPM_LET > newTaskEnd))

                        {
                            task.CPM_LST = newTaskStart;
                            task.CPM_LET = newTaskEnd;
                        }
                    });

                //if there is no startdate fixed, shift it
                if (task.CPM_LET.IsDefined() && (task.SplitGroupEndDate > task.CPM_LET))
                {
                    task.BeginEdit();
                    // The task end is pulled back to the latest allowed end. EndEdit with
                    // fromRight shifts the start along with it, and the task is only ever moved
                    // earlier here.
                    task.SplitGroupEndDate = task.CPM_LET;
                    task.EndEdit(true, GanttItem.TaskShiftModes.fromRight, Recalculate:true);
                    task.CPM_EST = task.CPM_EST.Min(task.StartDate);
                    task.CPM_EET = task.CPM_EET.Min(task.SplitGroupEndDate);
                    task.CPM_LET = task.CPM_LET.Max(task.SplitGroupEndDate);
                    task.CPM_LST = task.CPM_LST.Max(task.StartDate);
                }
                // Forward slack is the gap between the real end and the latest allowed end, and it
                // is zero when the task already ends at or after that point.
                if (task.SplitGroupEndDate >= task.CPM_LET)
                    task.CPM_SlackForward = TimeSpan.Zero;
                else
                    task.CPM_SlackForward = task.CPM_LET - task.SplitGroupEndDate;
            }
        }

        /// <summary>
        /// bei StaticTask.TaskType entspricht BaseDuration TaskItem.Duration, d.h. sobald TaskType-Eigenschaft
        /// eines Tasks geändert wird, muss auch Duration und DurationType zugewiesen werden (Grund:
        /// die QuickAccess-Implementierung von BaseDuration DBGW-> BusinessLogic-Attribute ist zu langsam).
        /// das gleiche gilt natürlich auch in andere Richtung Dynamic-> Static (neu in 6.3)
        /// </summary>
        /// <param name="task"></param>
        /// <param name="dtStart"></param>
        /// <returns></returns>
        private static DateTime ShiftStart(this TaskItem task, DateTime dtStart, Calendars.CombinedCalendar calendar)
        {
            // Static tasks keep the given time as it is. All others are snapped by the combined
            // calendar, for example moved out of non-working time.
            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
                return dtStart;
            return calendar.ShiftStartDate(dtStart);
        }

        /// <summary>
        /// End-date counterpart of ShiftStart: static tasks are returned unchanged, and all others
        /// are snapped by the calendar's end rule.
        /// </summary>
        private static DateTime ShiftEnd(this TaskItem task, DateTime dtEnd, Calendars.CombinedCalendar calendar)
        {
            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
                return dtEnd;
            return calendar.ShiftEndDate(dtEnd);
        }

        /// <summary>
        /// Static tasks add BaseDuration as elapsed clock time. Others add Duration in their
        /// DurationType through the calendar, so non-working time can lengthen the elapsed span.
        /// </summary>
        private static DateTime AddDuration(this TaskItem task, DateTime dtStart, Calendars.CombinedCalendar calendar)
        {
            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
                return dtStart.Add(task.BaseDuration);
            return calendar.AddDurationToDate(dtStart, task.Duration, task.DurationType);
        }

        /// <summary>
        /// Inverse of AddDuration. It is used to derive a start from a fixed end in both passes.
        /// </summary>
        private static DateTime SubstractDuration(this TaskItem task, DateTime dtEnd, Calendars.CombinedCalendar calendar)
        {
            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
                return dtEnd.Subtract(task.BaseDuration);
            return calendar.SubstractDurationFromDate(dtEnd, task.Duration, task.DurationType);
        }

        /// <summary>
        /// Only FullWorkingDays treats the number as days, and every other duration type treats it
        /// as hours. Example: 1.5 gives 36 hours for FullWorkingDays and 1.5 hours otherwise.
        /// </summary>
        private static TimeSpan ToDuration(this double durationDays, TaskItem.DurationTypes durationType)
        {
            if (durationType == TaskItem.DurationTypes.FullWorkingDays)
                return TimeSpan.FromDays(durationDays);
            return TimeSpan.FromHours(durationDays);
        }
        /// <summary>
        /// A root has no predecessor relations of any mode, so a task whose only predecessors are
        /// non-hard relations still counts as a non-root.
        /// </summary>
        public static bool IsDependencyRoot(this TaskItem task)
        {
            return !task.Predecessors.Any();
        }

        /// <summary>
        /// A leaf has no successor relations of any mode; leaves define the project end in both
        /// passes.
        /// </summary>
        public static bool IsDependencyLeaf(this TaskItem task)
        {
            return !task.Successors.Any();
        }

        #endregion


        #region  critical path / Kritischer Pfad

        /// <summary>
        /// Berechnet den kritischen Pfad
        /// </summary>
        /// <param name="task"></param>
        /// called by:  PerformTaskLayout, whenever given by Options (so not for each layout call)
        public static void CalcCriticalPath(this List<TaskItem> Tasks)
        {


            //sets EET to Basistaskdauer for Roots
            Tasks.ForEach(t =>
            {
                // The tick pass works on a relative timeline that starts at 0. Roots span from 0
                // to their BaseDuration, and every other value starts at 0.
                t.cpm_est = 0;
                if (t.IsDependencyRoot())
                {
                    t.cpm_eet = t.BaseDuration.Ticks;
                }
                else
                    t.cpm_eet = 0;
                t.cpm_lst = 0;
                t.cpm_let = 0;
            });

            //forward pass/Vorwärtsrechnung
            Tasks.Where(task => !task.IsDependencyRoot())
                 .OrderBy(t => t.TopoIndex)
                .ForEach(task =>
                    {
                        if (task.IsDependencyRoot())
                        {
                            task.cpm_est = 0;
                            task.cpm_eet = task.BaseDuration.Ticks;
                        }
                        // Each hard predecessor relation proposes a window. Lags come from
                        // tr.Ticks, and calendars are ignored here, unlike PushForward.
                        task.Predecessors.Where(tr => tr.TaskRelationMode == TaskRelationModes.Hard &&
                                                      tr.Predecessor != null)
                                 .OrderByDescending(t => t.Predecessor.TopoIndex)
                                 .ForEach(tr =>
                        {
                            long newTaskStart = 0;
                            long newTaskEnd = 0;
                            TaskItem predecessor = tr.Predecessor;
                            switch (tr.TaskRelationType)
                            {
                                case TaskRelationTypes.EndStart:
                                    // Example: the predecessor ends at 8h, tr.Ticks is 0 and
                                    // BaseDuration is 4h, so this task is proposed from 8h to 12h.
                                    newTaskStart = predecessor.cpm_eet + tr.Ticks;
                                    newTaskEnd = newTaskStart + task.BaseDuration.Ticks;
                                    break;
                                case TaskRelationTypes.StartStart:
                                    newTaskStart = predecessor.cpm_est + tr.Ticks;
                                    newTaskEnd = newTaskStart + task.BaseDuration.Ticks;
                                    break;
                                case TaskRelationTypes.EndEnd:
                                    newTaskEnd = predecessor.cpm_eet + tr.Ticks;
                                    newTaskStart = newTaskEnd - task.BaseDuration.Ticks;
                                    break;
                                case TaskRelationTypes.StartEnd:
                                    newTaskEnd = predecessor.cpm_est + tr.Ticks;
                                    newTaskStart = newTaskEnd - task.BaseDuration.Ticks;
                                    break;
                            }
                            // Zero counts as unset, so the first relation always wins and later
                            // ones replace it only with a later start. A computed start of exactly
                            // 0 is also treated as unset.
                            if (task.cpm_est == 0 || task.cpm_eet == 0 || task.cpm_est < newTaskStart)
                            {
                                task.cpm_est = newTaskStart;
                                task.cpm_eet = newTaskEnd;
                            }
                        });
                    });
            // Project length is the largest positive earliest end among leaves, or 0 when there is
            // none.
            long maxeet = Tasks.Where(t => t.IsDependencyLeaf() && t.cpm_eet > 0)
                               .Select(t => t.cpm_eet)
                               .DefaultIfEmpty(0)
                               .Max();

            // Leaves start the backward pass with the project length as their latest finish, so a
            // shorter leaf chain gets slack.
            Tasks.Where(t => t.IsDependencyLeaf()).ForEach(task =>
            {
                task.cpm_let = maxeet;
                task.cpm_lst = task.cpm_let - task.BaseDuration.Ticks;
            });
           

            //backward pass/Rückwärtsrechnung
            Tasks.Where(t => !t.IsDependencyLeaf())
                    .OrderByDescending(t => t.TopoIndex)
                    .ForEach(task =>
                    {
                        // Each hard successor relation proposes a latest window, measured back
                        // from the successor's latest start or end minus the lag.
                        task.Successors.Where(tr => tr.TaskRelationMode == TaskRelationModes.Hard &&
                         tr.Successor != null)
                         .OrderByDescending(t => t.Successor.TopoIndex).ForEach(tr =>
                         {
                             long newTaskStart = 0;
                             long newTaskEnd = 0;
                             TaskItem successor = tr.Successor;
                             switch (tr.TaskRelationType)
                             {
                                 case TaskRelationTypes.EndStart:
                                     // Example: the successor's latest start is 12h with no lag
                                     // and BaseDuration is 4h, so the latest window is 8h to 12h.
                                     newTaskEnd = successor.cpm_lst - tr.Ticks;
                                     newTaskStart = newTaskEnd - task.BaseDuration.Ticks;
                                     break;
                                 case TaskRelationTypes.StartStart:
                                     newTaskStart = successor.cpm_lst - tr.Ticks;
                                     newTaskEnd = newTaskStart + task.BaseDuration.Ticks;
                                     break;
                                 case TaskRelationTypes.EndEnd:
                                     newTaskEnd = successor.cpm_let - tr.Ticks;
                                     newTaskStart = newTaskEnd - task.BaseDuration.Ticks;
                                     break;
                                 case TaskRelationTypes.StartEnd:
                                     newTaskStart = successor.cpm_let - tr.Ticks;
                                     newTaskEnd = newTaskStart + task.BaseDuration.Ticks;
                                     break;
                             }
                             // Zero again counts as unset, and later relations replace the window
                             // only with an earlier finish.
                             if (task.cpm_let == 0 || task.cpm_lst == 0 || task.cpm_let > newTaskEnd)
                             {
                                 task.cpm_lst = newTaskStart;
                                 task.cpm_let = newTaskEnd;
                             }
                         });
                    });

            Tasks.ForEach(t =>
            {
                // A task is critical when both its start and its end have zero float. Example: an
                // earliest window of 8h to 12h that equals its latest window marks the task
                // critical.
                t.IsCriticalPath = (((t.cpm_lst - t.cpm_est) == 0) && ((t.cpm_let - t.cpm_eet) == 0));
            });
        }
        #endregion

        /// <summary>
        /// Calls each task's own rule check over every item given, including split items when the
        /// full task collection is passed.
        /// </summary>
        public static void SetRuleErrors(this IEnumerable<TaskItem> tasks)
        {
            tasks.ForEach(t =>
            {
                t.SetRuleErrors();
            });
        }

        /// <summary>
        /// Only moves a task earlier to minDate, never later. The end is handled by EndEdit.
        /// </summary>
        public static void AlignTaskASAP(this TaskItem task, DateTime minDate)
        {
            if (task.StartDate > minDate)
            {                
                task.BeginEdit();
                task.StartDate = minDate;
                task.EndEdit(true);
            }
        }
        /// <summary>
        /// A null task collection yields an empty sequence. Otherwise the filter is lazy and runs
        /// again on each enumeration.
        /// </summary>
        public static IEnumerable<TaskItem> TasksWithoutSplitItems(this IGanttModelContext context)
        {
            if (context.Tasks == null) return Enumerable.Empty<TaskItem>();
            return context.Tasks.Where(t => !t.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem));
        }

        /// <summary>
        /// Null or empty baselines give false, and otherwise any baseline of type ProjectStart is
        /// enough.
        /// </summary>
        public static bool HasProjectStartBaseline(this Controller.ModelClass model)
        {
            if (model.ProjectBaselines.IsNullOrEmpty()) return false;
            return model.ProjectBaselines.Any(bl => bl.BaselineType == ProjectBaselineTypes.ProjectStart);
        }

        #region controller status extensions

        /// <summary>
        /// returns if model is in "Initializing" or "Loading" state
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsLoading(this IModelContext context)
        {
            // Uses exact, case-sensitive string comparison against the controller status.
            return (context.ControllerStatus == "Initializing" || context.ControllerStatus == "Loading");
        }

        /// <summary>
        /// returns if model is in "Closing" state
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsClosing(this IModelContext context)
        {
            return (context.ControllerStatus == "Closing");
        }

        /// <summary>
        /// returns if model is in "Initializing", "Loading" or "Closing" state
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool IsLoadingOrClosing(this IModelContext context)
        {
            // Combines the two checks above into one pass over the same status strings.
            return (context.ControllerStatus == "Initializing" || context.ControllerStatus == "Loading" || context.ControllerStatus == "Closing");
        }

        #endregion

        /// <summary>
        /// Each ConnectedComponentIndex group takes the next color from one cycler in grouping
        /// order. Critical-path tasks are painted red instead.
        /// </summary>
        public static void ColorTasksForConnectedComponentsIndex(this IGanttModelContext model)
        {
            ColorCycler cc = new ColorCycler();
            model.Tasks.GroupBy(t => t.ConnectedComponentIndex).ForEach(group =>
            {
                var c = cc.PopColor();
                group.ForEach(t =>
                {
                    if (t.IsCriticalPath)
                        t.FormatStyle.BackgroundStyle.Color = Color.Red;
                    else
                        t.FormatStyle.BackgroundStyle.Color = c;
                });
            });
        }

        /// <summary>
        /// finds a gantt item by key in tasks, groups and resources
        /// </summary>
        /// <param name="model"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static GanttItem FindGanttItem(this IGanttModelContext model, string key)
        {
            // Searches tasks, then groups, then resources, and the first match wins, so a key that
            // also exists in a later collection is hidden by the earlier one.
            var result = model.Tasks.FindItemByKey(key) as GanttItem;
            if (result == null)
                result = model.Groups.FindItemByKey(key) as GanttItem;
            if (result == null)
                result = model.Resources.FindItemByKey(key) as GanttItem;
            return result;
        }

        /// <summary>
        /// Types are matched exactly, so a subclass type falls through to null. Collections that
        /// are null are skipped rather than searched.
        /// </summary>
        public static IActiveGanttLinkTarget ResolveGanttItem(this IGanttModelContext context, Type type, string key)
        {
            if (type == typeof(TaskItem) && context.Tasks != null)
                return context.Tasks.FindItemByKey(key);
            if (type == typeof(ResourceItem) && context.Resources != null)
                return context.Resources.FindItemByKey(key);
            if (type == typeof(GroupItem) && context.Groups != null)
                return context.Groups.FindItemByKey(key);
            // Expandable items are looked up among groups and then resources, and tasks are never
            // returned for this type.
            if (type == typeof(IExpandableItem))
            {
                GanttItem expandable = null;
                if (context.Groups != null)
                    expandable = context.Groups.FindItemByKey(key);
                if (expandable == null && context.Resources != null)
                    expandable = context.Resources.FindItemByKey(key);
                return expandable;
            }
            // The generic types search every collection in the same order as FindGanttItem.
            if (type == typeof(GanttItem) || type == typeof(IActiveGanttLinkTarget))
            {
                GanttItem result = null;
                if (context.Tasks != null)
                    result = context.Tasks.FindItemByKey(key);
                if (result == null && context.Groups != null)
                    result = context.Groups.FindItemByKey(key);
                if (result == null && context.Resources != null)
                    result = context.Resources.FindItemByKey(key);
                return result;
            }
            return null;
        }


        public static Calendars.CombinedCalendar TaskCombinedCalendar(this IGanttModelContext context, ResourceAllocation ra)
        {
            return TaskCombinedCalendar(context, ra.TaskCalendarKey, ra.TaskCalendarCombinationMode);
        }

        public static Calendars.CombinedCalendar TaskCombinedCalendar(this IGanttModelContext context, string CalendarKey, Calendars.CalendarCombinationModes CombinationMode)
        {
            // With no combination, an empty key yields the default calendar alone. A key pairs the
            // found calendar with the default calendar as its second argument.
            if (CombinationMode == Calendars.CalendarCombinationModes.None)
            {
                if (string.IsNullOrEmpty(CalendarKey))
                {
                    return new Calendars.CombinedCalendar(context.DefaultCalendar, null, Calendars.CalendarCombinationModes.None);
                }
                else
                {
                    return new Calendars.CombinedCalendar(context.CalendarList.FindItemByKey(CalendarKey), context.DefaultCalendar, Calendars.CalendarCombinationModes.None); //taskCalendar, projectcal?
                }
            }
            else
            {
                // With a combination mode, a missing key or a calendar marked as the default falls
                // back to the default calendar alone with mode None.
                var Calendar = context.CalendarList.FindItemByKey(CalendarKey);
                if (Calendar == null ||
                    Calendar.IsDefaultCalendar)
                {
                    return new Calendars.CombinedCalendar(context.DefaultCalendar, null, Calendars.CalendarCombinationModes.None);
                }
                else
                {
                    // Otherwise the task calendar is combined with the default calendar using the
                    // requested mode.
                    return new Calendars.CombinedCalendar(Calendar, context.DefaultCalendar, CombinationMode); //taskCalendar, projectcal?
                }
            }
        }

        public static Calendars.CombinedCalendar ResourceTaskCombinedCalendar(this IGanttModelContext context, ResourceItem resource, ResourceAllocation ra)
        {
            // Both inner calendars are disposed when their using blocks end, after the new
            // calendar has been built from them. The caller gets a new instance and owns its
            // disposal.
            using (var resourceCal = resource.CombinedCalendar) //Dispose durch ressourcenkalender!
            {
                using (var taskCal = context.TaskCombinedCalendar(ra)) //Dispose durch ressourcenkalender!
                {
                    return new Calendars.CombinedCalendar(resourceCal, taskCal, resource.TaskCalendarCombinationMode);
                }
            }
        }

        /// <summary>
        /// Same construction as the allocation overload, but the task's own combined calendar is
        /// used as the second calendar.
        /// </summary>
        public static Calendars.CombinedCalendar ResourceTaskCombinedCalendar(this IGanttModelContext context, ResourceItem resource, TaskItem task)
        {
            using (var resourceCal = resource.CombinedCalendar) //Dispose durch ressourcenkalender!
            {
                using (var taskCal = task.CombinedCalendar) //Dispose durch ressourcenkalender!
                {
                    return new Calendars.CombinedCalendar(resourceCal, taskCal, resource.TaskCalendarCombinationMode);
                }
            }
        }


        /// <summary>
        /// Ganttmodel has been wrongly instantiated with NilBusinessLogic 
        /// Or no Tasks-Collection was instantiated during deserialization.
        /// It will be replaced by NormalBusinessLogc and statuses of tasks that
        /// didn't started yet will be forced to steady.
        /// Situation seems to happen,  if someone creates "GanttModelContext" directly using new.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="force">will always invoke the method - overwritting BusinessLogc-Settings</param>
        public static void FixBusinessLogic(this IGanttModelContext context, bool force = false)
        {
            // Continues only when tasks, project and business logic exist, the logic is not
            // GanttModelNilBusinessLogic, the project is in Init or force is set, and no task is
            // running, cancelled or done.
            if (context.Tasks == null || context.Project == null || context.BusinessLogic == null || 
                context.BusinessLogic.GetType() == typeof(GanttModelNilBusinessLogic) || 
                (context.Project.ProjectState != ProjectStates.Init && !force) ||
                (context.Tasks.Any(t => t.IsRunningOrCancelledOrDone())))
                return;
            // A Planning project can only reach this point with force, and it is switched to
            // Tracking.
            if (context.Project.ProjectState == ProjectStates.Planning)
            {
                context.Project.ProjectState = ProjectStates.Tracking;
            }
            try
            {
                //force taskupdates to initiate (maybe there are unused default businesslogic parameters)
                context.Tasks.ForEach(t =>
                {
                    // Reports each task as moving from its current status to Steady, so the
                    // business logic applies its status handling to every task.
                    context.BusinessLogic.OnSetStatus(t, TaskItem.TaskStates.Steady, t.Status);
                });
            }
            catch (Exception exc) 
            {
                // The first exception stops the loop and is logged, so tasks after the failing one
                // receive no status update.
                Logging.LogError(exc, "Inline");
            }
        }
    }
}
