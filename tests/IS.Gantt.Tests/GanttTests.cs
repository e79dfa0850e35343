using System;
using System.Linq;
using IS.Gantt;
using IS.Gantt.Controller;
using Xunit;

namespace IS.Gantt.Tests
{
    public class GanttTests
    {
        static GanttControl NewGantt()
        {
            var gantt = new GanttControl(new MainGanttControllerClass());
            gantt.CreateControl();
            return gantt;
        }

        [Fact]
        public void Smoke()
        {
            var g = NewGantt();
            Assert.Equal("Interactive", g.Controller.ControllerStatus);
            var s = new DateTime(2024, 1, 1, 8, 0, 0); var e = new DateTime(2024, 1, 2, 17, 0, 0);
            var a = g.AddTask(s, e, "A");
            Console.WriteLine($"{a.StartDate} {a.EndDate} {a.Duration} {a.TaskType} {a.DurationType} {a.Granularity} {s.Kind}");
            Console.WriteLine(a.CombinedCalendar.WorkingHoursInRange(s, e, a.DurationType));
            Console.WriteLine(g.Model.DefaultCalendar.IsWorkingHour(s));
            Assert.Single(g.Tasks);
        }
    }
}
