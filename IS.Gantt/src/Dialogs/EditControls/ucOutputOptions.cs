/*
 * Edits image export options: the export scope, which controls to export, a row range and a date
 * range, all held in an ImageExportOptions object. InitData fills the controls from those options
 * and the gantt control's current view, and wires the change handlers last, so loading does not
 * mark the panel modified. Each handler calls SetModified; the radio and combo handlers also call
 * EnableControls, which enables the row and date groups only for the SpecifiedRange scope.
 * Switching the scope to CurrentView forces the Gantt-only choice, and switching away from it
 * restores the earlier choice. IsValid checks the ranges, and SaveValues writes all fields back,
 * turning the 1-based rows on screen into 0-based indices.
 */
#region Using directives

using IS.Gantt.Imaging;
using IS.Gantt.Properties;
using System;
using System.Drawing;
using System.Linq;
using IS.Foundation;

#endregion

namespace IS.Gantt.Dialogs.EditControls
{
    public partial class ucOutputOptions : ucEditControlBase
    {
        #region Public properties
        /// <summary>
        /// Reads the enum value behind the current combo item through ComboBoxHelpers.
        /// </summary>
        public ImageExportScopes SelectedExportScope
        { get { return ComboBoxHelpers.SelectedEnumValue<ImageExportScopes>(this.cboExportScope); } }

        public ImageExportControls SelectedExportControls
        { get { return ComboBoxHelpers.SelectedEnumValue<ImageExportControls>(this.cboExportControls); } }

        /// <summary>
        /// Once the handle exists, the outer table's preferred size is reported, so a host can size
        /// itself to the content.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (IsHandleCreated && this.tableLayoutPanel1 != null)
            {
                return new Size(this.tableLayoutPanel1.PreferredSize.Width, this.tableLayoutPanel1.PreferredSize.Height);
            }
            else
                return base.GetPreferredSize(proposedSize);
        }
        #endregion

        #region Variables and helper objects
        /// <summary>
        /// Holds the control choice saved when the scope switches to CurrentView, restored when it
        /// switches away; it starts as Both.
        /// </summary>
        private ImageExportControls previousControls = ImageExportControls.Both;
        /// <summary>
        /// The last scope the scope handler acted on, so only a real change of scope triggers the
        /// save and restore logic.
        /// </summary>
        ImageExportScopes previousScope;
        ImageExportOptions m_Options;
        #endregion

        #region Construction and initialization
        public ucOutputOptions()
            : base()
        {
            this.InitializeComponent();

            // Any non-negative row is accepted until InitData narrows the maximum to the view's
            // row count.
            this.txtFirstRow.Minimum = 0;
            this.txtFirstRow.Maximum = int.MaxValue;
            this.txtLastRow.Minimum = 0;
            this.txtLastRow.Maximum = int.MaxValue;

            // The combos are filled here so that InitData can select values in them by
            // SelectedValue.
            ComboBoxHelpers.FillFromEnumEx(this.cboExportControls, typeof(ImageExportControls));
            ComboBoxHelpers.FillFromEnumEx(this.cboExportScope, typeof(ImageExportScopes));
        }

        public override void EnableControls()
        {
            base.EnableControls();

            txtFirstRow.Enabled = radRowsFromSelection.Checked;
            txtLastRow.Enabled = radRowsFromSelection.Checked;

            txtStartDate.Enabled = radCustomRange.Checked;
            txtEndDate.Enabled = radCustomRange.Checked;

            bool customRange = ((ImageExportScopes)cboExportScope.SelectedValue == ImageExportScopes.SpecifiedRange);
            grpRowSelection.Enabled = customRange;
            grpDateSelection.Enabled = customRange && (SelectedExportControls != ImageExportControls.DataGrid); // Rows can be selected if controls or gantt chart active
            cboExportControls.Enabled = !(SelectedExportScope == ImageExportScopes.CurrentView); // If current view selected controls is always gantt control only
        }

