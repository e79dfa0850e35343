/*
 * Each test builds a GanttControl on a MainGanttControllerClass, creates its handle in the
 * constructor and then drives the control directly. The tests cover a pulsed worker's run count,
 * the undo of a deletion, a switch of diagram type and back, and a duration set on a task. Dispose
 * releases the controller before the control, and xUnit makes a new instance, with a new control,
 * for each test.
 */
using System;
using System.Linq;
using System.Threading;
using IS.Foundation;
using IS.Gantt.Api;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using Xunit;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// Undo points, the Plan rows after the Resource Usage tab and durations, through the classes
    /// the program joins.
    /// </summary>
    public class UndoAndDurationTests : IDisposable
    {
        private readonly GanttControl g = new GanttControl(new MainGanttControllerClass()) { Width = 800, Height = 400 };

        public UndoAndDurationTests()
        {
            g.CreateControl();
        }

        public void Dispose()
        {
            g.Controller.Dispose();
            g.Dispose();
        }

        [Fact]
        public void HistoryWorkRunsOnlyWhenPulsed()
        {
            int runs = 0;
            // The worker gets an interval of 10, so the 200 ms sleep spans about twenty intervals.
            // Interlocked and Volatile keep the count correct between the worker thread and the
            // test thread.
            using (var worker = new PulsedWorkerThread(() => Interlocked.Increment(ref runs), 10))
            {
                worker.Start();
                Thread.Sleep(200);                                  // twenty intervals, no pulse
                Assert.Equal(0, Volatile.Read(ref runs));
                worker.Pulse();
                // Wait must return true within 5000 ms of the pulse, and exactly one run must
                // follow the single pulse.
                Assert.True(worker.Wait(5000));
                Assert.Equal(1, Volatile.Read(ref runs));
            }
        }

        [Fact]
        public void UndoneDeletionIsBackInTheRows()
        {
            var t = g.AddTask(new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0), "T");
            g.HistorySetUndoPoint();                            // as Delete does
            g.DeleteItem(t);
            g.Undo();
            // Tasks.Single also checks that the undo restored exactly one task. Assert.Same then
            // requires row 0 to hold that same object, not merely an equal one.
            Assert.Same(g.Model.Tasks.Single(), g.ItemByRowIndex(0));
        }

        [Fact]
        public void PhaseRowsComeBackAfterTheResourcePlan()
        {
            var phase = g.AddGroup("Phase");
            g.AddTask(new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 17, 0, 0), "T").SetGroup(phase);
            foreach (var type in new[] { GanttControl.DiagramTypes.ResourcePlan, GanttControl.DiagramTypes.Gantt })
            {
                g.DiagramType = type;                               // as the tabs switch
                // ResetItems(true) rebuilds the current view's rows after each switch, so the
                // final check sees the rows of the Gantt view built after the resource plan.
                g.Controller.CurrentView.ResetItems(true);
            }
            Assert.True(phase.Visible);
            Assert.Same(phase, g.ItemByRowIndex(0));
        }

        [Fact]
        public void GivenDurationIsStored()
        {
            const int days = 5;
            g.Model.Granularity = Granularities.HalfDay;            // a new project's granularity
            var t = g.AddTask(new DateTime(2024, 1, 3), new DateTime(2024, 1, 4), "T");
            t.DurationType = TaskItem.DurationTypes.FullWorkingDays;
            // With FullWorkingDays, the 5 days set here must read back unchanged. The default
            // calendar must also count 8 working hours per day in the resulting range: 5 × 8 = 40
            // hours.
            t.Duration = TimeSpan.FromDays(days);
            Assert.Equal(TimeSpan.FromDays(days), t.Duration);
            Assert.Equal(TimeSpan.FromHours(8 * days), g.Model.DefaultCalendar.WorkingHoursInRange(t.StartDate, t.EndDate));
        }
    }
}
