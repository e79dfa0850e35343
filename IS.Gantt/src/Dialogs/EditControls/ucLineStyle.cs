/*
 * Loads a LineStyle's color, opacity, line width and dash style into this editor's controls and
 * writes them back on save. InitData fills the controls while modified events are suspended, so
 * loading does not mark the editor as changed. After that, any change in the four controls calls
 * SetModified. SaveValues writes only when the style is new or modified, the editor is enabled and
 * a style is present. It rebuilds the color from the opacity spinner's alpha and the combo's RGB.
 */
#region Using directives

using IS.Gantt.Dialogs.Controls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace IS.Gantt.Dialogs.EditControls
{
    public partial class ucLineStyle : ucFormatStyleBase
    {
        public ucLineStyle()
            : base()
        {
            InitializeComponent();

            // The dash list is filled before the handlers below are hooked, so filling it cannot
            // reach SetModified.
            this.cboDashStyle.InitializeDropDown();
            this.cboDashStyle.DropDownWidth = 136;

            // hook event handlers
            this.cboColor.ColorChanged += new ColorComboBox.ColorChangedHandler(cboColor_ColorChanged);
            this.cboDashStyle.SelectedIndexChanged += new System.EventHandler(this.cboDashStyle_SelectedIndexChanged);
            this.txtColorOpacity.ValueChanged += new System.EventHandler(this.txtColorOpacity_ValueChanged);
            this.txtLineWidth.ValueChanged += new System.EventHandler(this.txtLineWidth_ValueChanged);
        }

        public override void InitData(GanttControl ganttControl, Foundation.FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            if (this.FormatStyle != null)
            {
                this.SuspendModifiedEvents();
                // initialize components
                this.cboColor.SelectedColor = ((LineStyle)this.FormatStyle).Color;
                // Alpha is edited on its own spinner (0 to 255), separate from the color combo;
                // SaveValues joins the two again with Color.FromArgb.
                this.txtColorOpacity.Value = ((LineStyle)this.FormatStyle).Color.A;
                // The float width is cut to a whole number, e.g. 2.7 shows as 2, and is saved back
                // as that whole value.
                this.txtLineWidth.Value = (int)((LineStyle)this.FormatStyle).LineWidth;
                // The enum name is turned into the combo's display text by Enum2String; SaveValues
                // reverses this with String2Enum and a case-insensitive Enum.Parse.
                this.cboDashStyle.SelectedItem = ComboBoxHelpers.Enum2String(((LineStyle)this.FormatStyle).DashStyle.ToString());
                this.ResumeModifiedEvents();
            }
        }

        public override bool SaveValues(bool FinalSave)
        {
            base.SaveValues(FinalSave);

            // An existing style the user did not change is left as it is.
            if (!IsNew && !IsModified)
                return true;

            if (!Enabled)
                return true;

            if (this.FormatStyle == null)
                return true;

            ((LineStyle)this.FormatStyle).Color = Color.FromArgb((int)this.txtColorOpacity.Value, this.cboColor.SelectedColor);
            ((LineStyle)this.FormatStyle).LineWidth = (float)this.txtLineWidth.Value;
            ((LineStyle)this.FormatStyle).DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), ComboBoxHelpers.String2Enum(this.cboDashStyle.SelectedItem.ToString()), true);

            // Every path reports success; this editor has no values it can reject.
            return true;
        }



        #region "Control event handlers"
        private void cboColor_ColorChanged(object sender, Controls.ColorChangeArgs e)
        {
            this.SetModified();
        }

        private void txtColorOpacity_ValueChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        private void txtLineWidth_ValueChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        private void cboDashStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }
        #endregion
    }
}
