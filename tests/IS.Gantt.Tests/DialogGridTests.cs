using System;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using Xunit;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// The task dialog's grids as a user fills them: the entry chosen in the combo cell of the
    /// new-row line, the move on to the next cell, then OK.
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

        // Chooses the entry in the current cell's drop-down.
        private static void Choose(DataGridView grid, Func<ComboBox, int> index)
        {
            grid.BeginEdit(true);
            var combo = (ComboBox)grid.EditingControl;
            combo.SelectedIndex = index(combo);
            Pump();
        }

        // Opens the dialog on the item and shows the page's grid, focused, as a click on its tab does.
        private DataGridView ShowPage(TaskEditDialog dialog, TaskItem item, Func<TaskEditDialog, Dialogs.EditControls.ucTableEditBase> page)
        {
            dialog.Edit(g, item);
            dialog.Show();
            dialog.tabMain.SelectedTab = (TabPage)page(dialog).Parent;
            Pump();
            DataGridView grid = page(dialog).GRD;
            grid.Focus();
            return grid;
        }

        // A task of one day with the resources Res1 and Res2 assigned.
        private TaskItem TaskWithTwoResources()
        {
            g.CreateControl();
            TaskItem task = g.AddTask(new DateTime(2024, 1, 2, 8, 0, 0), new DateTime(2024, 1, 2, 17, 0, 0), "T");
            task.AddOrUpdateResource(g.AddResource("Res1", "", 20));
            task.AddOrUpdateResource(g.AddResource("Res2", "", 20));
            return task;
        }

        [Fact]
        public void ChosenPredecessorsAndRelationTypeAreKept()
        {
            g.CreateControl();
            DateTime start = new DateTime(2024, 1, 2, 8, 0, 0), end = start.AddHours(9);
            g.AddTask(start, end, "Beta");
            g.AddTask(start, end, "Gamma");
            TaskItem alpha = g.AddTask(start, end, "Alpha");

            using (var dialog = new TaskEditDialog())
            {
                DataGridView grid = ShowPage(dialog, alpha, d => d.ucTaskDependencies1);
                foreach (string text in new[] { "Beta", "Gamma" })
                {
                    grid.CurrentCell = grid[0, grid.NewRowIndex];
                    Choose(grid, combo => combo.FindStringExact(text));
                    // On to the relation type, which Gamma's row changes to start-start.
                    grid.CurrentCell = grid[2, grid.CurrentCell.RowIndex];
                    Pump();
                }
                Choose(grid, combo => (int)TaskRelationTypes.StartStart);
                dialog.cmdOK.PerformClick();
            }
            Assert.Equal(new[] { "Beta:EndStart", "Gamma:StartStart" },
                alpha.Dependencies.Select(r => r.Predecessor.Text + ":" + r.TaskRelationType).OrderBy(t => t));
        }

        [Fact]
        public void ResourceChosenTwiceIsDiscardedOnOkAndTheNextOkSaves()
        {
            TaskItem task = TaskWithTwoResources();

            using (var dialog = new TaskEditDialog())
            {
                DataGridView grid = ShowPage(dialog, task, d => d.ucTaskResources1);
                // Answers "Discard the entry?" with Yes: a handler after the page's own cancels.
                grid.DataError += (s, e) => e.Cancel = true;
                grid.CurrentCell = grid[0, grid.NewRowIndex];
                Choose(grid, combo => combo.FindStringExact("Res1"));
                grid.CurrentCell = grid[1, grid.CurrentCell.RowIndex];
                Pump();
                dialog.cmdOK.PerformClick();
                Assert.False(dialog.OkPressed);
                dialog.cmdOK.PerformClick();
                Assert.True(dialog.OkPressed);
            }
            Assert.Equal(new[] { "Res1", "Res2" }, task.Resources.Cast<ResourceRelation>().Select(r => r.Resource.Text).OrderBy(t => t));
        }

        [Fact]
        public void ADoneTasksResourcesCannotBeDeleted()
        {
            TaskItem task = TaskWithTwoResources();
            task.PercentDone = 1;

            using (var dialog = new TaskEditDialog())
            {
                DataGridView grid = ShowPage(dialog, task, d => d.ucTaskResources1);
                grid.CurrentCell = grid[0, 1];
                grid.Rows[1].Selected = true;
                Pump();
                dialog.ucTaskResources1.cmdDeleteItem.PerformClick();
                dialog.ucTaskResources1.cmdClear.PerformClick();
                dialog.cmdOK.PerformClick();
            }
            Assert.Equal(2, task.Resources.Count());
        }
    }
}