        private void rad_CheckedChanged(object sender, EventArgs e)
        {
            this.SetModified();
            this.EnableControls();
        }

        public void InitData(GanttControl ganttControl, ImageExportOptions options)
        {
            // The options object is kept so SaveValues writes into the same instance it was loaded
            // from.
            m_Options = options;

            base.InitData(ganttControl, null);

            // Rows are shown 1-based, so the maximum is the row count. For example, MaxRowIndex 9
            // gives 10, and an empty view (-1) gives 0.
            txtLastRow.Maximum = Math.Max(0, this.m_GanttControl.CurrentView.MaxRowIndex + 1);
            txtFirstRow.Maximum = this.txtLastRow.Maximum;

            int sel = this.m_GanttControl.CurrentView.SelectedItemsCount;

            // An exception while setting these values is ignored, and the spinners keep whatever
            // values were set before it.
            try
            {
                // A selection wins over saved settings. For example, selected rows at indices 3
                // and 7 show as 4 to 8.
                if (sel > 0)
                {
                    txtFirstRow.Value = this.m_GanttControl.CurrentView.SelectedItems.Select(t => t.RowIndex).Min() + 1;
                    txtLastRow.Value = this.m_GanttControl.CurrentView.SelectedItems.Select(t => t.RowIndex).Max() + 1;
                }
                else if (m_Options.RowRangeSpecified)
                {
                    // A saved range is clamped to the current row count. For example, a saved last
                    // row of 49 in a 20-row view shows as 20.
                    txtFirstRow.Value = Math.Min(txtFirstRow.Maximum, m_Options.RangeFirstRow + 1);
                    txtLastRow.Value = Math.Min(txtLastRow.Maximum, m_Options.RangeLastRow + 1);
                    radRowsFromSelection.Checked = true;
                }
                else
                {
                    txtFirstRow.Value = 1;
                    txtLastRow.Value = this.m_GanttControl.CurrentView.MaxRowIndex + 1;
                }
            }
            catch (Exception)
            {
            }

            // The dates are shown as text through DateTime.ToString; IsValid and SaveValues parse
            // that text back.
            if (m_Options.DateRangeSpecified)
            {
                txtStartDate.Text = m_Options.RangeStartDate.ToString();
                txtEndDate.Text = m_Options.RangeEndDate.ToString();
                radCustomRange.Checked = true;
            }
            else
            {
                // With no saved date range, the fields default to the gantt control's full
                // start-to-end span.
                txtStartDate.Text = m_GanttControl.StartDate.ToString();
                txtEndDate.Text = m_GanttControl.EndDate.ToString();
            }

            try
            {
                cboExportControls.SelectedValue = m_Options.ExportControls;
            }
            catch (Exception)
            {
            }

            // More than one selected item forces the SpecifiedRange scope with rows from the
            // selection, overriding the saved scope. A single selected item fills the row fields
            // but keeps the saved scope.
            if (sel > 1)
            {
                cboExportScope.SelectedValue = ImageExportScopes.SpecifiedRange;
                radRowsFromSelection.Checked = true;
            }
            else
            {
                try
                {
                    cboExportScope.SelectedValue = m_Options.ExportScope;
                }
                catch (Exception)
                {
                }
            }

            // Snapshot after loading, so the first scope change is compared with the loaded
            // values.
            previousControls = SelectedExportControls;
            previousScope = SelectedExportScope;

            // Wire event handlers
            this.radRowsAll.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
            // Only one radio per group is wired: checking its partner unchecks it, and that also
            // raises CheckedChanged on this one.
            this.radEntireRange.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
            this.cboExportControls.SelectedIndexChanged += new System.EventHandler(this.cboExportControls_SelectedIndexChanged);
            this.cboExportScope.SelectedIndexChanged += new System.EventHandler(this.cboExportScope_SelectedIndexChanged);
            this.txtStartDate.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtEndDate.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtFirstRow.ValueChanged += new System.EventHandler(this.txt_ValueChanged);
            this.txtLastRow.ValueChanged += new System.EventHandler(this.txt_ValueChanged);
        }
        #endregion

