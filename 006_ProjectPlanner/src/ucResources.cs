using System;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// Grid panel of the Assets tab: the resources of the Gantt control with type, role, skills
    /// and cost rates.
    /// </summary>
    public class ucResources : ucGridView
    {
        private System.ComponentModel.IContainer components;

        #region Construction

        public ucResources()
        {
            InitializeComponent();

            GRD.AutoGenerateColumns = false;
            // New resources come only from the edit dialog, never from a blank grid row.
            GRD.AllowUserToAddRows = false;
            GRD.AllowUserToResizeRows = false;
        }

        #endregion

        #region Init

        public override void InitData()
        {
            GRD.Columns.Clear();
            DataSource = m_GanttControl.Resources;

            AddTextColumn("Text", Resources.ColumnHeader_Text, 240, false, false);

            DataGridViewComboBoxColumn clmResourceType = new DataGridViewComboBoxColumn();
            clmResourceType.Name = "ResourceType";
            IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmResourceType, typeof(ResourceTypes));
            clmResourceType.DataPropertyName = "ResourceType";
            clmResourceType.HeaderText = Resources.ColumnHeader_ResourceType;
            clmResourceType.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(clmResourceType);

            AddTextColumn("Role", Resources.ColumnHeader_Role, 120, false, false);
            // Skills are assigned in the resource dialog; the grid lists them.
            AddTextColumn("ComputedSkills", Resources.ColumnHeader_ResourceSkills, 180, true, true);

            // Cost calculation
            AddCostColumns();

            AddTextColumn("Description", Resources.ColumnHeader_Description, 240, false, false);

            EnableControls();
        }

        #endregion

        #region Handling of NEW and EDIT Commands

        protected override void mnuNew_Click(object sender, EventArgs e)
        {
            base.mnuNew_Click(sender, e);

            if (m_GanttControl != null)
            {
                Program.CursorWait();
                // Passing null as the item opens the dialog for a new resource.
                using (ResourceEditDialog dlg = new ResourceEditDialog())
                {
                    dlg.Edit(m_GanttControl, null);
                    dlg.ShowDialog(this);
                }
            }
        }

        protected override void mnuEdit_Click(object sender, EventArgs e)
        {
            base.mnuEdit_Click(sender, e);

            GanttItem gitem;
            if (m_GanttControl != null && GRD.CurrentRow != null && (gitem = GRD.CurrentRow.DataBoundItem as ResourceItem) != null)
            {
                Program.CursorWait();
                m_GanttControl.EditItem(gitem);
                this.SelectGanttItem(gitem);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // ucResources
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ucResources";
            this.Size = new System.Drawing.Size(607, 481);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
