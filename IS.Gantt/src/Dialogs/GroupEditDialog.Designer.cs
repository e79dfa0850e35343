namespace IS.Gantt.Dialogs
{
    partial class GroupEditDialog : EditFormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditDialog));
            this.tabPageDescription = new System.Windows.Forms.TabPage();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tabPageChildItems = new System.Windows.Forms.TabPage();
            this.ucGroupChilds1 = new IS.Gantt.Dialogs.EditControls.ucGroupChilds();
            this.tabPageParentGroup = new System.Windows.Forms.TabPage();
            this.ucParentGroup1 = new IS.Gantt.Dialogs.EditControls.ucParentGroup();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.ucWrappedBarFormatStyle1 = new IS.Gantt.Dialogs.EditControls.ucWrappedBarFormatStyle();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.ucPropertiesEdit1 = new IS.Gantt.Dialogs.EditControls.ucPropertiesEdit();
            this.tabPageSummary = new System.Windows.Forms.TabPage();
            this.ucGroupSummary1 = new IS.Gantt.Dialogs.EditControls.ucGroupSummary();
            this.tabMain.SuspendLayout();
            this.tabPageDescription.SuspendLayout();
            this.tabPageChildItems.SuspendLayout();
            this.tabPageParentGroup.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tabPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageSummary);
            this.tabMain.Controls.Add(this.tabPageChildItems);
            this.tabMain.Controls.Add(this.tabPageDescription);
            this.tabMain.Controls.Add(this.tabPageParentGroup);
            this.tabMain.Controls.Add(this.tabPageFormat);
            this.tabMain.Controls.Add(this.tabPageProperties);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // InfoControl
            // 
            resources.ApplyResources(this.InfoControl, "InfoControl");
            // 
            // tabPageDescription
            // 
            this.tabPageDescription.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.tabPageDescription, "tabPageDescription");
            this.tabPageDescription.Name = "tabPageDescription";
            this.tabPageDescription.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.AcceptsTab = true;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // tabPageChildItems
            // 
            this.tabPageChildItems.Controls.Add(this.ucGroupChilds1);
            resources.ApplyResources(this.tabPageChildItems, "tabPageChildItems");
            this.tabPageChildItems.Name = "tabPageChildItems";
            this.tabPageChildItems.UseVisualStyleBackColor = true;
            // 
            // ucGroupChilds1
            // 
            this.ucGroupChilds1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucGroupChilds1, "ucGroupChilds1");
            this.ucGroupChilds1.Name = "ucGroupChilds1";
            // 
            // tabPageParentGroup
            // 
            this.tabPageParentGroup.Controls.Add(this.ucParentGroup1);
            resources.ApplyResources(this.tabPageParentGroup, "tabPageParentGroup");
            this.tabPageParentGroup.Name = "tabPageParentGroup";
            this.tabPageParentGroup.UseVisualStyleBackColor = true;
            // 
            // ucParentGroup1
            // 
            this.ucParentGroup1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucParentGroup1, "ucParentGroup1");
            this.ucParentGroup1.Name = "ucParentGroup1";
            this.ucParentGroup1.ParentGroupKey = "";
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Controls.Add(this.ucWrappedBarFormatStyle1);
            resources.ApplyResources(this.tabPageFormat, "tabPageFormat");
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // ucWrappedBarFormatStyle1
            // 
            this.ucWrappedBarFormatStyle1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucWrappedBarFormatStyle1, "ucWrappedBarFormatStyle1");
            this.ucWrappedBarFormatStyle1.Name = "ucWrappedBarFormatStyle1";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.ucPropertiesEdit1);
            resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // ucPropertiesEdit1
            // 
            this.ucPropertiesEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucPropertiesEdit1, "ucPropertiesEdit1");
            this.ucPropertiesEdit1.Name = "ucPropertiesEdit1";
            // 
            // tabPageSummary
            // 
            this.tabPageSummary.Controls.Add(this.ucGroupSummary1);
            resources.ApplyResources(this.tabPageSummary, "tabPageSummary");
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPageSummary.UseVisualStyleBackColor = true;
            // 
            // ucGroupSummary1
            // 
            this.ucGroupSummary1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucGroupSummary1, "ucGroupSummary1");
            this.ucGroupSummary1.Name = "ucGroupSummary1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "GroupEditDialog";
            this.tabMain.ResumeLayout(false);
            this.tabPageDescription.ResumeLayout(false);
            this.tabPageDescription.PerformLayout();
            this.tabPageChildItems.ResumeLayout(false);
            this.tabPageParentGroup.ResumeLayout(false);
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region Controls

        public System.Windows.Forms.TabPage tabPageDescription;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.TabPage tabPageChildItems;
        public EditControls.ucGroupChilds ucGroupChilds1;
        public System.Windows.Forms.TabPage tabPageParentGroup;
        public EditControls.ucParentGroup ucParentGroup1;
        public System.Windows.Forms.TabPage tabPageFormat;
        public System.Windows.Forms.TabPage tabPageProperties;
        public EditControls.ucPropertiesEdit ucPropertiesEdit1;
        private EditControls.ucWrappedBarFormatStyle ucWrappedBarFormatStyle1;
        private System.Windows.Forms.TabPage tabPageSummary;
        private EditControls.ucGroupSummary ucGroupSummary1;
        #endregion
    }
}
