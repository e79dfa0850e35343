/*
 * Lets the user edit a task's list of work entries in a grid, one row per work item, and writes
 * them back to the task. InitData builds a fresh DataTable, defines the grid columns, fills one
 * row per WorkItem and moves a CheckedListBox into the grid for picking preferred resources. The
 * edit handlers share the current row's ResourceKeys list, CurrentSkill and bItemCheckFlag:
 * CellBeginEdit shows the list filtered by the row's skill, and CellEndEdit writes the checked
 * resources back or prunes them after a skill change. SaveValues rebuilds the task's work from the
 * table rows, so InitData must run before any editing or saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using IS.Foundation;

namespace IS.Gantt.Dialogs.EditControls
{
    public partial class ucTaskWorks : ucTableEditBase
    {
        /// <summary>
        /// Data source for the skill combo column; created once, reused when InitData runs again,
        /// and released in Dispose.
        /// </summary>
        BindingSource sbSkills;
        /// <summary>
        /// These are grid column positions, fixed by the order of the GRD.Columns.Add calls in
        /// InitData (ProposedWorkHours 0, WorkHours 1, MaxEntities 2, Skill 3, Resources 4,
        /// AssignedResources 5), not table column positions; ResourceKeys has no grid column, so
        /// reordering those Add calls breaks both edit handlers.
        /// </summary>
        private const Int32 c_SkillColumnIndex = 3;
        private const Int32 c_PreferredResourcesColumnIndex = 4;
        /// <summary>
        /// Display text of the combo entry whose key is the empty string, the entry meaning no
        /// specific skill.
        /// </summary>
        String OtherSkills;
        /// <summary>
        /// Set by ItemCheck and cleared once CellBeginEdit has filled the list, so CellEndEdit only
        /// writes back when the user actually toggled an item.
        /// </summary>
        bool bItemCheckFlag;

        /// <summary>
        /// Returns the List instance stored in the current row, not a copy, so callers that clear
        /// or add to it change the row's data in place; null when there is no current row or bound
        /// item, when reading them throws, or when the cell holds DBNull (the as cast yields null
        /// for it).
        /// </summary>
        private List<String> CurrentResourceKeys
        {
            get {
                try
                {
                    if (GRD.CurrentRow == null || GRD.CurrentRow.DataBoundItem == null)
                        return null;
                }
                catch (Exception)
                {
                    return null;
                }
                DataRowView drv = (DataRowView)GRD.CurrentRow.DataBoundItem;
                if (drv.Row["ResourceKeys"] == null)
                    return null;
                else
                    return drv.Row["ResourceKeys"] as List<string>;
            }
        }

        /// <summary>
        /// Skill key the cell held when a skill edit began; compared in CellEndEdit and reset to
        /// empty afterwards.
        /// </summary>
        private String CurrentSkill = "";

		/// <summary>
		/// Event hooks are attached once here, while the table and columns they rely on are only
		/// built in InitData.
		/// </summary>
		public ucTaskWorks()
		{
			InitializeComponent();
			GRD.CellBeginEdit += GRD_CellBeginEdit;
			GRD.CellEndEdit += GRD_CellEndEdit;
			GRD.Scroll += GRD_Scroll;
			GRD.ColumnWidthChanged += GRD_ColumnWidthChanged;
			this.OtherSkills = Properties.Resources.OtherSkills;
		}

        /// <summary>
        /// Rebuilds table, columns and rows on every call, so it can be called again for another
        /// task item; the item is assumed to be a TaskItem.
        /// </summary>
        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);

            TaskItem ti = (TaskItem) item;

            // Do not allow duplicate skills
            if (m_DataTable != null)
            {
                // A table left from an earlier InitData call is disposed before being replaced.
                m_DataTable.Dispose();
            }
            m_DataTable = new TrackingDataTable<String>();

            DataColumn column = m_DataTable.Columns.Add("ProposedWorkHours", typeof(TimeSpan));
            column.DefaultValue = TimeSpan.Zero;

            column = m_DataTable.Columns.Add("WorkHours", typeof(String));
            column.DefaultValue = "-";

            column = m_DataTable.Columns.Add("MaxEntities", typeof(int));
            column.DefaultValue = 0;

            column = m_DataTable.Columns.Add("Skill", typeof(String));
            // Two rows with the same skill key, including two with the empty key, break this
            // constraint; because loading runs between BeginLoadData and EndLoadData, such a clash
            // is reported by EndLoadData and shown in a message box.
            column.Unique = true;

            column = m_DataTable.Columns.Add("Resources", typeof(String));

            column = m_DataTable.Columns.Add("ResourceKeys", typeof(List<string>));

            column = m_DataTable.Columns.Add("AssignedResources", typeof(String));
            column.DefaultValue = "-";

            // -------------------------------------------
            m_DataTable.TableNewRow += m_DataTable_TableNewRow;
            // -------------------------------------------


            GRD.AutoGenerateColumns = false;
            // With auto generation off the grid shows only the columns added below, which is why
            // ResourceKeys stays hidden.
            GRD.Columns.Clear();

            BindGridToTable();

            // ------------------------------------------------------------
            // Column: ProposedWorkHours
            // ------------------------------------------------------------
            Controls.DataGridViewDurationTextBoxColumn dgcTW = new Controls.DataGridViewDurationTextBoxColumn();
            dgcTW.Name = "ProposedWorkHours";
            dgcTW.DataPropertyName = "ProposedWorkHours";
            dgcTW.HeaderText = Properties.Resources.ColumnHeader_ProposedWorkHours;
            dgcTW.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dgcTW.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcTW.ReadOnly = false;
            dgcTW.MinimumWidth = 80;
            dgcTW.DurationType = TaskItem.DurationTypes.TotalWorkingHours;
            GRD.Columns.Add(dgcTW);

            // ------------------------------------------------------------
            // Column: WorkHours
            // ------------------------------------------------------------

            DataGridViewTextBoxColumn dgvbc = new DataGridViewTextBoxColumn();
            dgvbc.Name = "WorkHours";
            dgvbc.DataPropertyName = "WorkHours";
            dgvbc.HeaderText = Properties.Resources.ColumnHeader_WorkHours;
            dgvbc.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dgvbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Display only; the value comes from the work item and SaveValues never reads it back.
            dgvbc.ReadOnly = true;
            dgvbc.MinimumWidth = 64;
            dgvbc.DefaultCellStyle.BackColor = SystemColors.Control;
            GRD.Columns.Add(dgvbc);

            // ------------------------------------------------------------
            // Column: Max Entities
            // ------------------------------------------------------------
            Controls.DataGridViewNumericUpDownColumn nudColumn = new Controls.DataGridViewNumericUpDownColumn();
            nudColumn.Name = "MaxEntities";
            nudColumn.DataPropertyName = "MaxEntities";
            nudColumn.HeaderText = Properties.Resources.ColumnHeader_MaxEntities;
            nudColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            nudColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            nudColumn.ReadOnly = false;
            nudColumn.Minimum = 0;
            // Matches the int column type, so any non-negative whole number is accepted.
            nudColumn.Maximum = int.MaxValue;
            nudColumn.DecimalPlaces = 0;
            nudColumn.ThousandsSeparator = true;
            GRD.Columns.Add(nudColumn);

            // ------------------------------------------------------------
            // Column: Skills
            // ------------------------------------------------------------

            Controls.DataGridViewComboBoxColumnEx dgvcSkillsColumn = new Controls.DataGridViewComboBoxColumnEx();
            dgvcSkillsColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            dgvcSkillsColumn.Name = "Skill";
            dgvcSkillsColumn.DataPropertyName = "Skill";
            dgvcSkillsColumn.MinimumWidth = 80;
            dgvcSkillsColumn.HeaderText = Properties.Resources.ColumnHeader_Skill;
            dgvcSkillsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The cell stores the key (ObjectAsString) and displays the name (StringValue), so the
            // table's Skill column holds skill keys.
            dgvcSkillsColumn.DisplayMember = "StringValue";
            dgvcSkillsColumn.ValueMember = "ObjectAsString";

            if (sbSkills == null)
            {
                sbSkills = new BindingSource();
            }
            // The empty-key entry comes first, then skills sorted by name; for skills Weld (k2)
            // and Cut (k1) the list is [OtherSkills/"", Cut/k1, Weld/k2]. Capacity is the skill
            // count plus one for that first entry.
            List<ComboPair> skillPairs = new List<ComboPair>(m_GanttControl.Skills.Count + 1);
            skillPairs.Add(new ComboPair(OtherSkills, String.Empty));
            skillPairs.AddRange(m_GanttControl.Skills.OrderBy(t => t.Text).Select(t => new ComboPair(t.Text, t.Key)));
            sbSkills.DataSource = skillPairs;
            dgvcSkillsColumn.DataSource = sbSkills;

            dgvcSkillsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvcSkillsColumn.ReadOnly = false;
            dgvcSkillsColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            GRD.Columns.Add(dgvcSkillsColumn);

            // ------------------------------------------------------------
            // Column: Resource Keys
            // ------------------------------------------------------------
            DataGridViewTextBoxColumn prefResources = new DataGridViewTextBoxColumn();
            prefResources.Name = "Resources";
            prefResources.DataPropertyName = "Resources";
            prefResources.HeaderText = Properties.Resources.ColumnHeader_PreferredResources;
            prefResources.SortMode = DataGridViewColumnSortMode.NotSortable;
            prefResources.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            prefResources.MinimumWidth = 120;

            // This initial fill with every resource is replaced each time a Resources cell starts
            // editing.
            checkedListBox1.BeginUpdate();
            foreach (var ri in m_GanttControl.Resources)
            {
                checkedListBox1.Items.Add(new ComboPair(ri.Text, ri.Key));
            }
            checkedListBox1.EndUpdate();

            prefResources.ReadOnly = false;
            GRD.Columns.Add(prefResources);

            DataGridViewTextBoxColumn dgvbcAssignedResource = new DataGridViewTextBoxColumn();
            dgvbcAssignedResource.Name = "AssignedResources";
            dgvbcAssignedResource.DataPropertyName = "AssignedResources";
            dgvbcAssignedResource.HeaderText = Properties.Resources.ColumnHeader_AssignedResources;
            dgvbcAssignedResource.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvbcAssignedResource.MinimumWidth = 120;
            dgvbcAssignedResource.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvbcAssignedResource.ReadOnly = true;
            dgvbcAssignedResource.DefaultCellStyle.BackColor = SystemColors.Control;
            GRD.Columns.Add(dgvbcAssignedResource);

            // ------------------------------------------------------------
            // Populate work
            // ------------------------------------------------------------

            m_DataTable.BeginLoadData();
            // One row per WorkItem; values are set on the detached row and the row is added only
            // at the end.
            foreach(WorkItem work in ti.Works)
            {
                DataRow newRow = m_DataTable.NewRow();
                // Hours are held as a double on the item and as a TimeSpan in the table; 2.5
                // becomes 02:30:00 here and SaveValues turns it back into 2.5 with TotalHours.
                newRow["ProposedWorkHours"] = TimeSpan.FromHours(work.ProposedWorkHours);
                newRow["WorkHours"] = work.WorkHoursDisplayString;

                newRow["MaxEntities"] = work.MaxEntities;

                // A missing skill or one with empty text maps to the empty key, which selects the
                // OtherSkills entry in the combo.
                if (work.Skill == null || work.Skill.Text == "")
                    newRow["Skill"] = "";
                else
                    newRow["Skill"] = work.Skill.Key;

                StringBuilder   SB = new StringBuilder();
                List<string>    li = new List<string>();
                // Builds the display text and the key list in the same order, skipping null
                // entries; resources A (kA) and B (kB) give "A, B" and [kA, kB].
                work.PreferredResources.ForEach(ri =>
                                                {
                                                    if(ri != null)
                                                    {
                                                        if(SB.Length > 0)
                                                        {
                                                            SB.Append(", ");
                                                        }
                                                        SB.Append(ri.Text);
                                                        li.Add(ri.Key);
                                                    }
                                                });
                newRow["Resources"] = SB.ToString();
                // Replaces the empty list TableNewRow put in the row.
                newRow["ResourceKeys"] = li;

                StringBuilder SB2 = new StringBuilder();
                // Assigned resources only feed a read-only display column and are not saved back.
                foreach (var ar in work.AssignedResources)
                {
                    if(ar != null && ar.Resource != null)
                    {
                        if (SB2.Length > 0)
                        {
                            SB2.Append(", ");
                        }
                        SB2.Append(ar.Resource.Text);
                    }
                }
                newRow["AssignedResources"] = SB2.ToString();

                // A row whose Add throws is left out and the loop goes on with the next work item.
                try
                {
                    m_DataTable.Rows.Add(newRow);
                }
                catch
                {
                }
            }

            // Also ensures the grid has an editable row when the task has no work.
            if(m_DataTable.Rows.Count == 0)
            {
                // add a row (prior to 8.1.3, BindGridToTable() would effectively do this)
                // but if they have task sharing on, there can be saving problems
                // (implied tasks not equal to other shared tasks)
                DataRow newRow = m_DataTable.NewRow();
                newRow["Skill"] = String.Empty;
                try
                {
                    m_DataTable.Rows.Add(newRow);
                }
                catch
                {
                }
            }

            try
            {
            m_DataTable.EndLoadData();
            }
            catch(Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
            }

            try
            {
                // Marks the loaded rows and the placeholder row Unchanged, so only later user
                // edits remain pending on the table.
                m_DataTable.AcceptChanges();
            }
            catch(Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
            }
            GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // ------------------------------------------------------------
            // People column edit setup
            // ------------------------------------------------------------


            checkedListBox1.Visible = false;
            // Parenting the list box to the grid puts its Location in grid coordinates, the same
            // space GetCellDisplayRectangle returns, so a cell rectangle can be used as is.
            Controls.Remove(checkedListBox1);
            GRD.Controls.Add(checkedListBox1);
            checkedListBox1.SelectionMode = SelectionMode.One;
            checkedListBox1.DisplayMember = "StringValue";
            checkedListBox1.ValueMember = "ObjectAsString";
            // A single click toggles an item, and each toggle raises ItemCheck.
            checkedListBox1.CheckOnClick = true;
            checkedListBox1.ItemCheck += checkedListBox1_ItemCheck;
        }

        void m_DataTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["ResourceKeys"] = new List<String>();
        }

        /// <summary>
        /// Dirtying the cell makes the grid treat the Resources cell as changed, even though its
        /// text is only written in CellEndEdit.
        /// </summary>
        void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bItemCheckFlag = true;
            GRD.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// For the Resources column, refills the list box with resources that have the row's skill,
        /// checks those in the row's key list and places the box over the cell; for the Skill
        /// column it records the old key.
        /// </summary>
        void GRD_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == c_PreferredResourcesColumnIndex)
            {
                Rectangle rect;
                Int32 totalItemHeight;
                rect = GRD.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                checkedListBox1.BeginUpdate();
                checkedListBox1.Items.Clear();

                String skillKey = GRD.CurrentRow.Cells["Skill"].Value.ToString();
                // When the key finds no skill item, the filter is off and every resource is
                // listed.
                SkillItem skillItem = m_GanttControl.Skills.FindItemByKey(skillKey);
                List<String> list = CurrentResourceKeys;
                // Becomes true as soon as any resource is added to the list.
                Boolean bFilteredDown = false;

                foreach (ResourceItem ri in m_GanttControl.Resources)
                {
                    if (skillItem == null || ri.ContainsSkill(skillItem.Key))
                    {
                        bFilteredDown = true;
                        Int32 idx = checkedListBox1.Items.Add(new ComboPair(ri.Text, ri.Key));
                        // Check state comes from the row's key list; with no list nothing is
                        // checked.
                        checkedListBox1.SetItemChecked(idx, list == null ? false : list.Contains(ri.Key));
                    }
                }

                // Items are shown alphabetically by display text, so CheckedItems is read back in
                // that order.
                checkedListBox1.Sorted = true;
                checkedListBox1.EndUpdate();

                if (bFilteredDown)
                {
                    // One spare item height is added; with an item height of 16 and 5 items the
                    // box wants 96 pixels.
                    totalItemHeight = checkedListBox1.ItemHeight * (checkedListBox1.Items.Count + 1);
                    checkedListBox1.IntegralHeight = true;
                }
                else
                {
                    // With nothing to show the box is just the size of the cell.
                    totalItemHeight = rect.Height;
                    checkedListBox1.IntegralHeight = false;
                }

                checkedListBox1.Location = rect.Location;
                // The line below ensures that the check box will drop up, down or not at all based on which
                //  is closest to the task row in the grid.
                checkedListBox1.Size = new Size(rect.Width, Math.Min((GRD.Height - checkedListBox1.Top), totalItemHeight));
                checkedListBox1.Visible = true;
                checkedListBox1.BringToFront();
                // SetItemChecked above raises ItemCheck too, so the flag is cleared here to count
                // only the user's clicks.
                this.bItemCheckFlag = false;
            }
            else if (e.ColumnIndex == c_SkillColumnIndex)
            {
                // Save off the original value
                CurrentSkill = GRD.CurrentCell.Value.ToString();
            }
        }

        /// <summary>
        /// Ends both custom edits: for Resources it commits the user's checks and hides the list
        /// box; for Skill it drops preferred resources that lack the new skill.
        /// </summary>
        void GRD_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == c_PreferredResourcesColumnIndex)
            {
                if (bItemCheckFlag)
                { 
                    switch (e.ColumnIndex)
                    {
                        case c_PreferredResourcesColumnIndex:
                        {
                            // Update the TrackingDataTable view
                            StringBuilder sb = new StringBuilder();

                            // Names are joined in the list's sorted order, e.g. "Ann, Bob".
                            foreach (ComboPair cp in checkedListBox1.CheckedItems)
                            {
                                if (sb.Length > 0)
                                {
                                    sb.Append(", ");
                                }
                                sb.Append(cp.StringValue);
                            }

                            // On the grid's new row with nothing checked nothing is written, so
                            // opening and closing the list does not create a row.
                            if(sb.Length > 0 || !GRD.CurrentRow.IsNewRow)
                            {
                                // The same CheckedItems walk produces the key list below, so names
                                // and keys stay in the same order.
                                GRD.CurrentCell.Value = sb.ToString();

                                // Build the underlying string list
                                List<String> list = CurrentResourceKeys;
                                // Filled in place because this is the row's own list; with no list
                                // only the display text changes.
                                if (list != null)
                                {
                                    list.Clear();
                                    foreach (ComboPair cp in checkedListBox1.CheckedItems)
                                    {
                                        list.Add(cp.ObjectAsString);
                                    }
                                }

                                GRD.NotifyCurrentCellDirty(true);
                            }
                            break;
                        }
                    }
                }
                checkedListBox1.Visible = false;
            }
            else if( e.ColumnIndex == c_SkillColumnIndex)
            {
                // Only runs when the chosen key differs from the one saved at begin edit.
                if( GRD.CurrentCell != null && GRD.CurrentCell.Value != null && GRD.CurrentCell.Value.ToString() != CurrentSkill)
                {
                    String newSkill = GRD.CurrentCell.Value.ToString();
                    SkillItem skillItem = m_GanttControl.Skills.FindItemByKey(newSkill);
                    // When no skill item is found for the new key, the preferred resources are
                    // left as they are.
                    if( skillItem != null && CurrentResourceKeys != null)
                    {
                        List<String> list = CurrentResourceKeys;
                        // Walking backwards lets entries be removed without skipping the next one;
                        // keys [kA, kB, kC] where only kB lacks the skill become [kA, kC].
                        for (int iItem = list.Count - 1; iItem >= 0; iItem--)
                        {
                            String resKey = list[iItem];
                            ResourceItem ri = m_GanttControl.Resources.FindItemByKey(resKey);
                            if (!ri.ContainsSkill(skillItem.Key))
                            {
                                list.Remove(resKey);
                            }
                        }

                        // Rebuilds the display text from the pruned keys, e.g. "A, C", so text and
                        // keys agree again.
                        StringBuilder sb = new StringBuilder();

                        foreach (String resourceKey in list)
                        {
                            if(sb.Length > 0)
                            {
                                sb.Append(", ");
                            }
                            sb.Append(m_GanttControl.Resources.FindItemByKey(resourceKey).Text);
                        }
                        GRD.CurrentRow.Cells["Resources"].Value = sb.ToString();
                    }
                }
                // Cleared so the next skill edit starts from its own original value.
                CurrentSkill = "";
            }
        }

        /// <summary>
        /// Keeps an open list box attached to its cell while the grid scrolls, using the same
        /// height rule as CellBeginEdit with one spare item.
        /// </summary>
        void GRD_Scroll(object sender, ScrollEventArgs e)
        {
            //When scrolling the grid we need to also move the checkbox control
            if (checkedListBox1.Visible && GRD.CurrentCell != null && GRD.CurrentCell.ColumnIndex == c_PreferredResourcesColumnIndex)
            {
                //move the control with the current cell location
                Rectangle rect = GRD.GetCellDisplayRectangle(
                    GRD.CurrentCell.ColumnIndex,
                    GRD.CurrentCell.RowIndex,
                    true);
                checkedListBox1.Location = rect.Location;
                checkedListBox1.Width = rect.Width;
                Int32 itemHeight = checkedListBox1.ItemHeight * (checkedListBox1.Items.Count + 1);
                checkedListBox1.Height = Math.Min((GRD.Height - checkedListBox1.Top), itemHeight);
            }
        }

        /// <summary>
        /// Only position and width follow the column; the height stays as set when editing began.
        /// </summary>
        void GRD_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //When resizing the column width we need to also resize the checkbox control
            if (checkedListBox1.Visible && GRD.CurrentCell != null && GRD.CurrentCell.ColumnIndex == c_PreferredResourcesColumnIndex)
            {
                //move the control with the current cell location
                Rectangle rect = GRD.GetCellDisplayRectangle(
                    GRD.CurrentCell.ColumnIndex,
                    GRD.CurrentCell.RowIndex,
                    true);
                checkedListBox1.Location = rect.Location;
                checkedListBox1.Width = rect.Width;
            }
        }

        /// <summary>
        /// Replaces the task's entire work list with one WorkItem per remaining row, between
        /// BeginEdit and EndEdit; when the control is neither new nor modified the task is left
        /// untouched, and the result is true on every path.
        /// </summary>
        public override Boolean SaveValues(Boolean FinalSave)
        {
            GRD.Update();

            if (!IsNew && !IsModified)
            {
                return true;
            }

            TaskItem ti = (TaskItem) m_Item;

            ti.BeginEdit();

            ti.ClearWork();

            foreach (DataRow r in m_DataTable.Rows)
            {
                // Values of a deleted row cannot be read as current values, so such rows are
                // skipped.
                if (r.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                WorkItem wi = new WorkItem();

                // Only a TimeSpan is converted; otherwise the new item's default hours remain.
                if (r["ProposedWorkHours"] is TimeSpan)
                {
                    wi.ProposedWorkHours = ((TimeSpan)r["ProposedWorkHours"]).TotalHours;
                }

                if (r["MaxEntities"] != null)
                {
                    wi.MaxEntities = (Int32)r["MaxEntities"];
                }

                // The empty key of the OtherSkills entry leaves the work item without a skill.
                String SkillKey = r["Skill"].SafeString();
                if (!SkillKey.IsNullOrEmpty())
                {
                    wi.Skill = m_GanttControl.Skills.FindItemByKey(SkillKey);
                }

                // Keys whose resource can no longer be found are dropped rather than saved.
                List<String> PreferredResourceKeys = ((List<string>)r["ResourceKeys"]);
                foreach (String ri_Key in PreferredResourceKeys)
                {
                    ResourceItem ri = m_GanttControl.Resources.FindItemByKey(ri_Key);
                    if (ri != null)
                    {
                        wi.AddPreferredResource(ri.Key);
                    }
                }

                ti.AddWork(wi);
            }

            ti.EndEdit();

            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The binding source is detached from its list before being disposed, and the
                // container is disposed only if it was created.
                GRD.SuspendErrors = true;
                if (components != null) components.Dispose();
                if (this.sbSkills != null)
                {
                    this.sbSkills.DataSource = null;
                    this.sbSkills.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
