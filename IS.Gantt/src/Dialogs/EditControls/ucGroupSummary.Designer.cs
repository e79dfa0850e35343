namespace IS.Gantt.Dialogs.EditControls {
	using System.Windows.Forms;
    using System.Drawing;
    using IS.Gantt.Dialogs.Controls;

    partial class ucGroupSummary {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpIcons;
        private System.Windows.Forms.Label lblFlag;
        private System.Windows.Forms.Label lblIcon;
        private GanttImageComboBox cboFlagStatus;
        private FastGanttImageComboBox cboIcon;
        private System.Windows.Forms.TableLayoutPanel tlpSummary;
        private System.Windows.Forms.Label lblSummaryCaption;
        private System.Windows.Forms.Label lblDirectCaption;
        private System.Windows.Forms.Label lblDeepCaption;
        private System.Windows.Forms.Label lblTaskCountCaption;
        private System.Windows.Forms.Label lblTaskCountDirect;
        private System.Windows.Forms.Label lblTaskCountDeep;
        private System.Windows.Forms.Label lblPlannedCostCaption;
        private System.Windows.Forms.Label lblPlannedCostDirect;
        private System.Windows.Forms.Label lblPlannedCostDeep;
        private System.Windows.Forms.Label lblCompletedCostCaption;
        private System.Windows.Forms.Label lblCompletedCostDirect;
        private System.Windows.Forms.Label lblCompletedCostDeep;
        private System.Windows.Forms.Label lblTasksCompletedCaption;
        private System.Windows.Forms.Label lblTasksCompletedDirect;
        private System.Windows.Forms.Label lblTasksCompletedDeep;
        private System.Windows.Forms.Label lblPercentCompletedCaption;
        private System.Windows.Forms.Label lblPercentCompletedDirect;
        private System.Windows.Forms.Label lblPercentCompletedDeep;
        private System.Windows.Forms.Label lblTotalCostCaption;
        private System.Windows.Forms.Label lblTotalCostDirect;
        private System.Windows.Forms.Label lblTotalCostDeep;

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGroupSummary));
            this.tlpIcons = new System.Windows.Forms.TableLayoutPanel();
            this.lblFlag = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.cboFlagStatus = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
            this.cboIcon = new IS.Gantt.Dialogs.Controls.FastGanttImageComboBox();
            this.tlpSummary = new System.Windows.Forms.TableLayoutPanel();
            this.lblSummaryCaption = new System.Windows.Forms.Label();
            this.lblDirectCaption = new System.Windows.Forms.Label();
            this.lblDeepCaption = new System.Windows.Forms.Label();
            this.lblTaskCountCaption = new System.Windows.Forms.Label();
            this.lblTaskCountDirect = new System.Windows.Forms.Label();
            this.lblTaskCountDeep = new System.Windows.Forms.Label();
            this.lblTasksCompletedCaption = new System.Windows.Forms.Label();
            this.lblTasksCompletedDirect = new System.Windows.Forms.Label();
            this.lblTasksCompletedDeep = new System.Windows.Forms.Label();
            this.lblPercentCompletedCaption = new System.Windows.Forms.Label();
            this.lblPercentCompletedDirect = new System.Windows.Forms.Label();
            this.lblPercentCompletedDeep = new System.Windows.Forms.Label();
            this.lblTotalCostCaption = new System.Windows.Forms.Label();
            this.lblTotalCostDirect = new System.Windows.Forms.Label();
            this.lblTotalCostDeep = new System.Windows.Forms.Label();
            this.lblPlannedCostCaption = new System.Windows.Forms.Label();
            this.lblPlannedCostDirect = new System.Windows.Forms.Label();
            this.lblPlannedCostDeep = new System.Windows.Forms.Label();
            this.lblCompletedCostCaption = new System.Windows.Forms.Label();
            this.lblCompletedCostDirect = new System.Windows.Forms.Label();
            this.lblCompletedCostDeep = new System.Windows.Forms.Label();
            this.tlpIcons.SuspendLayout();
            this.tlpSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpIcons
            // 
            resources.ApplyResources(this.tlpIcons, "tlpIcons");
            this.tlpIcons.Controls.Add(this.lblFlag, 0, 0);
            this.tlpIcons.Controls.Add(this.lblIcon, 1, 0);
            this.tlpIcons.Controls.Add(this.cboFlagStatus, 0, 1);
            this.tlpIcons.Controls.Add(this.cboIcon, 1, 1);
            this.tlpIcons.Name = "tlpIcons";
            // 
            // lblFlag
            // 
            resources.ApplyResources(this.lblFlag, "lblFlag");
            this.lblFlag.Name = "lblFlag";
            // 
            // lblIcon
            // 
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.lblIcon.Name = "lblIcon";
            // 
            // cboFlagStatus
            // 
            resources.ApplyResources(this.cboFlagStatus, "cboFlagStatus");
            this.cboFlagStatus.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboFlagStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFlagStatus.FormattingEnabled = true;
            this.cboFlagStatus.Name = "cboFlagStatus";
            // 
            // cboIcon
            // 
            this.cboIcon.AddEmptyItem = true;
            resources.ApplyResources(this.cboIcon, "cboIcon");
            this.cboIcon.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboIcon.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboIcon.FormattingEnabled = true;
            this.cboIcon.Name = "cboIcon";
            // 
            // tlpSummary
            // 
            resources.ApplyResources(this.tlpSummary, "tlpSummary");
            this.tlpSummary.Controls.Add(this.lblSummaryCaption, 0, 0);
            this.tlpSummary.Controls.Add(this.lblDirectCaption, 1, 1);
            this.tlpSummary.Controls.Add(this.lblDeepCaption, 2, 1);
            this.tlpSummary.Controls.Add(this.lblTaskCountCaption, 0, 2);
            this.tlpSummary.Controls.Add(this.lblTaskCountDirect, 1, 2);
            this.tlpSummary.Controls.Add(this.lblTaskCountDeep, 2, 2);
            this.tlpSummary.Controls.Add(this.lblTasksCompletedCaption, 0, 8);
            this.tlpSummary.Controls.Add(this.lblTasksCompletedDirect, 1, 8);
            this.tlpSummary.Controls.Add(this.lblTasksCompletedDeep, 2, 8);
            this.tlpSummary.Controls.Add(this.lblPercentCompletedCaption, 0, 9);
            this.tlpSummary.Controls.Add(this.lblPercentCompletedDirect, 1, 9);
            this.tlpSummary.Controls.Add(this.lblPercentCompletedDeep, 2, 9);
            this.tlpSummary.Controls.Add(this.lblTotalCostCaption, 0, 4);
            this.tlpSummary.Controls.Add(this.lblTotalCostDirect, 1, 4);
            this.tlpSummary.Controls.Add(this.lblTotalCostDeep, 2, 4);
            this.tlpSummary.Controls.Add(this.lblPlannedCostCaption, 0, 5);
            this.tlpSummary.Controls.Add(this.lblPlannedCostDirect, 1, 5);
            this.tlpSummary.Controls.Add(this.lblPlannedCostDeep, 2, 5);
            this.tlpSummary.Controls.Add(this.lblCompletedCostCaption, 0, 6);
            this.tlpSummary.Controls.Add(this.lblCompletedCostDirect, 1, 6);
            this.tlpSummary.Controls.Add(this.lblCompletedCostDeep, 2, 6);
            this.tlpSummary.Name = "tlpSummary";
            // 
            // lblSummaryCaption
            // 
            resources.ApplyResources(this.lblSummaryCaption, "lblSummaryCaption");
            this.lblSummaryCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpSummary.SetColumnSpan(this.lblSummaryCaption, 3);
            this.lblSummaryCaption.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblSummaryCaption.Name = "lblSummaryCaption";
            // 
            // lblDirectCaption
            // 
            resources.ApplyResources(this.lblDirectCaption, "lblDirectCaption");
            this.lblDirectCaption.Name = "lblDirectCaption";
            // 
            // lblDeepCaption
            // 
            resources.ApplyResources(this.lblDeepCaption, "lblDeepCaption");
            this.lblDeepCaption.Name = "lblDeepCaption";
            // 
            // lblTaskCountCaption
            // 
            resources.ApplyResources(this.lblTaskCountCaption, "lblTaskCountCaption");
            this.lblTaskCountCaption.Name = "lblTaskCountCaption";
            // 
            // lblTaskCountDirect
            // 
            resources.ApplyResources(this.lblTaskCountDirect, "lblTaskCountDirect");
            this.lblTaskCountDirect.Name = "lblTaskCountDirect";
            // 
            // lblTaskCountDeep
            // 
            resources.ApplyResources(this.lblTaskCountDeep, "lblTaskCountDeep");
            this.lblTaskCountDeep.Name = "lblTaskCountDeep";
            // 
            // lblTasksCompletedCaption
            // 
            resources.ApplyResources(this.lblTasksCompletedCaption, "lblTasksCompletedCaption");
            this.lblTasksCompletedCaption.Name = "lblTasksCompletedCaption";
            // 
            // lblTasksCompletedDirect
            // 
            resources.ApplyResources(this.lblTasksCompletedDirect, "lblTasksCompletedDirect");
            this.lblTasksCompletedDirect.Name = "lblTasksCompletedDirect";
            // 
            // lblTasksCompletedDeep
            // 
            resources.ApplyResources(this.lblTasksCompletedDeep, "lblTasksCompletedDeep");
            this.lblTasksCompletedDeep.Name = "lblTasksCompletedDeep";
            // 
            // lblPercentCompletedCaption
            // 
            resources.ApplyResources(this.lblPercentCompletedCaption, "lblPercentCompletedCaption");
            this.lblPercentCompletedCaption.Name = "lblPercentCompletedCaption";
            // 
            // lblPercentCompletedDirect
            // 
            resources.ApplyResources(this.lblPercentCompletedDirect, "lblPercentCompletedDirect");
            this.lblPercentCompletedDirect.Name = "lblPercentCompletedDirect";
            // 
            // lblPercentCompletedDeep
            // 
            resources.ApplyResources(this.lblPercentCompletedDeep, "lblPercentCompletedDeep");
            this.lblPercentCompletedDeep.Name = "lblPercentCompletedDeep";
            // 
            // lblTotalCostCaption
            // 
            resources.ApplyResources(this.lblTotalCostCaption, "lblTotalCostCaption");
            this.lblTotalCostCaption.Name = "lblTotalCostCaption";
            // 
            // lblTotalCostDirect
            // 
            resources.ApplyResources(this.lblTotalCostDirect, "lblTotalCostDirect");
            this.lblTotalCostDirect.Name = "lblTotalCostDirect";
            // 
            // lblTotalCostDeep
            // 
            resources.ApplyResources(this.lblTotalCostDeep, "lblTotalCostDeep");
            this.lblTotalCostDeep.Name = "lblTotalCostDeep";
            // 
            // lblPlannedCostCaption
            // 
            resources.ApplyResources(this.lblPlannedCostCaption, "lblPlannedCostCaption");
            this.lblPlannedCostCaption.Name = "lblPlannedCostCaption";
            // 
            // lblPlannedCostDirect
            // 
            resources.ApplyResources(this.lblPlannedCostDirect, "lblPlannedCostDirect");
            this.lblPlannedCostDirect.Name = "lblPlannedCostDirect";
            // 
            // lblPlannedCostDeep
            // 
            resources.ApplyResources(this.lblPlannedCostDeep, "lblPlannedCostDeep");
            this.lblPlannedCostDeep.Name = "lblPlannedCostDeep";
            // 
            // lblCompletedCostCaption
            // 
            resources.ApplyResources(this.lblCompletedCostCaption, "lblCompletedCostCaption");
            this.lblCompletedCostCaption.Name = "lblCompletedCostCaption";
            // 
            // lblCompletedCostDirect
            // 
            resources.ApplyResources(this.lblCompletedCostDirect, "lblCompletedCostDirect");
            this.lblCompletedCostDirect.Name = "lblCompletedCostDirect";
            // 
            // lblCompletedCostDeep
            // 
            resources.ApplyResources(this.lblCompletedCostDeep, "lblCompletedCostDeep");
            this.lblCompletedCostDeep.Name = "lblCompletedCostDeep";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpSummary);
            this.Controls.Add(this.tlpIcons);
            this.Name = "ucGroupSummary";
            this.tlpIcons.ResumeLayout(false);
            this.tlpIcons.PerformLayout();
            this.tlpSummary.ResumeLayout(false);
            this.tlpSummary.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
