using System;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using Xunit;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// The task dialog's Resources page as a user fills it: the rows chosen in the grid's combo
    /// cells reach the task when OK is pressed.
    /// </summary>
    public class DialogGridTests : IDisposable
    {
        private readonly GanttControl g = new GanttControl(new MainGanttControllerClass()) { Width = 800, Height = 400 };

        public void Dispose()
        {
            g.Controller.Dispose();
            g.Dispose();
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
        }

        // Opens the task's dialog on its Resources page and chooses each resource in a new row.
        private TaskEditDialog ChooseResources(TaskItem task, params string[] texts)
        {
            var dialog = new TaskEditDialog();
            dialog.Edit(g, task);
            dialog.Show();
            dialog.tabMain.SelectedTab = (TabPage)dialog.ucTaskResources1.Parent;
            Pump();
            DataGridView grid = dialog.ucTaskResources1.GRD;
            grid.Focus();
            foreach (string text in texts)
            {
                grid.CurrentCell = grid[0, grid.NewRowIndex];
                grid.BeginEdit(true);
                var combo = (ComboBox)grid.EditingControl;
                combo.SelectedIndex = combo.FindStringExact(text);
                Pump();
            }
            return dialog;
        }

        [Fact]
        public void TwoChosenResourcesAreAssigned()
        {
            g.CreateControl();
            g.AddResource("Alice", "", 20);
            g.AddResource("Bob", "", 20);
            TaskItem task = g.AddTask(new DateTime(2024, 1, 2, 8, 0, 0), new DateTime(2024, 1, 2, 17, 0, 0), "T");

            using (TaskEditDialog dialog = ChooseResources(task, "Alice", "Bob"))
                dialog.cmdOK.PerformClick();
            Assert.Equal(new[] { "Alice", "Bob" }, task.Resources.Cast<ResourceRelation>().Select(r => r.Resource.Text).OrderBy(t => t));
        }
    }
}
