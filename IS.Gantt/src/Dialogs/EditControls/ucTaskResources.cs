/*
 * Edits a task's resource assignments in a grid bound to a tracking data table keyed by resource
 * key. InitData builds the columns and loads the task's assignments, showing the proposed unit as
 * a percentage, and accepts them as the baseline. SaveValues removes deleted keys, then adds or
 * updates an assignment for each added or modified row, converting the percentage back to a
 * fraction. In a resource plan diagram, rows cannot be added or deleted, and saves that are not
 * final call AutoMoveItems.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using IS.Foundation;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucTaskResources : ucTableEditBase
    {
        /// <summary>
        /// Created once and reused across InitData calls; Dispose detaches and releases it.
        /// </summary>
        private BindingSource bsResources;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor - sets KeyColumnName to "Resource"
        /// </summary>
        public ucTaskResources()
        {
            InitializeComponent();

            // set m_KeyColumnName
            KeyColumnName = "Resource";
        }

        /// <summary>
        /// Initializes the values and the UI for local editing
        /// </summary>
        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            TaskItem task = (TaskItem)item;
            // InitData may run again, so the previous table is released first.
            if (m_DataTable != null)
            {
                m_DataTable.Dispose();
            }

            // define DataTable and add columns
            m_DataTable = new TrackingDataTable<string>();

            // The unique key allows each resource at most once per task.
            DataColumn col = m_DataTable.Columns.Add(KeyColumnName, typeof(string));
            col.Unique = true;
            col.AllowDBNull = false;
            col.DefaultValue = "";

            // Percent: 100 here corresponds to a stored fraction of 1.0.
            col = m_DataTable.Columns.Add("ProposedUnit", typeof(double));
            col.DefaultValue = 100d;

            // Display only; SaveValues never writes it back. New rows show "-".
            col = m_DataTable.Columns.Add("Unit", typeof(string));
            col.DefaultValue = "-";

            col = m_DataTable.Columns.Add("Responsible", typeof(bool));
            col.DefaultValue = false;

            // define DataGridView columns
            GRD.AutoGenerateColumns = false;
            GRD.Columns.Clear();
            BindGridToTable();

            // 1st Column = Resource
            DataGridViewComboBoxColumnEx colResource = new DataGridViewComboBoxColumnEx();
            colResource.DropDownStyle = ComboBoxStyle.DropDownList;
            colResource.Name = "Resource";
            colResource.DataPropertyName = KeyColumnName;
            colResource.HeaderText = Properties.Resources.ColumnHeader_Resource;
            colResource.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colResource.MinimumWidth = 160;
            colResource.DisplayMember = "StringValue";
            colResource.ValueMember = "ObjectAsString";
            // hook combo to datasource (all resources ordered by text)
            if (bsResources == null)
            {
                bsResources = new BindingSource();
            }
            // All resources, sorted by text; each value is the resource key as a string to match
            // the key column.
            bsResources.DataSource = m_GanttControl.Resources.OrderBy(t => t.Text).Select(t => new ComboPair(t.Text, t.Key)).ToList();
            colResource.DataSource = bsResources;

            colResource.SortMode = DataGridViewColumnSortMode.NotSortable;
            colResource.ReadOnly = false;
            colResource.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(colResource);

            DataGridViewNumericUpDownColumn colProposedUnit = new DataGridViewNumericUpDownColumn();
            colProposedUnit.Name = "ProposedUnit";
            colProposedUnit.DataPropertyName = "ProposedUnit";
            colProposedUnit.HeaderText = Properties.Resources.ColumnHeader_ProposedUnit;
 
            colProposedUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colProposedUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            colProposedUnit.ReadOnly = false;
            // Allows 0 up to decimal.MaxValue with two decimal places.
            colProposedUnit.Minimum = 0;
            colProposedUnit.Maximum = decimal.MaxValue;
            colProposedUnit.DecimalPlaces = 2;
            colProposedUnit.ThousandsSeparator = true;
            colProposedUnit.MinimumWidth = 64;
            GRD.Columns.Add(colProposedUnit);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.Name = "Unit";
            colUnit.DataPropertyName = "Unit";
            colUnit.HeaderText = Properties.Resources.ColumnHeader_Unit;
            colUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            colUnit.ReadOnly = true;
            colUnit.MinimumWidth = 64;
            colUnit.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            GRD.Columns.Add(colUnit);

            DataGridViewCheckBoxColumn colResponsible = new DataGridViewCheckBoxColumn();
            colResponsible.Name = "Responsible";
            colResponsible.DataPropertyName = "Responsible";
            colResponsible.HeaderText = Properties.Resources.ColumnHeader_Responsible;
            colResponsible.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colResponsible.SortMode = DataGridViewColumnSortMode.NotSortable;
            colResponsible.ReadOnly = false;
            colResponsible.MinimumWidth = 60;
            GRD.Columns.Add(colResponsible);

            // Suspends constraint checks and notifications while the assignments are loaded.
            m_DataTable.BeginLoadData();
            foreach (ResourceRelation resource in task.Resources)
            {
                if (resource.Resource != null)
                {
                    DataRow dr = m_DataTable.NewRow();
                    dr[KeyColumnName] = resource.Resource.Key;
                    // Example: a stored fraction of 0.5 shows as 50.
                    dr["ProposedUnit"] = resource.ProposedUnit * 100;
                    dr["Unit"] = resource.UnitDisplayString;
                    dr["Responsible"] = resource.Responsible;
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
                // A constraint violation found here is shown in a message box rather than thrown.
                m_DataTable.EndLoadData();
            }
            catch (Exception E)
            {
                Helpers.ErrMsgBox(E.Message);
            }

            try
            {
                // Makes the loaded rows the baseline for the change detection in SaveValues.
                m_DataTable.AcceptChanges(KeyColumnName);
            }
            catch (Exception E)
            {
                Helpers.ErrMsgBox(E.Message);
            }

            // In a resource plan, only existing rows can be edited: adding and deleting rows are
            // disabled and the clear and delete buttons are hidden.
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
            {
                GRD.AllowUserToAddRows = false;
                GRD.AllowUserToDeleteRows = false;
                cmdClear.Visible = false;
                cmdDeleteItem.Visible = false;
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

            // first handle deleted resources
            m_DataTable.DeletedKeys.ForEach(key =>
                                            task.RemoveResource(key));

            // now add new or update existing ones
            foreach (DataRow dr in m_DataTable.Rows)
            {
                // Deletions were already applied, so a resource deleted and then entered again is
                // re-added here.
                if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified)
                {
                    // only interested in added or modified rows
                    continue;
                }

                if (dr[KeyColumnName] == DBNull.Value)
                {
                    // empty row
                    continue;
                }

                string resourceKey = dr[KeyColumnName, DataRowVersion.Current].SafeString();

                if (dr.RowState == DataRowState.Modified)
                {
                    // Example: a row switched from resource A to B removes A before B is added.
                    string oldResourceKey = dr[KeyColumnName, DataRowVersion.Original].SafeString();
                    if (oldResourceKey != resourceKey)
                    {
                        task.RemoveResource(oldResourceKey);
                    }
                }

                // Example: 75 percent is stored as 0.75; a missing Responsible value counts as
                // false.
                task.AddOrUpdateResource(resourceKey, dr["ProposedUnit"].SafeDouble() / 100d, dr["Responsible"].SafeBool(false));
            }

            // Runs only on saves that are not final in a resource plan diagram.
            if (!FinalSave && m_GanttControl.DiagramType== GanttControl.DiagramTypes.ResourcePlan)
            {
                m_GanttControl.AutoMoveItems();
            }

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
                if (components != null)
                {
                    components.Dispose();
                }
                if (bsResources != null)
                {
                    // Detaches the resource list before disposal so the combo column no longer
                    // refers to it.
                    bsResources.DataSource = null;
                    bsResources.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucTaskResources";
            this.ResumeLayout(false);
        }
    }
}
