/*
 * Starts the ProjectPlanner main window the way start-up does, by setting static fields of
 * ProjectPlanner.Program through reflection with its data folder inside a fresh temp folder. The
 * tests then click menu items, buttons and context-menu entries. Run watches for new windows with
 * a timer, records each one (a message box by its text) and hands it the next scripted answer; Ok
 * adds that the number of windows must equal the number of answers. Settle waits for a marker
 * message to pass the controller's observers, so a command's effects are in place before the
 * asserts. MakeProject and AssertProject build and check a phase with two linked tasks and one
 * resource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IS.Gantt;
using IS.Gantt.Api;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using IS.Gantt.PppClient;
using IS.Gantt.PppClient.Dialogs.Notifications;
using Xunit;

namespace ProjectPlanner.Tests
{
    /// <summary>
    /// Runs the main window's menu items by their keys, as a user clicks them, on a small project.
    /// A dialog an item opens gets the next of the answers given; any other window that opens is
    /// closed and counts as unexpected (an error message, say).
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Program is looked up by name in MainForm's assembly because its fields are only reached
        /// through reflection, in SetProgram.
        /// </summary>
        private static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("ProjectPlanner.Program");
        /// <summary>
        /// Each test instance gets its own folder, named with a GUID, so tests share no files;
        /// Dispose deletes the folder with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pp-tests-" + Guid.NewGuid().ToString("N"));
        private readonly MainForm form;
        private readonly PppMenuStrip menu;
        /// <summary>
        /// The control is read through the form each time because the form owns it.
        /// </summary>
        private GanttControl g => form.GanttControl;
        /// <summary>
        /// January 8, 2024 is a Monday, so Alpha falls on Monday, Beta on Tuesday and Gamma on
        /// Wednesday.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2024, 1, 8);

        public MainFormTests()
        {
            // As Program.Main: the data folder (here a temp folder) with its INI, then the window.
            Directory.CreateDirectory(dir);
            // m_DataHomeDir is set before InitProgramFolders is invoked, and fMainForm only after
            // the form is built, in the same order as start-up.
            SetProgram("m_DataHomeDir", Path.Combine(dir, "home"));
            ProgramType.GetMethod("InitProgramFolders").Invoke(null, null);
            SetProgram("LanguageSelection", new clsLanguageSelection());
            form = new MainForm();
            SetProgram("fMainForm", form);
            // Single fails the constructor if the form holds no menu strip or holds more than one.
            menu = form.Controls.OfType<PppMenuStrip>().Single();
            // Show and one DoEvents let the window create its handle and process pending messages
            // before any test clicks.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The modified state is cleared before Close, so closing an edited project leaves no
            // unsaved-changes question open.
            g.ResetModified();
            form.Close();
            form.Dispose();
            // The recursive delete removes the project, XML, image and export files that the tests
            // wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The field is looked up as static, whether public or not. GetField returns null for an
        /// unknown name, and the SetValue call on null then throws, which fails the test.
        /// </summary>
        private static void SetProgram(string name, object value) =>
            ProgramType.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);

        #region Helpers

        /// <summary>Clicks the item (a menu item or button); returns what each window that opened showed (type, or a message box's text).</summary>
        private List<string> Run(Component item, params Action<Form>[] answers)
        {
            // seen starts with the windows already open, so the timer reacts only to windows that
            // the click opens.
            var shown = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // next walks through answers in order. A window that opens after the answers run out
            // gets null and is only closed.
            int next = 0;
            // This Windows Forms timer ticks on the UI thread's message loop every 50 ms, so it
            // keeps firing while a modal dialog runs its own loop.
            using (var timer = new Timer() { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the matching windows before the loop because answering a
                    // window can change OpenForms. Only visible windows count, so a form that is
                    // created but not yet shown is picked up on a later tick.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                    {
                        seen.Add(dialog);
                        // A message box is recognised by the nonpublic MessageBoxForm type nested
                        // in MessageBox, and its text is read from the msgbox_text field. Every
                        // other window is recorded by its type name.
                        string text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).IsInstanceOfType(dialog)
                            ? "MessageBox: " + dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)
                            : dialog.GetType().Name;
                        shown.Add(text);
                        // Outside the tick, so that a window the answer opens gets its turn.
                        Action<Form> answer = next < answers.Length ? answers[next++] : null;
                        // A modal window that is still open after its answer is closed, so the
                        // click's ShowDialog returns. A modeless window, such as the solver, is
                        // left open.
                        dialog.BeginInvoke((Action)(() =>
                        {
                            answer?.Invoke(dialog);
                            if (!dialog.IsDisposed && dialog.Visible && dialog.Modal)
                                dialog.Close();
                        }));
                    }
                };
                timer.Start();
                Application.DoEvents();                         // the menu state follows the last change
                if (item is ToolStripItem menuItem)
                {
                    // A disabled item would ignore PerformClick, so the item is named in a failure
                    // here rather than in a vaguer failure later.
                    Assert.True(menuItem.Enabled, menuItem.Name + " is disabled");
                    menuItem.PerformClick();
                }
                else
                    ((Button)item).PerformClick();
                // DoEvents handles what the click posted, and Settle then waits for the
                // controller's messages. Both run before the timer is disposed, so windows opened
                // by those messages are still recorded.
                Application.DoEvents();
                Settle();
            }
            return shown;
        }

        /// <summary>
        /// Pumps until a marker sent after the command has passed the controller's observers: the messages
        /// the command sent reach the form in order, each through a BeginInvoke, so by then all are posted.
        /// </summary>
        private void Settle()
        {
            var controller = form.tabMain.Controller;
            using (var arrived = new System.Threading.ManualResetEventSlim())
            using (var marker = new IS.Foundation.Observable<IS.Foundation.MainControllerMessage>.Observer(
                message => { if (message.Subject == "TestMarker") arrived.Set(); }, ex => { }, () => { }))
            {
                // The observer subscribes before the marker is sent, so it cannot miss it.
                marker.Subscribe(controller);
                controller.SendMessage(controller.MessageFactory("TestMarker", null));
                // There are up to 500 waits of 10 ms, about five seconds, and each is followed by
                // DoEvents so the UI thread can run the posted observer calls. A timeout is not
                // reported, and the test simply goes on.
                for (int i = 0; i < 500 && !arrived.Wait(10); i++)
                    Application.DoEvents();
                // One more pass handles anything the observers posted together with the marker.
                Application.DoEvents();
            }
        }

        /// <summary>Clicks the menu item by its key; every window that opens must be one of the answered ones.</summary>
        private List<string> Ok(string key, params Action<Form>[] answers)
        {
            List<string> shown = Run(menu.Buttons[key], answers);
            // There must be exactly as many windows as answers. An extra window, such as an error
            // box, fails the test, and the failure text lists everything that was shown.
            Assert.True(shown.Count == answers.Length, key + " showed: " + string.Join(" | ", shown));
            return shown;
        }

        /// <summary>Types the path into a file dialog and confirms it.</summary>
        private static Action<Form> FileName(string path) => dialog =>
        {
            // The file-name box is the only combo box whose style is DropDown, and Single checks
            // this. The dialog's AcceptButton is clicked to confirm the name.
            dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
        };

        /// <summary>
        /// Setting DialogResult on a modal form closes it with that result, and the code that
        /// opened the form reads the result.
        /// </summary>
        private static Action<Form> Answer(DialogResult result) => dialog => dialog.DialogResult = result;

        /// <summary>
        /// Fills in the title of an EditFormBase dialog and confirms it. The cast throws if the
        /// window is of another type.
        /// </summary>
        private static Action<Form> EditDialog(string title) => dialog =>
        {
            ((EditFormBase)dialog).txtTitle.Text = title;
            ((EditFormBase)dialog).txtTitle.Modified = true;        // as typed
            ((EditFormBase)dialog).cmdOK.PerformClick();
        };

        /// <summary>
        /// Searches child controls at every depth. Single fails unless exactly one control has the
        /// name.
        /// </summary>
        private static T Find<T>(Form dialog, string name) where T : Control => (T)dialog.Controls.Find(name, true).Single();

        /// <summary>
        /// The selection is cleared first, so the given items end up as the only selected ones.
        /// </summary>
        private void Select(params GanttItem[] items)
        {
            g.SelectNone();
            foreach (GanttItem item in items)
                g.SelectItem(item);
        }

        /// <summary>
        /// Single throws when no task has the text or when several do, so it also checks for
        /// duplicates after a paste.
        /// </summary>
        private TaskItem Task(string text) => g.Tasks.Single(task => task.Text == text);

        /// <summary>A phase holding Alpha, Beta after Alpha, and a resource working on Alpha.</summary>
        private void MakeProject()
        {
            GroupItem phase = g.AddGroup("Phase");
            TaskItem alpha = g.AddTask(Monday.AddHours(8), Monday.AddHours(17), "Alpha");
            TaskItem beta = g.AddTask(Monday.AddDays(1).AddHours(8), Monday.AddDays(1).AddHours(17), "Beta");
            ResourceItem worker = g.AddResource("Worker", "", 10);
            // Layout is suspended while the group, dependency and assignment links are made, then
            // resumed once with true. Bindings are refreshed and an undo point is set after the
            // build.
            g.SuspendItemLayout();
            alpha.SetGroup(phase);
            beta.SetGroup(phase);
            beta.AddOrUpdateDependency(alpha);
            worker.AddOrUpdateTask(alpha.Key);
            g.ResumeItemLayout(true);
            form.ResetAllBindings();
            g.HistorySetUndoPoint();
        }

        private void AssertProject(params string[] tasks)
        {
            // Task names are compared in sorted order, so their order in the model does not
            // matter. The remaining checks confirm that the link, the phase membership and the
            // assignment survived.
            Assert.Equal(tasks, g.Tasks.Select(task => task.Text).OrderBy(text => text));
            Assert.Equal("Phase", g.Groups.Single().Text);
            Assert.Equal("Worker", g.Resources.Single().Text);
            Assert.Same(Task("Alpha"), Task("Beta").Predecessors.Single().Predecessor);
            Assert.Same(g.Groups.Single(), Task("Alpha").ParentItem);
            Assert.Same(g.Resources.Single(), Task("Alpha").Resources.Single().Resource);
        }

        #endregion

        [Fact]
        public void SaveReopenXmlExportImportAndImageExport()
        {
            MakeProject();
            string ppx = Path.Combine(dir, "plan.ppx"), xml = Path.Combine(dir, "plan.ppxml"), png = Path.Combine(dir, "plan.png");
            // Started with no licence key: the demo refuses to save and says so.
            Assert.EndsWith("(Demo)", form.Text);
            // Cancel answers the demo's message box, and Single requires that nothing else opened.
            Assert.StartsWith("MessageBox: ", Ok("mnuSaveAs", Answer(DialogResult.Cancel)).Single());
            Assert.False(File.Exists(ppx));
            SetProgram("IsLicensed", true);                     // the test's own licence, for what lies behind it
            // Save As writes the file and clears Modified, which lets the later Save reuse the
            // path without a dialog.
            Ok("mnuSaveAs", FileName(ppx));
            Assert.True(File.Exists(ppx));
            Assert.False(g.Modified);
            g.AddTask(Monday.AddDays(2).AddHours(8), Monday.AddDays(2).AddHours(17), "Gamma");
            Ok("mnuSave");                                      // the same file, without a dialog
            // Ok requires that New opens no window, since the project has just been saved.
            Ok("mnuNew");
            Assert.Empty(g.Tasks);
            Ok("mnuOpen", FileName(ppx));
            AssertProject("Alpha", "Beta", "Gamma");
            Ok("mnuNew");
            // The first recent-files entry reopens the saved file without opening any window.
            Assert.Empty(Run(menu.Buttons["mnuOpenRecent"].DropDownItems[0]));
            AssertProject("Alpha", "Beta", "Gamma");

            // A round trip through XML export and import must keep the three tasks, the phase, the
            // link and the resource.
            Ok("mnuExportAsXML", FileName(xml));
            Ok("mnuNew");
            Ok("mnuImportFromXML", FileName(xml));
            AssertProject("Alpha", "Beta", "Gamma");

            Ok("mnuExportAsImage", dialog =>
            {
                Find<TextBox>(dialog, "txtFilename").Text = png;
                Find<ComboBox>(dialog, "cboFileType").SelectedValue = IS.Gantt.Imaging.ImageExportTypes.PNG;
                ((EditFormBase)dialog).cmdOK.PerformClick();
            });
            // Only the first four bytes are compared: 0x89 followed by "PNG", the start of the PNG
            // signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
        }

        [Fact]
        public void TheDemoRefusesToSendChangesAsTheyAreMade()
        {
            MakeProject();
            Settle();
            form.ProjectProviders.CurrentProvider.RealTimeUpdatesEnabled = true;   // as the server connection "At once"
            // Index 0 is the Add Task dialog, which is filled in and confirmed. Index 1 must be
            // the message box that refuses real-time sending, and it is cancelled.
            Assert.StartsWith("MessageBox: ", Ok("mnuAddTask", EditDialog("Delta"), Answer(DialogResult.Cancel))[1]);
        }

        [Fact]
        public void EditCommands()
        {
            MakeProject();
            // Each Add command opens an edit dialog, which is given a title and confirmed.
            Ok("mnuAddTask", EditDialog("Delta"));
            Ok("mnuAddGroup", EditDialog("Phase 2"));
            Ok("mnuAddResource", EditDialog("Helper"));
            Assert.Contains(g.Tasks, task => task.Text == "Delta");
            Assert.Contains(g.Groups, group => group.Text == "Phase 2");
            Assert.Contains(g.Resources, resource => resource.Text == "Helper");

            // Reads the objects bound to the Tasks tab's rows, to compare them with the model's
            // task list after Undo and Redo.
            Func<object[]> tasksTab = () => form.tabMain.ucTasks1.GRD.Rows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem).ToArray();
            // One Undo must remove Helper, the last item added.
            Ok("mnuUndo");
            Assert.DoesNotContain(g.Resources, resource => resource.Text == "Helper");
            Assert.Equal(g.Tasks, tasksTab());                 // the table tabs show the restored items
            Ok("mnuRedo");
            Assert.Contains(g.Resources, resource => resource.Text == "Helper");
            Assert.Equal(g.Tasks, tasksTab());

            Select(Task("Alpha"));
            Ok("mnuCopy");
            Ok("mnuPaste");
            // Paste names the copy with the prefix "Copy of ", and Assert.Single requires exactly
            // one such task.
            Assert.Single(g.Tasks, task => task.Text == "Copy of Alpha");
            Select(Task("Delta"));
            Ok("mnuCut", Answer(DialogResult.Yes));            // a cut deletes, so it asks as Delete does
            Assert.DoesNotContain(g.Tasks, task => task.Text == "Delta");
            Ok("mnuPaste");
            Assert.Contains(g.Tasks, task => task.Text == "Delta");
            Select(Task("Delta"));
            // The confirmation's answer decides the outcome: No keeps Delta and Yes deletes it.
            Ok("mnuDelete", Answer(DialogResult.No));
            Assert.Contains(g.Tasks, task => task.Text == "Delta");
            Ok("mnuDelete", Answer(DialogResult.Yes));
            Assert.DoesNotContain(g.Tasks, task => task.Text == "Delta");

            Ok("mnuSelectAll");
            int all = g.SelectedItemsCount;
            // What Select All covers is not fixed here, so only a lower bound is checked.
            Assert.True(all >= 4);
            Select(g.Groups.Single(group => group.Text == "Phase 2"));   // a selected group takes its tasks along
            Ok("mnuInverseSelection");
            // Phase 2 holds no tasks, so inverting a selection of Phase 2 alone selects everything
            // else: all minus one.
            Assert.Equal(all - 1, g.SelectedItemsCount);

            var toolManual = (ToolStripButton)form.Controls.OfType<PppToolStrip>().Single().Buttons["mnuSchedulingManual"];
            Assert.Empty(Run(toolManual));                      // the toolbar button and the menu item agree
            // The toolbar button switches the layout mode to Persisted, and the check marks of the
            // two menu items must follow it.
            Assert.Equal(TaskLayoutUserModes.Persisted, g.Controller.LayoutLogicController.TaskLayoutUserMode);
            Assert.True(toolManual.Checked && menu.Buttons["mnuSchedulingManual"].Checked && !menu.Buttons["mnuSchedulingAutomatic"].Checked);
            Ok("mnuSchedulingAutomatic");
            Assert.Equal(TaskLayoutUserModes.Automatic, g.Controller.LayoutLogicController.TaskLayoutUserMode);
            Assert.True(!toolManual.Checked && !menu.Buttons["mnuSchedulingManual"].Checked && menu.Buttons["mnuSchedulingAutomatic"].Checked);

            g.SelectNone();
            // The search is for "a". FindMore must then move on to a different item whose text
            // also contains "a".
            Ok("mnuFind", dialog =>
            {
                Find<ComboBox>(dialog, "cboSearch").Text = "a";
                Find<Button>(dialog, "cmdSearch").PerformClick();
            });
            string first = g.LastSelectedItem.Text;
            Ok("mnuFindMore");
            Assert.NotEqual(first, g.LastSelectedItem.Text);
            Assert.Contains("a", g.LastSelectedItem.Text.ToLowerInvariant());
        }

        [Fact]
        public void ViewCommands()
        {
            MakeProject();
            // The zoom-to-fit span must cover Alpha's start through Beta's end, and it is the
            // reference width. Zooming in must give a narrower span, and zooming out twice a wider
            // one.
            Ok("mnuZoomToFit");
            Assert.True(g.StartDate <= Task("Alpha").StartDate && g.EndDate >= Task("Beta").EndDate);
            TimeSpan fit = g.EndDate - g.StartDate;
            Ok("mnuZoomIn");
            Assert.True(g.EndDate - g.StartDate < fit);
            Ok("mnuZoomOut");
            Ok("mnuZoomOut");
            Assert.True(g.EndDate - g.StartDate > fit);
            Ok("mnuCenterNow");
            Assert.True(g.StartDate <= DateTime.Now && g.EndDate >= DateTime.Now);

            // Each split mode must leave a split and check its own menu item; SplitNone then
            // removes the split.
            foreach (string key in new[] { "mnuViewSplitHorizontal", "mnuViewSplitVertical" })
            {
                Ok(key);
                Assert.NotEqual(SplitViewControllerClass.SplitViewModes.None, form.tabMain.ucGantt1.SplitOrientation);
                Assert.True(menu.Buttons[key].Checked);
            }
            Ok("mnuViewSplitNone");
            Assert.Equal(SplitViewControllerClass.SplitViewModes.None, form.tabMain.ucGantt1.SplitOrientation);

            Ok("mnuResourceView");
            Assert.Equal(GanttControl.ViewModes.Resources, g.ViewMode);
            Assert.True(menu.Buttons["mnuResourceView"].Checked && !menu.Buttons["mnuTaskView"].Checked);
            Ok("mnuTaskView");
            Assert.Equal(GanttControl.ViewModes.Tasks, g.ViewMode);

            // The row count must drop when groups are collapsed, because the phase's tasks leave
            // the rows, and return to the same value on expand.
            int rows = g.MaxRowIndex;
            Ok("mnuCollapseGroups");
            Assert.True(g.MaxRowIndex < rows);
            Ok("mnuExpandGroups");
            Assert.Equal(rows, g.MaxRowIndex);

            Select(Task("Alpha"), Task("Beta"));
            // The flag is set on every selected task. The Flags menu then lists Alpha and Beta by
            // text, and after Beta's flag is removed it lists only Alpha.
            Ok("mnuAddFlag3");
            Assert.Equal(GanttFlagStates.Flag3, Task("Beta").FlagStatus);
            ToolStripItemCollection flags = menu.Buttons["mnuFlags"].DropDownItems;
            Assert.Equal(new[] { "Alpha", "Beta" }, flags.Cast<ToolStripItem>().Select(item => item.Text));
            Select(Task("Beta"));
            Ok("mnuRemoveFlags");
            Assert.Equal(GanttFlagStates.NoFlag, Task("Beta").FlagStatus);
            Assert.Equal("Alpha", menu.Buttons["mnuFlags"].DropDownItems.Cast<ToolStripItem>().Single().Text);
            g.SelectNone();
            // Clicking the remaining flag entry selects its task, even with nothing selected
            // beforehand.
            Run(menu.Buttons["mnuFlags"].DropDownItems[0]);
            Assert.Same(Task("Alpha"), g.LastSelectedItem);

            // Path dimming is toggled from whatever state it starts in, and the menu item's check
            // must match the new state.
            bool dimming = g.GanttSettings.PathDimming;
            Ok("mnuPathDimming");
            Assert.NotEqual(dimming, g.GanttSettings.PathDimming);
            Assert.Equal(g.GanttSettings.PathDimming, menu.Buttons["mnuPathDimming"].Checked);
        }

        [Fact]
        public void ProjectCommands()
        {
            MakeProject();
            // A baseline added under the title First is visible at once and listed, checked, under
            // Show Project Baselines. Hiding all baselines and then clicking that entry makes it
            // visible again.
            Ok("mnuAddProjectBaseline", EditDialog("First"));
            ProjectBaseline baseline = g.Model.ProjectBaselines.Cast<ProjectBaseline>().Single();
            Assert.True(baseline.Visible);
            ToolStripMenuItem listed = (ToolStripMenuItem)menu.Buttons["mnuShowProjectBaselines"].DropDownItems.Cast<ToolStripItem>().Single();
            Assert.True(listed.Text == "First" && listed.Checked);
            Ok("mnuHideAllProjectBaselines");
            Assert.False(baseline.Visible);
            Run(menu.Buttons["mnuShowProjectBaselines"].DropDownItems[0]);
            Assert.True(baseline.Visible);

            // Alpha costs 10 per hour of the worker's 9 hours (Monday 8 to 17).
            string cost = Ok("mnuProjectCost", Answer(DialogResult.OK)).Single();
            // The cost window's text must contain the computed cost formatted with two decimals in
            // the current culture, for example 10 × 9 hours = 90, written as 90.00.
            Assert.Contains(g.CalcProjectCost().ToString("n2"), cost);
            Assert.NotEqual(0m, g.CalcProjectCost());

            // Beta is moved two days later than planned, and ASAP must bring it back to its
            // planned start.
            DateTime planned = Task("Beta").StartDate;
            Task("Beta").StartDate = planned.AddDays(2);
            Ok("mnuASAP");
            Assert.Equal(planned, Task("Beta").StartDate);

            // The solver opens beside the window, shows the resources, and stops with its Run button.
            Assert.Equal("SolverDialog", Ok("mnuSolve", dialog => { }).Single());
            // The solver is still open after Ok, so it is modeless, and it is found among the open
            // forms.
            Form solver = Application.OpenForms.Cast<Form>().Single(f => f is IS.Gantt.Solver.SolverDialog);
            Assert.Equal(GanttControl.ViewModes.Resources, g.ViewMode);
            Button run = Find<Button>(solver, "cmdRun");
            // The first click on Run starts the solver and opens no window.
            Assert.Empty(Run(run));
            using (var stop = new Timer() { Interval = 1500 })
            {
                // The running solver keeps the message queue busy; Stop is clicked from within it.
                stop.Tick += (sender, e) => { stop.Stop(); run.PerformClick(); };
                stop.Start();
                while (!solver.IsDisposed)
                    Application.DoEvents();
            }
            Assert.True(solver.IsDisposed);
            // Solving must keep the two tasks and the phase, three items in all.
            Assert.Equal(3, g.Tasks.Count + g.Groups.Count);
        }

        [Fact]
        public void DialogCommandsOpenAndClose()
        {
            MakeProject();
            // Each command must open exactly one window and leave only the main window open
            // afterwards. Only About, and Page Setup without a printer, show a message box.
            foreach (string key in new[] { "mnuPrintPreview", "mnuPrintPageSetup", "mnuProjectSettings", "mnuGanttSettings", "mnuProjectCalendars",
                                           "mnuEditProjectBaselines", "mnuLanguage", "mnuEnterLicenseKey", "mnuAbout", "mnuSolve1", "mnuSqlServerConnect",
                                           "mnuPppServerConnect" })
            {
                g.ResetModified();                              // so that connecting asks nothing first
                List<string> shown = Run(menu.Buttons[key]);
                // Without a printer Mono's page setup says so instead.
                bool message = key == "mnuAbout" || key == "mnuPrintPageSetup" && shown[0] == "MessageBox: No printers are installed.";
                Assert.True(shown.Count == 1 && shown[0].StartsWith("MessageBox") == message, key + " showed: " + string.Join(" | ", shown));
                Assert.Single(Application.OpenForms.Cast<Form>());
            }
        }

        /// <summary>The resource filter chosen in the chart settings is kept on OK.</summary>
        [Fact]
        public void GanttSettingsKeepTheChosenResourceFilter()
        {
            Ok("mnuGanttSettings", dialog =>
            {
                // The filter is chosen through SelectedValue, so the combo box's value binding is
                // what OK has to carry into the settings.
                Find<ComboBox>(dialog, "cboResourceViewFilter").SelectedValue = GanttControl.ResourceViewFilters.AssignedResources;
                ((EditFormBase)dialog).cmdOK.PerformClick();
            });
            Assert.Equal(GanttControl.ResourceViewFilters.AssignedResources, g.GanttSettings.ResourceViewFilter);
        }

        /// <summary>When the inner of two statuses ends, the status bar shows the outer one again.</summary>
        [Fact]
        public void TheOuterStatusShowsAgainAfterTheInnerEnds()
        {
            MainGanttControllerClass controller = form.tabMain.Controller;
            // Two statuses are stacked, Loading and then Saving. The call without arguments ends
            // the inner one, and Settle lets the status bar handle the posted messages.
            controller.OnShowStatus(new GanttStatusEventArgs("Loading"));
            controller.OnShowStatus(new GanttStatusEventArgs("Saving"));
            controller.OnShowStatus();
            Settle();
            Assert.Equal("Loading", form.Controls.OfType<IS.Gantt.Dialogs.Controls.GanttStatusStrip>().Single().toolStripStatusLabelStatus.Text);
        }

        [Fact]
        public void ContextMenusAndTableTabCommands()
        {
            MakeProject();
            // The chart and the grid ask for the edit commands' context menu on a right click.
            var contextMenu = (ContextMenuStrip)typeof(MainForm).GetField("m_ContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var rightClick = new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0);
            Select(Task("Alpha"));
            // A copy taken from the chart's menu and a paste from the grid's menu must together
            // produce exactly one "Copy of Alpha".
            g.OnShowContextMenu(Task("Alpha"), rightClick);
            Assert.True(contextMenu.Visible);
            Assert.Empty(Run(contextMenu.Items["mnuCopy"]));
            form.DataGrid.OnShowContextMenu(Task("Alpha"), rightClick);
            Assert.True(contextMenu.Visible);
            Assert.Empty(Run(contextMenu.Items["mnuPaste"]));
            Assert.Single(g.Tasks, task => task.Text == "Copy of Alpha");

            // The Tasks tab's toolbar: New, Edit of the current row, and the export to Excel.
            form.tabMain.SelectedTab = form.tabMain.tabTasks;
            ucTasks tasks = form.tabMain.ucTasks1;
            // The toolbar's buttons are taken by position: 0 is New, 1 is Edit and 3 is the Excel
            // export.
            ToolStripItemCollection buttons = tasks.Controls.OfType<ToolStrip>().Single().Items;
            Assert.Equal(new[] { "TaskEditDialog" }, Run(buttons[0], EditDialog("Gamma")));
            Assert.Contains(g.Tasks, task => task.Text == "Gamma");
            Assert.Contains(tasks.GRD.Rows.Cast<DataGridViewRow>(), row => row.DataBoundItem == Task("Gamma"));
            tasks.SelectGanttItem(Task("Gamma"));
            // In binary floating point, 0.29 × 100 is just below 29, so truncating it would give
            // 28. Setting 0.29 before Edit checks that the dialog's OK stores it back unchanged.
            Task("Gamma").PercentDone = 0.29;
            Assert.Equal(new[] { "TaskEditDialog" }, Run(buttons[1], EditDialog("Gamma 2")));
            Assert.Equal("Gamma 2", ((GanttItem)tasks.GRD.CurrentRow.DataBoundItem).Text);
            Assert.Equal(0.29, Task("Gamma 2").PercentDone);        // the dialog's whole percent is 29, not 28

            string excel = Path.Combine(dir, "excel");
            Directory.CreateDirectory(excel);
            // The export writes its CSV file into the folder named by this variable, which the
            // test then reads.
            Environment.SetEnvironmentVariable("EXCEL_STANDIN_DIR", excel);
            // The export runs beside the dialog, which closes itself once it is done.
            Assert.Equal(new[] { "MsExcelExportDialog", $"MessageBox: Export of project successful ({g.Tasks.Count} lines)." }, Run(buttons[3], dialog =>
            {
                ((EditFormBase)dialog).cmdOK.PerformClick();
                while (dialog.Visible)
                    Application.DoEvents();
            }));
            // Exactly one CSV file is expected. Trim drops the trailing newline so it does not
            // count as an empty line; for example, 5 tasks give 6 lines.
            string csv = File.ReadAllText(Directory.GetFiles(excel, "*.csv").Single());
            Assert.Contains("Gamma 2", csv);
            Assert.Equal(g.Tasks.Count + 1, csv.Trim().Split('\n').Length);   // the header and a row per task
        }

        /// <summary>The Tasks tab shows a task's duration and takes a % Done typed into its cell.</summary>
        [Fact]
        public void TasksTabShowsTheDurationAndTakesPercentDone()
        {
            form.tabMain.SelectedTab = form.tabMain.tabTasks;
            TaskItem task = g.AddTask(Monday.AddHours(8), Monday.AddHours(12), "Alpha");
            Application.DoEvents();
            var grid = form.tabMain.ucTasks1.GRD;
            // The Duration cell holds the task's TimeSpan itself: 4 hours, from 8 to 12.
            Assert.Equal(task.Duration, grid.Rows[0].Cells["Duration"].Value);

            string error = null;
            // A data error records its message and is cancelled, so a rejected value fails the
            // Null check instead of the grid showing its default error dialog.
            grid.DataError += (sender, e) => { error = e.Exception.Message; e.Cancel = true; };
            grid.CurrentCell = grid.Rows[0].Cells["PercentDone"];
            grid.BeginEdit(false);
            // "50" is typed as a whole percent. NotifyCurrentCellDirty and EndEdit commit it, and
            // the task must then read 50.
            grid.EditingControl.Text = "50";
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Assert.Null(error);
            Assert.Equal(50, task.PercentDonePercent);
        }

        /// <summary>Switching the Schedule tab from the project to the resources leaves the project's default calendar undisposed.</summary>
        [Fact]
        public void ScheduleTabSwitchedToResourcesKeepsTheDefaultCalendar()
        {
            g.AddResource("Alice");
            form.tabMain.SelectedTab = form.tabMain.tabSchedule;
            Application.DoEvents();
            ((RadioButton)form.tabMain.ucSchedule1.Controls.Find("radResourceSchedule", true).Single()).Checked = true;
            Application.DoEvents();
            Assert.False(g.DefaultCalendar.IsDisposed);
        }

        [Fact]
        public void TestingCommands()
        {
            // Random data creates 250 tasks. The undo/redo timing run must leave that count
            // unchanged, and the random delete test must remove every task.
            Ok("mnuCreateRandomData250");
            Assert.Equal(250, g.Tasks.Count);
            Ok("mnuTestUndoRedoStopwatch", Answer(DialogResult.OK));
            Assert.Equal(250, g.Tasks.Count);
            Ok("mnuRandomDeleteTest");
            Assert.Empty(g.Tasks);

            // A PSPLIB instance: jobs 2 and 3 follow the start job 1 and precede the end job 4; job 3 uses both resources.
            string instance = Path.Combine(dir, "j1.sm");
            // Job 2 needs 2 of the 4 available units of R 1, so its assignment unit is 2 / 4 =
            // 0.5. Its 3 periods and job 3's 2 periods become 3 and 2 days, and job 1, with
            // duration 0, becomes a milestone.
            File.WriteAllText(instance, "PRECEDENCE RELATIONS:\njobnr. #modes #successors successors\n 1 1 2 2 3\n 2 1 1 4\n 3 1 1 4\n 4 1 0\n" +
                "****\nREQUESTS/DURATIONS:\njobnr. mode duration R 1 R 2\n----\n 1 1 0 0 0\n 2 1 3 2 0\n 3 1 2 4 2\n 4 1 0 0 0\n****\nRESOURCEAVAILABILITIES:\n R 1 R 2\n 4 4\n****\n");
            Ok("mnuOpenKolischInstanz", FileName(instance));        // the demo asks to save nothing
            Assert.Equal(4, g.Tasks.Count);
            Assert.True(Task("Job 1").IsMilestone && !Task("Job 2").IsMilestone);
            Assert.Equal(new[] { "Job 2", "Job 3" }, Task("Job 4").Predecessors.Select(r => r.Predecessor.Text).OrderBy(t => t));
            Assert.Equal(0.5, Task("Job 2").Resources.Single().Unit);
            Assert.Equal(new[] { 3.0, 2.0 }, new[] { Task("Job 2").Duration.TotalDays, Task("Job 3").Duration.TotalDays });  // n periods, n days
            // Job 4 follows Job 2, so it must not start before Job 2 ends.
            Assert.True(Task("Job 4").StartDate >= Task("Job 2").EndDate);
        }

        [Fact]
        public void AClickOnANotificationSelectsItsItems()
        {
            MakeProject();
            g.SelectNone();
            var controller = form.tabMain.Controller;
            // The message names Alpha as modified, and after Settle the side bar's panel shows it
            // as its first row.
            controller.SendMessage(controller.MessageFactory("Notification", Notification.Create(NotificationFactory.TaskModified, "anna", "root",
                "Task changed", "Alpha", new[] { new NotificationDataItem(Task("Alpha"), NotificationDataItem.ChangeTypes.Modified) })));
            Settle();
            NotificationContainerPanel panel = form.Controls.OfType<NotificationSideBar>().Single().Panel;
            var click = new MouseEventArgs(MouseButtons.Left, 1, 30, 10, 0);         // on the first row
            // The protected mouse handlers are invoked in the order a real click raises them:
            // move, then down, then up.
            foreach (string name in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { click });
            Settle();
            Assert.True(Task("Alpha").Selected);
        }
    }
}
