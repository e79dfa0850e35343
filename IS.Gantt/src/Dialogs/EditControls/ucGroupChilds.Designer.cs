using System.Data;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Dialogs;
using IS.Gantt.Dialogs.EditControls;

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucGroupChilds : ucTableEditBase
    {
        private IExpandableItem m_ParentGroup;

        private System.ComponentModel.IContainer components;

        public IExpandableItem ParentGroup
        {
            get { return m_ParentGroup; }
        }

        public ucGroupChilds()
        {
            this.InitializeComponent();
            GRD.RowValidating += GRD_RowValidating;
        }

        private void GRD_RowValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            object newValue = GRD["ChildItem", e.RowIndex].Value;
            if (!(newValue is string))
            {
                return;
            }

            string itemKey = newValue.ToString();
            if (!string.IsNullOrEmpty(itemKey))
            {
                GanttItem item = m_GanttControl.Tasks.FindItemByKey(itemKey);
                if (item == null)
                {
                    item = m_GanttControl.Groups.FindItemByKey(itemKey);
                }

                if (item == null)
                {
                    item = m_GanttControl.Resources.FindItemByKey(itemKey);
                }

                if (item != null)
                {
                    GRD["ItemType", e.RowIndex].Value = (object)(string)ComboBoxHelpers.EnumToStringArray(typeof(GanttItemType))[(int)item.ItemType];
                }
            }
        }

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            GroupItem currentGroup = (GroupItem)item;
            m_DataTable = new TrackingDataTable<string>();
            DataColumn column = m_DataTable.Columns.Add("ChildItem", typeof(string));
            column.Unique = true;
            column = m_DataTable.Columns.Add("ItemType", typeof(string));
            GRD.AutoGenerateColumns = false;
            GRD.Columns.Clear();
            // Auto sizing is switched on after the columns are added: Mono sizes on each add before the
            // new row has the new cell.
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            BindGridToTable();

            var childItemColumn = new IS.Gantt.Dialogs.Controls.DataGridViewComboBoxColumnEx();
            childItemColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            childItemColumn.Name = "ChildItem";
            childItemColumn.DataPropertyName = "ChildItem";
            childItemColumn.HeaderText = Properties.Resources.ColumnHeader_ChildItem;
            childItemColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            childItemColumn.MinimumWidth = 240;
            childItemColumn.DisplayMember = "StringValue";
            childItemColumn.ValueMember = "ObjectAsString";

            var childItems = new System.Collections.Generic.List<GanttItem>();
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                foreach (TaskItem val in m_GanttControl.Tasks)
                {
                    childItems.Add(val);
                }
            }
            else
            {
                foreach (ResourceItem val in m_GanttControl.Resources)
                {
                    childItems.Add(val);
                }
            }

            foreach (GroupItem group in m_GanttControl.Groups)
            {
                if (group != currentGroup)
                {
                    childItems.Add(group);
                }
            }

            childItems.Sort(new GanttItemComparerByAlphabetText());
            foreach (GanttItem childItem in childItems)
            {
                childItemColumn.Items.Add(new ComboPair(childItem.Text, childItem.Key));
            }

            if (childItemColumn.Items.Count == 0)
            {
                childItemColumn.Items.Add(new ComboPair("", ""));
            }

            childItemColumn.DataSource = childItemColumn.Items;
            childItemColumn.Sorted = false;
            childItemColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            childItemColumn.ReadOnly = false;
            childItemColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(childItemColumn);

            var itemTypeColumn = new DataGridViewTextBoxColumn();
            itemTypeColumn.Name = "ItemType";
            itemTypeColumn.DataPropertyName = "ItemType";
            itemTypeColumn.HeaderText = Properties.Resources.ColumnHeader_ItemType;
            itemTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            itemTypeColumn.ReadOnly = true;
            itemTypeColumn.MinimumWidth = 80;
            GRD.Columns.Add(itemTypeColumn);
            itemTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            if (IsNew && m_GanttControl.ViewMode == GanttControl.ViewModes.Tasks && m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                m_DataTable.AcceptChanges("ChildItem");
                m_DataTable.BeginLoadData();
                int num = 0;
                foreach (GanttItem selectedItem in m_GanttControl.SelectedItems)
                {
                    if (num == 0)
                    {
                        m_ParentGroup = selectedItem.ParentItem;
                    }

                    DataRow row = m_DataTable.NewRow();
                    row["ChildItem"] = selectedItem.Key;
                    row["ItemType"] = (object)(string)ComboBoxHelpers.EnumToStringArray(typeof(GanttItemType))[(int)selectedItem.ItemType];
                    try
                    {
                        m_DataTable.Rows.Add(row);
                    }
                    catch
                    {
                    }

                    num++;
                }

                try
                {
                    m_DataTable.EndLoadData();
                }
                catch (System.Exception ex)
                {
                    Helpers.ErrMsgBox(ex.Message);
                }
            }
            else
            {
                m_DataTable.BeginLoadData();
                foreach (GanttItem childItem2 in currentGroup.ChildItems)
                {
                    DataRow row2 = m_DataTable.NewRow();
                    row2["ChildItem"] = childItem2.Key;
                    row2["ItemType"] = (object)(string)ComboBoxHelpers.EnumToStringArray(typeof(GanttItemType))[(int)childItem2.ItemType];
                    try
                    {
                        m_DataTable.Rows.Add(row2);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    m_DataTable.EndLoadData();
                }
                catch (System.Exception ex2)
                {
                    Helpers.ErrMsgBox(ex2.Message);
                }

                try
                {
                    m_DataTable.AcceptChanges("ChildItem");
                }
                catch (System.Exception ex3)
                {
                    Helpers.ErrMsgBox(ex3.Message);
                }
            }

            GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public override bool SaveValues(bool FinalSave)
        {
            GRD.Update();
            GRD.EndEdit(DataGridViewDataErrorContexts.LeaveControl);
            if (!IsNew && !IsModified)
            {
                return true;
            }

            GroupItem groupItem = (GroupItem)m_Item;
            groupItem.ClearChildItems();
            foreach (DataRow row in m_DataTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row["ChildItem"] == System.DBNull.Value)
                {
                    continue;
                }

                string childKey = row["ChildItem"].ToString();
                if (string.IsNullOrEmpty(childKey))
                {
                    continue;
                }

                GanttItem item = m_GanttControl.Tasks.FindItemByKey(childKey);
                if (item == null)
                {
                    item = m_GanttControl.Groups.FindItemByKey(childKey);
                }

                if (item == null)
                {
                    item = m_GanttControl.Resources.FindItemByKey(childKey);
                }

                if (item != null && !groupItem.ContainsChildDeep(item))
                {
                    groupItem.AddChild(item);
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucGroupChilds";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