        #region Control event handlers
        private void txt_ValueChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        private void cboExportControls_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetModified();
            this.EnableControls();
        }

        /// <summary>
        /// Example: going from SpecifiedRange to CurrentView with DataGrid chosen saves DataGrid
        /// and selects Gantt. Going back to any other scope selects DataGrid again. A change
        /// between two other scopes leaves the controls choice alone.
        /// </summary>
        private void cboExportScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetModified();
            this.EnableControls();
            if (SelectedExportScope != previousScope)
            {
                if (SelectedExportScope == ImageExportScopes.CurrentView)
                {
                    // when current view is selected, ensure ganttcontrol is selected - and save the other selection
                    this.previousControls = SelectedExportControls;
                    // When this changes the index, it raises
                    // cboExportControls_SelectedIndexChanged, which runs EnableControls again with
                    // the new choice.
                    this.cboExportControls.SelectedValue = ImageExportControls.Gantt;
                }
                else if (this.previousScope == ImageExportScopes.CurrentView)
                {
                    // after current view is deselected, restore what was selected - but only if previous selection was current view
                    this.cboExportControls.SelectedValue = this.previousControls;
                }

                previousScope = SelectedExportScope;
            }
        }
        #endregion

        #region IValidation implementation
        /// <summary>
        /// Only SpecifiedRange is checked. The last row must not be smaller than the first, and
        /// equal rows pass. Both dates must parse, and the start must not be after the end. On
        /// failure the message is shown and the field at fault gets focus.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            if (SelectedExportScope == ImageExportScopes.SpecifiedRange)
            {
                if (radRowsFromSelection.Checked &&
                    txtLastRow.Value < txtFirstRow.Value)
                {
                    Helpers.ErrMsgBox(Resources.Message_LastRowMustBeBiggerThanFirstRow);
                    txtLastRow.Focus();
                    return false;
                }

                if (radCustomRange.Checked)
                {
                    if (!txtStartDate.Text.Trim().IsDate())
                    {
                        Helpers.ErrMsgBox(Resources.Message_InvalidDateTime);
                        txtStartDate.Focus();
                        return false;
                    }

                    if (!txtEndDate.Text.Trim().IsDate())
                    {
                        Helpers.ErrMsgBox(Resources.Message_InvalidDateTime);
                        txtEndDate.Focus();
                        return false;
                    }

                    // The fallbacks, MaxValue for the start and MinValue for the end, would make a
                    // pair that does not parse count as reversed.
                    if (txtStartDate.Text.Trim().SafeDateTime(DateTime.MaxValue)
                        >
                        txtEndDate.Text.Trim().SafeDateTime(DateTime.MinValue))
                    {
                        Helpers.ErrMsgBox(Resources.Message_EnddateMustBeLaterThanStartdate);
                        txtEndDate.Focus();
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// All fields are written whatever the radios say, so a row and date range is stored even
        /// when it is not marked as specified.
        /// </summary>
        public override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave)) return false;

            m_Options.ExportScope = this.SelectedExportScope;
            m_Options.ExportControls = this.SelectedExportControls;
            m_Options.RowRangeSpecified = radRowsFromSelection.Checked;
            // Shown rows are turned back into 0-based indices, e.g. 4 becomes 3.
            m_Options.RangeFirstRow = txtFirstRow.Value.SafeInt() - 1;
            m_Options.RangeLastRow = txtLastRow.Value.SafeInt() - 1;
            m_Options.DateRangeSpecified = radCustomRange.Checked;
            // The same fallbacks as in IsValid apply: text that does not parse stores MaxValue as
            // the start and MinValue as the end.
            m_Options.RangeStartDate = txtStartDate.Text.Trim().SafeDateTime(DateTime.MaxValue);
            m_Options.RangeEndDate = txtEndDate.Text.Trim().SafeDateTime(DateTime.MinValue);

            return true;
        }
    }
}
