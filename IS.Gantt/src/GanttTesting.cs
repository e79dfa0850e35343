/*
 * Fills a GanttControl with random test data: tasks, resources, skills, resource availabilities,
 * resource allocations, task relations, groups, end-date constraints and calendars. Most methods
 * wrap their changes in SuspendItemLayout and ResumeItemLayout, so layout is rebuilt once per
 * batch rather than once per item. Several methods draw from items made earlier, so call order
 * matters. Skills must exist before AddRandomResources can give resources skills. Resources must
 * exist before availabilities or allocations, and tasks before relations, groups or constraints.
 * The shared rnd generator is seeded from the tick count, so each instance gives a different
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Api;
using IS.Gantt.Extensions;

namespace IS.Gantt
{
    public class GanttTesting
    {
        private GanttControl m_GanttControl;
        /// <summary>
        /// Seeded once in the constructor and shared by all methods, so results depend on the order
        /// of calls.
        /// </summary>
        private System.Random rnd;
        /// <summary>
        /// Copied into ASAP on every task made by AddRandomBars; it has no effect on tasks that
        /// already exist.
        /// </summary>
        public bool AllASAP = false;

        private IModelContext Model
        {
            get
            {
                return m_GanttControl.Model;
            }
        }

        public GanttTesting(GanttControl ganttControl)
        {
            m_GanttControl = ganttControl;
            int seed = System.Environment.TickCount;
            rnd = new System.Random(seed);
        }

        /// <summary>
        /// Random.Next excludes its upper bound. Years fall in minYear to maxYear - 1, days in 1 to
        /// 27, and durations in 1 to maxDurationDays - 1 days. For example, minYear 2000 and
        /// maxYear 2001 always give the year 2000.
        /// </summary>
        public void AddRandomBars(int Count, int minYear, int maxYear, int maxDurationDays)
        {
            ColorCycler c = new ColorCycler();
            m_GanttControl.SuspendItemLayout();
            for (int i = 1; i < Count + 1; i++)
            {
                int year = rnd.Next(minYear, maxYear);
                int month = rnd.Next(1, 13);
                // Capping the day at 27 keeps new DateTime valid in every month, February
                // included.
                int day = rnd.Next(1, 28);
                int duration = rnd.Next(1, maxDurationDays);

                DateTime StartDate = new DateTime(year, month, day);
                DateTime EndDate = StartDate.AddDays(duration);
                // Next(0, 4) casts the values 0 to 3 onto TaskTypes, so only the first four enum
                // values are ever used.
                TaskItem.TaskTypes type = (TaskItem.TaskTypes)rnd.Next(0, 4);

                TaskItem adding = m_GanttControl.AddTask(StartDate, EndDate, "Random Task " + i.ToString(), type);

                adding.ASAP = AllASAP;

                adding.Priority = (TaskItem.TaskPriorities)ThreadSafeRandom.Next(0, 5);
                // Next(0, 2) yields 0 or 1, so only the first two DurationTypes appear.
                adding.DurationType = (TaskItem.DurationTypes)rnd.Next(0, 2);
            }
            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomResources(int Count)
        {
            m_GanttControl.SuspendItemLayout();
            // Skill count is read once, before the loop, so skills added during the loop are not
            // picked.
            int sc = m_GanttControl.Skills.Count;
            for (int i = 1; i < Count + 1; i++)
            {
                ResourceItem res = m_GanttControl.AddResource("Random Resource " + i.ToString());
                // Cost per hour is a whole number from 100 to 119.
                res.CostPerHour = rnd.Next(100, 120);
                // The guard keeps the Skills list from being indexed when it is empty. The inner
                // bound is drawn again on each pass, so the number of skills added varies, and the
                // same skill may be drawn more than once.
                if (sc > 0)
                    for (int j = 0; j < ThreadSafeRandom.Next(1, 5); j++)
                        res.AddSkill(m_GanttControl.Skills[ThreadSafeRandom.Next(sc)]);
            }
            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomAvailabilities(int Year, int Count, CalendarAvailabilityModes mode)
        {
            // Returning early avoids dividing by zero resources below, and skips work when nothing
            // is asked for.
            if (Count == 0 || m_GanttControl.Resources.Count == 0)
                return;

            m_GanttControl.SuspendItemLayout();

            //Dividi secondo numero risorse
            int avpr = Count / m_GanttControl.Resources.Count;

            int i = 0;
            foreach (ResourceItem ri in m_GanttControl.Resources)
            {
                for (int j = 0; j < avpr; j++)
                {
                    //Ogni risorsa avrà avpr elementi
                    DateTime pos = new DateTime(Year, ThreadSafeRandom.Next(1, 12), 1).AddDays(ThreadSafeRandom.Next(31));
                    // A fresh calendar is created for every single availability, not once per
                    // resource.
                    ResourceCalendar rc = ri.CreateCalendar();
                    DateTime st = pos.AddHours(ThreadSafeRandom.Next(8));
                    DateTime ed = st.AddHours(ThreadSafeRandom.Next(16));
                    // The pre-incremented i runs across all resources, so availability names are
                    // numbered 1, 2, 3 and so on without repeats.
                    rc.AddAvailability(st, ed, 0, mode, "Random Availability " + (++i).ToString());
                }
            }
            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomSkills(int count = 100)
        {
            for (int i = 0; i < count; i++)
            {
                m_GanttControl.SuspendItemLayout();
                m_GanttControl.AddSkill("Random Skill " + i.ToString());
                m_GanttControl.ResumeItemLayout();
            }
        }

        public void AddRandomResourceAllocations()
        {
            // At least two resources and two tasks are needed before any allocation is made.
            if (m_GanttControl.Resources.Count < 2 || m_GanttControl.Tasks.Count < 2)
                return;

            m_GanttControl.SuspendItemLayout();

            foreach (TaskItem ti in m_GanttControl.Tasks)
            {
                // The bound is drawn again on each pass, so a task gets one or two allocation
                // attempts. The same resource may be drawn twice for one task.
                for (int k = 0; k < rnd.Next(1, 3); k++)
                {
                    ResourceItem resource = m_GanttControl.Resources[rnd.Next(m_GanttControl.Resources.Count)];
                    ti.AddOrUpdateResource(resource, 1.0, false);
                }
            }

            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomRelations(int Count, double maxDelayDays = 0)
        {
            // The do-while below needs two distinct tasks to ever end. With fewer than two tasks
            // it would spin forever, so the method returns first. With Count 0 or less the loop
            // does nothing anyway.
            if (Count > 0 && m_GanttControl.Tasks.Count < 2)
                return;

            m_GanttControl.SuspendItemLayout();
            for (int i = 1; i < Count + 1; i++)
            {
                TaskItem t = m_GanttControl.Tasks[rnd.Next(0, m_GanttControl.Tasks.Count)];
                TaskItem t2;

                do
                {
                    t2 = m_GanttControl.Tasks[rnd.Next(0, m_GanttControl.Tasks.Count)];
                } while (t2 == t);

                // The delay is a fraction of maxDelayDays, from 0 up to but not including it. The
                // default of 0 always gives no delay.
                double days = rnd.NextDouble() * maxDelayDays;
                TaskRelation d = t.AddOrUpdateDependency(t2, days);
                // Only a non-null result gets a delay duration type and a relation type. Each of
                // the four relation types is equally likely.
                if (d != null)
                {
                    d.DelayDurationType = (TaskItem.DurationTypes)rnd.Next(0, 2);
                    switch (rnd.Next(0, 4))
                    {
                        case 0:
                            d.TaskRelationType = TaskRelationTypes.EndStart;
                            break;
                        case 1:
                            d.TaskRelationType = TaskRelationTypes.EndEnd;
                            break;
                        case 2:
                            d.TaskRelationType = TaskRelationTypes.StartStart;
                            break;
                        case 3:
                            d.TaskRelationType = TaskRelationTypes.StartEnd;
                            break;
                    }
                }
            }
            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomGroups(
            int Count,
            int maxTaskChildCount,
            int maxGroupChildCount)
        {
            m_GanttControl.SuspendItemLayout();
            for (int i = 1; i < Count + 1; i++)
            {
                // Each group is made before tasks are moved into it, so task placement within one
                // call only targets groups from this call or earlier ones.
                GroupItem tg = m_GanttControl.AddGroup("Group " + i.ToString());
                for (int j = 0; m_GanttControl.Tasks.Count > 0 && j < rnd.Next(0, maxTaskChildCount); j++)
                {
                    // Next(0, Count - 1) never picks the last task or group but one alone. Both
                    // loop bounds are drawn again on every pass.
                    TaskItem t = m_GanttControl.Tasks[rnd.Next(0, m_GanttControl.Tasks.Count - 1)];
                    t.SetGroup(tg);
                }
                // Starts at half of maxGroupChildCount, so no nesting happens unless the random
                // bound is drawn above that. With tg the only group Next(0, 0) picks tg, which
                // is not made its own child.
                for (int j = (maxGroupChildCount / 2); j < rnd.Next(0, maxGroupChildCount); j++)
                {
                    GroupItem g = m_GanttControl.Groups[rnd.Next(0, m_GanttControl.Groups.Count - 1)];
                    if (g != tg)
                        g.SetGroup(tg);
                }
            }
            m_GanttControl.ResumeItemLayout();
        }

        /// <summary>
        /// All groups are made first. Then every task, and then every group, is placed under one
        /// group picked at random from the visible groups. FirstOrDefault gives null when no
        /// visible group is found.
        /// </summary>
        public void AddRandomGroupsAlt(
            int Count,
            int maxTaskChildCount,
            int maxGroupChildCount)
        {
            m_GanttControl.SuspendItemLayout();
            for (int i = 1; i < Count + 1; i++)
            {
                m_GanttControl.AddGroup("Group " + i.ToString());
            }
            m_GanttControl.Tasks.ForEach(t => t.SetGroup(m_GanttControl.Groups.Where(g => g.Visible).OneRandomItem().FirstOrDefault()));
            m_GanttControl.Groups.ForEach(t => t.SetGroup(m_GanttControl.Groups.Where(g => g.Visible).OneRandomItem().FirstOrDefault()));
            m_GanttControl.ResumeItemLayout();
        }

        public void AddRandomEndDateConstraints(int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                // A random task's latest end date is pinned to its current end date. The same task
                // can be picked more than once, so fewer than Count tasks may end up constrained.
                int n = rnd.Next(m_GanttControl.Tasks.Count);
                var t = m_GanttControl.Tasks[n];
                t.LatestEndDate = t.EndDate;
            }
        }

        public void AddRandomRedundancyGroups()
        {
            // Builds the chain A, B, C, D through AddChild, then tries the repeated and cyclic
            // additions listed below, to exercise how AddChild treats them. No layout suspension
            // is used here.
            var A = m_GanttControl.AddGroup("Group Redundant Circular Insert A");
            var B = m_GanttControl.AddGroup("Group Redundant Circular Insert B");
            var C = m_GanttControl.AddGroup("Group Redundant Circular Insert C");
            var D = m_GanttControl.AddGroup("Group Redundant Circular Insert D");
            A.AddChild(B); // add B to A
            B.AddChild(C); // add C to B
            C.AddChild(D); // add D to C
            D.AddChild(A); // add A to D -- circular => so nothing should have changed, since now we have A's child B, child C, child D, child A = which is circular
            C.AddChild(B); // add B to C (existing)
            A.AddChild(B); // add B to A (existing)
            B.AddChild(D); // add D to B -- circular
            C.AddChild(C); // add C to C -- circular
            A.AddChild(C); // add C to A (existing)
            C.AddChild(A); // add A to C -- circular
        }

        public void AddRandomCalendars(int Count)
        {
            m_GanttControl.SuspendItemLayout();
            // The list is cleared and the default calendar added back before the random ones,
            // because each new calendar inherits from DefaultCalendar.Key below.
            m_GanttControl.CalendarList.Clear();
            m_GanttControl.CalendarList.AddDefaultCalendar();
            for (int i = 0; i < Count; i++)
            {
                var cl = new Calendar(Model);
                foreach (System.DayOfWeek d in Enum.GetValues(typeof(System.DayOfWeek)))
                {
                    // Each weekday has a one-in-four chance of being marked non-working, and then
                    // it gets no hours.
                    if (rnd.Next(4) == 1)
                    {
                        cl.SetWorkingDay(d, false);
                        continue;
                    }

                    var hrs = new List<WorkingHour>();
                    // A working day gets two or three intervals, since the bound is drawn again on
                    // each pass. Intervals are not checked against each other, so they may
                    // overlap.
                    for (int j = 0; j < rnd.Next(2, 4); j++)
                    {
                        // Start is a whole hour from 0 to 22, and end is a whole hour from start +
                        // 1 to 24. Either may then gain half an hour. For example, start 9 and end
                        // 17 can become 9.5 to 17.
                        double st = rnd.Next(0, 23);
                        double en = rnd.Next((int)st + 1, 25);
                        if (rnd.Next(4) == 1)
                        {
                            st += 0.5;
                        }
                        if (rnd.Next(4) == 1)
                        {
                            en += 0.5;
                        }
                        cl.AddWorkingHour(d, new WorkingHour(st, en));
                        hrs.Add(new WorkingHour(st, en));
                    }

                    cl.SetWorkingDay(d, true);
                }
                cl.InheritedCalendarKey = m_GanttControl.DefaultCalendar.Key;
                cl.Text = "Random Calendar " + i.ToString();
                m_GanttControl.CalendarList.Add(cl);
            }
            m_GanttControl.ResumeItemLayout();
        }

    }
}
