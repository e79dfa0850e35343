/*
 * Binds the controls of a background style editor to the BackgroundStyle held in FormatStyle by
 * the base editor. InitData copies the style into the controls while modified events are
 * suspended, then sets which controls are enabled. Each control change marks the editor modified,
 * and the two check boxes also re-run EnableControls so the effect, gradient and hatch controls
 * follow them. SaveValues writes every control back into the style, but only when the editor is
 * new or modified and enabled. It rebuilds each colour from its combo and, when editable, its
 * opacity box, and parses the enum names back from the combo texts.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Editor of a BackgroundStyle: fill colour and opacity, gradient with effect colour, mode and
    /// blend, and hatching. The effect colour is the second gradient colour and the hatch colour.
    /// </summary>
    public class ucBackgroundStyle : ucFormatStyleBase
    {
        public Label lblColor;
        public ColorComboBox cboColor;
        public Label lblColorOpacity;
        public NumericUpDown txtColorOpacity;
        public CheckBox chkGradient;
        public Label lblColorEffect;
        public ColorComboBox cboColorEffect;
        public Label lblColorEffectOpacity;
        public NumericUpDown txtColorEffectOpacity;
        public Label lblGradientMode;
        public ComboBox cboGradientMode;
        public Label lblGradientBlendStyle;
        public ComboBox cboGradientBlendStyle;
        public CheckBox chkHatch;
        public HatchStyleComboBox cboHatchStyle;
        private TableLayoutPanel tlpBackgroundStyle;

        public ucBackgroundStyle()
        {
            InitializeComponent();
            // The gradient mode and blend style lists hold display strings made from enum names.
            // InitData maps to them with Enum2String and SaveValues maps back with String2Enum, so
            // both must stay in step with these fills.
            ComboBoxHelpers.FillFromEnum(cboGradientMode, typeof(LinearGradientMode));
            ComboBoxHelpers.FillFromEnum(cboGradientBlendStyle, typeof(GradientBlendStyle));
            cboHatchStyle.InitializeDropDown();

            // Hooked after the lists are filled, so filling them does not count as an edit.
            cboColor.ColorChanged += Color_ColorChanged;
            cboColorEffect.ColorChanged += Color_ColorChanged;
            txtColorOpacity.ValueChanged += Value_Changed;
            txtColorEffectOpacity.ValueChanged += Value_Changed;
            cboGradientMode.SelectedIndexChanged += Value_Changed;
            cboGradientBlendStyle.SelectedIndexChanged += Value_Changed;
            cboHatchStyle.SelectedIndexChanged += Value_Changed;
            chkGradient.CheckedChanged += Check_Changed;
            chkHatch.CheckedChanged += Check_Changed;
        }

        /// <summary>
        /// Null when the edited format style is not a background style; InitData and SaveValues
        /// then do nothing beyond the base.
        /// </summary>
        private BackgroundStyle Style
        {
            get { return FormatStyle as BackgroundStyle; }
        }

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            if (Style == null)
                return;

            // Suspended so that setting the controls from the style does not mark the editor
            // modified through the handlers hooked in the constructor.
            SuspendModifiedEvents();
            cboColor.SelectedColor = Style.Color;
            // A read-only opacity box keeps whatever value it has; SaveValues then ignores it and
            // uses the colour's own alpha.
            if (!txtColorOpacity.ReadOnly)
                txtColorOpacity.Value = Style.Color.A;
            chkGradient.Checked = Style.Gradient;
            cboColorEffect.SelectedColor = Style.ColorEffect;
            if (!txtColorEffectOpacity.ReadOnly)
                txtColorEffectOpacity.Value = Style.ColorEffect.A;
            cboGradientMode.SelectedItem = ComboBoxHelpers.Enum2String(Style.GradientMode.ToString());
            cboGradientBlendStyle.SelectedItem = ComboBoxHelpers.Enum2String(Style.GradientBlendStyle.ToString());
            chkHatch.Checked = Style.Hatch;
            cboHatchStyle.SelectedItem = ComboBoxHelpers.Enum2String(Style.HatchStyle.ToString());
            ResumeModifiedEvents();
            // Runs after the check boxes are set, since which controls are enabled depends on
            // them.
            EnableControls();
        }

        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            // An unchanged existing style or a disabled editor leaves the style untouched; this
            // still returns true so saving goes on.
            if (Style == null || (!IsNew && !IsModified) || !Enabled)
                return true;

            // With the opacity boxes read-only, the colours keep their own alpha.
            Style.Color = txtColorOpacity.ReadOnly ? cboColor.SelectedColor : Color.FromArgb((int)txtColorOpacity.Value, cboColor.SelectedColor);
            // Example: opacity 128 with a picked red gives Color.FromArgb(128, red), that is red
            // with alpha 128 whatever alpha the picked colour had.
            Style.ColorEffect = txtColorEffectOpacity.ReadOnly ? cboColorEffect.SelectedColor : Color.FromArgb((int)txtColorEffectOpacity.Value, cboColorEffect.SelectedColor);
            Style.Gradient = chkGradient.Checked;
            // Enum.Parse ignores case here; the combo text must map back through String2Enum to a
            // member name, or the parse throws.
            Style.GradientMode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), ComboBoxHelpers.String2Enum(cboGradientMode.Text), true);
            Style.GradientBlendStyle = (GradientBlendStyle)Enum.Parse(typeof(GradientBlendStyle), ComboBoxHelpers.String2Enum(cboGradientBlendStyle.Text), true);
            Style.Hatch = chkHatch.Checked;
            Style.HatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), ComboBoxHelpers.String2Enum(cboHatchStyle.Text), true);
            return true;
        }

        public override void EnableControls()
        {
            base.EnableControls();
            // The effect colour and its opacity are enabled when either check box is on, and
            // greyed out when both are off.
            bool effect = chkGradient.Checked || chkHatch.Checked;
            lblColorOpacity.Enabled = txtColorOpacity.Enabled = !txtColorOpacity.ReadOnly;
            lblColorEffect.Enabled = cboColorEffect.Enabled = effect;
            lblColorEffectOpacity.Enabled = txtColorEffectOpacity.Enabled = effect && !txtColorEffectOpacity.ReadOnly;
            lblGradientMode.Enabled = cboGradientMode.Enabled = chkGradient.Checked;
            lblGradientBlendStyle.Enabled = cboGradientBlendStyle.Enabled = chkGradient.Checked;
            cboHatchStyle.Enabled = chkHatch.Checked;
        }

        #region Control event handlers

        private void Color_ColorChanged(object sender, ColorChangeArgs e)
        {
            SetModified();
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            SetModified();
        }

        private void Check_Changed(object sender, EventArgs e)
        {
            // Toggling a check box changes which controls apply, so the enabled state is
            // recomputed after the modified mark.
            SetModified();
            EnableControls();
        }

        #endregion

        private void InitializeComponent()
        {
            lblColor = new Label { Text = "Color:", Name = "lblColor" };
            cboColor = new ColorComboBox { Name = "cboColor", Extended = true };
            lblColorOpacity = new Label { Text = "Opacity:", Name = "lblColorOpacity" };
            txtColorOpacity = new NumericUpDown { Name = "txtColorOpacity", Maximum = 255, Value = 255 };
            chkGradient = new CheckBox { Text = "Gradient", Name = "chkGradient" };
            lblColorEffect = new Label { Text = "Effect color:", Name = "lblColorEffect" };
            cboColorEffect = new ColorComboBox { Name = "cboColorEffect", Extended = true };
            lblColorEffectOpacity = new Label { Text = "Opacity:", Name = "lblColorEffectOpacity" };
            txtColorEffectOpacity = new NumericUpDown { Name = "txtColorEffectOpacity", Maximum = 255, Value = 255 };
            lblGradientMode = new Label { Text = "Gradient mode:", Name = "lblGradientMode" };
            cboGradientMode = new ComboBox { Name = "cboGradientMode", DropDownStyle = ComboBoxStyle.DropDownList };
            lblGradientBlendStyle = new Label { Text = "Blend style:", Name = "lblGradientBlendStyle" };
            cboGradientBlendStyle = new ComboBox { Name = "cboGradientBlendStyle", DropDownStyle = ComboBoxStyle.DropDownList };
            chkHatch = new CheckBox { Text = "Hatch:", Name = "chkHatch" };
            cboHatchStyle = new HatchStyleComboBox { Name = "cboHatchStyle" };

            SuspendLayout();
            tlpBackgroundStyle = TableLayoutHelpers.CreateTable(0, 100);
            tlpBackgroundStyle.Name = "tlpBackgroundStyle";
            tlpBackgroundStyle.AddRow(lblColor, cboColor);
            tlpBackgroundStyle.AddRow(lblColorOpacity, txtColorOpacity);
            tlpBackgroundStyle.AddRow(chkGradient);
            tlpBackgroundStyle.AddRow(lblColorEffect, cboColorEffect);
            tlpBackgroundStyle.AddRow(lblColorEffectOpacity, txtColorEffectOpacity);
            tlpBackgroundStyle.AddRow(lblGradientMode, cboGradientMode);
            tlpBackgroundStyle.AddRow(lblGradientBlendStyle, cboGradientBlendStyle);
            tlpBackgroundStyle.AddRow(chkHatch, cboHatchStyle);
            Controls.Add(tlpBackgroundStyle);
            Name = "ucBackgroundStyle";
            Size = new Size(240, 240);
            ResumeLayout(false);
        }
    }
}
