/*
 * Keeps a Gantt task's work hours, resource units, duration and dates consistent with its
 * calendars, using extension methods on TaskItem and TaskItemCollection. Working hours for each
 * assigned resource are measured on a CombinedCalendar built from the resource's calendar and the
 * task's calendar, using the resource's combination mode. CalcUnits, CalcWorks and CalcWorkHours
 * all share that pattern. The two duration methods use CalcWorkHours as the target function of a
 * bisection search for the end date or the start date. AssignResourcesToWork rebuilds each work
 * item's AssignedResources, and AutoAddResourcesByWork and RemoveOverAssignedResources call it
 * after changing resources. The date-rule methods shift dates to allowed days, clamp them to
 * earliest and latest constraints, and flag violations in HasRuleErrors.
 */
#region Using Directives

using IS.Foundation;
using IS.Gantt.Calendars;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics;

#endregion

namespace IS.Gantt.Extensions
{
    /// <summary>
    /// Stateless helpers: every method works only on the task or collection passed in and on the
    /// objects reachable from it.
    /// </summary>
    public static class TaskMachineCoreExtensions
    {
        #region Methods

        /// <summary>
        /// Rescales unit values so that, for each work item, the units-weighted working hours
        /// between StartDate and EndDate equal its WorkHours. Example: WorkHours 40 with one
        /// resource that has 32 working hours in range at unit 1.0 gives a total of 32 and a factor
        /// of 1.25, so the unit becomes 1.25. Returns false if any work item with assigned
        /// resources had no working hours in range; returns true otherwise, including when the task
        /// has no works.
        /// </summary>
        public static bool CalcUnits(this TaskItem task)
        {
            // The lock on the works collection is held for the whole pass, so works and their
            // assignments are read and rescaled as one consistent set.
            lock (task.m_Works.SyncObject)
            {
                if (task.m_Works.Count == 0)
                {
                    return true;
                }

                bool bResult = false;
                foreach (var w in task.Works)
                {
                    // A work item with no assigned resources has nothing to rescale and does not
                    // affect the result.
                    if (w.AssignedResources.Count <= 0)
                    {
                        continue;
                    }
                    
                    // Only relations that have a Resource contribute hours, because the combined
                    // calendar needs the resource's own calendar.
                    var totalDurationHours = 0.0;
                    w.AssignedResources.Where(rel => rel.Resource != null).ForEach(
                        rel =>
                        {
                            using (var combCal = new CombinedCalendar(rel.Resource.CombinedCalendar,
                                task.CombinedCalendar, rel.Resource.TaskCalendarCombinationMode))
                            {
                                var dblWHRes = CalendarExtensions.WorkingHoursInRange(combCal,
                                    task.StartDate, task.EndDate,
                                    TaskItem.DurationTypes.TotalWorkingHours).TotalHours;
                                totalDurationHours += dblWHRes*rel.Unit;
                            }
                        });

                    // A zero total would make the factor below a division by zero, so this work
                    // item keeps its units and the call as a whole reports failure.
                    if (totalDurationHours == 0)
                    {
                        bResult = true;
                        continue;
                    }

                    var numFactor = w.WorkHours/totalDurationHours;
                    // A factor of exactly 1 means the units already fit the work, so the
                    // multiplication is skipped.
                    if (numFactor == 1)
                    {
                        continue;
                    }

                    // Every assigned relation is scaled by the same factor, including relations
                    // without a Resource that added no hours to the total.
                    foreach (var rel in w.AssignedResources)
                    {
                        rel.Unit *= numFactor;
                    }
                }

                return !bResult;
            }
        }

        /// <summary>
        /// Does the inverse of CalcUnits: units stay fixed and WorkHours is recomputed as the sum,
        /// over the assigned resources, of combined-calendar working hours in StartDate..EndDate
        /// times unit. Example: resources with 40 and 20 working hours at units 1.0 and 0.5 give 40
        /// + 10 = 50 work hours.
        /// </summary>
        public static void CalcWorks(this TaskItem task)
        {
            lock (task.m_Works.SyncObject)
            {
                task.Works.ForEach(w =>
                {
                    // Reset first because the loop below accumulates with +=. A work item with no
                    // usable resource ends at 0.
                    w.WorkHours = 0;
                    w.AssignedResources.Where(rel => rel.Resource != null).ForEach(
                        rel =>
                        {
                            using (var combCal = new CombinedCalendar(rel.Resource.CombinedCalendar,
                                task.CombinedCalendar, rel.Resource.TaskCalendarCombinationMode))
                            {
                            
                                var dblWHRes = CalendarExtensions.WorkingHoursInRange(combCal,
                                    task.StartDate, task.EndDate,
                                    TaskItem.DurationTypes.TotalWorkingHours).TotalHours;
                                w.WorkHours += dblWHRes*rel.Unit;
                            }
                        });
                });
            }
        }

        /// <summary>
        /// Returns the units-weighted working hours of all assigned resources in all works between
        /// dtStart and dtEnd. Nothing on the task is changed. The duration searches below call it
        /// repeatedly with trial dates.
        /// </summary>
        public static double CalcWorkHours(this TaskItem task,
            DateTime dtStart, DateTime dtEnd)
        {
            lock (task.m_Works.SyncObject)
            {
                return task.Works.Sum(w =>
                    w.AssignedResources.Where(rel => rel.Resource != null).Sum(
                        rel =>
                        {
                            using (var combCal = new CombinedCalendar(rel.Resource.CombinedCalendar,
                                task.CombinedCalendar, rel.Resource.TaskCalendarCombinationMode))
                            {
                                var ts =
                                    CalendarExtensions.WorkingHoursInRange(combCal, dtStart,
                                        dtEnd, TaskItem.DurationTypes.TotalWorkingHours);
                                // One resource's contribution: for example, 16 working hours at
                                // unit 0.5 adds 8 hours.
                                return ts.TotalHours*rel.Unit;
                            }
                        }));
            }
        }

        /// <summary>
        /// Any mode other than fromLeft is handled as fixing the end date and searching backwards.
        /// </summary>
        public static bool CalcDuration(this TaskItem task,
            GanttItem.TaskShiftModes TaskShiftMode)
        {
            return (TaskShiftMode == GanttItem.TaskShiftModes.fromLeft)
                ? CalcDurationFromLeft(task)
                : CalcDurationFromRight(task);
        }

