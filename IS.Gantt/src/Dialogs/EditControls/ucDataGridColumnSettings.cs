/*
 * Lets the user edit a list of grid columns in a DataGridView whose rows each carry, in Tag, the
 * cloned GanttDataColumn they show. InitData clones the given collection and adds one row per
 * column in SortedColumns order. The buttons reorder or remove rows, and cell edits only mark the
 * control modified. SaveValues then writes the row order into each column's Position and reads
 * visibility, width and alignment back from the cells, so the grid holds pending edits until then.
 * Removal takes the column out of the clone at once and records its key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Edits a copy of a grid's column settings: visibility, width and alignment of each column,
    /// their order, and which columns are removed. The caller copies ClonedColumns back and removes
    /// RemovedColumnKeys after SaveValues.
    /// </summary>
    public class ucDataGridColumnSettings : ucEditControlBase
    {
        private GanttDataColumnCollection m_ClonedColumns = new GanttDataColumnCollection();
        private readonly List<string> m_RemovedColumnKeys = new List<string>();

        public DataGridView GRD;
        public Button cmdMoveUp;
        public Button cmdMoveDown;
        public Button cmdRemove;
        private DataGridViewCheckBoxColumn colVisible;
        private DataGridViewTextBoxColumn colCaption;
        private DataGridViewNumericUpDownColumn colWidth;
        private DataGridViewComboBoxColumn colAlignment;
        private TableLayoutPanel tlpColumnSettings;

        public ucDataGridColumnSettings()
        {
            InitializeComponent();
            cmdMoveUp.Click += (s, e) => MoveSelectedRow(-1);
            cmdMoveDown.Click += (s, e) => MoveSelectedRow(1);
            cmdRemove.Click += cmdRemove_Click;
            // Any committed cell change marks the control modified; a typed value counts only once
            // its cell commits.
            GRD.CellValueChanged += (s, e) => SetModified();
            GRD.CurrentCellDirtyStateChanged += (s, e) =>
            {
                // Check boxes commit at once, so the change counts without leaving the cell.
                if (GRD.CurrentCell is DataGridViewCheckBoxCell)
                    GRD.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            // A change of selection changes which buttons apply, so their enabled state is
            // recomputed.
            GRD.SelectionChanged += (s, e) => EnableControls();
        }

        #region Properties

        /// <summary>
        /// The edited copy of the columns.
        /// </summary>
        public GanttDataColumnCollection ClonedColumns
        {
            get { return m_ClonedColumns; }
        }

        /// <summary>
        /// Keys of the columns the user removed.
        /// </summary>
        public List<string> RemovedColumnKeys
        {
            get { return m_RemovedColumnKeys; }
        }

        #endregion

        #region Data

        /// <summary>
        /// Shows a copy of the given columns in display order.
        /// </summary>
        public void InitData(GanttDataColumnCollection dataColumns)
        {
            SuspendModifiedEvents();
            m_RemovedColumnKeys.Clear();
            // A fresh collection each time, so edits never reach the caller's columns; with null
            // input the copy is empty and built with a null model context.
            m_ClonedColumns = new GanttDataColumnCollection(dataColumns?.ModelContext);
            if (dataColumns != null)
                m_ClonedColumns.AddRangeCloned(dataColumns, dataColumns.ModelContext);

            GRD.Rows.Clear();
            foreach (GanttDataColumn column in m_ClonedColumns.SortedColumns)
            {
                // Cell values go in column order: visible, caption (the key when the caption is
                // empty), width as a decimal for the numeric column, and the alignment display
                // string.
                int i = GRD.Rows.Add(column.Visible, string.IsNullOrEmpty(column.Caption) ? column.Key : column.Caption,
                    (decimal)column.Width, ComboBoxHelpers.Enum2String(column.TextAlignment.ToString()));
                // The Tag links the row to its column; SaveValues, SelectedColumn and removal all
                // rely on it.
                GRD.Rows[i].Tag = column;
                // The outline column always stays visible.
                GRD.Rows[i].Cells[colVisible.Index].ReadOnly = column.IsTreeColumn;
            }
            ResumeModifiedEvents();
            EnableControls();
        }

        public override bool IsValid()
        {
            // A value still being typed must be valid for the grid to take it.
            return GRD.EndEdit();
        }

        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            // Commits a cell still being edited so its value is read below.
            GRD.EndEdit();
            for (int i = 0; i < GRD.Rows.Count; i++)
            {
                DataGridViewRow row = GRD.Rows[i];
                GanttDataColumn column = (GanttDataColumn)row.Tag;
                // Position follows the grid row order, so moved rows get their new display order;
                // for example, a column moved to the top row gets Position 0.
                column.Position = i;
                // The tree column is saved as visible whatever its cell says.
                column.Visible = column.IsTreeColumn || Convert.ToBoolean(row.Cells[colVisible.Index].Value);
                // Width is raised to MinWidth: a typed 5 with MinWidth 20 saves 20. The cell
                // itself allows 0 to 2000.
                column.Width = Math.Max(column.MinWidth, Convert.ToInt32(row.Cells[colWidth.Index].Value));
                column.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment),
                    ComboBoxHelpers.String2Enum(Convert.ToString(row.Cells[colAlignment.Index].Value)), true);
            }
            return true;
        }

        #endregion

        #region Actions

        private GanttDataColumn SelectedColumn
        {
            get { return GRD.CurrentRow?.Tag as GanttDataColumn; }
        }

        private void MoveSelectedRow(int offset)
        {
            if (GRD.CurrentRow == null)
                return;
            // Example: row 2 moved up gives to = 1; moving row 0 up, or the last row down, falls
            // outside the bounds and is ignored.
            int from = GRD.CurrentRow.Index;
            int to = from + offset;
            if (to < 0 || to >= GRD.Rows.Count)
                return;
            // The pending edit is committed first, as the row is removed and reinserted below.
            GRD.EndEdit();
            DataGridViewRow row = GRD.Rows[from];
            GRD.Rows.RemoveAt(from);
            GRD.Rows.Insert(to, row);
            // Keeps the moved row current so repeated clicks keep moving the same row.
            GRD.CurrentCell = row.Cells[colCaption.Index];
            SetModified();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            GanttDataColumn column = SelectedColumn;
            // The tree column is never removed, and nothing happens without a current row.
            if (column == null || column.IsTreeColumn)
                return;
            GRD.Rows.Remove(GRD.CurrentRow);
            m_ClonedColumns.Remove(column);
            // The key is recorded for the caller, which removes it from the real collection; the
            // clone has already lost the column above.
            m_RemovedColumnKeys.Add(column.Key);
            SetModified();
        }

        public override void EnableControls()
        {
            base.EnableControls();
            int index = GRD.CurrentRow?.Index ?? -1;
            cmdMoveUp.Enabled = index > 0;
            // Example: with 4 rows, row 3 disables Down and row 0 disables Up; with no current
            // row, index is -1 and both are off.
            cmdMoveDown.Enabled = index >= 0 && index < GRD.Rows.Count - 1;
            cmdRemove.Enabled = SelectedColumn != null && !SelectedColumn.IsTreeColumn;
        }

        #endregion

        private void InitializeComponent()
        {
            colVisible = new DataGridViewCheckBoxColumn { Name = "Visible", HeaderText = Properties.Resources.ColumnHeader_Visible, Width = 56 };
            colCaption = new DataGridViewTextBoxColumn { Name = "Caption", HeaderText = Properties.Resources.ColumnHeader_Text, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            colWidth = new DataGridViewNumericUpDownColumn { Name = "Width", HeaderText = "Width", Width = 64 };
            colWidth.Minimum = 0;
            colWidth.Maximum = 2000;
            colAlignment = new DataGridViewComboBoxColumn { Name = "Alignment", HeaderText = "Alignment", Width = 88, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
            colAlignment.Items.AddRange(Enum.GetNames(typeof(StringAlignment)).Select(n => (object)ComboBoxHelpers.Enum2String(n)).ToArray());

            GRD = new DataGridView
            {
                Name = "GRD",
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window
            };
            GRD.Columns.AddRange(colVisible, colCaption, colWidth, colAlignment);
            foreach (DataGridViewColumn c in GRD.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;

            cmdMoveUp = new Button { Name = "cmdMoveUp", Text = "Up", UseVisualStyleBackColor = true };
            cmdMoveDown = new Button { Name = "cmdMoveDown", Text = "Down", UseVisualStyleBackColor = true };
            cmdRemove = new Button { Name = "cmdRemove", Text = "Remove", UseVisualStyleBackColor = true };

            SuspendLayout();
            tlpColumnSettings = TableLayoutHelpers.CreateTable(100, 0);
            tlpColumnSettings.Name = "tlpColumnSettings";
            tlpColumnSettings.AddRow(GRD, cmdMoveUp);
            tlpColumnSettings.AddRow(null, cmdMoveDown);
            tlpColumnSettings.AddFillRow(100, null, cmdRemove);
            tlpColumnSettings.SetRowSpan(GRD, 3);
            cmdRemove.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Controls.Add(tlpColumnSettings);
            Name = "ucDataGridColumnSettings";
            Size = new Size(400, 260);
            ResumeLayout(false);
        }
    }
}
