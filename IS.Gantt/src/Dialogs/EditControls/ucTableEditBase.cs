using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Base panel that edits a TrackingDataTable through a grid. It offers delete-selected,
    /// clear-all and read-only, and raises RowCountChanged and SetModified whenever rows change.
    /// </summary>
    public class ucTableEditBase : ucEditControlBase
    {
        private bool m_OldAllowAddRowsSet = false;
        private bool m_OldAllowAddRows = true;
        
        private bool m_ReadOnly;
        
        protected string KeyColumnName = string.Empty;

        protected BindingSource m_BindingSource;
        protected TrackingDataTable<string> m_DataTable;

        public event EventHandler RowCountChanged;
        /// <summary>
        /// Raised after any add, delete or clear, including clears that leave the count unchanged.
        /// </summary>
        public void OnRowCountChanged()
        {
            if (RowCountChanged != null)
                RowCountChanged(this, EventArgs.Empty);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                if (m_ReadOnly != value)
                {
                    m_ReadOnly = value;

                    cmdClear.Enabled = !m_ReadOnly;
                    cmdDeleteItem.Enabled = !m_ReadOnly;
                    // The grid's own add-rows setting is captured only once, before read-only
                    // first takes effect, so repeated toggling restores the designer's or caller's
                    // value rather than the forced false.
                    if (!m_OldAllowAddRowsSet)
                    {
                        m_OldAllowAddRows = GRD.AllowUserToAddRows;
                        m_OldAllowAddRowsSet = true;
                    }
                    // Read-only forces the new-row placeholder off; leaving read-only puts back
                    // whatever was captured above.
                    if (m_ReadOnly == true)
                        GRD.AllowUserToAddRows = false;
                    else if (m_OldAllowAddRowsSet == true)
                        GRD.AllowUserToAddRows = m_OldAllowAddRows;


                    GRD.ReadOnly = m_ReadOnly;
                }
            }
        } //ReadOnly

        public bool HasRows
        {
            get
            {
                if (GRD == null)
                    return false;
                try
                {
                    // With adding allowed, the grid keeps one empty placeholder row at the end, so
                    // a single row means no data. For example, RowCount 1 gives false and RowCount
                    // 2 gives true.
                    if (GRD.AllowUserToAddRows == true)
                        return GRD.RowCount > 1;

                    return GRD.RowCount > 0;
                }
                catch (Exception)
                {
                    // Any failure while reading the grid counts as having no rows.
                    return false;
                }
            }
        }

        public ucTableEditBase()
        {
            InitializeComponent();

            GRD.RowHeadersWidth = 24;
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            GRD.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            GRD.EditMode = DataGridViewEditMode.EditOnEnter;
            GRD.CellValueChanged += new DataGridViewCellEventHandler(GRD_CellValueChanged);
            GRD.SelectionChanged += new System.EventHandler(GRD_SelectionChanged);
            GRD.DataSourceChanged += new EventHandler(GRD_DataSourceChanged);
            cmdDeleteItem.Click += new System.EventHandler(cmdDeleteTask_Click);
            cmdClear.Click += new System.EventHandler(cmdClear_Click);

            GRD.DataError += new DataGridViewDataErrorEventHandler(GRD_DataError);
            m_BindingSource = new TableBindingSource();
        }

        /// <summary>
        /// A DataView reports ItemAdded again when its new row is committed. Mono's grid takes
        /// that for one more row without a list item, and the next entry fails with "The value
        /// cannot be taken", so the event is passed on only when the list has grown.
        /// </summary>
        private class TableBindingSource : BindingSource
        {
            private int m_Count;

            protected override void OnListChanged(ListChangedEventArgs e)
            {
                if (e.ListChangedType == ListChangedType.ItemAdded && Count == m_Count)
                    return;
                m_Count = Count;
                base.OnListChanged(e);
            }
        }
        private void GRD_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //we don't want a message box, so if this is a data error, simply reset the bindings

            e.Cancel = false;
            // Resetting the bindings makes the grid show the source values again after a
            // conversion or commit failure. This happens instead of the default error dialog.
            // The failing edit is cancelled first, since the reset would commit it again.
            GRD.CancelEdit();
            if (m_BindingSource != null)
                m_BindingSource.ResetBindings(false);
        }
        

        protected virtual void BindGridToTable()
        {
            // Binding goes through the table's DefaultView and the binding source, so the
            // ListChanged route in GRD_DataSourceChanged is the one that tracks row count.
            m_BindingSource.DataSource = m_DataTable.DefaultView;
            GRD.DataSource = m_BindingSource;
        }
       
        /// <summary>
        /// Only the concrete source type decides which events are hooked. BindingSource reports
        /// through ListChanged, while a bare table reports through TableNewRow and RowDeleted. The
        /// typed check comes before the plain DataTable check, so the more specific branch wins.
        /// </summary>
        private void GRD_DataSourceChanged(object sender, EventArgs e)
        {
            if (GRD.DataSource != null && GRD.DataSource is BindingSource)
                ((BindingSource)GRD.DataSource).ListChanged += new ListChangedEventHandler(ucTableEditBase_ListChanged);
            else if (GRD.DataSource != null && GRD.DataSource is TrackingDataTable<string>)
            {
                ((TrackingDataTable<string>)GRD.DataSource).TableNewRow += new DataTableNewRowEventHandler(ucTableEditBase_TableNewRow);
                ((TrackingDataTable<string>)GRD.DataSource).RowDeleted += new DataRowChangeEventHandler(ucTableEditBase_RowDeleted);
            }
            else if (GRD.DataSource != null && GRD.DataSource is DataTable)
            {
                ((DataTable)GRD.DataSource).TableNewRow += new DataTableNewRowEventHandler(ucTableEditBase_TableNewRow);
                ((DataTable)GRD.DataSource).RowDeleted += new DataRowChangeEventHandler(ucTableEditBase_RowDeleted);
            }
        }

        private void ucTableEditBase_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions and deletions are handled here. Edits to existing values reach
            // SetModified through GRD_CellValueChanged instead.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    OnRowCountChanged();
                    SetModified();
                    break;
                case ListChangedType.ItemDeleted:
                    OnRowCountChanged();
                    SetModified();
                    break;
            }
        }
        private void ucTableEditBase_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            SetModified();
            OnRowCountChanged();
        }
        private void ucTableEditBase_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            SetModified();
            OnRowCountChanged();
        }

        

        public override bool IsValid()
        {
            // Forces a repaint so pending visual state is flushed before the dialog accepts the
            // values. Validation fails only for a row that breaks the table's key.
            GRD.Update();
            // The open edit is committed. Mono's grid starts a new row after each entry, also on
            // pages never visited; added rows left at their defaults are dropped, since their
            // empty key would collide, and the others are committed.
            GRD.EndEdit();
            // An edit open in the new row is cancelled and the cell left, so that Mono's grid does
            // not commit it into a row dropped below.
            if (GRD.CurrentRow != null && GRD.CurrentRow.IsNewRow)
                GRD.CancelEdit();
            GRD.CurrentCell = null;
            for (int i = m_DataTable == null ? -1 : m_DataTable.DefaultView.Count - 1; i >= 0; i--)
                if (IsEmptyRow(m_DataTable.DefaultView[i].Row))
                    m_DataTable.DefaultView[i].Delete();
            try
            {
                m_BindingSource.EndEdit();
            }
            catch (Exception ex)
            {
                // A row that breaks the table's key, such as an entry chosen twice, takes the
                // grid's data-error path, as when the row is left, and the dialog stays open. The
                // row is no longer the grid's own edit, so a discard (Yes) closes the editor the
                // reset of the bindings opened and cancels the row in the binding source.
                var args = new DataGridViewDataErrorEventArgs(ex, 0, m_BindingSource.Position, DataGridViewDataErrorContexts.Commit);
                GRD.RaiseDataError(false, args);
                if (args.Cancel)
                {
                    GRD.CancelEdit();
                    m_BindingSource.CancelEdit();
                }
                return false;
            }
            return true;
        }

        private static bool IsEmptyRow(DataRow row)
        {
            if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Detached)
                return false;
            foreach (DataColumn column in row.Table.Columns)
            {
                // An enum column holds its underlying number, while its default stays the enum.
                object value = column.DataType.IsEnum && row[column] != DBNull.Value ? Enum.ToObject(column.DataType, row[column]) : row[column];
                if (!Equals(value, column.DefaultValue) && !Equals(value, ""))
                    return false;
            }
            return true;
        }

        private void cmdDeleteTask_Click(object sender, EventArgs e)
        {
            if (GRD.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in GRD.SelectedRows)
                {
                    // The placeholder row can be selected along with real rows, and it is skipped
                    // here. Mono's Rows.Remove drops only the grid row, so the bound row is
                    // removed from the list.
                    if (dr != null && dr.IsNewRow == false)
                        m_BindingSource.Remove(dr.DataBoundItem);
                }
                // Mono opens the editor on the next row while the deleted row still answers for
                // it, so the editor is empty and OK would commit that; it takes the row's value.
                GRD.RefreshEdit();

            }
            if (GRD.CurrentRow != null && GRD.CurrentRow.IsNewRow)
            {
                GRD.CancelEdit();
            }

            OnRowCountChanged();
            SetModified();
        }

        private void cmdClear_Click(object sender, System.EventArgs e)
        {
            GRD.CancelEdit();
            if (m_DataTable != null)
            {
                // The grid hears of the rows only when all are gone; under Mono it would move
                // onto the next row after each deletion and commit its cell into a deleted row.
                m_BindingSource.RaiseListChangedEvents = false;
                m_DataTable.ClearWithTracking();
                m_DataTable.ClearWithTracking();
                m_BindingSource.RaiseListChangedEvents = true;
                m_BindingSource.ResetBindings(false);
            }
            OnRowCountChanged();
            SetModified();
        }

        protected virtual void GRD_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SetModified();
        }


        protected virtual void GRD_SelectionChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        public override void EnableControls()
        {
            base.EnableControls();

            // Delete is disabled when nothing is selected, or when the only selected row is the
            // new-row placeholder, which cannot be removed.
            cmdDeleteItem.Enabled = !m_ReadOnly && GRD.SelectedRows.Count > 0 && !(GRD.SelectedRows.Count == 1 && GRD.SelectedRows[0].IsNewRow);
            // More than one row is needed because the placeholder row is counted in Rows.
            cmdClear.Enabled = !m_ReadOnly && GRD.Rows.Count > 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Grid errors are suppressed before the binding source and table are disposed, so
                // the teardown does not raise data errors.
                GRD.SuspendErrors = true;

                if (components != null)
                {
                    components.Dispose();
                }
                if (m_BindingSource != null)
                    m_BindingSource.Dispose();
                if (m_DataTable != null)
                    m_DataTable.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Button cmdClear;
        public Button cmdDeleteItem;
        private TableLayoutPanel tableLayoutPanel1;
        public GanttDataGridView GRD;
       
        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTableEditBase));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.cmdClear = new System.Windows.Forms.Button();
            this.cmdDeleteItem = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.GRD = new IS.Gantt.Dialogs.Controls.GanttDataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRD)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClear
            // 
            resources.ApplyResources(this.cmdClear, "cmdClear");
            this.cmdClear.Image = Resources.deleteX;
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.UseVisualStyleBackColor = true;
            // 
            // cmdDeleteItem
            // 
            resources.ApplyResources(this.cmdDeleteItem, "cmdDeleteItem");
            this.cmdDeleteItem.Image = Resources.deleteRecord;
            this.cmdDeleteItem.Name = "cmdDeleteItem";
            this.cmdDeleteItem.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cmdClear, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdDeleteItem, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // GRD
            // 
            this.GRD.AllowUserToResizeRows = false;
            this.GRD.BackgroundColor = System.Drawing.SystemColors.Control;
            this.GRD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GRD.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GRD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.GRD, "GRD");
            this.GRD.Name = "GRD";
            this.GRD.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // 
            // ucTableEditBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GRD);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucTableEditBase";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
