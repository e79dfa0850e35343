namespace IS.Gantt.Dialogs.EditControls
{
    partial class ucWrappedBarFormatStyle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWrappedBarFormatStyle));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radTemplateStyle = new System.Windows.Forms.RadioButton();
            this.radIndividualStyle = new System.Windows.Forms.RadioButton();
            this.hiddenTabsTabControl1 = new IS.Gantt.Dialogs.Controls.HiddenTabsTabControl();
            this.tpTemplateStyle = new System.Windows.Forms.TabPage();
            this.tlpTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.cboTemplate = new System.Windows.Forms.ComboBox();
            this.cboTemplateBackColor = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.cboTemplateEffectColor = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.chkTemplateHatch = new System.Windows.Forms.CheckBox();
            this.cboTemplateHatchStyle = new IS.Gantt.Dialogs.Controls.HatchStyleComboBox();
            this.cboTemplateForeColor = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.chkTemplateBackColor = new System.Windows.Forms.CheckBox();
            this.chkTemplateEffectColor = new System.Windows.Forms.CheckBox();
            this.chkTemplateForeColor = new System.Windows.Forms.CheckBox();
            this.tpIndividualStyle = new System.Windows.Forms.TabPage();
            this.ucBarFormatStyle1 = new ucBarFormatStyle();
            this.tableLayoutPanel1.SuspendLayout();
            this.hiddenTabsTabControl1.SuspendLayout();
            this.tpTemplateStyle.SuspendLayout();
            this.tlpTemplate.SuspendLayout();
            this.tpIndividualStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radTemplateStyle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radIndividualStyle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.hiddenTabsTabControl1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radTemplateStyle
            // 
            resources.ApplyResources(this.radTemplateStyle, "radTemplateStyle");
            this.radTemplateStyle.Checked = true;
            this.radTemplateStyle.Name = "radTemplateStyle";
            this.radTemplateStyle.TabStop = true;
            this.radTemplateStyle.UseVisualStyleBackColor = true;
            // 
            // radIndividualStyle
            // 
            resources.ApplyResources(this.radIndividualStyle, "radIndividualStyle");
            this.radIndividualStyle.Name = "radIndividualStyle";
            this.radIndividualStyle.UseVisualStyleBackColor = true;
            // 
            // hiddenTabsTabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.hiddenTabsTabControl1, 2);
            this.hiddenTabsTabControl1.Controls.Add(this.tpTemplateStyle);
            this.hiddenTabsTabControl1.Controls.Add(this.tpIndividualStyle);
            resources.ApplyResources(this.hiddenTabsTabControl1, "hiddenTabsTabControl1");
            this.hiddenTabsTabControl1.Name = "hiddenTabsTabControl1";
            this.hiddenTabsTabControl1.SelectedIndex = 0;
            // 
            // tpTemplateStyle
            // 
            this.tpTemplateStyle.Controls.Add(this.tlpTemplate);
            resources.ApplyResources(this.tpTemplateStyle, "tpTemplateStyle");
            this.tpTemplateStyle.Name = "tpTemplateStyle";
            this.tpTemplateStyle.UseVisualStyleBackColor = true;
            // 
            // tlpTemplate
            // 
            resources.ApplyResources(this.tlpTemplate, "tlpTemplate");
            this.tlpTemplate.Controls.Add(this.lblTemplate, 0, 0);
            this.tlpTemplate.Controls.Add(this.cboTemplate, 1, 0);
            this.tlpTemplate.Controls.Add(this.cboTemplateBackColor, 1, 2);
            this.tlpTemplate.Controls.Add(this.cboTemplateEffectColor, 1, 4);
            this.tlpTemplate.Controls.Add(this.chkTemplateHatch, 1, 5);
            this.tlpTemplate.Controls.Add(this.cboTemplateHatchStyle, 1, 6);
            this.tlpTemplate.Controls.Add(this.cboTemplateForeColor, 1, 8);
            this.tlpTemplate.Controls.Add(this.chkTemplateBackColor, 1, 1);
            this.tlpTemplate.Controls.Add(this.chkTemplateEffectColor, 1, 3);
            this.tlpTemplate.Controls.Add(this.chkTemplateForeColor, 1, 7);
            this.tlpTemplate.Name = "tlpTemplate";
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.lblTemplate.Name = "lblTemplate";
            // 
            // cboTemplate
            // 
            resources.ApplyResources(this.cboTemplate, "cboTemplate");
            this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplate.FormattingEnabled = true;
            this.cboTemplate.Name = "cboTemplate";
            // 
            // cboTemplateBackColor
            // 
            resources.ApplyResources(this.cboTemplateBackColor, "cboTemplateBackColor");
            this.cboTemplateBackColor.Extended = true;
            this.cboTemplateBackColor.Name = "cboTemplateBackColor";
            this.cboTemplateBackColor.SelectedColor = System.Drawing.Color.Black;
            this.cboTemplateBackColor.UseVisualStyleBackColor = true;
            // 
            // cboTemplateEffectColor
            // 
            resources.ApplyResources(this.cboTemplateEffectColor, "cboTemplateEffectColor");
            this.cboTemplateEffectColor.Extended = true;
            this.cboTemplateEffectColor.Name = "cboTemplateEffectColor";
            this.cboTemplateEffectColor.SelectedColor = System.Drawing.Color.Black;
            this.cboTemplateEffectColor.UseVisualStyleBackColor = true;
            // 
            // chkTemplateHatch
            // 
            resources.ApplyResources(this.chkTemplateHatch, "chkTemplateHatch");
            this.chkTemplateHatch.Name = "chkTemplateHatch";
            this.chkTemplateHatch.ThreeState = true;
            this.chkTemplateHatch.UseVisualStyleBackColor = true;
            // 
            // cboTemplateHatchStyle
            // 
            this.cboTemplateHatchStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboTemplateHatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplateHatchStyle.DropDownWidth = 190;
            this.cboTemplateHatchStyle.FormattingEnabled = true;
            resources.ApplyResources(this.cboTemplateHatchStyle, "cboTemplateHatchStyle");
            this.cboTemplateHatchStyle.Name = "cboTemplateHatchStyle";
            // 
            // cboTemplateForeColor
            // 
            resources.ApplyResources(this.cboTemplateForeColor, "cboTemplateForeColor");
            this.cboTemplateForeColor.Extended = true;
            this.cboTemplateForeColor.Name = "cboTemplateForeColor";
            this.cboTemplateForeColor.SelectedColor = System.Drawing.Color.Black;
            this.cboTemplateForeColor.UseVisualStyleBackColor = true;
            // 
            // chkTemplateBackColor
            // 
            resources.ApplyResources(this.chkTemplateBackColor, "chkTemplateBackColor");
            this.chkTemplateBackColor.Name = "chkTemplateBackColor";
            this.chkTemplateBackColor.UseVisualStyleBackColor = true;
            // 
            // chkTemplateEffectColor
            // 
            resources.ApplyResources(this.chkTemplateEffectColor, "chkTemplateEffectColor");
            this.chkTemplateEffectColor.Name = "chkTemplateEffectColor";
            this.chkTemplateEffectColor.UseVisualStyleBackColor = true;
            // 
            // chkTemplateForeColor
            // 
            resources.ApplyResources(this.chkTemplateForeColor, "chkTemplateForeColor");
            this.chkTemplateForeColor.Name = "chkTemplateForeColor";
            this.chkTemplateForeColor.UseVisualStyleBackColor = true;
            // 
            // tpIndividualStyle
            // 
            this.tpIndividualStyle.Controls.Add(this.ucBarFormatStyle1);
            resources.ApplyResources(this.tpIndividualStyle, "tpIndividualStyle");
            this.tpIndividualStyle.Name = "tpIndividualStyle";
            this.tpIndividualStyle.UseVisualStyleBackColor = true;
            // 
            // ucBarFormatStyle1
            // 
            this.ucBarFormatStyle1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucBarFormatStyle1, "ucBarFormatStyle1");
            this.ucBarFormatStyle1.Name = "ucBarFormatStyle1";
            // 
            // ucWrappedBarFormatStyle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucWrappedBarFormatStyle";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.hiddenTabsTabControl1.ResumeLayout(false);
            this.tpTemplateStyle.ResumeLayout(false);
            this.tlpTemplate.ResumeLayout(false);
            this.tlpTemplate.PerformLayout();
            this.tpIndividualStyle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton radTemplateStyle;
        private System.Windows.Forms.RadioButton radIndividualStyle;
        private IS.Gantt.Dialogs.Controls.HiddenTabsTabControl hiddenTabsTabControl1;
        private System.Windows.Forms.TabPage tpTemplateStyle;
        private System.Windows.Forms.TabPage tpIndividualStyle;
        private System.Windows.Forms.TableLayoutPanel tlpTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.ComboBox cboTemplate;
        private IS.Gantt.Dialogs.Controls.ColorComboBox cboTemplateBackColor;
        private IS.Gantt.Dialogs.Controls.ColorComboBox cboTemplateForeColor;
        private IS.Gantt.Dialogs.Controls.ColorComboBox cboTemplateEffectColor;
        private System.Windows.Forms.CheckBox chkTemplateHatch;
        private IS.Gantt.Dialogs.Controls.HatchStyleComboBox cboTemplateHatchStyle;
        private System.Windows.Forms.CheckBox chkTemplateBackColor;
        private System.Windows.Forms.CheckBox chkTemplateEffectColor;
        private System.Windows.Forms.CheckBox chkTemplateForeColor;
        private ucBarFormatStyle ucBarFormatStyle1;
    }
}
