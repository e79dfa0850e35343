namespace IS.Gantt.Dialogs.EditControls
{
  partial class ucProjectColumnSettings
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProjectColumnSettings));
      this.tabColumnSettings = new System.Windows.Forms.TabControl();
      this.tpGantt = new System.Windows.Forms.TabPage();
      this.ucDataGridColumnSettingsGantt = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
      this.tpResources = new System.Windows.Forms.TabPage();
      this.ucDataGridColumnSettingsResources = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
      this.tpResourcePlan = new System.Windows.Forms.TabPage();
      this.ucDataGridColumnSettingsResourcePlan = new IS.Gantt.Dialogs.EditControls.ucDataGridColumnSettings();
      this.tabColumnSettings.SuspendLayout();
      this.tpGantt.SuspendLayout();
      this.tpResources.SuspendLayout();
      this.tpResourcePlan.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabColumnSettings
      // 
      this.tabColumnSettings.Controls.Add(this.tpGantt);
      this.tabColumnSettings.Controls.Add(this.tpResources);
      this.tabColumnSettings.Controls.Add(this.tpResourcePlan);
      resources.ApplyResources(this.tabColumnSettings, "tabColumnSettings");
      this.tabColumnSettings.Name = "tabColumnSettings";
      this.tabColumnSettings.SelectedIndex = 0;
      // 
      // tpGantt
      // 
      this.tpGantt.Controls.Add(this.ucDataGridColumnSettingsGantt);
      resources.ApplyResources(this.tpGantt, "tpGantt");
      this.tpGantt.Name = "tpGantt";
      this.tpGantt.UseVisualStyleBackColor = true;
      // 
      // ucDataGridColumnSettingsGantt
      // 
      this.ucDataGridColumnSettingsGantt.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.ucDataGridColumnSettingsGantt, "ucDataGridColumnSettingsGantt");
      this.ucDataGridColumnSettingsGantt.Name = "ucDataGridColumnSettingsGantt";
      // 
      // tpResources
      // 
      this.tpResources.Controls.Add(this.ucDataGridColumnSettingsResources);
      resources.ApplyResources(this.tpResources, "tpResources");
      this.tpResources.Name = "tpResources";
      this.tpResources.UseVisualStyleBackColor = true;
      // 
      // ucDataGridColumnSettingsResources
      // 
      this.ucDataGridColumnSettingsResources.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.ucDataGridColumnSettingsResources, "ucDataGridColumnSettingsResources");
      this.ucDataGridColumnSettingsResources.Name = "ucDataGridColumnSettingsResources";
      // 
      // tpResourcePlan
      // 
      this.tpResourcePlan.Controls.Add(this.ucDataGridColumnSettingsResourcePlan);
      resources.ApplyResources(this.tpResourcePlan, "tpResourcePlan");
      this.tpResourcePlan.Name = "tpResourcePlan";
      this.tpResourcePlan.UseVisualStyleBackColor = true;
      // 
      // ucDataGridColumnSettingsResourcePlan
      // 
      this.ucDataGridColumnSettingsResourcePlan.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.ucDataGridColumnSettingsResourcePlan, "ucDataGridColumnSettingsResourcePlan");
      this.ucDataGridColumnSettingsResourcePlan.Name = "ucDataGridColumnSettingsResourcePlan";
      // 
      // ucProjectColumnSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabColumnSettings);
      this.Name = "ucProjectColumnSettings";
      this.tabColumnSettings.ResumeLayout(false);
      this.tpGantt.ResumeLayout(false);
      this.tpResources.ResumeLayout(false);
      this.tpResourcePlan.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TabControl tabColumnSettings;
    private System.Windows.Forms.TabPage tpGantt;
    private System.Windows.Forms.TabPage tpResources;
    private System.Windows.Forms.TabPage tpResourcePlan;
    private ucDataGridColumnSettings ucDataGridColumnSettingsGantt;
    private ucDataGridColumnSettings ucDataGridColumnSettingsResources;
    private ucDataGridColumnSettings ucDataGridColumnSettingsResourcePlan;
  }
}
