namespace IS.Gantt.Dialogs.EditControls
{
  partial class ucParentGroup
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    public System.Windows.Forms.RadioButton radCreateGroup;
    public System.Windows.Forms.RadioButton radAssignGroup;
    public System.Windows.Forms.TextBox txtNewGroupName;
    public System.Windows.Forms.Label lblNewGroupName;
    public System.Windows.Forms.ComboBox cboGroups;
    private System.Windows.Forms.TableLayoutPanel tlpParentGroup;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucParentGroup));
      this.radCreateGroup = new System.Windows.Forms.RadioButton();
      this.radAssignGroup = new System.Windows.Forms.RadioButton();
      this.txtNewGroupName = new System.Windows.Forms.TextBox();
      this.lblNewGroupName = new System.Windows.Forms.Label();
      this.cboGroups = new System.Windows.Forms.ComboBox();
      this.tlpParentGroup = new System.Windows.Forms.TableLayoutPanel();
      this.tlpParentGroup.SuspendLayout();
      this.SuspendLayout();

      // radCreateGroup
      resources.ApplyResources(this.radCreateGroup, "radCreateGroup");
      this.tlpParentGroup.SetColumnSpan(this.radCreateGroup, 2);
      this.radCreateGroup.Name = "radCreateGroup";
      this.radCreateGroup.UseVisualStyleBackColor = true;

      // radAssignGroup
      resources.ApplyResources(this.radAssignGroup, "radAssignGroup");
      this.radAssignGroup.Checked = true;
      this.tlpParentGroup.SetColumnSpan(this.radAssignGroup, 2);
      this.radAssignGroup.Name = "radAssignGroup";
      this.radAssignGroup.TabStop = true;
      this.radAssignGroup.UseVisualStyleBackColor = true;

      // txtNewGroupName
      resources.ApplyResources(this.txtNewGroupName, "txtNewGroupName");
      this.txtNewGroupName.Name = "txtNewGroupName";

      // lblNewGroupName
      resources.ApplyResources(this.lblNewGroupName, "lblNewGroupName");
      this.lblNewGroupName.Name = "lblNewGroupName";

      // cboGroups
      resources.ApplyResources(this.cboGroups, "cboGroups");
      this.cboGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboGroups.FormattingEnabled = true;
      this.cboGroups.Name = "cboGroups";

      // tlpParentGroup
      resources.ApplyResources(this.tlpParentGroup, "tlpParentGroup");
      this.tlpParentGroup.Controls.Add(this.radAssignGroup, 0, 0);
      this.tlpParentGroup.Controls.Add(this.radCreateGroup, 0, 2);
      this.tlpParentGroup.Controls.Add(this.cboGroups, 1, 1);
      this.tlpParentGroup.Controls.Add(this.lblNewGroupName, 1, 3);
      this.tlpParentGroup.Controls.Add(this.txtNewGroupName, 1, 4);
      this.tlpParentGroup.Name = "tlpParentGroup";

      // ucParentGroup
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tlpParentGroup);
      this.Name = "ucParentGroup";
      this.tlpParentGroup.ResumeLayout(false);
      this.tlpParentGroup.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
