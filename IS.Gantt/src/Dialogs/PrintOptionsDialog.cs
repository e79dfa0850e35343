/*
 * Edits a PrintProcessor's print settings in a dialog. Edit keeps the processor and hands its
 * image options to the embedded output-options control before the base edit runs. GetValues turns
 * the processor's scale factor into a percentage. SaveValues turns the percentage back into a
 * factor, and only after the base form and the output options have saved.
 */
using System;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Dialogs.EditControls;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Print settings of a PrintProcessor: what is printed (scope, controls, rows and dates), the
    /// scale of a multipage print and the pixels pages overlap by. Written into the processor on OK.
    /// </summary>
    public class PrintOptionsDialog : EditFormBase
    {
        /// <summary>
        /// Set by Edit. GetValues and SaveValues read it, so Edit must run before either of them.
        /// </summary>
        private PrintProcessor m_PrintProcessor;
        private TabPage tabPrintOptions;
        private ucOutputOptions ucOutputOptions1;
        private Label lblScaleFactor;
        private NumericUpDown txtScaleFactor;
        private Label lblOverlappingPixels;
        private NumericUpDown txtOverlappingPixels;

        public PrintOptionsDialog()
        {
            InitializeComponent();
            DialogKey = "PrintOptionsDialog";
            TitleVisible = false;
            // Only print settings change; the chart and its history are untouched.
            SetHistoryUndoPoint = false;
            PerformLayoutOnOK = false;
            // Changes to either spinner mark the dialog modified.
            txtScaleFactor.ValueChanged += (s, e) => SetModified();
            txtOverlappingPixels.ValueChanged += (s, e) => SetModified();
        }

        public void Edit(GanttControl ganttControl, GanttDataGrid ganttDataGridControl, PrintProcessor printProcessor)
        {
            // Stored before the base edit, because filling and saving the controls go through this
            // field.
            m_PrintProcessor = printProcessor;
            ucOutputOptions1.InitData(ganttControl, m_PrintProcessor.ImageOptions);
            base.Edit(ganttControl);
        }

        protected override void SetCaption()
        {
            Text = tabPrintOptions.Text;
        }

        protected override void GetValues()
        {
            // The factor is shown as a rounded percentage and clamped to 10..1000. Setting a value
            // outside that range would throw. For example, 2.5 becomes 250, 15 becomes 1500 and is
            // shown as 1000, and 0.05 becomes 5 and is shown as 10.
            txtScaleFactor.Value = Math.Max(txtScaleFactor.Minimum, Math.Min(txtScaleFactor.Maximum, (decimal)Math.Round(m_PrintProcessor.ScaleFactor * 100f)));
            txtOverlappingPixels.Value = Math.Max(txtOverlappingPixels.Minimum, Math.Min(txtOverlappingPixels.Maximum, m_PrintProcessor.OverlappingPixels));
            EnableControls();
            // Filling the spinners raised ValueChanged and marked the dialog modified, so the flag
            // is cleared here.
            ResetModified();
        }

        public override void EnableControls()
        {
            base.EnableControls();
            // Scale and overlap apply only to output spread over several pages.
            bool multipage = ucOutputOptions1.SelectedExportScope != Imaging.ImageExportScopes.CurrentView;
            lblScaleFactor.Enabled = txtScaleFactor.Enabled = multipage;
            lblOverlappingPixels.Enabled = txtOverlappingPixels.Enabled = multipage;
        }

        public override bool IsValid()
        {
            if (!ucOutputOptions1.IsValid())
            {
                // Focus moves to the output options when they fail, and the base checks are
                // skipped.
                ucOutputOptions1.Focus();
                return false;
            }
            return base.IsValid();
        }

        protected override bool SaveValues(bool FinalSave)
        {
            // If the base form or the output options fail to save, the processor keeps its old
            // scale and overlap. Because of the short-circuit, the output options are not saved
            // when the base save fails.
            if (!base.SaveValues(FinalSave) || !ucOutputOptions1.SaveValues(FinalSave))
                return false;
            // The percentage goes back to a factor, so 250 becomes 2.5.
            m_PrintProcessor.ScaleFactor = (float)txtScaleFactor.Value / 100f;
            m_PrintProcessor.OverlappingPixels = (int)txtOverlappingPixels.Value;
            return true;
        }

        private void InitializeComponent()
        {
            tabPrintOptions = new TabPage { Name = "tabPrintOptions", Text = "Print options", UseVisualStyleBackColor = true };
            ucOutputOptions1 = new ucOutputOptions { Name = "ucOutputOptions1" };
            lblScaleFactor = new Label { Name = "lblScaleFactor", Text = "Scale (%):" };
            txtScaleFactor = new NumericUpDown { Name = "txtScaleFactor", Minimum = 10, Maximum = 1000, Value = 100, Increment = 10 };
            lblOverlappingPixels = new Label { Name = "lblOverlappingPixels", Text = "Page overlap (pixels):" };
            txtOverlappingPixels = new NumericUpDown { Name = "txtOverlappingPixels", Minimum = 0, Maximum = 1000 };

            SuspendLayout();
            TableLayoutPanel tlpPrintOptions = TableLayoutHelpers.CreateTable(0, 100);
            tlpPrintOptions.Name = "tlpPrintOptions";
            tlpPrintOptions.AddFillRow(100, ucOutputOptions1);
            tlpPrintOptions.AddRow(lblScaleFactor, txtScaleFactor);
            tlpPrintOptions.AddRow(lblOverlappingPixels, txtOverlappingPixels);
            tabPrintOptions.Controls.Add(tlpPrintOptions);
            tabMain.Controls.Add(tabPrintOptions);
            Name = "PrintOptionsDialog";
            ClientSize = new System.Drawing.Size(460, 460);
            ResumeLayout(false);
        }
    }
}
