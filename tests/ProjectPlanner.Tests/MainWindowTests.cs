/*
 * Opens the main window against a fresh temporary data folder and checks that it has seven tab
 * pages and seven tab images, and that a task added through the Gantt control becomes the only
 * bound row in both the Tasks and Schedule grids.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IS.Gantt;
using Xunit;

// Every test class here opens the one main window of the program (Program.fMainForm), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectPlanner.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void SevenTabsAndATaskAddedInTheChartShowsInTheTablesAndTheSchedule()
        {
            Type program = typeof(MainForm).Assembly.GetType("ProjectPlanner.Program");
            // Program's static fields are set through reflection, public or not, so the window
            // finds its data folder, language selection and main form.
            Action<string, object> set = (name, value) => program.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
            string dir = Path.Combine(Path.GetTempPath(), "pp-window-" + Guid.NewGuid().ToString("N"));
            set("m_DataHomeDir", dir);
            // Runs only after m_DataHomeDir points at the unique temp folder, which is deleted at
            // the end.
            program.GetMethod("InitProgramFolders").Invoke(null, null);
            set("LanguageSelection", new clsLanguageSelection());
            using (var form = new MainForm())
            {
                set("fMainForm", form);
                form.Show();
                // Pumps pending messages so the shown window finishes loading before its tabs are
                // counted.
                Application.DoEvents();
                PppMainTab tabs = form.tabMain;
                Assert.Equal(7, tabs.TabPages.Count);
                Assert.Equal(7, tabs.imlTabImages.Images.Count);

                TaskItem task = form.GanttControl.AddTask(DateTime.Today.AddHours(8), DateTime.Today.AddHours(17), "Alpha");
                Application.DoEvents();
                // Single fails unless the grid has exactly one row, and Assert.Same requires that
                // row to be bound to the very TaskItem the chart returned.
                Assert.Same(task, tabs.ucTasks1.GRD.Rows.Cast<DataGridViewRow>().Single().DataBoundItem);
                Assert.Same(task, tabs.ucSchedule1.GRD.Rows.Cast<DataGridViewRow>().Single().DataBoundItem);

                // Clears the modified state so the added task leaves no changes pending when the
                // window closes.
                form.GanttControl.ResetModified();
                form.Close();
            }
            Directory.Delete(dir, true);
        }
    }
}
