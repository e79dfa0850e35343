namespace IS.Gantt.Dialogs
{
    partial class DataGridColumnSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpGanttColumnSettings;
        private Gantt.Dialogs.EditControls.ucDataGridColumnSettings ucDataGridColumnSettingsGanttView;
        private System.Windows.Forms.TabPage tpResourcesColumnSettings;
        private Gantt.Dialogs.EditControls.ucDataGridColumnSettings ucDataGridColumnSettingsResourceView;
        private System.Windows.Forms.TabPage tpResourcePlanColumnSettings;
        private Gantt.Dialogs.EditControls.ucDataGridColumnSettings ucDataGridColumnSettingsResourcePlanView;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridColumnSettingsDialog));
            this.tpGanttColumnSettings = new System.Windows.Forms.TabPage();
            this.ucDataGridColumnSettingsGanttView = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
            this.tpResourcesColumnSettings = new System.Windows.Forms.TabPage();
            this.ucDataGridColumnSettingsResourceView = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
            this.tpResourcePlanColumnSettings = new System.Windows.Forms.TabPage();
            this.ucDataGridColumnSettingsResourcePlanView = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
            this.tabMain.SuspendLayout();
            this.tpGanttColumnSettings.SuspendLayout();
            this.tpResourcesColumnSettings.SuspendLayout();
            this.tpResourcePlanColumnSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpGanttColumnSettings);
            this.tabMain.Controls.Add(this.tpResourcesColumnSettings);
            this.tabMain.Controls.Add(this.tpResourcePlanColumnSettings);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // tpGanttColumnSettings
            // 
            this.tpGanttColumnSettings.Controls.Add(this.ucDataGridColumnSettingsGanttView);
            resources.ApplyResources(this.tpGanttColumnSettings, "tpGanttColumnSettings");
            this.tpGanttColumnSettings.Name = "tpGanttColumnSettings";
            this.tpGanttColumnSettings.UseVisualStyleBackColor = true;
            // 
            // ucDataGridColumnSettingsGanttView
            // 
            this.ucDataGridColumnSettingsGanttView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ucDataGridColumnSettingsGanttView, "ucDataGridColumnSettingsGanttView");
            this.ucDataGridColumnSettingsGanttView.Name = "ucDataGridColumnSettingsGanttView";
            // 
            // tpResourcesColumnSettings
            // 
            this.tpResourcesColumnSettings.Controls.Add(this.ucDataGridColumnSettingsResourceView);
            resources.ApplyResources(this.tpResourcesColumnSettings, "tpResourcesColumnSettings");
            this.tpResourcesColumnSettings.Name = "tpResourcesColumnSettings";
            this.tpResourcesColumnSettings.UseVisualStyleBackColor = true;
            // 
            // ucDataGridColumnSettingsResourceView
            // 
            this.ucDataGridColumnSettingsResourceView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ucDataGridColumnSettingsResourceView, "ucDataGridColumnSettingsResourceView");
            this.ucDataGridColumnSettingsResourceView.Name = "ucDataGridColumnSettingsResourceView";
            // 
            // tpResourcePlanColumnSettings
            // 
            this.tpResourcePlanColumnSettings.Controls.Add(this.ucDataGridColumnSettingsResourcePlanView);
            resources.ApplyResources(this.tpResourcePlanColumnSettings, "tpResourcePlanColumnSettings");
            this.tpResourcePlanColumnSettings.Name = "tpResourcePlanColumnSettings";
            this.tpResourcePlanColumnSettings.UseVisualStyleBackColor = true;
            // 
            // ucDataGridColumnSettingsResourcePlanView
            // 
            this.ucDataGridColumnSettingsResourcePlanView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ucDataGridColumnSettingsResourcePlanView, "ucDataGridColumnSettingsResourcePlanView");
            this.ucDataGridColumnSettingsResourcePlanView.Name = "ucDataGridColumnSettingsResourcePlanView";
            // 
            // DataGridColumnSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "DataGridColumnSettingsDialog";
            this.tabMain.ResumeLayout(false);
            this.tpGanttColumnSettings.ResumeLayout(false);
            this.tpResourcesColumnSettings.ResumeLayout(false);
            this.tpResourcePlanColumnSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
