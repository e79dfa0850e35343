/*
 * Edits a project baseline's type and description. The base form handles the title. GetValues
 * fills the combo and the description only when the edited item is a ProjectBaseline, and then
 * lets the base fill the rest. SaveValues writes them back after the base has saved. The
 * description box has no change handler, so the modified state also includes the box's own
 * Modified flag.
 */
using System;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Asks for the title, type and description of a project baseline. With Edit, the values are
    /// written into the given baseline on OK; without, the caller reads the controls.
    /// </summary>
    public class ProjectBaselineDialog : EditFormBase
    {
        public Label lblBaselineType;
        public ComboBox cboBaselineType;
        public TextBox txtDescription;
        private TabPage tabBaseline;

        public ProjectBaselineDialog()
        {
            InitializeComponent();
            DialogKey = "ProjectBaselineDialog";
            ApplyButtonVisible = false;
            // The dialog only collects the values; the caller adds the baseline.
            SetHistoryUndoPoint = false;
            PerformLayoutOnOK = false;
            // The combo is filled from the enum before any value is selected.
            ComboBoxHelpers.FillFromEnumEx(cboBaselineType, typeof(ProjectBaselineTypes));
            txtTitle.Text = Resources.DefaultProjectBaselineTitle;
            cboBaselineType.SelectedIndexChanged += (s, e) => SetModified();
        }

        public override bool Modified
        {
            get { return base.Modified || txtDescription.Modified; }
        }

        public override void ResetModified()
        {
            base.ResetModified();
            // Without this reset, an earlier edit of the description would keep Modified true.
            txtDescription.Modified = false;
        }

        protected override void SetCaption()
        {
            Text = tabBaseline.Text;
        }

        protected override void GetValues()
        {
            // If the item is null or of another type, the controls keep their defaults.
            ProjectBaseline baseline = m_Item as ProjectBaseline;
            if (baseline != null)
            {
                cboBaselineType.SelectedValue = baseline.BaselineType;
                txtDescription.Text = baseline.Description;
            }
            base.GetValues();
        }

        protected override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            ProjectBaseline baseline = m_Item as ProjectBaseline;
            if (baseline != null)
            {
                // TrimEnd drops trailing blanks and empty lines but keeps leading indentation.
                baseline.Description = txtDescription.Text.TrimEnd();
                baseline.BaselineType = cboBaselineType.SelectedEnumValue<ProjectBaselineTypes>();
            }
            return true;
        }

        private void InitializeComponent()
        {
            tabBaseline = new TabPage { Name = "tabBaseline", Text = "Baseline", UseVisualStyleBackColor = true };
            lblBaselineType = new Label { Name = "lblBaselineType", Text = "Type:" };
            cboBaselineType = new ComboBox { Name = "cboBaselineType", DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblDescription = new Label { Name = "lblDescription", Text = "Description:" };
            txtDescription = new TextBox { Name = "txtDescription", Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };

            SuspendLayout();
            TableLayoutPanel tlpBaseline = TableLayoutHelpers.CreateTable(0, 100);
            tlpBaseline.Name = "tlpBaseline";
            tlpBaseline.AddRow(lblBaselineType, cboBaselineType);
            tlpBaseline.AddRow(lblDescription);
            tlpBaseline.AddFillRow(100, txtDescription);
            tabBaseline.Controls.Add(tlpBaseline);
            tabMain.Controls.Add(tabBaseline);
            Name = "ProjectBaselineDialog";
            ClientSize = new System.Drawing.Size(420, 320);
            ResumeLayout(false);
        }
    }
}
