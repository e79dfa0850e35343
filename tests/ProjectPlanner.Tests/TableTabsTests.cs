using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IS.Gantt;
using Xunit;

namespace ProjectPlanner.Tests
{
    public class TableTabsTests
    {
        /// <summary>The Tasks tab shows a task's duration and takes a % Done typed into its cell.</summary>
        [Fact]
        public void TasksTabShowsTheDurationAndTakesPercentDone()
        {
            Type program = typeof(MainForm).Assembly.GetType("ProjectPlanner.Program");
            Action<string, object> set = (name, value) => program.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
            string dir = Path.Combine(Path.GetTempPath(), "pp-tabs-" + Guid.NewGuid().ToString("N"));
            set("m_DataHomeDir", dir);
            program.GetMethod("InitProgramFolders").Invoke(null, null);
            set("LanguageSelection", new clsLanguageSelection());
            using (var form = new MainForm())
            {
                set("fMainForm", form);
                form.Show();
                form.tabMain.SelectedTab = form.tabMain.tabTasks;
                TaskItem task = form.GanttControl.AddTask(DateTime.Today.AddHours(8), DateTime.Today.AddHours(12), "Alpha");
                Application.DoEvents();
                var grid = form.tabMain.ucTasks1.GRD;
                Assert.Equal(task.Duration, grid.Rows[0].Cells["Duration"].Value);

                string error = null;
                grid.DataError += (sender, e) => { error = e.Exception.Message; e.Cancel = true; };
                grid.CurrentCell = grid.Rows[0].Cells["PercentDone"];
                grid.BeginEdit(false);
                grid.EditingControl.Text = "50";
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                Assert.Null(error);
                Assert.Equal(50, task.PercentDonePercent);

                form.GanttControl.ResetModified();
                form.Close();
            }
            Directory.Delete(dir, true);
        }
    }
}
