using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IS.Gantt.Extensions
{
    /// <summary>
    /// Расширения, предназначенные для расчета стоимостей
    /// </summary>
    public static class CalculationExtensions
    {
        private static decimal CalcCost(this TaskItem task, bool ByPercentDone)
        {
            lock (task.SyncObject)
            {
                decimal factor = 1;
                if (ByPercentDone)
                {
                    // A zero percent done returns 0 before the milestone check, so a milestone
                    // with a fixed cost still reports no completed cost until its percent done is
                    // above zero.
                    if (task.PercentDone == 0)
                        return 0;
                    // PercentDone is used directly as a multiplier. For example, 0.5 halves the
                    // hourly and per-day parts, while fixed costs are added unscaled.
                    factor = Convert.ToDecimal(task.PercentDone);
                }

                // A milestone is charged only its own fixed cost. Resource costs, hourly and
                // per-day rates, and the factor are all ignored.
                if (task.IsMilestone)
                    return Convert.ToDecimal(task.FixedCost);

                decimal totalPerHour = 0;
                decimal totalPerDay = 0;
                decimal totalPerTask = 0;

                double totalCalendarDays = 0;
                // Calendar days are rounded up before any per-day rate is applied. For example,
                // 2.1 days is charged as 3 days, both for resources and for the task's own per-day
                // rate.
                totalCalendarDays = Math.Ceiling(task.TotalCalendarDays);
                // The task calendar stays open for the whole resource loop because each resource's
                // calendar is combined with it.
                using (var taskCalendar = task.CombinedCalendar)
                {
                    task.Resources.ForEach(r =>
                    {
                        // Relations without a resource add nothing to any of the three totals.
                        var res = r.Resource;
                        if (res != null)
                        {
                            using (var resCalendar = res.CombinedCalendar)
                            using (var combinedCalendar = new CombinedCalendar(resCalendar, taskCalendar, res.TaskCalendarCombinationMode))
                            {
                                // Each resource gets its own hours: the resource calendar and the
                                // task calendar are merged according to that resource's
                                // combination mode, over the task's start and end.
                                var workingHours = combinedCalendar.WorkingHoursInRangeTotalHours(task.StartDate, task.EndDate).TotalHours;
                                // Unit scales the resource's hours. For example, 40 hours at 10
                                // per hour with unit 0.5 gives 200, which is then multiplied by
                                // the factor.
                                totalPerHour += Convert.ToDecimal(r.Resource.CostPerHour * workingHours * r.Unit) * factor;
                                totalPerDay += Convert.ToDecimal(r.Resource.CostPerCalendarDay * totalCalendarDays) * factor;
                                // Resource fixed cost is added once per assigned relation and is
                                // never scaled by percent done.
                                totalPerTask += Convert.ToDecimal(r.Resource.FixedCost);
                            }
                        }
                    });
                }
                // The task's own hourly part uses DurationWorkingHours, not the resource-merged
                // hours, so it follows the task type and duration type rules.
                return totalPerHour +
                    totalPerDay +
                    totalPerTask +
                    Convert.ToDecimal(task.CostPerHour * task.DurationWorkingHours()) * factor +
                    Convert.ToDecimal(task.FixedCost) +
                    Convert.ToDecimal(totalCalendarDays * task.CostPerCalendarDay) * factor;
            }
        }

        /// <summary>
        /// Возвращает полную стоимость задачи
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ПОЛНОМУ времени выполнения независимо от текущего процента завершения; для отмененных задач - по текущему проценту выполнения</remarks>
        public static decimal TotalCost(this TaskItem task)
        {
            // Cancelled tasks are charged by their percent done. All other tasks are charged in
            // full whatever their progress.
            return task.CalcCost(task.Status == TaskItem.TaskStates.Cancelled);
        }
        /// <summary>
        /// Возвращает стоимость выполненной работы
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ТЕКУЩЕМУ ПРОЦЕНТУ выполнения</remarks>
        public static decimal CompletedCost(this TaskItem task)
        {
            return task.CalcCost(true);
        }
        /// <summary>
        /// Возвращает запланированную на данный момент стоимость работ
        /// </summary>
        public static decimal PlannedCost(this TaskItem task)
        {
            // A task without a ModelClass context has no baselines and reports a planned cost of
            // 0.
            var model = task.ModelContext as ModelClass;
            if (model == null)
                return 0;
            return model.ProjectBaselines.PlannedCost(task.Key);
        }

        /// <summary>
        /// Возвращает число часов работы в течение длительности задачи с учетом календаря
        /// </summary>
        public static double DurationWorkingHours(this TaskItem task)
        {
            // The order matters: milestones have no duration, static tasks use BaseDuration, and a
            // TotalWorkingHours duration is taken as is. Only the remaining tasks are measured
            // against the calendar.
            if (task.IsMilestone)
                return 0;
            if (task.TaskType == TaskItem.TaskTypes.StaticTask)
                return task.BaseDuration.TotalHours;
            if (task.DurationType == TaskItem.DurationTypes.TotalWorkingHours)
                return task.Duration.TotalHours;
            using (var combinedCalendar = task.CombinedCalendar)
                return combinedCalendar.WorkingHoursInRangeTotalHours(task.StartDate, task.EndDate).TotalHours;
        }

        /// <summary>
        /// Возвращает отработанное на данный момент время ( в часах ) 
        /// </summary>
        public static TimeSpan CurrentWorkingHours(this TaskItem task)
        {
            // Working hours are scaled by percent done. For example, 40 hours at 0.25 gives 10
            // hours.
            return TimeSpan.FromHours(task.DurationWorkingHours().SafeDouble() * task.PercentDone);
        }
        /// <summary>
        /// Возвращает общие трудозатраты по задаче
        /// </summary>
        public static TimeSpan TotalWork(this TaskItem task)
        {
            // Works is read under the task lock so the sum sees a consistent list. A null list
            // counts as zero work.
            lock (task.SyncObject)
            {
                if (task.Works == null)
                    return TimeSpan.Zero;
                return TimeSpan.FromHours(task.Works.Select(w => w.WorkHours).Sum());
            }
        }
        /// <summary>
        /// Возвращает отработанные календарные дни задачи
        /// </summary>
        public static double CompletedTotalCalendarDays(this TaskItem task)
        {
            // No rounding is applied here, unlike the cost calculation, which rounds days up.
            return task.TotalCalendarDays * task.PercentDone;
        }
        /// <summary>
        /// Возвращает число дней задачи, перечитывая процент выполнения если задача отменена
        /// </summary>
        public static double TotalCalendarDaysRespectingCancelledTasks(this TaskItem task)
        {
            // Cancelled tasks count only the days matching their percent done. Other tasks count
            // all their calendar days.
            if (task.Status == TaskItem.TaskStates.Cancelled)
                return task.CompletedTotalCalendarDays();
            return task.TotalCalendarDays;
        }
        /// <summary>
        /// Возвращает суммарные трудозатраты по задачам
        /// </summary>
        /// <param name="coll">коллекция задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal TotalWork(this TaskItemCollection coll, Predicate<TaskItem> filter = null)
        {
            // Without a filter every task is counted. An empty collection gives 0.
            if (filter == null)
                return coll.Sum(t => Convert.ToDecimal(t.TotalWork().TotalHours));
            return coll.Where(t => filter(t)).Sum(t => Convert.ToDecimal(t.TotalWork().TotalHours));
        }
        /// <summary>
        /// Возвращает суммарную стоимость полностью законченных задач
        /// </summary>
        /// <param name="coll">коллекция задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal TotalCost(this TaskItemCollection coll, Predicate<TaskItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.TotalCost());
            return coll.Where(t => filter(t)).Sum(t => t.TotalCost());
        }
        /// <summary>
        /// Возвращает суммарную стоимость выполненной работы по задачам
        /// </summary>
        /// <param name="coll">коллекция задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal CompletedCost(this TaskItemCollection coll, Predicate<TaskItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.CompletedCost());
            return coll.Where(t => filter(t)).Sum(t => t.CompletedCost());
        }
        /// <summary>
        /// Возвращает суммарную стоимость работ по плану на текущую дату по задачам
        /// </summary>
        /// <param name="coll">коллекция задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal PlannedCost(this TaskItemCollection coll, Predicate<TaskItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.PlannedCost());
            return coll.Where(t => filter(t)).Sum(t => t.PlannedCost());
        }
        /// <summary>
        /// Возвращает суммарное число рабочих часов по задачам с учетом рабочего календаря
        /// </summary>
        /// <param name="coll">коллекция задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal DurationWorkingHours(this TaskItemCollection coll, Predicate<TaskItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => Convert.ToDecimal(t.DurationWorkingHours()));
            return coll.Where(t => filter(t)).Sum(t => Convert.ToDecimal(t.DurationWorkingHours()));
        }

        /// <summary>
        /// Resource cost is built from the tasks reached through its allocations. Allocations
        /// without a task, and tasks with no relation to this resource, add nothing.
        /// </summary>
        private static decimal CalcCost(this ResourceItem resource, bool ByPercentDone)
        {
            lock (resource.SyncObject)
            {
                decimal total = 0;
                using (var resCalendar = resource.CombinedCalendar)
                {
                    // A task reached through several allocations is counted once per allocation.
                    resource.ResourceAllocations.OfType<ResourceAllocation>().Where(ra => ra.Task != null).Select(ra => ra.Task).ForEach(task =>
                    {
                        var rel = task.FindResourceRelation(resource.Key);
                        if (rel != null)
                        {
                            using (var combinedCalendar = new CombinedCalendar(resCalendar, task.CombinedCalendar, resource.TaskCalendarCombinationMode))
                            {   
                                var workingHours = combinedCalendar.WorkingHoursInRangeTotalHours(task.StartDate, task.EndDate).TotalHours;
                                // Cancelled tasks always take the percent-done branch, so the
                                // total cost of a cancelled task is its completed part.
                                if (ByPercentDone || task.Status == TaskItem.TaskStates.Cancelled)
                                {
                                    // In this branch the resource fixed cost is not added, and
                                    // calendar days are not rounded up. For example, 2.1 days at
                                    // 0.5 done charges 1.05 days.
                                    total += Convert.ToDecimal(workingHours * task.PercentDone * resource.CostPerHour * rel.Unit);
                                    total += Convert.ToDecimal(task.TotalCalendarDays * resource.CostPerCalendarDay * task.PercentDone);
                                }
                                else
                                {
                                    // The full branch adds the fixed cost once per task. Calendar
                                    // days are used unrounded here, unlike the task-side
                                    // calculation.
                                    total += Convert.ToDecimal(workingHours * resource.CostPerHour * rel.Unit);
                                    total += Convert.ToDecimal(resource.FixedCost);
                                    total += Convert.ToDecimal(task.TotalCalendarDays * resource.CostPerCalendarDay);
                                }
                            }
                        }  
                    });
                }
                return total;
            }
        }
        /// <summary>
        /// Возвращает полную стоимость задействования ресурса
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ПОЛНОЙ длительности выполнения задач независимо от текущего процента их завершения; для отмененных задач - по текущему проценту выполнения</remarks>
        public static decimal TotalCost(this ResourceItem resource)
        {
            return resource.CalcCost(false);
        }
        /// <summary>
        /// Возвращает стоимость задействования ресурса на текущий момент времени 
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ТЕКУЩЕМУ ПРОЦЕНТУ выполнения задач</remarks>
        public static decimal CompletedCost(this ResourceItem resource)
        {
            return resource.CalcCost(true);
        }
        /// <summary>
        /// Возвращает число рабочих часов для расчетов трудоЁмкости ресурса
        /// </summary>
        public static decimal DurationWorkingHours(this ResourceItem resource)
        {
            // The same allocation walk as the cost calculation is used, so hours and costs cover
            // the same set of tasks.
            lock (resource.SyncObject)
            {
                decimal total = 0;
                using (var resCalendar = resource.CombinedCalendar)
                {
                    resource.ResourceAllocations.OfType<ResourceAllocation>().Where(ra => ra.Task != null).Select(ra => ra.Task).ForEach(task =>
                    {
                        var rel = task.FindResourceRelation(resource.Key);
                        if (rel != null)
                        {
                            using (var combinedCalendar = new CombinedCalendar(resCalendar, task.CombinedCalendar, resource.TaskCalendarCombinationMode))
                            {
                                var workingHours = combinedCalendar.WorkingHoursInRangeTotalHours(task.StartDate, task.EndDate).TotalHours;
                                // Hours are scaled by the relation unit. For example, 40 hours at
                                // unit 0.5 counts as 20.
                                total += Convert.ToDecimal(workingHours * rel.Unit);
                            }
                        }
                    });
                }
                return total;
            }
        }

        /// <summary>
        /// Возвращает суммарную стоимость ресурсов
        /// </summary>
        /// <param name="coll">коллекция ресурсов</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal TotalCost(this ResourceItemCollection coll, Predicate<ResourceItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.TotalCost());
            return coll.Where(t => filter(t)).Sum(t => t.TotalCost());
        }
        /// <summary>
        /// Возвращает суммарную стоимость выполненной работы по ресурсам
        /// </summary>
        /// <param name="coll">коллекция ресурсов</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal CompletedCost(this ResourceItemCollection coll, Predicate<ResourceItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.CompletedCost());
            return coll.Where(t => filter(t)).Sum(t => t.CompletedCost());
        }
        /// <summary>
        /// Возвращает суммарное число рабочих часов по ресурсам с учетом рабочего календаря
        /// </summary>
        /// <param name="coll">коллекция ресурсов</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal DurationWorkingHours(this ResourceItemCollection coll, Predicate<ResourceItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.DurationWorkingHours());
            return coll.Where(t => filter(t)).Sum(t => t.DurationWorkingHours());
        }

        /// <summary>
        /// Возвращает полную стоимость группы задач
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ПОЛНОМУ времени выполнения независимо от текущего процента завершения</remarks>
        public static decimal TotalCost(this GroupItem group)
        {
            // Only direct child tasks are counted. Nested groups are added by the Deep variants.
            return group.ChildItems.OfType<TaskItem>().Sum(task => task.TotalCost());
        }
        /// <summary>
        /// Возвращает стоимость выполненной работы группы задач
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ТЕКУЩЕМУ ПРОЦЕНТУ выполнения</remarks>
        public static decimal CompletedCost(this GroupItem group)
        {
            return group.ChildItems.OfType<TaskItem>().Sum(task => task.CompletedCost());
        }
        /// <summary>
        /// Возвращает запланированную на данный момент стоимость работ по группе задач
        /// </summary>
        public static decimal PlannedCost(this GroupItem group)
        {
            return group.ChildItems.OfType<TaskItem>().Sum(task => task.PlannedCost());
        }
        /// <summary>
        /// Возвращает полную стоимость группы задач с учетом всех вложенных групп
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ПОЛНОМУ времени выполнения независимо от текущего процента завершения</remarks>
        public static decimal TotalCostDeep(this GroupItem group)
        {
            // The recursion adds this group's own tasks and then each nested group's deep total,
            // so each task is counted once per path from the group.
            return group.TotalCost() + group.ChildItems.OfType<GroupItem>().Sum(item => item.TotalCostDeep());
        }
        /// <summary>
        /// Возвращает стоимость выполненной работы группы задач с учетом всех вложенных групп
        /// </summary>
        /// <remarks>стоимость рассчитывается ПО ТЕКУЩЕМУ ПРОЦЕНТУ выполнения</remarks>
        public static decimal CompletedCostDeep(this GroupItem group)
        {
            return group.CompletedCost() + group.ChildItems.OfType<GroupItem>().Sum(item => item.CompletedCostDeep());
        }
        /// <summary>
        /// Возвращает запланированную на данный момент стоимость работ по группе задач с учетом всех вложенных групп
        /// </summary>
        public static decimal PlannedCostDeep(this GroupItem group)
        {
            return group.PlannedCost() + group.ChildItems.OfType<GroupItem>().Sum(item => item.PlannedCostDeep());
        }

        /// <summary>
        /// Возвращает число задач в группе без учета вложенных групп задач
        /// </summary>
        public static int TaskCount(this GroupItem group)
        {   
            return group.ChildItems.OfType<TaskItem>().Count();
        }
        /// <summary>
        /// Возвращает число задач в группе с учетом вложенных групп задач
        /// </summary>
        public static int TaskCountDeep(this GroupItem group)
        {
            return group.TaskCount() + group.ChildItems.OfType<GroupItem>().Sum(g => g.TaskCountDeep());
        }

        /// <summary>
        /// Возвращает число выполненных задач в группе без учета вложенных групп задач
        /// </summary>
        public static int CompletedTasks(this GroupItem group)
        {
            // Only tasks in the Done state count. Cancelled or partly done tasks are excluded.
            return group.ChildItems.OfType<TaskItem>().Count(t => t.Status == TaskItem.TaskStates.Done);
        }
        /// <summary>
        /// Возвращает число выполненных задач в группе с учетом вложенных групп задач
        /// </summary>
        public static int CompletedTasksDeep(this GroupItem group)
        {
            return group.CompletedTasks() + group.ChildItems.OfType<GroupItem>().Sum(g => g.CompletedTasksDeep());
        }
        /// <summary>
        /// Возвращает общее число дней работ по всем задачам группы без учета вложенных групп задач
        /// </summary>
        public static double TotalDays(this GroupItem group)
        {
            // Cancelled tasks add only their done share of days.
            return group.ChildItems.OfType<TaskItem>().Sum(t => t.TotalCalendarDaysRespectingCancelledTasks());
        }
        /// <summary>
        /// Возвращает общее число дней работ по всем задачам группы с учетом вложенных групп задач
        /// </summary>
        public static double TotalDaysDeep(this GroupItem group)
        {
            return group.TotalDays() + group.ChildItems.OfType<GroupItem>().Sum(g => g.TotalDaysDeep());
        }
        /// <summary>
        /// Возвращает число выполненных дней работ по всем задачам группы без учета вложенных групп задач
        /// </summary>
        public static double CompletedDays(this GroupItem group)
        {
            // Every task contributes days in proportion to its percent done, whatever its status.
            return group.ChildItems.OfType<TaskItem>().Sum(t => t.CompletedTotalCalendarDays());
        }
        /// <summary>
        /// Возвращает число выполненных дней работ по всем задачам группы с учетом вложенных групп задач
        /// </summary>
        public static double CompletedDaysDeep(this GroupItem group)
        {
            return group.CompletedDays() + group.ChildItems.OfType<GroupItem>().Sum(g => g.CompletedDaysDeep());
        }

        /// <summary>
        /// Возвращает суммарную стоимость полностью законченных групп задач
        /// </summary>
        /// <param name="coll">коллекция групп задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal TotalCost(this GroupItemCollection coll, Predicate<GroupItem> filter = null)
        {
            // Group totals here use the non-deep group cost, so tasks inside nested groups are not
            // included.
            if (filter == null)
                return coll.Sum(t => t.TotalCost());
            return coll.Where(t => filter(t)).Sum(t => t.TotalCost());
        }
        /// <summary>
        /// Возвращает суммарную стоимость выполненной работы по группам задач
        /// </summary>
        /// <param name="coll">коллекция групп задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal CompletedCost(this GroupItemCollection coll, Predicate<GroupItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.CompletedCost());
            return coll.Where(t => filter(t)).Sum(t => t.CompletedCost());
        }
        /// <summary>
        /// Возвращает суммарную стоимость работ по плану на текущую дату по группам задач
        /// </summary>
        /// <param name="coll">коллекция групп задач</param>
        /// <param name="filter">условие подсчета. Если не задано - подсчитываются все</param>
        public static decimal PlannedCost(this GroupItemCollection coll, Predicate<GroupItem> filter = null)
        {
            if (filter == null)
                return coll.Sum(t => t.PlannedCost());
            return coll.Where(t => filter(t)).Sum(t => t.PlannedCost());
        }
    }
}
