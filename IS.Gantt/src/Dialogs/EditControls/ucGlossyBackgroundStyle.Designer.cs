using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucGlossyBackgroundStyle : ucFormatStyleBase
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblGlossColor;
        public System.Windows.Forms.Label lblGlossGradientMode;
        public System.Windows.Forms.Label lblGlossBlendStyle;
        public System.Windows.Forms.CheckBox chkGlossGradient;
        public IS.Gantt.Dialogs.Controls.ColorComboBox cboColorGloss;
        public System.Windows.Forms.ComboBox cboGlossGradientBlendStyle;
        public System.Windows.Forms.ComboBox cboGlossGradientMode;
        public System.Windows.Forms.Label lblColorGlossOpacity;
        public System.Windows.Forms.NumericUpDown txtColorGlossOpacity;
        private System.Windows.Forms.TableLayoutPanel tlpGlossStyle;
        private System.Windows.Forms.TableLayoutPanel tlpGlossyBackgroundStyle;
        public ucBackgroundStyle ucBackgroundStyle1;

        public ucGlossyBackgroundStyle()
        {
            this.InitializeComponent();
            ComboBoxHelpers.FillFromEnum(cboGlossGradientMode, typeof(System.Drawing.Drawing2D.LinearGradientMode));
            ComboBoxHelpers.FillFromEnum(cboGlossGradientBlendStyle, typeof(GradientBlendStyle));
        }

        public override void InitData(GanttControl ganttControl, IS.Foundation.FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            if (this.FormatStyle != null)
            {
                SuspendModifiedEvents();
                this.ucBackgroundStyle1.FormatStyle = this.FormatStyle;
                this.ucBackgroundStyle1.InitData(ganttControl, item);
                this.chkGlossGradient.Checked = ((GlossyBackgroundStyle)this.FormatStyle).GlossGradient;
                this.cboColorGloss.SelectedColor = ((GlossyBackgroundStyle)this.FormatStyle).GlossColor;
                if (!this.txtColorGlossOpacity.ReadOnly)
                {
                    this.txtColorGlossOpacity.Value = (decimal)((GlossyBackgroundStyle)this.FormatStyle).GlossColor.A;
                }
                this.cboGlossGradientMode.SelectedItem = (string)ComboBoxHelpers.Enum2String(((GlossyBackgroundStyle)this.FormatStyle).GlossGradientMode.ToString());
                this.cboGlossGradientBlendStyle.SelectedItem = (string)ComboBoxHelpers.Enum2String(((GlossyBackgroundStyle)this.FormatStyle).GlossBlendStyle.ToString());
                ResumeModifiedEvents();
            }
        }

        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
            {
                return false;
            }
            else if (!this.IsNew && !this.IsModified)
            {
                return true;
            }
            else if (!this.Enabled)
            {
                return true;
            }
            else if (this.FormatStyle == null)
            {
                return true;
            }
            else
            {
                ((GlossyBackgroundStyle)this.FormatStyle).GlossColor = System.Drawing.Color.FromArgb((int)this.txtColorGlossOpacity.Value, this.cboColorGloss.SelectedColor);
                ((GlossyBackgroundStyle)this.FormatStyle).GlossGradient = this.chkGlossGradient.Checked;
                ((GlossyBackgroundStyle)this.FormatStyle).GlossGradientMode = (System.Drawing.Drawing2D.LinearGradientMode)System.Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), ComboBoxHelpers.String2Enum(this.cboGlossGradientMode.SelectedItem.ToString()), true);
                ((GlossyBackgroundStyle)this.FormatStyle).GlossBlendStyle = (GradientBlendStyle)System.Enum.Parse(typeof(GradientBlendStyle), ComboBoxHelpers.String2Enum(this.cboGlossGradientBlendStyle.SelectedItem.ToString()), true);
                return true;
            }
        }

        public override void EnableControls()
        {
            base.EnableControls();
            this.lblGlossGradientMode.Enabled = this.chkGlossGradient.Checked;
            this.cboGlossGradientMode.Enabled = this.chkGlossGradient.Checked;
            this.lblGlossBlendStyle.Enabled = this.chkGlossGradient.Checked;
            this.cboGlossGradientBlendStyle.Enabled = this.chkGlossGradient.Checked;
            this.lblGlossColor.Enabled = this.chkGlossGradient.Checked;
            this.cboColorGloss.Enabled = this.chkGlossGradient.Checked;
            this.lblColorGlossOpacity.Enabled = this.chkGlossGradient.Checked & !this.txtColorGlossOpacity.ReadOnly;
            this.txtColorGlossOpacity.Enabled = this.chkGlossGradient.Checked & !this.txtColorGlossOpacity.ReadOnly;
        }

        private void cboColorGloss_ColorChanged(object sender, IS.Gantt.Dialogs.Controls.ColorChangeArgs e)
        {
            SetModified();
        }

        private void chkGlossGradient_CheckedChanged(object sender, System.EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        private void cboGlossGradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetModified();
        }

        private void cboGlossGradientBlendStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetModified();
        }

        private void txtColorGlossOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            SetModified();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGlossyBackgroundStyle));
            this.lblGlossColor = new System.Windows.Forms.Label();
            this.lblGlossGradientMode = new System.Windows.Forms.Label();
            this.chkGlossGradient = new System.Windows.Forms.CheckBox();
            this.cboColorGloss = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.lblGlossBlendStyle = new System.Windows.Forms.Label();
            this.cboGlossGradientBlendStyle = new System.Windows.Forms.ComboBox();
            this.cboGlossGradientMode = new System.Windows.Forms.ComboBox();
            this.txtColorGlossOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblColorGlossOpacity = new System.Windows.Forms.Label();
            this.tlpGlossStyle = new System.Windows.Forms.TableLayoutPanel();
            this.ucBackgroundStyle1 = new ucBackgroundStyle();
            this.tlpGlossyBackgroundStyle = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)this.txtColorGlossOpacity).BeginInit();
            this.tlpGlossStyle.SuspendLayout();
            this.tlpGlossyBackgroundStyle.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.lblGlossColor, "lblGlossColor");
            this.lblGlossColor.Name = "lblGlossColor";
            resources.ApplyResources(this.lblGlossGradientMode, "lblGlossGradientMode");
            this.lblGlossGradientMode.Name = "lblGlossGradientMode";
            resources.ApplyResources(this.chkGlossGradient, "chkGlossGradient");
            this.chkGlossGradient.Name = "chkGlossGradient";
            this.chkGlossGradient.UseVisualStyleBackColor = true;
            this.chkGlossGradient.CheckedChanged += new System.EventHandler(this.chkGlossGradient_CheckedChanged);
            resources.ApplyResources(this.cboColorGloss, "cboColorGloss");
            this.cboColorGloss.Extended = true;
            this.cboColorGloss.Name = "cboColorGloss";
            this.cboColorGloss.SelectedColor = System.Drawing.Color.Black;
            this.cboColorGloss.ColorChanged += new IS.Gantt.Dialogs.Controls.ColorComboBox.ColorChangedHandler(this.cboColorGloss_ColorChanged);
            resources.ApplyResources(this.lblGlossBlendStyle, "lblGlossBlendStyle");
            this.lblGlossBlendStyle.Name = "lblGlossBlendStyle";
            resources.ApplyResources(this.cboGlossGradientBlendStyle, "cboGlossGradientBlendStyle");
            this.cboGlossGradientBlendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGlossGradientBlendStyle.FormattingEnabled = true;
            this.cboGlossGradientBlendStyle.Name = "cboGlossGradientBlendStyle";
            this.cboGlossGradientBlendStyle.SelectedIndexChanged += new System.EventHandler(this.cboGlossGradientBlendStyle_SelectedIndexChanged);
            resources.ApplyResources(this.cboGlossGradientMode, "cboGlossGradientMode");
            this.cboGlossGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGlossGradientMode.FormattingEnabled = true;
            this.cboGlossGradientMode.Name = "cboGlossGradientMode";
            this.cboGlossGradientMode.SelectedIndexChanged += new System.EventHandler(this.cboGlossGradientMode_SelectedIndexChanged);
            resources.ApplyResources(this.txtColorGlossOpacity, "txtColorGlossOpacity");
            this.txtColorGlossOpacity.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtColorGlossOpacity.Name = "txtColorGlossOpacity";
            this.txtColorGlossOpacity.ValueChanged += new System.EventHandler(this.txtColorGlossOpacity_ValueChanged);
            resources.ApplyResources(this.lblColorGlossOpacity, "lblColorGlossOpacity");
            this.lblColorGlossOpacity.Name = "lblColorGlossOpacity";
            resources.ApplyResources(this.tlpGlossStyle, "tlpGlossStyle");
            this.tlpGlossStyle.Controls.Add(this.lblGlossColor, 0, 0);
            this.tlpGlossStyle.Controls.Add(this.cboGlossGradientBlendStyle, 0, 8);
            this.tlpGlossStyle.Controls.Add(this.txtColorGlossOpacity, 0, 3);
            this.tlpGlossStyle.Controls.Add(this.lblGlossBlendStyle, 0, 7);
            this.tlpGlossStyle.Controls.Add(this.cboGlossGradientMode, 0, 6);
            this.tlpGlossStyle.Controls.Add(this.cboColorGloss, 0, 1);
            this.tlpGlossStyle.Controls.Add(this.lblColorGlossOpacity, 0, 2);
            this.tlpGlossStyle.Controls.Add(this.lblGlossGradientMode, 0, 5);
            this.tlpGlossStyle.Controls.Add(this.chkGlossGradient, 0, 4);
            this.tlpGlossStyle.Name = "tlpGlossStyle";
            resources.ApplyResources(this.ucBackgroundStyle1, "ucBackgroundStyle1");
            this.ucBackgroundStyle1.BackColor = System.Drawing.Color.Transparent;
            this.ucBackgroundStyle1.Name = "ucBackgroundStyle1";
            resources.ApplyResources(this.tlpGlossyBackgroundStyle, "tlpGlossyBackgroundStyle");
            this.tlpGlossyBackgroundStyle.Controls.Add(this.ucBackgroundStyle1, 0, 0);
            this.tlpGlossyBackgroundStyle.Controls.Add(this.tlpGlossStyle, 1, 0);
            this.tlpGlossyBackgroundStyle.Name = "tlpGlossyBackgroundStyle";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpGlossyBackgroundStyle);
            this.Name = "ucGlossyBackgroundStyle";
            ((System.ComponentModel.ISupportInitialize)this.txtColorGlossOpacity).EndInit();
            this.tlpGlossStyle.ResumeLayout(false);
            this.tlpGlossStyle.PerformLayout();
            this.tlpGlossyBackgroundStyle.ResumeLayout(false);
            this.tlpGlossyBackgroundStyle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
