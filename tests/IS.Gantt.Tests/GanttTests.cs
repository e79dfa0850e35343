/*
 * Drives the Gantt engine in-process through a GanttControl set to hourly granularity. Each test
 * builds tasks, resources, calendars and groups, then changes them through the calls the user
 * interface makes: edit brackets, mouse handlers, dialogs, clipboard and files. It checks the
 * dates, costs, links and pixels that result. xUnit makes a new class instance per test, so every
 * test gets its own control from the field initializer and loses it in Dispose. Traced by hand,
 * the default calendar works 8 to 12 and 13 to 17 on weekdays, 8 hours a day.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using IS.Gantt.Api;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using IS.Gantt.Imaging;
using IS.Gantt.Solver;
using Xunit;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// Runs IS.Gantt the way the program does: one MainGanttControllerClass with its ModelClass,
    /// handed to a GanttControl whose creation ends the controller's initialization.
    /// </summary>
    public class GanttTests : IDisposable
    {
        /// <summary>
        /// Made anew for each test, because xUnit creates a new instance per test.
        /// </summary>
        private readonly GanttControl g = NewGantt();

        /// <summary>
        /// Used for the shared control and for the controls that files are loaded into, so both
        /// have the same granularity and calendar.
        /// </summary>
        private static GanttControl NewGantt()
        {
            var gantt = new GanttControl(new MainGanttControllerClass()) { Width = 800, Height = 400 };
            gantt.CreateControl();
            // Hour granularity matches the whole-hour times, such as D(5, 13), that the tests
            // expect.
            gantt.Model.Granularity = Granularities.Hour;
            return gantt;
        }

        /// <summary>
        /// The controller is disposed before the control; controls made by loading tests dispose
        /// their controller themselves.
        /// </summary>
        public void Dispose()
        {
            g.Controller.Dispose();
            g.Dispose();
        }

        // January 2024: the 1st is a Monday, the 6th and 7th a weekend.
        private static DateTime D(int day, int hour) => new DateTime(2024, 1, day, hour, 0, 0);

        // The edit a bar drag (keeps the duration) or a right-edge resize makes, then the layout
        // the mouse-up runs.
        private void Edit(TaskItem t, Action change, bool move)
        {
            // Layout is suspended so successors are moved once, after the edit is complete.
            g.SuspendItemLayout();
            t.BeginEdit();
            change();
            // A move keeps the duration and shifts from the left; a resize keeps the start and
            // shifts from the right.
            t.EndEdit(move, move ? GanttItem.TaskShiftModes.fromLeft : GanttItem.TaskShiftModes.fromRight);
            // True runs the full layout that a mouse-up triggers.
            g.ResumeItemLayout(true);
        }

        [Fact]
        public void MovedOrResizedTaskPushesSuccessorsByRelationType()
        {
            var a = g.AddTask(D(1, 8), D(1, 17), "A");
            var fs = g.AddTask(D(2, 8), D(2, 17), "FS");
            var ss = g.AddTask(D(2, 8), D(2, 17), "SS");
            // Dependencies are added while layout is suspended, so both are in place before
            // successors are placed.
            g.SuspendItemLayout();
            fs.AddOrUpdateDependency(a);
            // AddOrUpdateDependency returns the relation; a new relation is finish-to-start unless
            // changed, as the next assertion shows.
            ss.AddOrUpdateDependency(a).TaskRelationType = TaskRelationTypes.StartStart;
            g.ResumeItemLayout(true);
            Assert.Equal(TaskRelationTypes.EndStart, a.Successors.Single(r => r.Successor == fs).TaskRelationType);

            // A keeps its 9-hour span, Monday 8 to 17 becoming Wednesday 8 to 17.
            Edit(a, () => a.StartDate = D(3, 8), true);     // moved to Wednesday
            Assert.Equal(D(3, 17), a.EndDate);
            Assert.Equal(D(4, 8), fs.StartDate);            // finish-to-start: the next working morning
            Assert.Equal(D(3, 8), ss.StartDate);            // start-to-start: with A's start
            // The start-to-start successor is moved, not stretched.
            Assert.Equal(fs.Duration, ss.Duration);

            // A now ends Friday 17:00, so the next working morning is Monday the 8th at 8:00.
            Edit(a, () => a.EndDate = D(5, 17), false);     // resized to Friday
            Assert.Equal(D(8, 8), fs.StartDate);            // over the weekend to Monday
            Assert.Equal(D(8, 17), fs.EndDate);
            Assert.Equal(D(3, 8), ss.StartDate);            // A's start did not move

            var logic = g.Controller.LayoutLogicController;
            // With Persisted the resize to Monday 17:00 leaves FS on Monday morning, overlapping
            // A.
            logic.TaskLayoutUserMode = TaskLayoutUserModes.Persisted;   // manual: successors stay
            Edit(a, () => a.EndDate = D(8, 17), false);
            Assert.Equal(D(8, 8), fs.StartDate);
            // Changing the mode inside a suspended region and resuming re-runs the layout, which
            // pushes FS to Tuesday the 9th.
            g.SuspendItemLayout();                          // back to automatic inside a suspended edit
            logic.TaskLayoutUserMode = TaskLayoutUserModes.Automatic;
            g.ResumeItemLayout();
            Assert.Equal(D(9, 8), fs.StartDate);
        }

        [Fact]
        public void DraggingResizesAndMovesEachSelectedTask()
        {
            var longer = g.AddTask(D(1, 8), D(3, 17), "Long");
            var shorter = g.AddTask(D(8, 8), D(8, 17), "Short");
            var r = g.AddResource("R", "", 20);
            g.StartDate = D(1, 0);
            g.EndDate = D(17, 0);
            // Drawing once lays out the bars, which gives the Bounds used for the mouse positions.
            using (var screen = new Bitmap(g.Width, g.Height))
                g.DrawToBitmap(screen, g.ClientRectangle);                 // lays out the bars
            g.SelectItem(longer);                                          // not in order of duration
            g.SelectItem(r);                                               // and a resource too
            g.SelectItem(shorter);
            // x is at the short bar's right end, so the press grabs its edge and resizes.
            int x = g.Date2x(shorter.EndDate), y = shorter.Bounds.Top + shorter.Bounds.Height / 2;
            // One day in pixels at the current zoom.
            var day = (int)g.PixelsPerDay;
            Mouse("OnMouseDown", x, y);
            Mouse("OnMouseMove", x + day, y);                              // one day to the right
            Mouse("OnMouseUp", x + day, y);
            // A resize keeps every start; each selected task's end moves a day (3rd to 4th, 8th to
            // 9th), and the resource is left alone.
            Assert.Equal((D(1, 8), D(8, 8)), (longer.StartDate, shorter.StartDate));
            Assert.Equal((D(4, 0), D(9, 0)), (longer.EndDate.Date, shorter.EndDate.Date));

            g.SelectItem(r);                                               // the drop kept only the tasks
            // Pressing inside a bar rather than on its edge moves it.
            x = g.Date2x(D(2, 12));                                        // the long bar's middle
            Mouse("OnMouseDown", x, y = longer.Bounds.Top + longer.Bounds.Height / 2);
            Mouse("OnMouseMove", x + day, y);                              // moved a day later
            Mouse("OnMouseUp", x + day, y);
            // Both tasks start a day later: the 1st becomes the 2nd and the 8th becomes the 9th.
            Assert.Equal((D(2, 0), D(9, 0)), (longer.StartDate.Date, shorter.StartDate.Date));
        }

        // Calls the chart's mouse handler as a left-button event at (x, y) would.
        private void Mouse(string handler, int x, int y) =>
            typeof(System.Windows.Forms.Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(g, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0) });

        [Fact]
        public void CalendarWorkingTimeDecidesEndDate()
        {
            var t = g.AddTask(D(5, 13), D(5, 17), "T");
            // Duration now counts working hours, so the end follows the calendar.
            t.DurationType = TaskItem.DurationTypes.TotalWorkingHours;
            t.Duration = TimeSpan.FromHours(8);        // Friday afternoon + 4 hours after the weekend
            // Friday 13 to 17 gives 4 hours; the weekend is skipped; Monday 8 to 12 gives the
            // other 4, ending Monday at 12.
            Assert.Equal(D(8, 12), t.EndDate);

            // Inherits the default calendar, so only its exceptions differ.
            var holidays = new Calendar(g.Model) { Text = "Holidays", InheritedCalendarKey = g.Model.DefaultCalendar.Key };
            holidays.AddException(new CalendarException(D(8, 0), false));
            g.CalendarList.Add(holidays);
            t.CalendarKey = holidays.Key;              // Monday is off in the task's calendar
            // Monday the 8th off moves the same 4 remaining hours to Tuesday, ending at 12, while
            // the duration stays 8 hours.
            Assert.Equal(D(9, 12), t.EndDate);
            Assert.Equal(TimeSpan.FromHours(8), t.Duration);

            holidays.AddException(new CalendarException(D(8, 0), false));     // the same day again replaces it
            Assert.Single(holidays.Exceptions);

            var longDay = new CalendarException(D(9, 0), true);
            // One range from 8 to 17 gives 9 hours on Tuesday the 9th.
            longDay.AddWorkingHour(new WorkingHour(8, 17));                  // spans both default ranges
            holidays.AddException(longDay);
            var both = new CombinedCalendar(g.Model.DefaultCalendar, holidays, CalendarCombinationModes.Intersection);
            // The intersection with the default's 8 to 12 and 13 to 17 drops the hour from 12 to
            // 13, leaving 8.
            Assert.Equal(8, both.InheritedWorkingHours(D(9, 0)).TotalHours());
            Assert.Equal(9, holidays.TotalWorkingHoursAtDate(D(9, 0)));
            longDay.WorkingHours[0].EndHour = 16;                              // as the calendar dialog edits it
            // Changing the held WorkingHour is enough; the total falls to 8 without the exception
            // being added again.
            Assert.Equal(8, holidays.TotalWorkingHoursAtDate(D(9, 0)));

            // A working day without working hours: an end on it goes back to Tuesday's end.
            holidays.AddException(new CalendarException(D(10, 0), true) { WorkingHours = new WorkingHourCollection() });
            // The 10th counts as working but has no hours, so an end on it falls back to the
            // previous working end, Tuesday at 16 after the edit above.
            Assert.Equal(D(9, 16), holidays.ShiftEndDate(D(10, 10)));
        }

        [Fact]
        public void UndoAndRedoRestoreAChange()
        {
            // Everything added after this point is undone in one step.
            g.HistorySetUndoPoint();                   // as the program does before a change
            var r = g.AddResource("R", "", 20);
            var grp = g.AddGroup("G");
            for (int i = 0; i < 20; i++)               // tasks of a resource, in a group
            {
                var t = g.AddTask(D(1, 8), D(1, 17), "T");
                t.AddOrUpdateResource(r);
                t.SetGroup(grp);
            }
            Assert.True(g.CanUndo);

            // The single undo removes the resource and group along with all 20 tasks.
            g.Undo();
            Assert.Empty(g.Tasks);
            Assert.Empty(g.Resources);
            Assert.False(g.Model.CalendarList.Modified);    // restoring alone changes nothing
            Assert.True(g.CanRedo);

            // Redo rebuilds each task linked to the one resource and inside the one group.
            g.Redo();                                  // with the links to resource and group
            Assert.Equal(20, g.Tasks.Count);
            Assert.All(g.Tasks, t => Assert.Equal((g.Resources.Single(), g.Groups.Single()), (t.Resources.Single().Resource, (GroupItem)t.ParentItem)));
        }

        [Fact]
        public void ProjectCostSumsHourlyResourceAndFixedCosts()
        {
            // Two days of 8 hours each give 16 working hours.
            var a = g.AddTask(D(1, 8), D(2, 17), "A");     // 16 working hours
            a.CostPerHour = 10;
            a.FixedCost = 100;
            var r = g.AddResource("R", "", 20);
            a.AddOrUpdateResource(r, 0.5);                 // 16 h x 20 x 0.5
            var m = g.AddMilestone(D(3, 8), "M");
            m.FixedCost = 50;
            m.CostPerHour = 1000;                          // a milestone has no hours

            // 160 hourly plus 100 fixed plus 160 for the resource plus the milestone's 50 gives
            // 470; the milestone's hourly rate adds nothing.
            Assert.Equal(16 * 10 + 100 + 160 + 50m, g.Model.TotalCost());
            a.PercentDone = 0.5;                           // hourly parts by progress, fixed in full
            // Half of 320 hourly cost is 160, plus the full 100 fixed, gives 260; the predicate
            // limits the sum to A.
            Assert.Equal((160 + 160) * 0.5m + 100, g.Model.CompletedCost(t => t == a));
        }

        [Fact]
        public void ResourcePlanCalendarChangeRecalculatesAlongsideOtherProjectsWork()
        {
            g.DiagramType = GanttControl.DiagramTypes.ResourcePlan;
            var r = g.AddResource("R", "", 20);
            var a = g.AddTask(D(1, 8), D(1, 17), "A");
            a.AddOrUpdateResource(r);
            // Work for another project on Tuesday, booked on the resource through task B.
            r.AddAllocationExternal(g.AddTask(D(2, 8), D(2, 17), "B"), 1, "Other", "Other project");
            var monday = new Calendar(g.Model) { Text = "Monday off", InheritedCalendarKey = g.Model.DefaultCalendar.Key };
            monday.AddException(new CalendarException(D(1, 0), false));
            g.CalendarList.Add(monday);
            r.CalendarKey = monday.Key;                    // the other project's work has no task here
            // Monday off moves A to Tuesday morning, the same hours as the external allocation,
            // which does not push A further.
            Assert.Equal(D(2, 8), a.StartDate);            // A follows the resource's calendar
        }

        [Fact]
        public void ResourcePlanItemsOnScreenCoverEveryVisibleRow()
        {
            g.DiagramType = GanttControl.DiagramTypes.ResourcePlan;
            // Three resources, each with one task on the same day.
            var tasks = new[] { "R1", "R2", "R3" }.Select(name =>
            {
                var t = g.AddTask(D(1, 8), D(1, 17), name);
                t.AddOrUpdateResource(g.AddResource(name, "", 20));
                return t;
            }).ToList();
            // Zooms so every row fits in view.
            g.ZoomToFit();
            var view = (ResourcePlanViewModelClass)g.Controller.CurrentView;
            // Intersect ignores any other items on screen; sorting by text gives R1, R2, R3, the
            // order of creation.
            Assert.Equal(tasks, view.ItemsOnScreen(g).Intersect(tasks).OrderBy(t => t.Text));
        }

        [Fact]
        public void StyleChangesReadAsModified()
        {
            // Starts from a cleared flag so each change can be seen on its own.
            var fore = new ForegroundStyle { Modified = false };
            fore.Color = Color.Red;
            Assert.True(fore.Modified);
            fore.Modified = false;
            // A second property also sets the flag.
            fore.FontAlign = ContentAlignment.MiddleCenter;
            Assert.True(fore.Modified);
            fore.Modified = false;
            Assert.False(fore.Modified);
            var box = new BoxForegroundFormatStyle { Modified = false };
            box.ForegroundStyle.Color = Color.Red;                        // a change inside an owned style
            // The owner reports Modified when only its nested style changed.
            Assert.True(box.Modified);
        }

        [Fact]
        public void ReplacedImageIsKeptWhenTheListDoesNotDisposeImages()
        {
            // False means the list does not dispose images it holds or replaces.
            using (var list = new FastGanttImageList(false))
            using (var first = new Bitmap(16, 16))
            using (var second = new Bitmap(16, 16))
            {
                list.AddOrReplaceImage("a", first);
                list.AddOrReplaceImage("a", second);
                Assert.Same(second, list.GetImage("a"));
                // Reading Width on a disposed Bitmap throws, so a readable width shows the
                // replaced image is still alive.
                Assert.Equal(16, first.Width);                              // not disposed
            }
        }

        [Fact]
        public void BaselineKeepsTheTasksDatesAndHidesAndShows()
        {
            var a = g.AddTask(D(1, 8), D(1, 17), "A");
            // The baseline takes a snapshot of A at Monday 8 to 17 before the move.
            g.AddProjectBaseLine("Start", "", ProjectBaselineTypes.ProjectStart, true);
            Edit(a, () => a.StartDate = D(3, 8), true);
            var kept = g.Model.VisibleProjectBaselineTasks(a.Key).Single();
            Assert.Equal((D(1, 8), D(1, 17)), (kept.StartDate, kept.EndDate));

            g.Model.UnloadAllProjectBaselines();                            // hide all
            Assert.Empty(g.Model.VisibleProjectBaselineTasks(a.Key));
            g.Model.LoadProjectBaseline(g.Model.ProjectBaselines.Single().Key);
            // Loading the baseline again shows the same snapshot object, not a rebuilt one.
            Assert.Same(kept, g.Model.VisibleProjectBaselineTasks(a.Key).Single());
        }

        [Fact]
        public void RemovingASplitPartRelinksTheRestInDateOrder()
        {
            var root = g.AddTask(D(1, 8), D(1, 17), "A");
            var parts = new[] { 2, 3, 4 }.Select(day => g.AddTask(D(day, 8), D(day, 17), "A")).ToList();
            // Parts on the 2nd, 3rd and 4th become split children of the task on the 1st.
            parts.ForEach(root.AddSplitChild);
            root.RemoveSplitChild(parts[0]);
            // With the 2nd's part removed, the 3rd's part links back to the root.
            Assert.Equal(root.Key, parts[1].SplitPredecessorKey);
            Assert.Equal(parts[1].Key, parts[2].SplitPredecessorKey);     // its neighbour, not the root
        }

        [Fact]
        public void PngExportDrawsTheChart()
        {
            var a = g.AddTask(D(1, 8), D(3, 17), "A");
            a.SetBackColor(Color.Red);
            g.ZoomToFit();
            using (var screen = new Bitmap(g.Width, g.Height))
                g.DrawToBitmap(screen, g.ClientRectangle);                 // painted once, as on screen
            string file = Path.GetTempFileName();
            try
            {
                // The Gantt area is exported to PNG in the temporary file.
                new PngExport(null, g, new ImageExportOptions { ExportType = ImageExportTypes.PNG, ExportControls = ImageExportControls.Gantt, Filename = file }).SaveToFile();
                using (var png = new Bitmap(file))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, png.RawFormat);
                    // The image is as tall as the whole chart plus one pixel, not only the visible
                    // part.
                    Assert.Equal(g.TotalHeight() + 1, png.Height);              // headers and every row
                    // Scans the middle column below the header for a pixel with full red and
                    // equal, lower green and blue.
                    Assert.Contains(Enumerable.Range(g.BarAreaTop, png.Height - g.BarAreaTop).Select(y => png.GetPixel(png.Width / 2, y)),
                        c => c.R == 255 && c.G < 160 && c.G == c.B);                // the bar, shaded red
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public async Task SolverTakesOverOnlyPlansThatKeepTheLinks()
        {
            // On a model without tasks the first population spans zero.
            using (var empty = new GeneticSolver(g))
                Assert.Equal(TimeSpan.Zero, empty.InitializePopulation().Duration);   // not MinValue - MaxValue
            var rs = new[] { g.AddResource("R1", "", 50), g.AddResource("R2", "", 60) };
            var phases = new[] { g.AddGroup("P1"), g.AddGroup("P2") };
            var start = DateTime.Today.AddHours(8);
            g.SuspendItemLayout();
            // Six fixed-units tasks of 33 hours, all starting today at 8:00.
            var ts = Enumerable.Range(0, 6).Select(i => g.AddTask(start, start.AddHours(33), "T" + i, TaskItem.TaskTypes.FixedUnits)).ToArray();
            for (int i = 0; i < 6; i++)
            {
                // i % 2 puts T0, T2 and T4 on R1 and T1, T3 and T5 on R2; i / 3 puts T0 to T2 in
                // P1 and T3 to T5 in P2.
                ts[i].AddOrUpdateResource(rs[i % 2]);          // three tasks on each resource at once
                ts[i].SetGroup(phases[i / 3]);
            }
            foreach (var i in new[] { 1, 2, 3, 5 })            // T0 > T1 > T2 > T3, T4 > T5
                ts[i].AddOrUpdateDependency(ts[i - 1]);
            g.ResumeItemLayout(true);
            // The plan's length before solving is the upper bound each accepted plan must meet.
            TimeSpan length = g.Tasks.TotalTimeSpan;
            using (var solver = new GeneticSolver(g))
            {
                var score = solver.InitializePopulation();
                // Tasks that share a resource and run at the same time make the starting score
                // overlap.
                Assert.True(score.HasOverlaps);
                // Generations run on a worker while this thread takes scores from the queue.
                var run = Task.Run(solver.RunGeneration);
                var initial = score.Fitness;
                var taken = initial;
                for (int n = 0; n < 100; n++)
                {
                    var last = score.Fitness;
                    // Dequeue replaces score with the next one from the queue.
                    solver.SolverQueue.Dequeue(ref score);
                    Assert.Null(score.ErrorMessage);
                    Assert.True(score.Fitness <= last);                    // the best are kept
                    // Only a score that carries results is a plan to check.
                    if (!score.HasResults)
                        continue;
                    Assert.True(score.Fitness < taken);                    // a plan only on gain
                    taken = score.Fitness;
                    var k = score.Tasks.ToDictionary(t => t.Key);
                    Assert.All(k.Values, t => Assert.True(t.StartDate >= start && t.EndDate > t.StartDate));
                    // Every link must hold: the successor starts no earlier than its predecessor
                    // ends.
                    Assert.All(k.Values.SelectMany(t => t.Predecessors), l => Assert.True(k[l.SuccessorKey].StartDate >= k[l.PredecessorKey].EndDate));
                    Assert.True(k.Values.Max(t => t.EndDate) - k.Values.Min(t => t.StartDate) <= length);
                }
                // At least one better plan was taken in the 100 scores.
                Assert.True(taken < initial);
                solver.Cancel();
                solver.SolverQueue.Clear();
                // The run must end within 30 seconds of the cancel.
                Assert.True(await Task.WhenAny(run, Task.Delay(30000)) == run);
            }
        }

        [Fact]
        public void SolverContextCopiesAndAFailedScoreRanksLast()
        {
            // A and B share R1, and B follows A.
            var r = g.AddResource("R1", "", 50);
            var a = g.AddTask(D(1, 8), D(1, 17), "A");
            var b = g.AddTask(D(1, 8), D(1, 17), "B");
            a.AddOrUpdateResource(r);
            b.AddOrUpdateResource(r);
            b.AddOrUpdateDependency(a);
            using (var sound = new Individual(g.Model))
            using (var failed = new Individual(g.Model) { FitnessFunction = (FitnessFunctions)2 })   // unknown: scoring throws
            {
                sound.AddRandomized(g.Tasks, g.Resources, false);
                // A cloned context holds its own copies of the tasks and resource.
                using (var copy = (SolverModelContext)sound.SolverContext.Clone())
                {
                    Assert.Equal(new[] { "A", "B" }, copy.Tasks.Select(t => t.Text));
                    // Every copied assignment points to the copied resource, not the original.
                    Assert.All(copy.Tasks.SelectMany(t => t.Resources), rel => Assert.Same(copy.Resources.Single(), rel.Resource));
                }
                failed.AddRandomized(g.Tasks, g.Resources, false);
                Assert.True(failed.HasErrors);                                 // the solver ranks it last
                // A lower fitness is better, so a failed score ranks after the sound one.
                Assert.True(failed.Fitness > sound.Fitness);
            }
        }

        /// <summary>
        /// Runs once with the XML format and once with the other format.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SavedProjectLoadsBack(bool xml)
        {
            var a = g.AddTask(D(1, 8), D(1, 17), "A");
            var b = g.AddTask(D(2, 8), D(3, 17), "B");
            // The start-to-start type is set on the relation that is returned.
            b.AddOrUpdateDependency(a).TaskRelationType = TaskRelationTypes.StartStart;
            b.CostPerHour = 12.5;
            b.AddOrUpdateResource(g.AddResource("R", "", 20));
            var holidays = new Calendar(g.Model) { Text = "Holidays", InheritedCalendarKey = g.Model.DefaultCalendar.Key };
            // January 10 is off in A's calendar, checked after loading.
            holidays.AddException(new CalendarException(D(10, 0), false));
            g.CalendarList.Add(holidays);
            a.CalendarKey = holidays.Key;
            b.SetGroup(g.AddGroup("G"));
            // A gets an own style as the Format page's "Individual style" saves it, B a template colour.
            var own = (BarFormatStyle)a.FormatStyle.Clone();
            // An individual style, as in the database round-trip test.
            own.TemplateAttributes = null;
            own.BackgroundStyle.Color = Color.Chartreuse;
            a.FormatStyle = own;
            b.FormatStyleWrapper.BackColor = Color.Brown;

            string file = Path.GetTempFileName();
            try
            {
                if (xml) g.SerializeDataXML(file); else g.SerializeData(file);
                using (var loaded = NewGantt())
                {
                    // False here; the differential load test passes true.
                    if (xml) loaded.DeSerializeDataXML(file, false); else loaded.DeSerializeData(file);
                    var b2 = loaded.Tasks.FindItemByKey(b.Key);
                    var a2 = loaded.Tasks.FindItemByKey(a.Key);
                    Assert.Equal(new[] { "A", "B" }, loaded.Tasks.Select(t => t.Text).OrderBy(s => s));
                    Assert.Equal((b.StartDate, b.EndDate, b.Duration), (b2.StartDate, b2.EndDate, b2.Duration));
                    Assert.Equal(12.5, b2.CostPerHour);
                    Assert.Equal(TaskRelationTypes.StartStart, b2.Predecessors.Single().TaskRelationType);
                    // Same shows the link points to the loaded A, not to a copy or the original.
                    Assert.Same(a2, b2.Predecessors.Single().Predecessor);
                    Assert.Equal("R", b2.Resources.Single().Resource.Text);
                    Assert.Equal("G", ((GroupItem)b2.ParentItem).Text);
                    Assert.False(loaded.CalendarList.FindItemByKey(a2.CalendarKey).IsWorkingDay(D(10, 9)));
                    // Equal totals show that rates, resource and calendar all came through.
                    Assert.Equal(g.Model.TotalCost(), loaded.Model.TotalCost());
                    Assert.Equal(Color.Chartreuse.ToArgb(), a2.GetBackColor(255).ToArgb());
                    Assert.Equal(Color.Brown.ToArgb(), b2.GetBackColor(255).ToArgb());
                    // The controller is disposed before the using block disposes the control.
                    loaded.Controller.Dispose();
                }
                // The checks that follow apply only to the non-XML format.
                if (xml)
                    return;
                // A property as the grid sets it loads back; a file whose stream names a type that
                // a project never holds is refused.
                a.SetProperty("Note", "text");
                // The file is written again with the property included.
                g.SerializeData(file);
                using (var loaded = NewGantt())
                {
                    loaded.DeSerializeData(file);
                    Assert.Equal("text", loaded.Tasks.FindItemByKey(a.Key).GetProperty("Note"));
                    a.SetProperty("Version", new Version(1, 0));
                    g.SerializeData(file);
                    // Loading the rewritten file fails, because a Version is not a type a project
                    // holds.
                    Assert.Throws<SerializationException>(() => loaded.DeSerializeData(file));
                    loaded.Controller.Dispose();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DifferentialLoadDropsDependenciesOnTasksOutsideTheFile()
        {
            var ts = new[] { "A", "B", "C", "D" }.Select(n => g.AddTask(D(1, 8), D(1, 17), n)).ToArray();
            for (int i = 1; i < 4; i++)
                ts[i].AddOrUpdateDependency(ts[i - 1]);                    // A > B > C > D
            string file = Path.GetTempFileName();
            try
            {
                g.SerializeDataXML(file);
                var doc = System.Xml.Linq.XDocument.Load(file);
                // TaskItem elements keyed by their Text child.
                var items = doc.Descendants("TaskItem").ToDictionary(e => (string)e.Element("Text"));
                items["A"].Remove();                                        // B's predecessor is not in the file
                items["D"].Descendants("Task").Single().Value = "";         // D's names no predecessor
                doc.Save(file);
                using (var loaded = NewGantt())
                {
                    // True selects the differential load.
                    loaded.DeSerializeDataXML(file, true);
                    var k = loaded.Tasks.ToDictionary(t => t.Text);
                    Assert.Empty(k["B"].Dependencies);
                    Assert.Empty(k["D"].Dependencies);
                    // The link between two tasks that are both in the file survives.
                    Assert.Same(k["B"], k["C"].Dependencies.Single().Predecessor);   // kept inside the file
                    loaded.Controller.Dispose();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ChildTreesCanBeReadWhileAnotherThreadChangesThem()
        {
            // Twenty one-hour tasks, starting an hour apart.
            var tasks = Enumerable.Range(0, 20).Select(i => g.AddTask(D(1, 0).AddHours(i), D(1, 1).AddHours(i), "T")).ToArray();
            var tree = new ActiveLinkRangeTree<GanttItem>(g.Model);     // as a phase holds its children
            var r = g.AddResource("R", "", 20);                          // and an asset its allocations
            bool done = false;
            // ToList forces each query to enumerate in full while the main thread keeps changing
            // the same collections.
            var reader = Task.Run(() =>
            {
                while (!done)
                {
                    tree.OverlappingItems(D(1, 0), D(9, 0)).ToList();
                    r.AllocationsItemsOverlappingWith(D(1, 0), D(9, 0)).ToList();
                }
            });
            try
            {
                // 3000 rounds of filling, removing one, and clearing both structures.
                for (int n = 0; n < 3000; n++)
                {
                    foreach (var t in tasks)
                    {
                        tree.Add(t);
                        r.AddAllocation(t, 1);
                    }
                    tree.Remove(tasks[n % tasks.Length]);
                    tree.Clear();
                    r.ClearAllAllocations();
                }
            }
            finally
            {
                // Set in finally, so the reader loop ends even when the writer throws.
                done = true;
            }
            // Wait rethrows any exception from the reader, which fails the test.
            reader.Wait();
        }

        [Fact]
        public void CutCopyPasteAndSearchWorkOnTheSelection()
        {
            var a = g.AddTask(D(1, 8), D(1, 17), "Alpha");
            var b = g.AddTask(D(2, 8), D(2, 17), "Beta");
            b.Description = "needs review";
            // With nothing selected, copy is not offered.
            Assert.False(g.CanCopy);

            g.SelectItem(a);
            Assert.True(g.CanCopy && g.CanCut);
            g.Copy();
            Assert.True(g.CanPaste);
            // The pasted copy gets a new name.
            g.Paste();                                          // a copy is renamed
            Assert.Equal(new[] { "Alpha", "Beta", "Copy of Alpha" }, g.Tasks.Select(t => t.Text).OrderBy(s => s));

            g.SelectNone();
            g.SelectItem(b);
            g.Cut();
            Assert.DoesNotContain(b, g.Tasks);
            // A cut item is pasted back with its text and description.
            g.Paste();                                          // a cut item comes back as it was
            Assert.Single(g.Tasks, t => t.Text == "Beta" && t.Description == "needs review");

            // Clears the state of any earlier search first.
            g.ResetSearch();
            g.SearchSettings.SearchString = "REVIEW";           // not case sensitive by default
            g.SearchSettings.SearchInDescription = true;
            g.SelectNone();
            g.Search();
            // A match is selected, so LastSelectedItem shows where the search landed.
            Assert.Equal("Beta", g.LastSelectedItem.Text);
        }

        [Fact]
        public void PhasesMadeOneAfterAnotherDoNotNestIntoThemselves()
        {
            foreach (string name in new[] { "P1", "P2", "P3" })
                using (var dialog = new Dialogs.GroupEditDialog())
                {
                    // No item is passed, which opens the dialog for a new phase.
                    dialog.Edit(g, null);               // New, with the phase made before selected
                    dialog.Show();
                    dialog.txtTitle.Text = name;
                    // the parent page offers none of the items the child items page takes
                    Assert.DoesNotContain(dialog.ucParentGroup1.ParentGroupKey, g.SelectedItems.Select(i => i.Key));
                    dialog.cmdOK.PerformClick();
                }
            // All three phases exist.
            Assert.Equal(new[] { "P1", "P2", "P3" }, g.Groups.Select(p => p.Text).OrderBy(s => s));

            // Insert group with the top-level phase clicked: a top-level phase that holds it
            g.Controller.LayoutLogicController.PerformRowsUpdate();
            // Exactly one phase is at the top level after the three dialogs.
            var top = g.Groups.Single(p => p.ParentItem == null);
            g.SelectNone();
            g.SelectItem(top);
            using (var dialog = new Dialogs.GroupEditDialog())
            {
                dialog.Edit(g, null);
                dialog.Show();
                dialog.txtTitle.Text = "Outer";
                // An empty key means no parent: the new phase is made at the top level.
                Assert.Equal("", dialog.ucParentGroup1.ParentGroupKey);
                dialog.cmdOK.PerformClick();
            }
            // The clicked top-level phase now sits inside Outer, and Outer itself has no parent.
            Assert.Equal("Outer", ((GroupItem)top.ParentItem).Text);
            Assert.Null(top.ParentItem.ParentItem);
        }
    }
}
