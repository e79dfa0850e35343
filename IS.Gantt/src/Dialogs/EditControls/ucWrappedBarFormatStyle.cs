/*
 * Edits a Gantt item's bar format in one of two ways: by picking a shared template with optional
 * per-item overrides of back, effect and fore color and hatch, or by editing a standalone style in
 * the embedded ucBarFormatStyle. The two radio buttons switch the hidden-tab control between page
 * 0 (template) and page 1 (individual). InitData fills the template list and override controls
 * while modified events are suspended, and only then hooks the change handlers. SaveValues writes
 * either the chosen template plus its overrides, or the individual style, back to the item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt;
using IS.Gantt.Extensions;
using IS.Gantt.FormatStyles;

namespace IS.Gantt.Dialogs.EditControls
{
    public partial class ucWrappedBarFormatStyle : ucFormatStyleBase
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override FormatStyleBase FormatStyle
        {
            get
            {
                return base.FormatStyle;
            }
            set
            {
                // After the base setter runs, a non-null m_FormatStyle must be a BarFormatStyle or
                // an exception is thrown. A non-template style goes straight to the embedded
                // editor. Checking the individual radio then fires
                // radTemplateStyle_CheckedChanged, which finds the editor already filled and so
                // does not clone. A template style leaves the radios as they are.
                base.FormatStyle = value;
                if (m_FormatStyle != null)
                {
                    if (!(m_FormatStyle is BarFormatStyle))
                        throw new Exception("Invalid FormatStyle in ucBarFormatStyle");
                    if (!m_FormatStyle.IsTemplate)
                    {
                        ucBarFormatStyle1.FormatStyle = m_FormatStyle;
                        radIndividualStyle.Checked = true;
                    }
                }
            }
        }

        public ucWrappedBarFormatStyle()
        {
            InitializeComponent();
            // Fills the hatch list; InitData later selects an entry by its display string, so this
            // must run first.
            cboTemplateHatchStyle.InitializeDropDown();
            // Attached here, not in InitData, so the FormatStyle setter's radio change already
            // switches pages.
            radTemplateStyle.CheckedChanged += new EventHandler(radTemplateStyle_CheckedChanged);
        }

        private void cboColor_ColorChanged(object sender, ColorChangeArgs e)
        {
            SetModified();
        }

        private void cboTemplateHatchStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        private void chkTemplate_CheckedChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        /// <summary>
        /// Fires for both directions, since checking one radio clears the other.
        /// </summary>
        private void radTemplateStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (radTemplateStyle.Checked)
            {
                hiddenTabsTabControl1.SelectedIndex = 0;
            }
            else
            {
                // The individual editor is seeded only once, when it is still empty. It gets a
                // clone of the item's current style, so later edits do not touch the original
                // until SaveValues.
                if (ucBarFormatStyle1.FormatStyle == null)
                {
                    ucBarFormatStyle1.FormatStyle = (m_Item as GanttItem).FormatStyle.Clone() as BarFormatStyle;
                    // A cloned template becomes a standalone style: its template attributes are
                    // dropped, it gets a fresh GUID key and its text is cleared, so editing it
                    // does not alter the shared template.
                    if (ucBarFormatStyle1.FormatStyle.IsTemplate)
                    {
                        ucBarFormatStyle1.FormatStyle.TemplateAttributes = null;
                        ucBarFormatStyle1.FormatStyle.Key = Guid.NewGuid().ToString();
                        ucBarFormatStyle1.FormatStyle.Text = String.Empty;
                    }
                }
                ucBarFormatStyle1.RefreshData();
                hiddenTabsTabControl1.SelectedIndex = 1;
            }
            ucBarFormatStyle1.Enabled = radIndividualStyle.Checked;
            SetModified();
        }

        /// <summary>
        /// Expects ganttControl to have a model; the template part runs only when item is a
        /// GanttItem.
        /// </summary>
        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            SuspendModifiedEvents();
            if (item is GanttItem)
            {
                cboTemplate.BeginUpdate();
                // Keeps only templates whose tags contain the item type in braces, for example
                // "{Task}" for type Task. Each template is wrapped in a ComboPair showing its
                // Text, with the template itself as value.
                cboTemplate.DataSource = ganttControl.Model.FormatStyleTemplates
                                                                .Where(t => t.TemplateAttributes.Tags.Contains("{" + (item as GanttItem).ItemType.ToString() + "}"))
                                                                .Select(t => new ComboPair(t.Text, t))
                                                                .ToArray();
                cboTemplate.DisplayMember = "StringValue";
                cboTemplate.ValueMember = "Object";
                cboTemplate.EndUpdate();
                // Set combo boxes.
                if ((item as GanttItem).FormatStyleWrapper.IsTemplate)
                {
                    if ((item as GanttItem).FormatStyle != null)
                    {
                        cboTemplate.SelectedValue = (item as GanttItem).FormatStyle;
                    }

                    IFormatStyleWrapper w;

                    w = (item as GanttItem).FormatStyleWrapper;
                    if (w != null)
                    {
                        // Color.Empty means no override, so each check box shows whether a color
                        // is set. SaveValues writes Empty back when a box is unchecked.
                        chkTemplateBackColor.Checked = w.BackColor != Color.Empty;
                        cboTemplateBackColor.SelectedColor = w.BackColor;
                        chkTemplateEffectColor.Checked = w.ColorEffect != Color.Empty;
                        cboTemplateEffectColor.SelectedColor = w.ColorEffect;
                        chkTemplateForeColor.Checked = w.ForeColor != Color.Empty;
                        cboTemplateForeColor.SelectedColor = w.ForeColor;
                        chkTemplateHatch.CheckState = w.Hatch.ToCheckState();
                        cboTemplateHatchStyle.SelectedItem = ComboBoxHelpers.Enum2String(w.HatchStyle.ToString());
                    }
                }
                // Falls back to the first template when the item's style is not in the filtered
                // list or the item has no template.
                if (cboTemplate.SelectedIndex < 0
                && cboTemplate.Items.Count > 0)
                {
                    cboTemplate.SelectedIndex = 0;
                }
            }
            // Handlers are attached only after the values are loaded, so loading does not mark the
            // control modified.
            chkTemplateBackColor.CheckedChanged += new EventHandler(chkTemplate_CheckedChanged);
            chkTemplateEffectColor.CheckedChanged += new EventHandler(chkTemplate_CheckedChanged);
            chkTemplateForeColor.CheckedChanged += new EventHandler(chkTemplate_CheckedChanged);
            chkTemplateHatch.CheckStateChanged += new EventHandler(chkTemplate_CheckedChanged);
            cboTemplateBackColor.ColorChanged += new ColorComboBox.ColorChangedHandler(cboColor_ColorChanged);
            cboTemplateForeColor.ColorChanged += new ColorComboBox.ColorChangedHandler(cboColor_ColorChanged);
            cboTemplateEffectColor.ColorChanged += new ColorComboBox.ColorChangedHandler(cboColor_ColorChanged);
            cboTemplateHatchStyle.SelectedIndexChanged += new EventHandler(cboTemplateHatchStyle_SelectedIndexChanged);
            cboTemplate.SelectedIndexChanged += new EventHandler(cboTemplate_SelectedIndexChanged);
            ResumeModifiedEvents();
        }

        private void cboTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
            EnableControls();
        }

        public override void EnableControls()
        {
            cboTemplateBackColor.Enabled = chkTemplateBackColor.Checked;
            cboTemplateEffectColor.Enabled = chkTemplateEffectColor.Checked;
            cboTemplateForeColor.Enabled = chkTemplateForeColor.Checked;
            // The hatch check box is three-state; the style picker is enabled only for Checked,
            // not for Indeterminate.
            cboTemplateHatchStyle.Enabled = chkTemplateHatch.CheckState == CheckState.Checked;
            base.EnableControls();
        }

        /// <summary>
        /// Returns false without writing anything if the base validation rejects the save.
        /// </summary>
        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            GanttItem gi = m_Item as GanttItem;
            if (radTemplateStyle.Checked)
            {
                gi.FormatStyle = cboTemplate.SelectedValue as BarFormatStyle;
                if (chkTemplateBackColor.Checked)
                    gi.FormatStyleWrapper.BackColor = cboTemplateBackColor.SelectedColor;
                else
                    gi.FormatStyleWrapper.BackColor = Color.Empty;
                if (chkTemplateEffectColor.Checked)
                    gi.FormatStyleWrapper.ColorEffect = cboTemplateEffectColor.SelectedColor;
                else
                    gi.FormatStyleWrapper.ColorEffect = Color.Empty;
                // Hatch keeps the three-way state via ToTriState. HatchStyle is parsed
                // case-insensitively from the display string turned back into the enum name, so a
                // hatch style must be selected.
                gi.FormatStyleWrapper.Hatch = chkTemplateHatch.CheckState.ToTriState();
                gi.FormatStyleWrapper.HatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), ComboBoxHelpers.String2Enum(cboTemplateHatchStyle.SelectedItem.ToString()), true);
                if (chkTemplateForeColor.Checked)
                    gi.FormatStyleWrapper.ForeColor = cboTemplateForeColor.SelectedColor;
                else
                    gi.FormatStyleWrapper.ForeColor = Color.Empty;
            }
            else
            {
                // Uses the editor's style, which was cloned or set earlier by
                // radTemplateStyle_CheckedChanged or the FormatStyle setter.
                gi.FormatStyle = ucBarFormatStyle1.FormatStyle as BarFormatStyle;
            }
            return true;
        }
    }
}