        /// <summary>
        /// Keeps StartDate fixed and searches for the end date at which CalcWorkHours from
        /// StartDate reaches the summed WorkHours. That length is stored as the duration, and
        /// EndDate is derived from it. Returns false when a date is undefined, the work total is
        /// zero, no relation has a positive unit and a Resource, or the resulting length is not
        /// positive.
        /// </summary>
        public static bool CalcDurationFromLeft(this TaskItem task)
        {
            var dblLengthHours = 0.0;
            var dblTotalWorkHours = 0.0;

            if (!task.StartDate.IsDefined() || !task.EndDate.IsDefined())
            {
                return false;
            }

            var dtStart = task.StartDate;

            // dt1 is the lower bound of the search, dt2 the current trial end and dt3 the upper
            // bound. MinValue marks them as not yet found.
            var dt1 = dtStart;
            var dt2 = DateTime.MinValue;
            var dt3 = DateTime.MinValue;

            lock (task.m_Works.SyncObject)
            {
                // Only works that have assigned resources count toward the target, because only
                // they can produce hours in CalcWorkHours.
                dblTotalWorkHours = task.Works.Where(w => w.AssignedResources.Count > 0).Sum(w => w.WorkHours);
                if (dblTotalWorkHours == 0)
                {
                    return false;
                }

                foreach (var w in task.Works)
                {
                    foreach (var rel in w.AssignedResources)
                    {
                        // A relation with a non-positive unit is skipped: the division below would
                        // otherwise be by zero or yield a negative span.
                        if (rel.Unit <= 0 || rel.Resource == null)
                        {
                            continue;
                        }

                        using (var combCal = new CombinedCalendar(rel.Resource.CombinedCalendar,
                            task.CombinedCalendar, rel.Resource.TaskCalendarCombinationMode))
                        {
                            // The end date this resource would need to finish the work alone at
                            // its unit. For example, 40 work hours at unit 0.5 need 80 of its
                            // working hours. The latest such date becomes the upper bound.
                            var dtRes = CalendarExtensions.AddDurationToDate(combCal, task.StartDate,
                                TimeSpan.FromHours(w.WorkHours/rel.Unit),
                                TaskItem.DurationTypes.TotalWorkingHours);

                            if (dtRes > dt3)
                            {
                                dt3 = dtRes;
                            }
                        }
                    }
                }
            }

            // If dt3 is still MinValue, no relation qualified. dt2 then stays MinValue and the
            // method returns false below.
            if (dt3 > DateTime.MinValue)
            {
                // The first trial end is the midpoint between the start and the upper bound.
                dt2 = dtStart.AddHours((dt3 - dt1).TotalHours/2);
                var ts = TimeSpan.Zero;
                // The search stops once the bracket is no wider than half of the granularity's day
                // quotient. That is the same value the shift methods below use as their step in
                // days.
                var dblMaxTimespan = GranularityHelpers.GetDayQuotient(task.Granularity)/2;

                double dblWorkingHours;
                // Algorithm - stepwise searching for the right DurationHours
                do
                {
                    // Too many hours means the trial end is too late: it becomes the upper bound,
                    // and the next trial is halfway back toward the lower bound. Too few hours
                    // moves the lower bound up, and the next trial is halfway toward the upper
                    // bound. Example: bounds at 0 h and 80 h and a trial at 40 h that yields too
                    // many hours give bounds 0..40 and a next trial at 20 h. An exact match leaves
                    // ts unchanged and ends the loop.
                    dblWorkingHours = CalcWorkHours(task, dtStart, dt2);
                    if (dblWorkingHours > dblTotalWorkHours)
                    {
                        ts = dt2 - dt1;
                        dt3 = dt2;
                        dt2 = dt1.AddHours(ts.TotalHours/2);
                    }
                    else if (dblWorkingHours < dblTotalWorkHours)
                    {
                        ts = dt3 - dt2;
                        dt1 = dt2;
                        dt2 = dt2.AddHours(ts.TotalHours/2);
                    }
                } while (ts.TotalDays > dblMaxTimespan && dblWorkingHours != dblTotalWorkHours);

                // Snaps the result down to the granularity grid. If that leaves too few hours, the
                // added second keeps CeilDate from returning the floored date itself, so the end
                // moves up to the next grid point.
                dt2 = GranularityHelpers.FloorDate(dt2, task.Granularity);

                dblWorkingHours = CalcWorkHours(task, dtStart, dt2);
                if (dblWorkingHours < dblTotalWorkHours)
                {
                    dt2 = GranularityHelpers.CeilDate(dt2.AddSeconds(1), task.Granularity);
                }

                // Checks again with the end shifted by the task calendar. If hours are still
                // short, the end is moved past the start of the next working period and rounded up
                // to the grid.
                var dtEnd = task.CombinedCalendar.ShiftEndDate(dt2);
                dblWorkingHours = CalcWorkHours(task, dtStart, dtEnd);
                if (dblWorkingHours < dblTotalWorkHours)
                {
                    dt2 = GranularityHelpers.CeilDate(task.CombinedCalendar.ShiftStartDate(dt2).AddSeconds(1), task.Granularity);
                }
            }

            var dtRetEnd = dt2;
            if (dtRetEnd == DateTime.MinValue)
            {
                return false;
            }

            // The stored duration is measured on the task's own calendar, not on the resource
            // calendars used in the search.
            dblLengthHours =
                CalendarExtensions.WorkingHoursInRange(task.CombinedCalendar, task.StartDate, dtRetEnd,
                    TaskItem.DurationTypes.TotalWorkingHours).TotalHours;
            if (dblLengthHours <= 0)
            {
                return false;
            }

            // The original duration type is kept so it can be restored. Meanwhile the duration is
            // stored as total working hours, so that SetEndDateOnDuration derives EndDate from
            // exactly the hours found.
            var durationType = task.DurationType;
            if (task.m_DurationType == TaskItem.DurationTypes.TotalWorkingHours)
            {
                task.m_Duration = TimeSpan.FromHours(dblLengthHours);
            }
            else
            {
                task.m_Duration = TimeSpan.FromHours(dblLengthHours);
                task.m_DurationType = TaskItem.DurationTypes.TotalWorkingHours;
            }

            // A zero or negative duration is replaced with the smallest span allowed for the
            // task's granularity.
            if (task.m_Duration <= TimeSpan.Zero)
            {
                task.m_Duration = GranularityHelpers.MinTimespanForGranularity(task.Granularity);
            }

            task.SetEndDateOnDuration();

            // For a FullWorkingDays task, the new StartDate..EndDate range is converted back into
            // full working days after EndDate has been set from hours.
            if (durationType == TaskItem.DurationTypes.FullWorkingDays)
            {
                task.m_Duration = CalendarExtensions.WorkingHoursInRange(task.CombinedCalendar, task.StartDate,
                    task.EndDate, TaskItem.DurationTypes.FullWorkingDays);
                task.m_DurationType = durationType;
            }

            return true;
        }

