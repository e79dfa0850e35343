namespace IS.Gantt.Dialogs.EditControls

{
	partial class ucGanttSettings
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGanttSettings));
			this.chkShowWeeks = new System.Windows.Forms.CheckBox();
			this.lblBarToolTips = new System.Windows.Forms.Label();
			this.cboBarTooltips = new System.Windows.Forms.ComboBox();
			this.grpIcons = new System.Windows.Forms.GroupBox();
			this.tlpIcons = new System.Windows.Forms.TableLayoutPanel();
			this.chkHappinessIcon = new System.Windows.Forms.CheckBox();
			this.chkPriorityIcons = new System.Windows.Forms.CheckBox();
			this.chkAlignmentIcon = new System.Windows.Forms.CheckBox();
			this.chkStatusIcons = new System.Windows.Forms.CheckBox();
			this.chkOverdueIcon = new System.Windows.Forms.CheckBox();
			this.txtBarHeight = new System.Windows.Forms.NumericUpDown();
			this.txtRowHeight = new System.Windows.Forms.NumericUpDown();
			this.lblBarHeight = new System.Windows.Forms.Label();
			this.lblRowHeight = new System.Windows.Forms.Label();
			this.cboItemTextDisplay = new System.Windows.Forms.ComboBox();
			this.lblItemTextDisplay = new System.Windows.Forms.Label();
			this.grpBehaviorOptions = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblMouseWheelMode = new System.Windows.Forms.Label();
			this.cboMouseWheelMode = new System.Windows.Forms.ComboBox();
			this.lblMaxZoomLevel = new System.Windows.Forms.Label();
			this.cboMaxZoomLevel = new System.Windows.Forms.ComboBox();
			this.chkPathDimming = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.grpDisplayOptions = new System.Windows.Forms.GroupBox();
			this.tlpBehavior = new System.Windows.Forms.TableLayoutPanel();
			this.lblResourceViewFilter = new System.Windows.Forms.Label();
			this.cboResourceViewFilter = new System.Windows.Forms.ComboBox();
			this.grpLogging = new System.Windows.Forms.GroupBox();
			this.tlpLogging = new System.Windows.Forms.TableLayoutPanel();
			this.chkEnableLogging = new System.Windows.Forms.CheckBox();
			this.lblLogLevel = new System.Windows.Forms.Label();
			this.cboLogLevel = new System.Windows.Forms.ComboBox();
			this.lblLogTarget = new System.Windows.Forms.Label();
			this.cboLogTarget = new System.Windows.Forms.ComboBox();
			this.lblLoggingInfo = new System.Windows.Forms.Label();
			this.grpDefaults = new System.Windows.Forms.GroupBox();
			this.cmdResetAllSettings = new System.Windows.Forms.Button();
			this.grpIcons.SuspendLayout();
			this.tlpIcons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBarHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRowHeight)).BeginInit();
			this.grpBehaviorOptions.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.grpDisplayOptions.SuspendLayout();
			this.tlpBehavior.SuspendLayout();
			this.grpLogging.SuspendLayout();
			this.tlpLogging.SuspendLayout();
			this.grpDefaults.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkShowWeeks
			// 
			resources.ApplyResources(this.chkShowWeeks, "chkShowWeeks");
			this.tlpBehavior.SetColumnSpan(this.chkShowWeeks, 2);
			this.chkShowWeeks.Name = "chkShowWeeks";
			this.chkShowWeeks.UseVisualStyleBackColor = true;
			// 
			// lblBarToolTips
			// 
			resources.ApplyResources(this.lblBarToolTips, "lblBarToolTips");
			this.lblBarToolTips.Name = "lblBarToolTips";
			// 
			// cboBarTooltips
			// 
			this.cboBarTooltips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBarTooltips.FormattingEnabled = true;
			resources.ApplyResources(this.cboBarTooltips, "cboBarTooltips");
			this.cboBarTooltips.Name = "cboBarTooltips";
			// 
			// grpIcons
			// 
			resources.ApplyResources(this.grpIcons, "grpIcons");
			this.grpIcons.Controls.Add(this.tlpIcons);
			this.grpIcons.Name = "grpIcons";
			this.grpIcons.TabStop = false;
			// 
			// tlpIcons
			// 
			resources.ApplyResources(this.tlpIcons, "tlpIcons");
			this.tlpIcons.Controls.Add(this.chkHappinessIcon, 0, 4);
			this.tlpIcons.Controls.Add(this.chkPriorityIcons, 0, 0);
			this.tlpIcons.Controls.Add(this.chkAlignmentIcon, 0, 3);
			this.tlpIcons.Controls.Add(this.chkStatusIcons, 0, 1);
			this.tlpIcons.Controls.Add(this.chkOverdueIcon, 0, 2);
			this.tlpIcons.Name = "tlpIcons";
			// 
			// chkHappinessIcon
			// 
			resources.ApplyResources(this.chkHappinessIcon, "chkHappinessIcon");
			this.chkHappinessIcon.Name = "chkHappinessIcon";
			this.chkHappinessIcon.UseVisualStyleBackColor = true;
			// 
			// chkPriorityIcons
			// 
			resources.ApplyResources(this.chkPriorityIcons, "chkPriorityIcons");
			this.chkPriorityIcons.Name = "chkPriorityIcons";
			this.chkPriorityIcons.UseVisualStyleBackColor = true;
			// 
			// chkAlignmentIcon
			// 
			resources.ApplyResources(this.chkAlignmentIcon, "chkAlignmentIcon");
			this.chkAlignmentIcon.Name = "chkAlignmentIcon";
			this.chkAlignmentIcon.UseVisualStyleBackColor = true;
			// 
			// chkStatusIcons
			// 
			resources.ApplyResources(this.chkStatusIcons, "chkStatusIcons");
			this.chkStatusIcons.Name = "chkStatusIcons";
			this.chkStatusIcons.UseVisualStyleBackColor = true;
			// 
			// chkOverdueIcon
			// 
			resources.ApplyResources(this.chkOverdueIcon, "chkOverdueIcon");
			this.chkOverdueIcon.Name = "chkOverdueIcon";
			this.chkOverdueIcon.UseVisualStyleBackColor = true;
			// 
			// txtBarHeight
			// 
			resources.ApplyResources(this.txtBarHeight, "txtBarHeight");
			this.txtBarHeight.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtBarHeight.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.txtBarHeight.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.txtBarHeight.Name = "txtBarHeight";
			this.txtBarHeight.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
			// 
			// txtRowHeight
			// 
			resources.ApplyResources(this.txtRowHeight, "txtRowHeight");
			this.txtRowHeight.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.txtRowHeight.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.txtRowHeight.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.txtRowHeight.Name = "txtRowHeight";
			this.txtRowHeight.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
			// 
			// lblBarHeight
			// 
			resources.ApplyResources(this.lblBarHeight, "lblBarHeight");
			this.lblBarHeight.Name = "lblBarHeight";
			// 
			// lblRowHeight
			// 
			resources.ApplyResources(this.lblRowHeight, "lblRowHeight");
			this.lblRowHeight.Name = "lblRowHeight";
			// 
			// cboItemTextDisplay
			// 
			resources.ApplyResources(this.cboItemTextDisplay, "cboItemTextDisplay");
			this.tlpBehavior.SetColumnSpan(this.cboItemTextDisplay, 2);
			this.cboItemTextDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboItemTextDisplay.FormattingEnabled = true;
			this.cboItemTextDisplay.Name = "cboItemTextDisplay";
			// 
			// lblItemTextDisplay
			// 
			resources.ApplyResources(this.lblItemTextDisplay, "lblItemTextDisplay");
			this.tlpBehavior.SetColumnSpan(this.lblItemTextDisplay, 2);
			this.lblItemTextDisplay.Name = "lblItemTextDisplay";
			// 
			// grpBehaviorOptions
			// 
			resources.ApplyResources(this.grpBehaviorOptions, "grpBehaviorOptions");
			this.grpBehaviorOptions.Controls.Add(this.tableLayoutPanel1);
			this.grpBehaviorOptions.Name = "grpBehaviorOptions";
			this.grpBehaviorOptions.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblBarToolTips, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cboBarTooltips, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblMouseWheelMode, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.cboMouseWheelMode, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblMaxZoomLevel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.cboMaxZoomLevel, 0, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblMouseWheelMode
			// 
			resources.ApplyResources(this.lblMouseWheelMode, "lblMouseWheelMode");
			this.lblMouseWheelMode.Name = "lblMouseWheelMode";
			// 
			// cboMouseWheelMode
			// 
			resources.ApplyResources(this.cboMouseWheelMode, "cboMouseWheelMode");
			this.cboMouseWheelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMouseWheelMode.FormattingEnabled = true;
			this.cboMouseWheelMode.Name = "cboMouseWheelMode";
			// 
			// lblMaxZoomLevel
			// 
			resources.ApplyResources(this.lblMaxZoomLevel, "lblMaxZoomLevel");
			this.lblMaxZoomLevel.Name = "lblMaxZoomLevel";
			// 
			// cboMaxZoomLevel
			// 
			resources.ApplyResources(this.cboMaxZoomLevel, "cboMaxZoomLevel");
			this.cboMaxZoomLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMaxZoomLevel.FormattingEnabled = true;
			this.cboMaxZoomLevel.Name = "cboMaxZoomLevel";
			// 
			// chkPathDimming
			// 
			resources.ApplyResources(this.chkPathDimming, "chkPathDimming");
			this.tlpBehavior.SetColumnSpan(this.chkPathDimming, 2);
			this.chkPathDimming.Name = "chkPathDimming";
			this.chkPathDimming.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.grpDisplayOptions);
			this.flowLayoutPanel1.Controls.Add(this.grpBehaviorOptions);
			this.flowLayoutPanel1.Controls.Add(this.grpIcons);
			this.flowLayoutPanel1.Controls.Add(this.grpLogging);
			this.flowLayoutPanel1.Controls.Add(this.grpDefaults);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// grpDisplayOptions
			// 
			resources.ApplyResources(this.grpDisplayOptions, "grpDisplayOptions");
			this.grpDisplayOptions.Controls.Add(this.tlpBehavior);
			this.grpDisplayOptions.Name = "grpDisplayOptions";
			this.grpDisplayOptions.TabStop = false;
			// 
			// tlpBehavior
			// 
			resources.ApplyResources(this.tlpBehavior, "tlpBehavior");
			this.tlpBehavior.Controls.Add(this.txtBarHeight, 1, 1);
			this.tlpBehavior.Controls.Add(this.lblItemTextDisplay, 0, 2);
			this.tlpBehavior.Controls.Add(this.lblBarHeight, 0, 1);
			this.tlpBehavior.Controls.Add(this.txtRowHeight, 1, 0);
			this.tlpBehavior.Controls.Add(this.cboItemTextDisplay, 0, 3);
			this.tlpBehavior.Controls.Add(this.lblRowHeight, 0, 0);
			this.tlpBehavior.Controls.Add(this.chkPathDimming, 0, 7);
			this.tlpBehavior.Controls.Add(this.chkShowWeeks, 0, 6);
			this.tlpBehavior.Controls.Add(this.lblResourceViewFilter, 0, 4);
			this.tlpBehavior.Controls.Add(this.cboResourceViewFilter, 0, 5);
			this.tlpBehavior.Name = "tlpBehavior";
			// 
			// lblResourceViewFilter
			// 
			resources.ApplyResources(this.lblResourceViewFilter, "lblResourceViewFilter");
			this.tlpBehavior.SetColumnSpan(this.lblResourceViewFilter, 2);
			this.lblResourceViewFilter.Name = "lblResourceViewFilter";
			// 
			// cboResourceViewFilter
			// 
			resources.ApplyResources(this.cboResourceViewFilter, "cboResourceViewFilter");
			this.tlpBehavior.SetColumnSpan(this.cboResourceViewFilter, 2);
			this.cboResourceViewFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboResourceViewFilter.FormattingEnabled = true;
			this.cboResourceViewFilter.Name = "cboResourceViewFilter";
			// 
			// grpLogging
			// 
			resources.ApplyResources(this.grpLogging, "grpLogging");
			this.grpLogging.Controls.Add(this.tlpLogging);
			this.grpLogging.Name = "grpLogging";
			this.grpLogging.TabStop = false;
			// 
			// tlpLogging
			// 
			resources.ApplyResources(this.tlpLogging, "tlpLogging");
			this.tlpLogging.Controls.Add(this.chkEnableLogging, 0, 0);
			this.tlpLogging.Controls.Add(this.lblLogLevel, 0, 1);
			this.tlpLogging.Controls.Add(this.cboLogLevel, 0, 2);
			this.tlpLogging.Controls.Add(this.lblLogTarget, 0, 3);
			this.tlpLogging.Controls.Add(this.cboLogTarget, 0, 4);
			this.tlpLogging.Controls.Add(this.lblLoggingInfo, 0, 5);
			this.tlpLogging.Name = "tlpLogging";
			// 
			// chkEnableLogging
			// 
			resources.ApplyResources(this.chkEnableLogging, "chkEnableLogging");
			this.chkEnableLogging.Name = "chkEnableLogging";
			this.chkEnableLogging.UseVisualStyleBackColor = true;
			// 
			// lblLogLevel
			// 
			resources.ApplyResources(this.lblLogLevel, "lblLogLevel");
			this.lblLogLevel.Name = "lblLogLevel";
			// 
			// cboLogLevel
			// 
			this.cboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogLevel.FormattingEnabled = true;
			resources.ApplyResources(this.cboLogLevel, "cboLogLevel");
			this.cboLogLevel.Name = "cboLogLevel";
			// 
			// lblLogTarget
			// 
			resources.ApplyResources(this.lblLogTarget, "lblLogTarget");
			this.lblLogTarget.Name = "lblLogTarget";
			// 
			// cboLogTarget
			// 
			this.cboLogTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogTarget.FormattingEnabled = true;
			resources.ApplyResources(this.cboLogTarget, "cboLogTarget");
			this.cboLogTarget.Name = "cboLogTarget";
			// 
			// lblLoggingInfo
			// 
			resources.ApplyResources(this.lblLoggingInfo, "lblLoggingInfo");
			this.lblLoggingInfo.Name = "lblLoggingInfo";
			this.lblLoggingInfo.UseMnemonic = false;
			// 
			// grpDefaults
			// 
			resources.ApplyResources(this.grpDefaults, "grpDefaults");
			this.grpDefaults.Controls.Add(this.cmdResetAllSettings);
			this.grpDefaults.Name = "grpDefaults";
			this.grpDefaults.TabStop = false;
			// 
			// cmdResetAllSettings
			// 
			resources.ApplyResources(this.cmdResetAllSettings, "cmdResetAllSettings");
			this.cmdResetAllSettings.Name = "cmdResetAllSettings";
			this.cmdResetAllSettings.UseVisualStyleBackColor = true;
			// 
			// ucGanttSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "ucGanttSettings";
			this.grpIcons.ResumeLayout(false);
			this.grpIcons.PerformLayout();
			this.tlpIcons.ResumeLayout(false);
			this.tlpIcons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBarHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRowHeight)).EndInit();
			this.grpBehaviorOptions.ResumeLayout(false);
			this.grpBehaviorOptions.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.grpDisplayOptions.ResumeLayout(false);
			this.grpDisplayOptions.PerformLayout();
			this.tlpBehavior.ResumeLayout(false);
			this.tlpBehavior.PerformLayout();
			this.grpLogging.ResumeLayout(false);
			this.grpLogging.PerformLayout();
			this.tlpLogging.ResumeLayout(false);
			this.tlpLogging.PerformLayout();
			this.grpDefaults.ResumeLayout(false);
			this.grpDefaults.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
