/*
 * Edits a task's predecessor links in a grid bound to a tracking data table, then writes the
 * changes back to the task. InitData rebuilds the table, which is keyed by predecessor key, and
 * the grid columns. It then loads the task's dependencies and accepts them as the baseline.
 * SaveValues first removes the keys deleted since then, and then adds or updates a dependency for
 * each added or modified row. The delay is kept as a non-negative TimeSpan plus a Direction of 1
 * or -1. The duration editor captured in EditingControlShowing is read during CellValidating to
 * store the row's delay duration type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Dialogs;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// UserControl further specifying task's predecessors
    /// </summary>
    public class ucTaskDependencies : ucTableEditBase
    {
        /// <summary>
        /// Created once and reused when InitData runs again; only its DataSource is replaced each
        /// time. Dispose detaches and releases it.
        /// </summary>
        private BindingSource bsTasks;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor - sets KeyColumnName to "DependingTask"
        /// </summary>
        public ucTaskDependencies()
        {
            InitializeComponent();

            // set m_KeyColumnName
            KeyColumnName = "DependingTask";

            // These handlers look up a column named "DelayDays", which InitData creates.
            GRD.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GRD_EditingControlShowing);
            GRD.CellFormatting += new DataGridViewCellFormattingEventHandler(GRD_CellFormatting);
            GRD.CellValidating += new DataGridViewCellValidatingEventHandler(GRD_CellValidating);
        }

        /// <summary>
        /// Remembers the active duration editor so GRD_CellValidating can read its duration type;
        /// any other editor leaves the field unchanged.
        /// </summary>
        private void GRD_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DurationInputBoxEditingControl)
            {
                // up refernce to active editingcontrol
                durationInputBox = GRD.EditingControl as DurationInputBox;
            }
        }

        /// <summary>
        /// Reconfigures each delay cell as it is formatted, so it displays in the unit stored in
        /// the row's DelayDurationType column. The new-row placeholder has no DataBoundItem and is
        /// skipped.
        /// </summary>
        private void GRD_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (GRD.Columns[e.ColumnIndex].Name == "DelayDays" && e.RowIndex>=0 && GRD.Rows[e.RowIndex].DataBoundItem!=null)
            {
                // The cast holds because InitData builds this column as a
                // DataGridViewDurationTextBoxColumn.
                DataGridViewDurationTextBoxCell cell = (DataGridViewDurationTextBoxCell)GRD.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell != null)
                {
                    cell.RoundingMode = GranularityRoundingModes.Round;
                    cell.RoundToGranularity = true;
                    cell.GanttControl = m_GanttControl;
                    cell.DurationType = (TaskItem.DurationTypes)((DataRowView)GRD.Rows[e.RowIndex].DataBoundItem)["DelayDurationType"];
                    cell.AutomaticDurationType = true;
                }
            }
        }

        /// <summary>
        /// let the the control check the new value at this stage
        /// </summary>
        private void GRD_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Acts only for a dirty cell in the delay column, matched by that column's display
            // index, and only when an editor was captured and the row is bound.
            if (GRD.IsCurrentCellDirty && e.ColumnIndex == GRD.Columns["DelayDays"].DisplayIndex && e.RowIndex >= 0 && durationInputBox!=null && GRD.Rows[e.RowIndex].DataBoundItem != null)
            {
                durationInputBox.RoundingMode = GranularityRoundingModes.Round;
                durationInputBox.RoundToGranularity = true;
                durationInputBox.AutomaticDurationType = true;
                // Reassigning the same value makes the editor process its value again under the
                // settings just set, so the DurationType read next matches the entered text.
                durationInputBox.Duration = durationInputBox.Duration; // val change to commit
                TaskItem.DurationTypes dt = durationInputBox.DurationType;

                ((DataGridViewDurationTextBoxCell)GRD.Rows[e.RowIndex].Cells[e.ColumnIndex]).AutomaticDurationType = true;
                ((DataRowView)GRD.Rows[e.RowIndex].DataBoundItem)["DelayDurationType"] = dt;
                // Cleared so a later validation without a freshly shown editor does nothing.
                durationInputBox = null;
            }
        }

        /// <summary>
        /// Set by GRD_EditingControlShowing and consumed and cleared by GRD_CellValidating; it is
        /// null between edits.
        /// </summary>
        private DurationInputBox durationInputBox;

        /// <summary>
        /// Initializes the values and the UI for local editing
        /// </summary>
        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            TaskItem task = (TaskItem)item;
            // InitData can run more than once, so the previous table is released before a new one
            // is built.
            if (m_DataTable != null)
            {
                m_DataTable.Dispose();
            }

            // define DataTable and add columns
            m_DataTable = new TrackingDataTable<string>();

            // The unique key allows at most one row per predecessor.
            DataColumn col = m_DataTable.Columns.Add(KeyColumnName, typeof(string));
            col.Unique = true;
            col.AllowDBNull = false;
            col.DefaultValue = "";

            // The column is typed as object so the enum value itself is stored and matches the
            // combo's item values.
            col = m_DataTable.Columns.Add("TaskRelationMode", typeof(object));
            col.DefaultValue = TaskRelationModes.Hard;

            col = m_DataTable.Columns.Add("TaskRelationType", typeof(object));
            col.DefaultValue = TaskRelationTypes.EndStart;
            
            // 1 means forward and -1 means backward; SaveValues multiplies the delay by this
            // value.
            col = m_DataTable.Columns.Add("Direction", typeof(object));
            col.DefaultValue = 1;

            // Holds only the size of the delay; the sign lives in Direction.
            col = m_DataTable.Columns.Add("DelayDays", typeof(TimeSpan));
            col.DefaultValue = TimeSpan.Zero;

            col = m_DataTable.Columns.Add("DelayDurationType", typeof(TaskItem.DurationTypes));
            col.DefaultValue = TaskItem.DurationTypes.FullWorkingDays;

            // define DataGridView columns
            GRD.AutoGenerateColumns = false;
            GRD.Columns.Clear();
            // Auto sizing is switched on after the columns are added: Mono sizes on each add before the
            // new row has the new cell.
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            BindGridToTable();

            // 1st Column = DependingTask
            DataGridViewComboBoxColumnEx colDependingTask = new DataGridViewComboBoxColumnEx();
            colDependingTask.DropDownStyle = ComboBoxStyle.DropDownList;
            colDependingTask.Name = "DependingTask";
            colDependingTask.DataPropertyName = KeyColumnName;
            colDependingTask.HeaderText = Properties.Resources.ColumnHeader_DependingTask;
            colDependingTask.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDependingTask.MinimumWidth = 160;
            colDependingTask.DisplayMember = "StringValue";
            colDependingTask.ValueMember = "ObjectAsString";

            // hook to combo to datasource (all tasks - but not using SplitTasks and not itself)
            if (bsTasks == null)
            {
                bsTasks = new BindingSource();
            }
            // Offers every task except this one, except split parts (non-empty SplitRootItemKey),
            // and except any task whose dependencies already reach this task, since linking those
            // would form a cycle. The list is sorted by text, and each value is the task key as a
            // string to match the key column.
            bsTasks.DataSource = m_GanttControl.Tasks.Where(t => !ReferenceEquals(t, task)  &&
                                                                 t.SplitRootItemKey.IsNullOrEmpty() &&
                                                                 !t.ContainsDependencyDeep(task.Key))
                                               .OrderBy(t => t.Text)
                                               .Select(t => new ComboPair(t.Text, t.Key))
                                               .ToList();
            colDependingTask.DataSource = bsTasks;
            colDependingTask.Sorted = false;
            colDependingTask.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDependingTask.ReadOnly = false;
            colDependingTask.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(colDependingTask);

            // 2nd Column = TaskRelationMode
            DataGridViewComboBoxColumnEx colTaskRelationMode = new DataGridViewComboBoxColumnEx();
            colTaskRelationMode.DropDownStyle = ComboBoxStyle.DropDownList;
            colTaskRelationMode.Name = "TaskRelationMode";
            colTaskRelationMode.DataPropertyName = "TaskRelationMode";
            colTaskRelationMode.HeaderText = Properties.Resources.ColumnHeader_TaskRelationMode;
            ComboBoxHelpers.FillFromEnumEx(colTaskRelationMode, typeof(TaskRelationModes));

            colTaskRelationMode.Sorted = false;
            colTaskRelationMode.SortMode = DataGridViewColumnSortMode.NotSortable;
            colTaskRelationMode.ReadOnly = false;
            colTaskRelationMode.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(colTaskRelationMode);
            colTaskRelationMode.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // 3rd Column = TaskRelationType
            DataGridViewComboBoxColumnEx colTaskRelationType = new DataGridViewComboBoxColumnEx();
            colTaskRelationType.DropDownStyle = ComboBoxStyle.DropDownList;
            colTaskRelationType.Name = "TaskRelationType";
            colTaskRelationType.DataPropertyName = "TaskRelationType";
            colTaskRelationType.HeaderText = Properties.Resources.ColumnHeader_TaskRelationType;
            ComboBoxHelpers.FillFromEnumEx(colTaskRelationType, typeof(TaskRelationTypes));

            colTaskRelationType.Sorted = false;
            colTaskRelationType.SortMode = DataGridViewColumnSortMode.NotSortable;
            colTaskRelationType.ReadOnly = false;
            colTaskRelationType.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            colTaskRelationType.MinimumWidth = 85;
            GRD.Columns.Add(colTaskRelationType);
            colTaskRelationType.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            var colDelayDays = new DataGridViewDurationTextBoxColumn();
            colDelayDays.Name = "DelayDays";
            colDelayDays.DataPropertyName = "DelayDays";
            colDelayDays.HeaderText = Properties.Resources.ColumnHeader_DelayDays;
            colDelayDays.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colDelayDays.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colDelayDays.MinimumWidth = 60;
            GRD.Columns.Add(colDelayDays);

            DataGridViewComboBoxColumnEx colDirection = new DataGridViewComboBoxColumnEx();
            colDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            colDirection.Name = "Direction";
            colDirection.DataPropertyName = "Direction";
            colDirection.HeaderText = Properties.Resources.TaskRelationDirection;
            List<ComboPair> cpDirection = new List<ComboPair>();
            // Item values 1 and -1 match what the Direction column stores.
            cpDirection.Add(new ComboPair(Properties.Resources.TaskRelationDirectionForward, 1));
            cpDirection.Add(new ComboPair(Properties.Resources.TaskRelationDirectionBackward, -1));
            colDirection.DisplayMember = "StringValue";
            colDirection.ValueMember = "Object";
            colDirection.DataSource = cpDirection;
            colDirection.MinimumWidth = 80;
            colDirection.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(colDirection);
            colDirection.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Suspends notifications, index maintenance and constraint checks while the existing
            // dependencies are loaded.
            m_DataTable.BeginLoadData();
            foreach (TaskRelation taskRelation in task.Dependencies)
            {
                // Null relations and relations without a predecessor are not loaded.
                if (taskRelation != null && taskRelation.Predecessor != null)
                {
                    DataRow dr = m_DataTable.NewRow();
                    dr[KeyColumnName] = taskRelation.Predecessor.Key;
                    dr["TaskRelationMode"] = taskRelation.TaskRelationMode;
                    dr["TaskRelationType"] = taskRelation.TaskRelationType;
                    // Example: a stored delay of -2.5 becomes a TimeSpan of 2.5 days with
                    // Direction -1; a delay of 0 gets Direction 1.
                    dr["DelayDays"] = TimeSpan.FromDays(Math.Abs(taskRelation.DelayDays));
                    dr["DelayDurationType"] = taskRelation.DelayDurationType;
                    if (taskRelation.DelayDays >= 0)
                    {
                        dr["Direction"] = 1;
                    }
                    else
                    {
                        dr["Direction"] = -1;
                    }
                    
                    try
                    {
                        // A row that fails to add is dropped silently.
                        m_DataTable.Rows.Add(dr);
                    }
                    catch
                    {
                        // duplicate rows are ignored
                    }
                }
            }
            try
            {
                // Re-enables constraints; a violation found here, such as a repeated key, is shown
                // in a message box rather than thrown.
                m_DataTable.EndLoadData();
            }
            catch (Exception E)
            {
                Helpers.ErrMsgBox(E.Message);
            }

            try
            {
                // Marks the loaded rows as unchanged, so SaveValues sees only the user's later
                // additions, edits and deletions.
                m_DataTable.AcceptChanges(KeyColumnName);
            }
            catch (Exception E)
            {
                Helpers.ErrMsgBox(E.Message);
            }

            GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// save the new values back to the datarow being edited before
        /// 
        /// </summary>
        public override bool SaveValues(bool FinalSave)
        {
            GRD.Update();
            // Nothing changed since InitData, so the task is left untouched.
            if (!IsNew && !IsModified)
            {
                return true;
            }

            TaskItem task = (TaskItem)m_Item;

            // first handle deleted dependencies!
            m_DataTable.DeletedKeys.ForEach(key =>
                                            task.RemoveDependency(key));

            // now add new or update existing ones
            foreach (DataRow dr in m_DataTable.Rows)
            {
                // Deletions were applied first, so a key deleted and then entered again in a new
                // row ends up re-created here rather than removed afterwards.
                if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified)
                {
                    // only interested in added or modified rows
                    continue;
                }

                // Skips rows whose key is DBNull.
                if (dr[KeyColumnName] == DBNull.Value)
                {
                    // empty row
                    continue;
                }

                string predecessorKey = dr[KeyColumnName, DataRowVersion.Current].SafeString();

                if (dr.RowState == DataRowState.Modified)
                {
                    // Example: a row switched from predecessor A to B removes the link to A, then
                    // adds B with the row's settings.
                    string oldPredecessorKey = dr[KeyColumnName, DataRowVersion.Original].SafeString();
                    if (oldPredecessorKey != predecessorKey)
                    {
                        task.RemoveDependency(oldPredecessorKey);
                    }
                }
                task.BeginEdit();
                // May return null; in that case the row's settings are not applied, though a
                // switched-away key was already removed.
                var tr = task.AddOrUpdateDependency(predecessorKey);
                if (tr != null)
                {
                    tr.TaskRelationMode = (TaskRelationModes)dr["TaskRelationMode"];
                    tr.TaskRelationType = (TaskRelationTypes)dr["TaskRelationType"];
                    tr.DelayDurationType = (TaskItem.DurationTypes)dr["DelayDurationType"];
                    // Example: 2 days with Direction -1 gives DelayDays -2.0.
                    tr.DelayDays = ((TimeSpan)dr["DelayDays"]).TotalDays * (int)dr["Direction"];
                }
                task.EndEdit();
            }
            // Always reports success.
            return true;
        }

        /// <summary>
        /// dispose this control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GRD.SuspendErrors = true;
                if (bsTasks != null)
                {
                    // Detaches the task list before disposal so the combo column no longer refers
                    // to it.
                    bsTasks.DataSource = null;
                    bsTasks.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucTaskDependencies";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
