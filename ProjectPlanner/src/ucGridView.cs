using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.Dialogs;
using IS.Gantt.Dialogs.Controls;
using ProjectPlanner.GridViewExport;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// Base of the table tabs (tasks, phases, assets, skills): a grid bound to one item collection
    /// of the Gantt control, with a small toolbar for New, Edit and the export to Excel. The
    /// derived views set up their columns in InitData and name their edit dialog, or handle New
    /// and Edit themselves.
    /// </summary>
    public class ucGridView : UserControl
    {
        #region Fields

        public GanttDataGridView GRD;
        protected BindingSource bindingSource1;
        protected GanttControl m_GanttControl;

        private IContainer components;
        private ToolStrip tsGrid;
        private ToolStripButton mnuNew;
        private ToolStripButton mnuEdit;
        private ToolStripButton mnuExportExcel;
        private INotifyPropertyChanged m_BoundCollection;

        #endregion

        #region Constructor

        public ucGridView()
        {
            components = new Container();
            bindingSource1 = new BindingSource(components);
            GRD = new GanttDataGridView();
            tsGrid = new ToolStrip();
            mnuNew = new ToolStripButton(Resources.mnuNew);
            mnuEdit = new ToolStripButton(Resources.mnuEdit);
            mnuExportExcel = new ToolStripButton(Resources.MsExcelExportCaption);

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            GRD.AutoGenerateColumns = false;
            // New items come only from the edit dialogs, never from a blank grid row, and a row
            // goes only with its item (the Delete key would take the row alone).
            GRD.AllowUserToAddRows = false;
            GRD.AllowUserToDeleteRows = false;
            GRD.AllowUserToResizeRows = false;
            tsGrid.GripStyle = ToolStripGripStyle.Hidden;
            tsGrid.Items.AddRange(new ToolStripItem[] { mnuNew, mnuEdit, new ToolStripSeparator(), mnuExportExcel });
            GRD.Dock = DockStyle.Fill;
            GRD.Name = "GRD";
            GRD.DataSource = bindingSource1;
            Controls.Add(GRD);
            Controls.Add(tsGrid);
            ResumeLayout(false);
            PerformLayout();

            mnuNew.Click += mnuNew_Click;
            mnuEdit.Click += mnuEdit_Click;
            mnuExportExcel.Click += mnuExportExcel_Click;
            GRD.CellValidating += GRD_CellValidating;
            GRD.CurrentCellChanged += (sender, e) => EnableControls();
            bindingSource1.ListChanged += (sender, e) => EnableControls();
        }

        #endregion

        #region Properties

        /// <summary>The item collection shown; a change in its Count rebinds the grid.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return bindingSource1.DataSource; }
            set
            {
                LeaveEditMode();
                bindingSource1.SuspendBinding();
                if (m_BoundCollection != null)
                    m_BoundCollection.PropertyChanged -= BoundCollection_PropertyChanged;
                bindingSource1.DataSource = value;
                m_BoundCollection = value as INotifyPropertyChanged;
                if (m_BoundCollection != null)
                    m_BoundCollection.PropertyChanged += BoundCollection_PropertyChanged;
                bindingSource1.ResumeBinding();
            }
        }

        /// <summary>Setting another control rebuilds the grid from its items.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GanttControl GanttControl
        {
            get { return m_GanttControl; }
            set
            {
                if (m_GanttControl != value)
                {
                    m_GanttControl = value;
                    if (m_GanttControl != null)
                        InitData();
                }
            }
        }

        /// <summary>
        /// Makes the dialog that New and Edit open; null in the views that handle them themselves.
        /// </summary>
        protected virtual Func<EditFormBase> EditDialog => null;

        #endregion

        #region Methods

        /// <summary>Sets up the columns and binds the grid; done by the derived views.</summary>
        public virtual void InitData()
        {
        }

        public void EnableControls()
        {
            mnuNew.Enabled = m_GanttControl != null;
            mnuEdit.Enabled = m_GanttControl != null && GRD.CurrentRow != null;
            mnuExportExcel.Enabled = GRD.RowCount > 0;
        }

        /// <summary>
        /// Adds a text column bound to the property; read-only columns only show what the item
        /// computes, and wrapped columns show long lists on several lines.
        /// </summary>
        public DataGridViewTextBoxColumn AddTextColumn(string propertyName, string headerText, int width, bool readOnly, bool wrapText)
        {
            var clm = new DataGridViewTextBoxColumn();
            clm.Name = propertyName;
            clm.DataPropertyName = propertyName;
            clm.HeaderText = headerText;
            clm.Width = width;
            clm.ReadOnly = readOnly;
            if (wrapText)
                clm.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            GRD.Columns.Add(clm);
            return clm;
        }

        /// <summary>The three cost rates that tasks and resources both carry.</summary>
        public void AddCostColumns()
        {
            foreach (var cost in new[] { new[] { "CostPerHour", Resources.ColumnHeader_CostPerHour },
                                         new[] { "CostPerCalendarDay", Resources.ColumnHeader_CostPerCalendarDay },
                                         new[] { "FixedCost", Resources.ColumnHeader_FixedCost } })
            {
                DataGridViewTextBoxColumn clm = AddTextColumn(cost[0], cost[1], 90, false, false);
                clm.ValueType = typeof(double);
                clm.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                clm.DefaultCellStyle.Format = "n2";
            }
        }

        /// <summary>
        /// Before the grid rebinds it starts again as at first: under Mono a cell left in edit
        /// mode is committed into whatever row then stands there, and the mode that opens each
        /// current cell (set by a click) would open one on the new rows. Typed values were
        /// committed before (MainForm.EndEdit).
        /// </summary>
        private void LeaveEditMode()
        {
            GRD.CancelEdit();
            GRD.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
        }

        /// <summary>Makes the row of the item current, e.g. after it was edited.</summary>
        public void SelectGanttItem(GanttItem gitem)
        {
            if (gitem == null)
                return;
            foreach (DataGridViewRow row in GRD.Rows)
            {
                var item = row.DataBoundItem as GanttItem;
                if (item != null && item.Key == gitem.Key)
                {
                    GRD.ClearSelection();
                    GRD.MoveToRowIndex(row.Index);
                    row.Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Under Mono a user control hands a key to the menu shortcuts before its form sees it, so
        /// the edit keys the form keeps for a focused text box (a cell being edited) stay here too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return !(ParentForm is MainForm form && form.KeepsTextKey(keyData)) && base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Event handlers

        private void BoundCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Count")
            {
                LeaveEditMode();
                bindingSource1.ResetBindings(false);
            }
        }

        /// <summary>
        /// As in the edit dialogs, every item needs a name: an emptied name cell cannot be left.
        /// </summary>
        protected virtual void GRD_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (GRD.Columns[e.ColumnIndex].DataPropertyName == "Text" && GRD.IsCurrentCellDirty &&
                string.IsNullOrWhiteSpace(Convert.ToString(e.FormattedValue)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>A pending cell edit is committed before a dialog opens.</summary>
        protected virtual void mnuNew_Click(object sender, EventArgs e)
        {
            GRD.EndEdit();

            if (m_GanttControl != null && EditDialog != null)
            {
                Program.CursorWait();
                // Passing null as the item opens the dialog for a new item.
                using (EditFormBase dlg = EditDialog())
                {
                    dlg.Edit(m_GanttControl, null);
                    dlg.ShowDialog(this);
                }
            }
        }

        protected virtual void mnuEdit_Click(object sender, EventArgs e)
        {
            GRD.EndEdit();

            GanttItem gitem;
            if (EditDialog != null && m_GanttControl != null && GRD.CurrentRow != null && (gitem = GRD.CurrentRow.DataBoundItem as GanttItem) != null)
            {
                Program.CursorWait();
                m_GanttControl.EditItem(gitem);
                this.SelectGanttItem(gitem);
            }
        }

        private void mnuExportExcel_Click(object sender, EventArgs e)
        {
            GRD.EndEdit();
            using (var dlg = new MsExcelExportDialog(GRD))
            {
                dlg.ShowDialog(this);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataSource = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
