using System;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using Xunit;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// The task dialog's Dependencies page as a user fills it: the entry chosen in the combo cell
    /// of the new-row line, the move on to the relation type, the next new-row line, then OK.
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
                dialog.Edit(g, alpha);
                dialog.Show();
                dialog.tabMain.SelectedTab = (TabPage)dialog.ucTaskDependencies1.Parent;
                Pump();
                DataGridView grid = dialog.ucTaskDependencies1.GRD;
                grid.Focus();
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
    }
}
