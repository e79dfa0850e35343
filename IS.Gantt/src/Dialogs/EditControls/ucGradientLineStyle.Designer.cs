using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucGradientLineStyle : ucFormatStyleBase
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.NumericUpDown txtColorEffectOpacity;
        public System.Windows.Forms.Label lblColorEffectOpacity;
        public System.Windows.Forms.Label lblColorEffect;
        public IS.Gantt.Dialogs.Controls.ColorComboBox cboColorEffect;
        public System.Windows.Forms.Label lblGradientBlendStyle;
        public System.Windows.Forms.Label lblGradientMode;
        public System.Windows.Forms.ComboBox cboGradientBlendStyle;
        public System.Windows.Forms.ComboBox cboGradientMode;
        public System.Windows.Forms.CheckBox chkGradient;
        private System.Windows.Forms.TableLayoutPanel tlpGradient;
        private System.Windows.Forms.TableLayoutPanel tlpGradientLineStyle;
        public ucLineStyle ucLineStyle1;

        public ucGradientLineStyle()
        {
            this.InitializeComponent();
            ComboBoxHelpers.FillFromEnum(cboGradientMode, typeof(System.Drawing.Drawing2D.LinearGradientMode));
            ComboBoxHelpers.FillFromEnum(cboGradientBlendStyle, typeof(GradientBlendStyle));
        }

        public override void InitData(GanttControl ganttControl, IS.Foundation.FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            if (this.FormatStyle != null)
            {
                SuspendModifiedEvents();
                this.ucLineStyle1.FormatStyle = this.FormatStyle;
                this.ucLineStyle1.InitData(ganttControl, item);
                this.cboColorEffect.SelectedColor = ((GradientLineStyle)this.FormatStyle).ColorEffect;
                if (!this.txtColorEffectOpacity.ReadOnly)
                {
                    this.txtColorEffectOpacity.Value = (decimal)((GradientLineStyle)this.FormatStyle).ColorEffect.A;
                }
                this.chkGradient.Checked = ((GradientLineStyle)this.FormatStyle).Gradient;
                this.cboGradientMode.SelectedItem = (string)ComboBoxHelpers.Enum2String(((GradientLineStyle)this.FormatStyle).GradientMode.ToString());
                this.cboGradientBlendStyle.SelectedItem = (string)ComboBoxHelpers.Enum2String(((GradientLineStyle)this.FormatStyle).GradientBlendStyle.ToString());
                ResumeModifiedEvents();
            }
        }

        public override bool SaveValues(bool FinalSave)
        {
            base.SaveValues(FinalSave);
            if (this.FormatStyle == null)
            {
                return true;
            }
            else if (!this.IsNew && !this.IsModified)
            {
                return true;
            }
            else
            {
                ((GradientLineStyle)this.FormatStyle).ColorEffect = System.Drawing.Color.FromArgb((int)this.txtColorEffectOpacity.Value, this.cboColorEffect.SelectedColor);
                ((GradientLineStyle)this.FormatStyle).Gradient = this.chkGradient.Checked;
                ((GradientLineStyle)this.FormatStyle).GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)System.Enum.Parse(typeof(System.Drawing.Drawing2D.LinearGradientMode), ComboBoxHelpers.String2Enum(this.cboGradientMode.SelectedItem.ToString()), true);
                ((GradientLineStyle)this.FormatStyle).GradientBlendStyle = (GradientBlendStyle)System.Enum.Parse(typeof(GradientBlendStyle), ComboBoxHelpers.String2Enum(this.cboGradientBlendStyle.SelectedItem.ToString()), true);
                return true;
            }
        }

        public override void EnableControls()
        {
            base.EnableControls();
            this.lblGradientMode.Enabled = this.chkGradient.Checked;
            this.cboGradientMode.Enabled = this.chkGradient.Checked;
            this.lblGradientBlendStyle.Enabled = this.chkGradient.Checked;
            this.cboGradientBlendStyle.Enabled = this.chkGradient.Checked;
            this.lblColorEffect.Enabled = this.chkGradient.Checked;
            this.cboColorEffect.Enabled = this.chkGradient.Checked;
            this.lblColorEffectOpacity.Enabled = this.chkGradient.Checked & !this.txtColorEffectOpacity.ReadOnly;
            this.txtColorEffectOpacity.Enabled = this.chkGradient.Checked & !this.txtColorEffectOpacity.ReadOnly;
        }

        private void cboColorEffect_ColorChanged(object sender, IS.Gantt.Dialogs.Controls.ColorChangeArgs e)
        {
            SetModified();
        }

        private void txtColorEffectOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            SetModified();
        }

        private void chkGradient_CheckedChanged(object sender, System.EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        private void cboGradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetModified();
        }

        private void cboGradientBlendStyle_SelectedIndexChanged(object sender, System.EventArgs e)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGradientLineStyle));
            this.txtColorEffectOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblColorEffectOpacity = new System.Windows.Forms.Label();
            this.lblColorEffect = new System.Windows.Forms.Label();
            this.cboColorEffect = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.lblGradientBlendStyle = new System.Windows.Forms.Label();
            this.lblGradientMode = new System.Windows.Forms.Label();
            this.cboGradientBlendStyle = new System.Windows.Forms.ComboBox();
            this.cboGradientMode = new System.Windows.Forms.ComboBox();
            this.chkGradient = new System.Windows.Forms.CheckBox();
            this.tlpGradient = new System.Windows.Forms.TableLayoutPanel();
            this.ucLineStyle1 = new ucLineStyle();
            this.tlpGradientLineStyle = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)this.txtColorEffectOpacity).BeginInit();
            this.tlpGradient.SuspendLayout();
            this.tlpGradientLineStyle.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.txtColorEffectOpacity, "txtColorEffectOpacity");
            this.txtColorEffectOpacity.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtColorEffectOpacity.Name = "txtColorEffectOpacity";
            this.txtColorEffectOpacity.ValueChanged += new System.EventHandler(this.txtColorEffectOpacity_ValueChanged);
            resources.ApplyResources(this.lblColorEffectOpacity, "lblColorEffectOpacity");
            this.lblColorEffectOpacity.Name = "lblColorEffectOpacity";
            resources.ApplyResources(this.lblColorEffect, "lblColorEffect");
            this.lblColorEffect.Name = "lblColorEffect";
            resources.ApplyResources(this.cboColorEffect, "cboColorEffect");
            this.cboColorEffect.Extended = true;
            this.cboColorEffect.Name = "cboColorEffect";
            this.cboColorEffect.SelectedColor = System.Drawing.Color.Black;
            this.cboColorEffect.ColorChanged += new IS.Gantt.Dialogs.Controls.ColorComboBox.ColorChangedHandler(this.cboColorEffect_ColorChanged);
            resources.ApplyResources(this.lblGradientBlendStyle, "lblGradientBlendStyle");
            this.lblGradientBlendStyle.Name = "lblGradientBlendStyle";
            resources.ApplyResources(this.lblGradientMode, "lblGradientMode");
            this.lblGradientMode.Name = "lblGradientMode";
            this.cboGradientBlendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGradientBlendStyle.FormattingEnabled = true;
            resources.ApplyResources(this.cboGradientBlendStyle, "cboGradientBlendStyle");
            this.cboGradientBlendStyle.Name = "cboGradientBlendStyle";
            this.cboGradientBlendStyle.SelectedIndexChanged += new System.EventHandler(this.cboGradientBlendStyle_SelectedIndexChanged);
            this.cboGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGradientMode.FormattingEnabled = true;
            resources.ApplyResources(this.cboGradientMode, "cboGradientMode");
            this.cboGradientMode.Name = "cboGradientMode";
            this.cboGradientMode.SelectedIndexChanged += new System.EventHandler(this.cboGradientMode_SelectedIndexChanged);
            resources.ApplyResources(this.chkGradient, "chkGradient");
            this.chkGradient.Name = "chkGradient";
            this.chkGradient.UseVisualStyleBackColor = true;
            this.chkGradient.CheckedChanged += new System.EventHandler(this.chkGradient_CheckedChanged);
            resources.ApplyResources(this.tlpGradient, "tlpGradient");
            this.tlpGradient.Controls.Add(this.lblColorEffect, 0, 0);
            this.tlpGradient.Controls.Add(this.cboGradientBlendStyle, 0, 8);
            this.tlpGradient.Controls.Add(this.cboColorEffect, 0, 1);
            this.tlpGradient.Controls.Add(this.lblGradientBlendStyle, 0, 7);
            this.tlpGradient.Controls.Add(this.cboGradientMode, 0, 6);
            this.tlpGradient.Controls.Add(this.lblColorEffectOpacity, 0, 2);
            this.tlpGradient.Controls.Add(this.txtColorEffectOpacity, 0, 3);
            this.tlpGradient.Controls.Add(this.lblGradientMode, 0, 5);
            this.tlpGradient.Controls.Add(this.chkGradient, 0, 4);
            this.tlpGradient.Name = "tlpGradient";
            resources.ApplyResources(this.ucLineStyle1, "ucLineStyle1");
            this.ucLineStyle1.BackColor = System.Drawing.Color.Transparent;
            this.ucLineStyle1.Name = "ucLineStyle1";
            resources.ApplyResources(this.tlpGradientLineStyle, "tlpGradientLineStyle");
            this.tlpGradientLineStyle.Controls.Add(this.ucLineStyle1, 0, 0);
            this.tlpGradientLineStyle.Controls.Add(this.tlpGradient, 1, 0);
            this.tlpGradientLineStyle.Name = "tlpGradientLineStyle";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpGradientLineStyle);
            this.Name = "ucGradientLineStyle";
            ((System.ComponentModel.ISupportInitialize)this.txtColorEffectOpacity).EndInit();
            this.tlpGradient.ResumeLayout(false);
            this.tlpGradient.PerformLayout();
            this.tlpGradientLineStyle.ResumeLayout(false);
            this.tlpGradientLineStyle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