        /// <summary>
        /// Mirror of CalcDurationFromLeft: EndDate stays fixed and the search runs backwards for a
        /// start date whose units-weighted hours up to EndDate match the summed work. The same
        /// duration bookkeeping follows, ending with SetStartDateOnDuration.
        /// </summary>
        public static bool CalcDurationFromRight(this TaskItem task)
        {
            var dblLengthHours = 0.0;
            double dblTotalWorkHours = 0;

            var dtEnd = task.EndDate;

            // dt1 is the upper bound, dt2 the lower bound (MaxValue until a relation sets it) and
            // dt3 the trial start (MinValue until the search runs).
            var dt1 = dtEnd;
            var dt2 = DateTime.MaxValue;
            var dt3 = DateTime.MinValue;

            lock (task.m_Works.SyncObject)
            {
                dblTotalWorkHours = task.Works.Where(w => w.AssignedResources.Count > 0).Sum(w => w.WorkHours);
                if (dblTotalWorkHours == 0)
                {
                    return false;
                }

                foreach (var w in task.Works)
                {
                    foreach (var rel in w.AssignedResources)
                    {
                        if (rel.Unit <= 0 || rel.Resource == null)
                        {
                            continue;
                        }

                        using (var combCal = new CombinedCalendar(rel.Resource.CombinedCalendar,
                            task.CombinedCalendar, rel.Resource.TaskCalendarCombinationMode))
                        {
                            // For each qualifying relation a date is obtained by subtracting its
                            // required hours (work divided by unit). The earliest such date
                            // becomes the lower bound dt2.
                            var dtRes = CalendarExtensions.SubstractDurationFromDate(combCal, task.StartDate,
                                TimeSpan.FromHours(w.WorkHours/rel.Unit),
                                TaskItem.DurationTypes.TotalWorkingHours);

                            if (dtRes < dt2)
                            {
                                dt2 = dtRes;
                            }
                        }
                    }
                }
            }

            // If dt2 is still MaxValue, no relation qualified. dt3 then stays MinValue and the
            // method returns false below.
            if (dt2 < DateTime.MaxValue)
            {
                // The first trial start is the midpoint between the lower bound and the fixed end.
                dt3 = dtEnd.AddHours(0 - (dt1 - dt2).TotalHours/2);

                var ts = TimeSpan.Zero;
                var dblMaxTimespan = GranularityHelpers.GetDayQuotient(task.Granularity)/2;

                double dblWorkingHours;
                // Algorithm - stepwise searching for the right DurationHours
                do
                {
                    // Too many hours means the trial start is too early: it becomes the lower
                    // bound, and the next trial is halfway toward the end. Too few hours makes it
                    // the new upper bound, and the next trial is halfway toward the lower bound.
                    dblWorkingHours = CalcWorkHours(task, dt3, dtEnd);
                    if (dblWorkingHours > dblTotalWorkHours)
                    {
                        ts = dt1 - dt3;
                        dt2 = dt3;
                        dt3 = dt1.AddHours(0 - ts.TotalHours/2);
                    }
                    else if (dblWorkingHours < dblTotalWorkHours)
                    {
                        ts = dt3 - dt2;
                        dt1 = dt3;
                        dt3 = dt3.AddHours(0 - ts.TotalHours/2);
                    }
                } while (ts.TotalDays > dblMaxTimespan && dblWorkingHours != dblTotalWorkHours);

                // Rounded up to the grid here, the opposite of the end-date search. If that loses
                // hours, subtracting a second before FloorDate moves the start one grid point
                // earlier.
                dt3 = GranularityHelpers.CeilDate(dt3, task.Granularity);

                dblWorkingHours = CalcWorkHours(task, dt3, dtEnd);
                if (dblWorkingHours < dblTotalWorkHours)
                {
                    dt3 = GranularityHelpers.FloorDate(dt3.AddSeconds(-1), task.Granularity);
                }

                // Rechecks with the start shifted by the task calendar. If hours are still short,
                // the start is moved before the end of the previous working period and rounded
                // down.
                var dtStart = task.CombinedCalendar.ShiftStartDate(dt3);
                dblWorkingHours = CalcWorkHours(task, dtStart, dtEnd);
                if (dblWorkingHours < dblTotalWorkHours)
                {
                    dt3 = GranularityHelpers.FloorDate(task.CombinedCalendar.ShiftEndDate(dt3).AddSeconds(-1), task.Granularity);
                }
            }

            var dtRetStart = dt3;
            if (dtRetStart == DateTime.MinValue)
            {
                return false;
            }

            // Length measured on the task calendar from the found start to the fixed end.
            dblLengthHours = CalendarExtensions.WorkingHoursInRange(task.CombinedCalendar, dtRetStart, task.EndDate,
                TaskItem.DurationTypes.TotalWorkingHours).TotalHours;
            if (dblLengthHours <= 0)
            {
                return false;
            }
            
            var durationType = task.DurationType;
            if (task.m_DurationType == TaskItem.DurationTypes.TotalWorkingHours)
            {
                task.m_Duration = TimeSpan.FromHours(dblLengthHours);
            }
            else
            {
                task.m_Duration = TimeSpan.FromHours(dblLengthHours);
                task.m_DurationType = TaskItem.DurationTypes.TotalWorkingHours;
            }

            if (task.m_Duration <= TimeSpan.Zero)
            {
                task.m_Duration = GranularityHelpers.MinTimespanForGranularity(task.Granularity);
            }

            // Derives StartDate back from EndDate and the stored working-hours duration.
            task.SetStartDateOnDuration();

            if (durationType == TaskItem.DurationTypes.FullWorkingDays)
            {
                task.m_Duration = CalendarExtensions.WorkingHoursInRange(task.CombinedCalendar, task.StartDate,
                    task.EndDate, TaskItem.DurationTypes.FullWorkingDays);
                task.m_DurationType = durationType;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds AssignedResources for every work item. A resource key goes to at most one work
        /// item per task, tracked in assignedResourceKeys across all works. Each work takes, in
        /// order, matching preferred resources and then other task resources with its skill, up to
        /// MaxEntities. The last work item without a skill then gets every resource still
        /// unassigned.
        /// </summary>
        public static void AssignResourcesToWork(this TaskItem task)
        {
            var assignedResourceKeys = new HashSet<string>(StringComparer.Ordinal);
            WorkItem WorkWithoutSkill = null;

            // A task with no works that is not a milestone gets a default work item. It is
            // iterated below like any other work and serves as the target for leftover resources.
            if (task.m_Works.Count == 0 && !task.IsMilestone)
            {
                WorkWithoutSkill = task.m_Works.AddDefaultWorkItem();
            }

            foreach (var w in task.Works)
            {
                // Existing assignments are dropped, so the result depends only on preferences,
                // skills and the order of works.
                w.AssignedResources.Clear();
                    
                foreach (var res in w.PreferredResources)
                {
                    // A preferred resource is used only if the task has a relation for it with a
                    // non-empty key.
                    var rel = task.FindResourceRelation(res.Key);
                    if (rel == null || String.IsNullOrEmpty(rel.ResourceKey))
                    {
                        continue;
                    }

                    // A work item that needs a skill accepts a preferred resource only if that
                    // resource has the skill.
                    if (w.Skill != null && !res.ContainsSkill(w.SkillKey))
                    {
                        continue;
                    }

                    if (assignedResourceKeys.Contains(rel.ResourceKey))
                    {
                        continue;
                    }

                    w.AssignedResources.Add(rel);
                    assignedResourceKeys.Add(rel.ResourceKey);

                    // A MaxEntities of zero or less means unlimited. Otherwise the loop stops once
                    // the count reaches it. Example: with MaxEntities 2, the second addition makes
                    // the count 2, which is not less than 2, so the loop breaks.
                    if (w.MaxEntities <= 0 || w.AssignedResources.Count < w.MaxEntities)
                    {
                        continue;
                    }

                    break;
                }

                // A work item without a skill gets only its preferred resources in this pass. The
                // last such work item is remembered to receive the leftovers after all works are
                // done.
                if (w.Skill == null)
                {
                    WorkWithoutSkill = w;
                    continue;
                }

                // A skilled work item already filled by its preferred resources takes no more.
                if (w.MaxEntities > 0 && (w.AssignedResources.Count >= w.MaxEntities))
                {
                    continue;
                }

                // Gehe über alle Resources, um die Resources mit dem ersten benötigten Skill als Miteigner dieses Work in 
                // die Liste zu übernehmen.
                foreach (var rel in task.Resources.ToList())
                {
                    // Eine Resource ist ein Miteigner für dieses Work, wenn sie zunächst mal einen Skill hat, der für den 
                    // nächsten Skill bei dem Work benötigt wird.
                    // Damit die Resource für diesen Skill allokiert wird, muss sie aber noch verfügbar sein.
                    if(rel.Resource != null && rel.Resource.ContainsSkill(w.Skill) && !string.IsNullOrEmpty(rel.ResourceKey)){
                        if (assignedResourceKeys.Contains(rel.ResourceKey))
                        {
                            continue;
                        }
                        w.AssignedResources.Add(rel);
                        assignedResourceKeys.Add(rel.ResourceKey);

                        if (w.MaxEntities <= 0 || w.AssignedResources.Count < w.MaxEntities)
                        {
                            continue;
                        }
                        
                        break;
                    }
                }
            }

            // Without a skill-less work item, resources that match no skill stay unassigned.
            if (WorkWithoutSkill == null)
            {
                return;
            }

            task.Resources.Where(rel => !string.IsNullOrEmpty(rel.ResourceKey)).ForEach(rel =>
            {
                if (assignedResourceKeys.Contains(rel.ResourceKey))
                {
                    return;
                }

                // A non-zero MaxEntities caps the leftover assignment. Resources beyond the cap
                // stay unassigned.
                if (WorkWithoutSkill.MaxEntities != 0 && (WorkWithoutSkill.AssignedResources.Count >= WorkWithoutSkill.MaxEntities))
                {
                    return;
                }
                
                WorkWithoutSkill.AssignedResources.Add(rel);
                assignedResourceKeys.Add(rel.ResourceKey);
            });
        }

        /// <summary>
        /// Runs the assignment first. Then, for each work item that has proposed hours and
        /// preferred resources but ended with no assignment, adds its preferred resources to the
        /// task at unit 1.0 as non-responsible. Keys the task already contains are skipped.
        /// </summary>
        public static void AutoAddResourcesByWork(this TaskItem task)
        {
            task.AssignResourcesToWork();

            task.Works.Where(
                work => work.ProposedWorkHours > 0 && work.PreferredResourcesCount > 0 &&
                        work.AssignedResources.Count == 0)
                .Select(work => work.PreferredResourceKeys).ForEach(resourceKeyList =>
                {
                    resourceKeyList.Where(resourceKey => !task.ContainsResource(resourceKey))
                        .ForEach(resourceKey =>
                        {
                            task.AddOrUpdateResource(resourceKey, 1.0, responsible: false);
                        });
                });
        }

        /// <summary>
        /// Trims a task in three ordered steps. Only the first work item without a skill key is
        /// kept. Resources are reassigned, so leftovers go to that surviving work. Every task
        /// resource no work item received is then removed. Finally, skilled works lose preferred
        /// links whose resource is missing or lacks the skill.
        /// </summary>
        public static void RemoveOverAssignedResources(
			this TaskItem task)
        {
            // remove extra works
            task.Works.Where(w => string.IsNullOrEmpty(w.SkillKey)).Skip(1).ToList().ForEach(w =>
                {
                    // The works are copied with ToList before removal, so the collection is not
                    // changed while it is being enumerated.
                    task.m_Works.Remove(w);
                });

            // The assignment must run after the extra works are removed and before the resource
            // pruning below, because the pruning relies on the fresh assignments.
            task.AssignResourcesToWork();

            // remove extra resources
            task.Resources.Where(rel => !task.Works.Any(w => w.AssignedResources.ContainsResource(rel.ResourceKey)))
                .ToList()
                .ForEach(rel =>
                {
                    task.m_Resources.Remove(rel);
                });

            // remove invalid preferred resources
            task.Works.Where(w => !string.IsNullOrEmpty(w.SkillKey)).ForEach(w =>
                {
                    // Links are collected with ToList first so the removal below does not change
                    // the list being filtered.
                    w.PreferredResourceLinks.Where(a => a.Item == null || !((ResourceItem)a.Item).ContainsSkill(w.SkillKey)).ToList().ForEach(a =>
                    {
                        w.PreferredResourceLinks.Remove(a);
                    });
                });
        }

        /// <summary>
        /// A resource can be assigned if the task has no works yet, or if some work item needs no
        /// skill or needs a skill the resource has.
        /// </summary>
        public static bool CanAssignResource(this TaskItem task, ResourceItem resource)
        {
            if (task.m_Works.Count > 0)
            {
                return task.m_Works.Any(w => String.IsNullOrEmpty(w.SkillKey) || resource.ContainsSkill(w.SkillKey));
            }
            
            return true;
        }


        /// <summary>
        /// For tasks whose TaskType is not the enum default, moves StartDate forward to the start
        /// of the next working-hours block on the same day. Example: with blocks 8-12 and 13-17, a
        /// start at 12:30 becomes 13:00, a start at 9:00 stays because it lies inside a block, and
        /// a start at 18:00 stays because no later block exists.
        /// </summary>
        public static DateTime StartDateWorkHour(this TaskItem task)
        {
            if (task.TaskType != default(TaskItem.TaskTypes))
            {
                var whc = task.CombinedCalendar.InheritedWorkingHours(task.StartDate);
                if (whc != null)
                {
                    // The time of day in hours, compared with the blocks' StartHour and EndHour.
                    var dSeconds = task.StartDate.TimeOfDay.TotalHours;
                    foreach (var wh in whc)
                    {
                        if (wh.StartHour > dSeconds)
                        {
                            return task.StartDate.Date.AddHours(wh.StartHour);
                        }
                        else if (dSeconds >= wh.StartHour && dSeconds < wh.EndHour)
                        {
                            break;
                        }
                    }
                }
            }
            return task.StartDate;
        }

        /// <summary>
        /// Mirror of StartDateWorkHour for EndDate, scanning blocks from the last to the first. The
        /// blocks are looked up one second before EndDate, and an end at midnight counts as hour 24
        /// of the previous day. Example: with blocks 8-12 and 13-17, an end at 12:30 becomes 12:00,
        /// and an end at midnight becomes 17:00 on the previous day.
        /// </summary>
        public static DateTime EndDateWorkHour(this TaskItem task)
        {
            if (task.TaskType != default(TaskItem.TaskTypes))
            {
                var whc = task.CombinedCalendar.InheritedWorkingHours(task.EndDate.AddSeconds(-1));
                if (whc != null)
                {
                    var dt = task.EndDate;
                    var dSeconds = dt.TimeOfDay.TotalHours;
                    if (dSeconds == 0)
                    {
                        dSeconds = 24;
                        dt = dt.Date.AddDays(-1);
                    }
                    for (var i = whc.Count - 1; i >= 0; i--)
                    {
                        var wh = whc[i];
                        if (wh.EndHour < dSeconds)
                        {
                            return dt.Date.AddHours(wh.EndHour);
                        }
                        else if (dSeconds > wh.StartHour && dSeconds <= wh.EndHour)
                        {
                            break;
                        }
                    }
                }
            }
            return task.EndDate;
        }

        /// <summary>
        /// Sets Happiness to neutral when the task has no resources. It is unhappy when any work
        /// deviates more than 10 % from its proposed hours, or any assigned unit is above 1.1,
        /// below 0.01 or more than 10 % off its proposed unit. Otherwise it is happy. Example:
        /// proposed 40 h with work 45 h gives |1 - 1.125| = 0.125, which is unhappy; 43 h gives
        /// 0.075, which is fine.
        /// </summary>
        public static void CalcHappiness(this TaskItem task)
        {
            if (!task.Resources.Any())
            {
                task.Happiness = TaskItem.TaskHappiness.neutral;
                return;
            }
            foreach (var w in task.Works)
            {
                // A zero or negative ProposedWorkHours skips the comparison, so a work item
                // without a proposal cannot make the task unhappy this way.
                if (w.ProposedWorkHours > 0 && Math.Abs(1 - Math.Abs(w.WorkHours / w.ProposedWorkHours)) > 0.1)
                {
                    task.Happiness = TaskItem.TaskHappiness.unhappy;
                    return;
                }
                foreach (var res in w.AssignedResources)
                {
                    if (res.Unit > 1.1 || res.Unit < 0.01)
                    {
                        task.Happiness = TaskItem.TaskHappiness.unhappy;
                        return;
                    }
                    else if (res.ProposedUnit > 0 && Math.Abs(1 - Math.Abs(res.Unit / res.ProposedUnit)) > 0.1)
                    {
                        task.Happiness = TaskItem.TaskHappiness.unhappy;
                        return;
                    }
                }
            }
            task.Happiness = TaskItem.TaskHappiness.happy;
        }

        // Return true when the Units were reduced
        public static bool AdjustBigUnits(this TaskItem task)
        {
            if (TaskItem.AllowUnitsAbove100Percent || task.m_Works.Count == 0)
            {
                return false;
            }
            // DefaultIfEmpty(0) makes a task without resources yield 0 instead of throwing from
            // Max.
            var MaxUnit = task.Resources.Select(r => r.Unit).DefaultIfEmpty(0).Max();
            if (MaxUnit > 1)
            {
                task.Resources.ForEach(r => r.Unit = r.Unit / MaxUnit);
            }
            return (MaxUnit > 1);
        }

        // Return true when the Units were increased
        public static bool AdjustSmallUnits(this TaskItem task)
        {
            if (task.m_Works.Count == 0)
            {
                return false;
            }
            var MaxUnit = task.Resources.Select(r => r.Unit).DefaultIfEmpty(0).Max();
            // Requiring a maximum above 0 rules out division by zero and sign flips from
            // non-positive units.
            if (MaxUnit < 1 && MaxUnit > 0)
            {
                task.Resources.ForEach(r => r.Unit = r.Unit / MaxUnit);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Force/Adjust WorkHour. WorkHour muss immer größer 0 sein.
        /// Return true if anything was changed.
        /// </summary>
        public static bool AdjustWork(this TaskItem task)
        {
            if (task.m_Works.Count == 0)
            {
                return false;
            }
            // Change all empty Work.
            task.Works.Where(w => w.WorkHours <= 0).ForEach(w => w.WorkHours = w.ProposedWorkHours);

            // the biggest factor between Work and ProposedWork.
            double BigFactor = task.Works.Where(w => w.WorkHours < w.ProposedWorkHours)
                .Select(w => w.ProposedWorkHours / w.WorkHours)
                .DefaultIfEmpty(0).Max();
            // The filter cannot divide by zero: any non-positive work was just set to its
            // proposal, so it cannot be below that proposal.
            if (BigFactor > 1)
            {
                // Enlarge all Work, so the smallest Work equals ProposedWork. 
                task.Works.ForEach(w => w.WorkHours *= BigFactor);
            }

            return (BigFactor > 1);
        }

        /// <summary>
        /// Returns the start date adjusted to task.StartDateRule and the start date constraints
        /// </summary>
        public static DateTime GetStartDateWithConstraints(this TaskItem task, DateTime value)
        {
            if (task.EarliestStartDate == task.LatestStartDate)
            {
                return task.EarliestStartDate;
            }

            // AnyDay keeps value unchanged. A rule without a case below also leaves it unchanged.
            if (task.StartDateRule != DateRules.AnyDay)
            {
                switch (task.StartDateRule)
                {
                    case DateRules.WorkingDay:
                        value = task.ShiftToWorkingDay(task.StartDate, ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft,
                            task.Granularity).Date;
                        break;
                    case DateRules.Weekend:
                        value = task.ShiftToWeekend(task.StartDate, ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft,
                            task.Granularity).Date;
                        break;
                    case DateRules.Monday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Monday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Tuesday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Tuesday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Wednesday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Wednesday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Thursday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Thursday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Friday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Friday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Saturday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Saturday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                    case DateRules.Sunday:
                        value = task.ShiftToDayOfWeek(task.StartDate, DayOfWeek.Sunday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromLeft, task.Granularity).Date;
                        break;
                }
            }

            if (task.EarliestStartDate.IsDefined())
            {
                // The earliest date is applied before the latest, so when the two conflict the
                // latest start wins.
                value = value.Max(task.EarliestStartDate);
            }

            if (task.LatestStartDate.IsDefined())
            {
                value = value.Min(task.LatestStartDate);
            }

            return value;
        }

        /// <summary>
        /// Returns the end date adjusted to task.EndDateRule and the end date constraints
        /// </summary>
        public static DateTime GetEndDateWithConstraints(this TaskItem task, DateTime value)
        {
            if (task.EarliestEndDate == task.LatestEndDate)
            {
                return task.EarliestEndDate;
            }

            if (task.EndDateRule != DateRules.AnyDay)
            {
                switch (task.EndDateRule)
                {
                    case DateRules.WorkingDay:
                        value =
                            task.ShiftToWorkingDay(task.EndDate.AddSeconds(-1), ShiftDirections.Forward,
                                GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Weekend:
                        value = task.ShiftToWeekend(task.EndDate.AddSeconds(-1), ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Monday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Monday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Tuesday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Tuesday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Wednesday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Wednesday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Thursday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Thursday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Friday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Friday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Saturday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Saturday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                    case DateRules.Sunday:
                        value = task.ShiftToDayOfWeek(task.EndDate.AddSeconds(-1), DayOfWeek.Sunday,
                            ShiftDirections.Forward,
                            GanttItem.TaskShiftModes.fromRight, task.Granularity).Date.AddDays(1);
                        break;
                }
            }

            value = value.Max(task.EarliestEndDate);
            value = value.Min(task.LatestEndDate);

            return value;
        }

        /// <summary>
        /// prüft, ob value auf einen Samstag oder Sonntag fällt
        /// </summary>
        public static bool IsWeekend(this TaskItem task, DateTime value)
        {
            var dow = value.DayOfWeek;
            return dow == DayOfWeek.Saturday || dow == DayOfWeek.Sunday;
        }

        /// <summary>
        /// ruft Calendar.IsWorkingDay(value) auf
        /// </summary>
        public static bool IsWorkingDay(this TaskItem task, DateTime value)
        {
            return task.CombinedCalendar.IsWorkingDay(value);
        }

        /// <summary>
        /// Prepares a shift start. Shifting from the left skips to the next midnight when some
        /// working hours on that date have already elapsed. Shifting from the right truncates to
        /// midnight of the same day when working hours remain on that date.
        /// </summary>
        public static DateTime InitShift(this TaskItem task, DateTime date, GanttItem.TaskShiftModes ShiftMode)
        {
            if (ShiftMode == GanttItem.TaskShiftModes.fromLeft)
            {
                if (CalendarExtensions.AnyElapsedWorkingHoursAtDate(task.CombinedCalendar, date))
                {
                    date = date.Date.AddDays(1);
                    Debug.Assert(date.Hour == 0 && date.Minute == 0 && date.Second == 0 && date.Millisecond == 0);
                }
            }
            else
            {
                if (CalendarExtensions.AnyRemainingWorkingHoursAtDate(task.CombinedCalendar, date))
                {
                    date = date.Date;
                    Debug.Assert(date.Hour == 0 && date.Minute == 0 && date.Second == 0 && date.Millisecond == 0);
                }
            }
            return date;
        }

        /// <summary>
        /// Steps date by the granularity's day quotient times the integer value of Direction until
        /// it falls on a Saturday or Sunday. With a step below one day, the result can carry a time
        /// of day, which the constraint methods drop with Date.
        /// </summary>
        public static DateTime ShiftToWeekend(this TaskItem task,
            DateTime date,
            ShiftDirections Direction,
            GanttItem.TaskShiftModes ShiftMode,
            Granularities granularity)
        {
            date = task.InitShift(date, ShiftMode);
            var dblStep = GranularityHelpers.GetDayQuotient(granularity);
            dblStep *= (int) Direction;

            while (!task.IsWeekend(date))
            {
                date = date.AddDays(dblStep);
            }
            return date;
        }

        /// <summary>
        /// Same stepping as ShiftToWeekend, stopping at the first date the task's combined calendar
        /// counts as a working day.
        /// </summary>
        public static DateTime ShiftToWorkingDay(this TaskItem task,
            DateTime date,
            ShiftDirections Direction,
            GanttItem.TaskShiftModes ShiftMode,
            Granularities granularity)
        {
            date = task.InitShift(date, ShiftMode);
            var dblStep = GranularityHelpers.GetDayQuotient(granularity);
            dblStep *= (int) Direction;

            while (!task.IsWorkingDay(date))
            {
                date = date.AddDays(dblStep);
            }
            return date;
        }

        /// <summary>
        /// Same stepping, stopping when the date falls on the given day of the week.
        /// </summary>
        public static DateTime ShiftToDayOfWeek(this TaskItem task, DateTime date, DayOfWeek dow,
            ShiftDirections Direction, GanttItem.TaskShiftModes ShiftMode, Granularities granularity)
        {
            date = task.InitShift(date, ShiftMode);
            var dblStep = GranularityHelpers.GetDayQuotient(granularity);
            dblStep *= (int) Direction;

            while (date.DayOfWeek != dow)
            {
                date = date.AddDays(dblStep);
            }
            return date;
        }

        /// <summary>
        /// Checks StartDate against StartDateRule. HasRuleErrors is only ever set here, never
        /// cleared, so the caller resets it first. Returns whether this rule was violated. AnyDay
        /// and any rule without a case below always return false.
        /// </summary>
        public static bool SetStartRuleErrors(this TaskItem task)
        {
            // no Rule chosen
            var b = false;
            switch (task.StartDateRule)
            {
                case DateRules.WorkingDay:
                    if (!task.IsWorkingDay(task.StartDate))
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Weekend:
                    if (!task.IsWeekend(task.StartDate))
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Monday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Monday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Tuesday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Tuesday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Wednesday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Wednesday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Thursday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Friday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Friday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Saturday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Saturday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Sunday:
                    if (task.StartDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
            }
            return b;
        }

        /// <summary>
        /// Checks EndDateRule one second before the exclusive EndDate, so an end at midnight is
        /// judged on the previous day. Milestones are never checked.
        /// </summary>
        public static bool SetEndRuleErrors(this TaskItem task)
        {
            if (task.IsMilestone)
            {
                return false;
            }

            var b = false;
            switch (task.EndDateRule)
            {
                case DateRules.WorkingDay:
                    if (!task.IsWorkingDay(task.EndDate.AddSeconds(-1)))
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Weekend:
                    if (!task.IsWeekend(task.EndDate.AddSeconds(-1)))
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Monday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Monday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Tuesday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Tuesday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Wednesday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Wednesday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Thursday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Thursday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Friday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Friday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Saturday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Saturday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
                case DateRules.Sunday:
                    if (task.EndDate.AddSeconds(-1).DayOfWeek != DayOfWeek.Sunday)
                    {
                        task.HasRuleErrors = true;
                        b = true;
                    }
                    break;
            }
            return b;
        }

        /// <summary>
        /// Clears HasRuleErrors and then checks, in order, the defined date bounds, the
        /// CPM_EST/CPM_LET dates, and the day rules. The first two groups return as soon as one
        /// violation is found. Both rule checks run, and either can set the flag.
        /// </summary>
        public static void SetRuleErrors(this TaskItem task)
        {
            task.HasRuleErrors = false;
            if ((task.EarliestStartDate.IsDefined() && (task.StartDate < task.EarliestStartDate))
                || (task.LatestStartDate.IsDefined() && (task.StartDate > task.LatestStartDate))
                || (task.EarliestEndDate.IsDefined() && (task.EndDate < task.EarliestEndDate))
                || (task.LatestEndDate.IsDefined() && (task.EndDate > task.LatestEndDate))
                )
            {
                task.HasRuleErrors = true;
                return;
            }

            if ((task.CPM_EST.IsDefined() && (task.StartDate < task.CPM_EST))
                || (task.CPM_LET.IsDefined() && (task.EndDate > task.CPM_LET)))
            {
                task.HasRuleErrors = true;
                return;
            }

            SetStartRuleErrors(task);
            SetEndRuleErrors(task);
        }
        #endregion

        #region CalendarOverrides

        /// <summary>
        /// Static tasks keep the date unchanged. All other tasks have it snapped by the combined
        /// calendar.
        /// </summary>
        public static DateTime ShiftStartDate(this TaskItem task, DateTime dtDate)
        {
            Debug.Assert(task.CombinedCalendar != null);
            return task.TaskType == TaskItem.TaskTypes.StaticTask
                ? dtDate
                : task.CombinedCalendar.ShiftStartDate(dtDate);
        }

        /// <summary>
        /// Same rule as ShiftStartDate, applied to end dates.
        /// </summary>
        public static DateTime ShiftEndDate(this TaskItem task, DateTime dtDate)
        {
            Debug.Assert(task.CombinedCalendar != null);
            return task.TaskType == TaskItem.TaskTypes.StaticTask
                ? dtDate
                : task.CombinedCalendar.ShiftEndDate(dtDate);
        }

        #endregion

        #region ShiftDate CalendarMethod

        /// <summary>
        /// Moves Date by DelayDays in the given direction. Zero returns Date unchanged. Static
        /// tasks use continuous calendar time: 1.5 days forward from Monday 08:00 gives Tuesday
        /// 20:00. Other tasks move through the combined calendar according to DelayDurationType.
        /// </summary>
        public static DateTime ShiftDate(this TaskItem task,
            DateTime Date,
            double DelayDays,
            TaskItem.DurationTypes DelayDurationType,
            ShiftDirections Direction)
        {
            Debug.Assert(task.CombinedCalendar != null, "No modelcontext assigned.");
            if (DelayDays == 0)
            {
                return Date;
            }

            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
            {
                //static task time is continuous
                return Direction == ShiftDirections.Forward
                    ? Date.Add(TimeSpan.FromDays(DelayDays))
                    : Date.Subtract(TimeSpan.FromDays(DelayDays));
            }

            return Direction == ShiftDirections.Forward
                ? task.CombinedCalendar.AddDurationToDate(Date, TimeSpan.FromDays(DelayDays), DelayDurationType)
                : task.CombinedCalendar.SubstractDurationFromDate(Date, TimeSpan.FromDays(DelayDays), DelayDurationType);
        }

        #endregion

        #region MaxDuration

        /// <summary>
        /// Duration in days plus the largest DelayDays among the dependencies, or plus 0 when there
        /// are none. Example: 3 days with delays 1 and 2 gives 5.
        /// </summary>
        public static double MaxSlackedDurationDays(this TaskItem task)
        {
            return task.Duration.TotalDays +
                   (task.Dependencies.Any() ? task.Dependencies.Max(d => d.DelayDays) : 0);
        }

        #endregion

        #region Chart functions

        /// <summary>
        /// Lazily yields clones of the tasks in descending solver_rank, placed back to back. The
        /// first starts at the collection's MinDate and each next one starts at the previous
        /// clone's EndDate. The original tasks are not modified. A null or empty collection yields
        /// nothing.
        /// </summary>
        public static IEnumerable<TaskItem> ChainedTasks(this TaskItemCollection coll)
        {
            if (coll == null || coll.Count == 0)
            {
                yield break;
            }
            
            var dtCurrent = coll.MinDate;

            foreach (var task in coll.OrderByDescending(t=>t.solver_rank))
            {
                var clone = task.Clone(task.ModelContext, true) as TaskItem;
                clone.BeginEdit();
                // StartDate is set inside BeginEdit/EndEdit, and the clone's EndDate is read only
                // after EndEdit, to chain the next clone.
                clone.StartDate = dtCurrent;
                clone.EndEdit();
                dtCurrent = clone.EndDate;
                yield return clone;
            }
        }

        /// <summary>
        /// After a topological sort, every connected component is laid out as a chain in TopoIndex
        /// order. Each chain starts at the collection's MinDate, and each next task starts at the
        /// previous task's EndDate rounded up to that task's granularity. Separate components
        /// therefore start at the same date.
        /// </summary>
        public static void ChainTasksByTopoIndex(this TaskItemCollection coll)
        {
            TaskItemCollectionExtensions.TopoSort(coll);

            // MinDate must be current before it is used as the chains' start. It is recomputed at
            // the end to reflect the moved tasks.
            coll.CalcMinMaxDate();

            coll.GroupBy(t => t.ConnectedComponentIndex).ForEach(g =>
            {
                var dtStart = coll.MinDate;
                g.OrderBy(t => t.TopoIndex).ForEach(t =>
                {
                    t.BeginEdit();
                    t.StartDate = dtStart;
                    t.EndEdit();
                    dtStart = GranularityHelpers.CeilDate(t.EndDate, t.Granularity);
                });
            });

            coll.CalcMinMaxDate();
        }

        #endregion

        /// <summary>
        /// True when any date bound is defined or either day rule is something other than AnyDay.
        /// </summary>
        public static bool HasConstraints(this TaskItem task)
        {
            return task.EarliestStartDate.IsDefined()
                   || task.LatestStartDate.IsDefined()
                   || task.EarliestEndDate.IsDefined()
                   || task.LatestEndDate.IsDefined()
                   || task.StartDateRule != DateRules.AnyDay
                   || task.EndDateRule != DateRules.AnyDay;
        }

        /// <summary>
        /// Default form: snaps EndDate to the calendar first and allows EndDate to be recomputed if
        /// StartDate could not be set as computed.
        /// </summary>
        public static void SetStartDateOnDuration(this TaskItem task)
        {
            task.SetStartDateOnDuration(true, true);
        }

        /// <summary>
        /// Derives StartDate from EndDate minus the stored duration, using the combined calendar,
        /// and does nothing without a ModelContext. If the task does not accept the computed start
        /// and bSetEndDate is true, EndDate is rebuilt from the start actually set, and the start
        /// is then written again. Passing false, false to SetEndDateOnDuration keeps it from
        /// calling back here, so the two methods recurse at most one level.
        /// </summary>
        public static void SetStartDateOnDuration(this TaskItem task, bool bShiftEndDate, bool bSetEndDate)
        {
            if (task.ModelContext == null)
            {
                return;
            }

            var combCal = task.CombinedCalendar;

            if (bShiftEndDate)
            {
                task.SetEndDateDirect(combCal.ShiftEndDate(task.EndDate));
            }

            // The duration is measured according to the task's DurationType, so hours and full
            // working days map to different spans on the calendar.
            var dtNewStartDate = combCal.SubstractDurationFromDate(task.EndDate, task.m_Duration, task.DurationType);
            dtNewStartDate = combCal.ShiftStartDate(dtNewStartDate);
            task.SetStartDateDirect(dtNewStartDate, false);
            if (task.StartDate != dtNewStartDate & bSetEndDate)
            {
                task.SetEndDateOnDuration(false, false);
                task.SetStartDateDirect(dtNewStartDate, true);
            }
            else
            {
                task.SetStartDateDirect(dtNewStartDate, true);
            }
        }

        public static void SetEndDateOnDuration(this TaskItem task)
        {
            task.SetEndDateOnDuration(true, true);
        }

        /// <summary>
        /// Mirror of SetStartDateOnDuration: optionally snaps StartDate, derives EndDate by adding
        /// the duration on the combined calendar, and rebuilds the start once if the computed end
        /// was not accepted.
        /// </summary>
        public static void SetEndDateOnDuration(this TaskItem task, bool bShiftStartDate, bool bSetStartDate)
        {
            if (task.ModelContext == null)
            {
                return;
            }

            var combCal = task.CombinedCalendar;

            if (bShiftStartDate)
            {
                task.SetStartDateDirect(combCal.ShiftStartDate(task.StartDate));
            }

            var dtNewEndDate = combCal.AddDurationToDate(task.StartDate, task.m_Duration, task.DurationType);
            dtNewEndDate = combCal.ShiftEndDate(dtNewEndDate);
            task.SetEndDateDirect(dtNewEndDate, false);
            if (task.EndDate != dtNewEndDate & bSetStartDate)
            {
                task.SetStartDateOnDuration(false, false);
                task.SetEndDateDirect(dtNewEndDate, true);
            }
            else
            {
                task.SetEndDateDirect(dtNewEndDate, true);
            }
        }

        /// <summary>
        /// Combines the hash codes of all preferred resource keys, seeded with 17. The keys are
        /// taken in the order of Works and of each work's PreferredResourceKeys, so the result
        /// follows that sequence.
        /// </summary>
        public static int GetPreferredResourcesHash(this TaskItem task)
        {
            var hash = 17;
            task.Works.SelectMany(w => w.PreferredResourceKeys).ForEach(key =>
            {
                hash = hash.CombineHash(key.GetHashCode());
            });
            return hash;
        }
    }
}
