using System;
using System.Windows.Forms;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    /// <summary>
    /// A list with New, Edit, Delete and Clear buttons beside it for the pages of the server
    /// administration dialog; the derived pages fill the list and handle the buttons.
    /// </summary>
    public class ListViewEditBase : UserControl
    {
        public ListView LV;
        public Button cmdNew;
        public Button cmdEdit;
        public Button cmdDelete;
        public Button cmdClear;
        private FlowLayoutPanel flpButtons;

        /// <summary>
        /// The administration dialog the page sits in; null outside of one.
        /// </summary>
        public PppServerAdminDialog ParentDialog
        {
            get { return FindForm() as PppServerAdminDialog; }
        }

        public ListViewEditBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit and Delete need a selected row, Clear a row at all (the pages call it after a fill).
        /// </summary>
        public void EnableControls()
        {
            cmdEdit.Enabled = LV.SelectedIndices.Count > 0;
            cmdDelete.Enabled = LV.SelectedIndices.Count > 0;
            cmdClear.Enabled = LV.Items.Count > 0;
        }

        private void InitializeComponent()
        {
            this.LV = new System.Windows.Forms.ListView();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClear = new System.Windows.Forms.Button();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // LV
            // 
            this.LV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV.HideSelection = false;
            this.LV.MultiSelect = false;
            this.LV.Name = "LV";
            this.LV.TabIndex = 0;
            this.LV.UseCompatibleStateImageBehavior = false;
            this.LV.View = System.Windows.Forms.View.Details;
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.cmdNew, this.cmdEdit, this.cmdDelete, this.cmdClear });
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.flpButtons.Width = 100;
            this.flpButtons.TabIndex = 1;
            // 
            // cmdNew, cmdEdit, cmdDelete, cmdClear
            // 
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Text = "&New...";
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Text = "&Edit...";
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Text = "&Delete";
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Text = "Delete &all";
            foreach (Button button in new[] { this.cmdNew, this.cmdEdit, this.cmdDelete, this.cmdClear })
            {
                button.Size = new System.Drawing.Size(88, 24);
                button.UseVisualStyleBackColor = true;
            }
            // 
            // ListViewEditBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LV);
            this.Controls.Add(this.flpButtons);
            this.Name = "ListViewEditBase";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(480, 320);
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
