/*
 * Edits the name and description of a new project. The constructor shows an info line and starts
 * the edit itself, passing no chart. The description is filled from the project and trimmed on
 * both ends when saved, and the base form handles the title. When the dialog opens, the title is
 * focused and selected, so typing replaces it.
 */
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Asks for the name and description of a project before it is first stored on a server. The
    /// values are written into the given project on OK.
    /// </summary>
    public class ProjectNameDialog : EditFormBase
    {
        private TabPage tabDescription;
        private TextBox txtDescription;

        public ProjectNameDialog(ProjectSettings project)
        {
            InitializeComponent();
            DialogKey = "ProjectNameDialog";
            ApplyButtonVisible = false;
            // The project is not part of a chart's history yet.
            SetHistoryUndoPoint = false;
            PerformLayoutOnOK = false;
            ShowInfo(Resources.ProjectNameDialogInfo, GanttInfoControl.InfoTypes.Info, GanttInfoControl.InfoSizes.Size24);
            // No chart is passed, so the project is edited on its own.
            Edit(null, project);
        }

        public override bool Modified
        {
            get { return base.Modified || txtDescription.Modified; }
        }

        public override void ResetModified()
        {
            base.ResetModified();
            txtDescription.Modified = false;
        }

        protected override void SetCaption()
        {
            Text = Resources.EnterProjectName;
        }

        protected override void GetValues()
        {
            // The description box is filled before the base fills the remaining fields.
            txtDescription.Text = m_Item.Description;
            base.GetValues();
        }

        protected override bool SaveValues(bool FinalSave)
        {
            if (!base.SaveValues(FinalSave))
                return false;
            m_Item.Description = txtDescription.Text.Trim();
            return true;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Selecting the whole title lets the first keystroke replace it.
            txtTitle.Focus();
            txtTitle.SelectAll();
        }

        private void InitializeComponent()
        {
            tabDescription = new TabPage { Name = "tabDescription", Text = "Description", UseVisualStyleBackColor = true };
            txtDescription = new TextBox { Name = "txtDescription", Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            SuspendLayout();
            tabDescription.Controls.Add(txtDescription);
            tabMain.Controls.Add(tabDescription);
            Name = "ProjectNameDialog";
            ClientSize = new System.Drawing.Size(420, 300);
            ResumeLayout(false);
        }
    }
}
