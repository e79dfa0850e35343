using System;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// Grid panel of the Phases tab: the groups of the Gantt control. Their dates follow the tasks
    /// inside them, so only name and description are edited in the grid.
    /// </summary>
    public class ucGroups : ucGridView
    {
        private System.ComponentModel.IContainer components;

        #region Construction

        public ucGroups()
        {
            InitializeComponent();

            GRD.AutoGenerateColumns = false;
            // New groups come only from the edit dialog, never from a blank grid row.
            GRD.AllowUserToAddRows = false;
            GRD.AllowUserToResizeRows = false;
        }

        #endregion

        #region Init

        public override void InitData()
        {
            GRD.Columns.Clear();
            DataSource = m_GanttControl.Groups;

            AddTextColumn("Text", Resources.ColumnHeader_Text, 240, false, false);
            AddTextColumn("StartDate", Resources.ColumnHeader_StartDate, 110, true, false);
            AddTextColumn("EndDate", Resources.ColumnHeader_EndDate, 110, true, false);
            AddTextColumn("Description", Resources.ColumnHeader_Description, 360, false, false);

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
                // Passing null as the item opens the dialog for a new group.
                using (GroupEditDialog dlg = new GroupEditDialog())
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
            if (m_GanttControl != null && GRD.CurrentRow != null && (gitem = GRD.CurrentRow.DataBoundItem as GroupItem) != null)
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
            // ucGroups
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ucGroups";
            this.Size = new System.Drawing.Size(607, 481);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
