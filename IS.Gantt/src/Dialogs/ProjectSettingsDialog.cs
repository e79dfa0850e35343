/*
 * Edits a project's settings through a tabbed dialog built on EditFormBase, covering the project,
 * description, calendar, baselines, style templates, grid columns and properties tabs. GetValues
 * records the project's starting state and description. SaveValues, on a final save, handles a
 * move into tracking, possibly adding a project-start baseline and adjusting running tasks. It
 * then lets the base class copy the tab data while item layout is suspended, and raises change
 * events. ApplyChanges keeps a clone of the project so that CancelChanges can restore it after an
 * apply. The project tab's pie preview animates only while that tab is selected and the dialog is
 * open.
 */
using System;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Dialogs.EditControls;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Dialog providing editing features for a project's settings.
    /// </summary>
    public class ProjectSettingsDialog : EditFormBase
    {
        private System.ComponentModel.IContainer components;
        public TabPage tpCalendar;
        public ucCalendarEdit ucCalendarEdit1;
        public TabPage tpDescription;
        public TextBox txtDescription;
        public TabPage tpProject;
        public ucProjectSettings ucProject1;
        public TabPage tabPageProperties;
        public ucPropertiesEdit ucPropertiesEdit1;
        public TabPage tpBaselines;
        private TabPage tpStyleTemplates;
        public ucStyleTemplates ucStyleTemplates1;
        private TabPage tpGridColumns;
        public ucProjectBaselines ucProjectBaselines1;
        public ucProjectColumnSettings ucProjectColumnSettings1;
        /// <summary>
        /// Set only when ChangeProjectStatus adds a project-start baseline; BaselinesUpdated ORs it
        /// with the baselines tab's own flag.
        /// </summary>
        private bool m_BaselinesUpdated;
        /// <summary>
        /// Clone of the control's project taken in ApplyChanges; CancelChanges copies it back.
        /// </summary>
        protected ProjectSettings m_OldProject;
        /// <summary>
        /// Project state when the dialog was filled, compared with the combo selection in
        /// SaveValues to detect a move into Tracking.
        /// </summary>
        private ProjectStates m_OldStatus;

        /// <summary>
        /// Tells if any of the baselines were updated. If false the GanttControl should not do anything about
        /// the baselines.
        /// </summary>
        public bool BaselinesUpdated
        {
            get
            {
                // True if either the baselines tab changed baselines or the status change added a
                // start baseline.
                if (ucProjectBaselines1.BaselinesUpdated)
                    return true;
                return m_BaselinesUpdated;
            }
        }

        /// <summary>
        /// Gets whether the dialog data has been modified.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (base.Modified)
                    return true;
                // The description box is not covered by the base flag, so its TextBox.Modified is
                // ORed in here.
                return txtDescription.Modified;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProjectSettingsDialog()
        {
            InitializeComponent();

            // this is needed to control backups in the appearance/progress settings.
            DialogKey = "ProjectSettingsDialog";

            // always store a history undo entry with this dialog.
            SetHistoryUndoPoint = true;

            // toggle the pie animation with the selected tab and disable opacities in the style templates
            tabMain.SelectedIndexChanged += tabMain_TabIndexChanged;
            ucStyleTemplates1.DisableOpacities();
        }

        /// <summary>
        /// Apply the current changes if the dialog data has been modified.
        /// </summary>
        public override void ApplyChanges()
        {
            // The snapshot is taken only while no apply is recorded. FillMemberVariables runs
            // first, and the clone comes from the control's live project rather than m_Item.
            if (!m_ApplyCalled && m_Item != null && m_Item is ProjectSettings)
            {
                ((ProjectSettings)m_Item).FillMemberVariables();
                m_OldProject = (ProjectSettings)m_GanttControl.Project.Clone();
            }
            base.ApplyChanges();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // enable animation inside the project settings pie preview
            ucProject1.PieAnimationEnabled = true;
        }

        private void tabMain_TabIndexChanged(object sender, EventArgs e)
        {
            // enable animation only when the user is looking at the project tab
            ucProject1.PieAnimationEnabled = tabMain.SelectedIndex == 0;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // disable animation in the project settings pie preview
            ucProject1.PieAnimationEnabled = false;
            base.OnClosing(e);
        }

        /// <summary>
        /// Cancels the current changes if the dialog data has been modified.
        /// </summary>
        public override void CancelChanges()
        {
            // Restoring needs both an earlier apply and a snapshot. After copying, the project's
            // post-deserialization step is run against the control and model, as when a project is
            // loaded.
            if (m_Item != null && m_Item is ProjectSettings && m_OldProject != null && m_ApplyCalled)
            {
                m_OldProject.CopyTo(m_GanttControl.Project);
                m_GanttControl.Project.FinalizeDeSerialization(m_GanttControl, m_GanttControl.Model);
            }
            base.CancelChanges();
        }

        /// <summary>
        /// Fills the dialog data from the current selected project.
        /// </summary>
        protected override void GetValues()
        {
            var r = (ProjectSettings)m_Item;
            // Kept so SaveValues can tell whether the user changed the state from what was loaded.
            m_OldStatus = r.ProjectState;
            txtDescription.Text = r.Description;
            base.GetValues();
        }

        /// <summary>
        /// After a call to this method, the <see cref="Modified"/> property will return false.
        /// </summary>
        public override void ResetModified()
        {
            base.ResetModified();
            // The description box keeps its own flag, so it is cleared here along with the base
            // state.
            txtDescription.Modified = false;
        }

        /// <summary>
        /// Returns false only when the start-baseline prompt is shown and cancelled, which aborts
        /// the save. If the business logic asks for no baseline, it returns true and changes
        /// nothing.
        /// </summary>
        private bool ChangeProjectStatus()
        {
            if (m_GanttControl.Model.BusinessLogic.ShouldAddProjectStartBaseline())
            {
                var dlg = new ProjectBaselineDialog();
                dlg.ShowInfo(Properties.Resources.SetProjectTrackingStateQuestion, GanttInfoControl.InfoTypes.Question,
                    GanttInfoControl.InfoSizes.Size32);
                // The baseline type is fixed to ProjectStart and the combo disabled, so the user
                // can edit only the title and description.
                dlg.cboBaselineType.SelectEnumValue(ProjectBaselineTypes.ProjectStart);
                dlg.cboBaselineType.Enabled = false;
                dlg.txtTitle.Text = dlg.cboBaselineType.Text;
                dlg.ShowDialog(this);

                // The result is read before Dispose. On OK, the baseline is added, the state is
                // set to Tracking and the baselines flag is raised.
                bool b = dlg.DialogResult == DialogResult.OK;
                if (b)
                {
                    // note: the values are already copied from the dialog's controls.
                    m_GanttControl.Model.AddProjectBaseline(dlg.txtTitle.Text.Trim(),
                        dlg.txtDescription.Text.TrimEnd(), ProjectBaselineTypes.ProjectStart, false);
                    m_GanttControl.Model.Project.ProjectState = ProjectStates.Tracking;
                    m_BaselinesUpdated = true;
                }
                dlg.Dispose();
                dlg = null;
                if (!b)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the dialog data back into the selected project.
        /// </summary>
        protected override bool SaveValues(bool FinalSave)
        {
            // Read on every save, but used only when FinalSave is true.
            var statesel = ucProject1.cboProjectStatus.SelectedEnumValue<ProjectStates>();
            if (FinalSave)
            {
                // check the state changes...
                if (m_OldStatus == ProjectStates.Planning && statesel == ProjectStates.Tracking)
                {
                    // add a project start baseline (optional)...
                    if (!ChangeProjectStatus()) return false;
                }
                else
                {
                    // copy the project state...
                    m_GanttControl.Model.Project.ProjectState = statesel;
                }

                // Any move from a non-Tracking state into Tracking updates the tasks. Tracking to
                // Tracking does not.
                if (m_OldStatus != ProjectStates.Tracking && statesel == ProjectStates.Tracking)
                {
                    // update all tasks...
                    UpdateTasksToTracking();
                }
            }

            // check if the calendar is modified
            if (ucCalendarEdit1.Modified)
            {
                // Sets the flag only and never clears it, so one calendar edit stays recorded for
                // later saves.
                m_CalendarChanged = true;
            }

            // Every exit below resumes layout, so a failed base save does not leave the control
            // suspended.
            m_GanttControl.SuspendItemLayout();

            // copy all project's data at once...
            if (!base.SaveValues(FinalSave))
            {
                m_GanttControl.ResumeItemLayout(false);
                return false;
            }

            var item = (ProjectSettings)m_Item;
            // Written after the base save, because the base class copies only the tab controls'
            // data.
            item.Description = txtDescription.Text;

            m_GanttControl.ResumeItemLayout(false);

            // send event to user code...
            m_GanttControl.Controller.OnProjectSettingsChanged(item);

            // Baseline events fire only on the final save, even if a baseline was added earlier.
            if (FinalSave && BaselinesUpdated)
            {
                m_GanttControl.Controller.OnBaselinesChanged();
            }
            return true;
        }

        protected void UpdateTasksToTracking()
        {
            // For each running task, the earliest and latest start are pinned to its current start
            // date. A Steady task becomes Running; other statuses stay as they are.
            foreach (TaskItem t in m_GanttControl.Model.Tasks)
            {
                if (t.IsRunning())
                {
                    t.EarliestStartDate = t.StartDate;
                    t.LatestStartDate = t.StartDate;
                    if (t.Status == TaskItem.TaskStates.Steady)
                    {
                        t.Status = TaskItem.TaskStates.Running;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the current dialog data are valid.
        /// If not, a descriptive message is shown to the user.
        /// </summary>
        public override bool IsValid()
        {
            // always set the undo point when the calendar is modified...
            SetHistoryUndoPoint = SetHistoryUndoPoint || ucCalendarEdit1.Modified || ucProject1.GranularityChanged;
            return base.IsValid();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base class disposes the form and its
            // child controls.
            if (disposing)
            {
                if (components != null)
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettingsDialog));
            tpCalendar = new TabPage();
            ucCalendarEdit1 = new ucCalendarEdit();
            tpDescription = new TabPage();
            txtDescription = new TextBox();
            tpProject = new TabPage();
            ucProject1 = new ucProjectSettings();
            tabPageProperties = new TabPage();
            ucPropertiesEdit1 = new ucPropertiesEdit();
            tpBaselines = new TabPage();
            ucProjectBaselines1 = new ucProjectBaselines();
            tpStyleTemplates = new TabPage();
            ucStyleTemplates1 = new ucStyleTemplates();
            tpGridColumns = new TabPage();
            ucProjectColumnSettings1 = new ucProjectColumnSettings();
            tabMain.SuspendLayout();
            tpCalendar.SuspendLayout();
            tpDescription.SuspendLayout();
            tpProject.SuspendLayout();
            tabPageProperties.SuspendLayout();
            tpBaselines.SuspendLayout();
            tpStyleTemplates.SuspendLayout();
            tpGridColumns.SuspendLayout();
            SuspendLayout();
            // 
            // tabMain
            // 
            tabMain.Controls.Add(tpProject);
            tabMain.Controls.Add(tpDescription);
            tabMain.Controls.Add(tpCalendar);
            tabMain.Controls.Add(this.tpBaselines);
            tabMain.Controls.Add(this.tpStyleTemplates);
            tabMain.Controls.Add(this.tpGridColumns);
            tabMain.Controls.Add(tabPageProperties);
            resources.ApplyResources(tabMain, "tabMain");
            // 
            // InfoControl
            // 
            resources.ApplyResources(InfoControl, "InfoControl");
            // 
            // tpCalendar
            // 
            tpCalendar.Controls.Add(ucCalendarEdit1);
            resources.ApplyResources(tpCalendar, "tpCalendar");
            tpCalendar.Name = "tpCalendar";
            tpCalendar.UseVisualStyleBackColor = true;
            // 
            // ucCalendarEdit1
            // 
            ucCalendarEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ucCalendarEdit1, "ucCalendarEdit1");
            ucCalendarEdit1.Name = "ucCalendarEdit1";
            // 
            // tpDescription
            // 
            tpDescription.Controls.Add(txtDescription);
            resources.ApplyResources(tpDescription, "tpDescription");
            tpDescription.Name = "tpDescription";
            tpDescription.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            txtDescription.AcceptsReturn = true;
            txtDescription.AcceptsTab = true;
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.Name = "txtDescription";
            // 
            // tpProject
            // 
            tpProject.Controls.Add(ucProject1);
            resources.ApplyResources(tpProject, "tpProject");
            tpProject.Name = "tpProject";
            tpProject.UseVisualStyleBackColor = true;
            // 
            // ucProject1
            // 
            ucProject1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ucProject1, "ucProject1");
            ucProject1.Name = "ucProject1";
            // 
            // tabPageProperties
            // 
            tabPageProperties.Controls.Add(ucPropertiesEdit1);
            resources.ApplyResources(tabPageProperties, "tabPageProperties");
            tabPageProperties.Name = "tabPageProperties";
            tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // ucPropertiesEdit1
            // 
            ucPropertiesEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ucPropertiesEdit1, "ucPropertiesEdit1");
            ucPropertiesEdit1.Name = "ucPropertiesEdit1";
            // 
            // tpBaselines
            // 
            tpBaselines.Controls.Add(this.ucProjectBaselines1);
            resources.ApplyResources(this.tpBaselines, "tpBaselines");
            this.tpBaselines.Name = "tpBaselines";
            this.tpBaselines.UseVisualStyleBackColor = true;
            // 
            // ucProjectBaselines1
            // 
            this.ucProjectBaselines1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucProjectBaselines1, "ucProjectBaselines1");
            this.ucProjectBaselines1.Name = "ucProjectBaselines1";
            // 
            // tpStyleTemplates
            // 
            tpStyleTemplates.Controls.Add(this.ucStyleTemplates1);
            resources.ApplyResources(this.tpStyleTemplates, "tpStyleTemplates");
            this.tpStyleTemplates.Name = "tpStyleTemplates";
            this.tpStyleTemplates.UseVisualStyleBackColor = true;
            // 
            // ucStyleTemplates1
            // 
            this.ucStyleTemplates1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucStyleTemplates1, "ucStyleTemplates1");
            this.ucStyleTemplates1.Name = "ucStyleTemplates1";
            // 
            // tpGridColumns
            // 
            tpGridColumns.Controls.Add(this.ucProjectColumnSettings1);
            resources.ApplyResources(this.tpGridColumns, "tpGridColumns");
            this.tpGridColumns.Name = "tpGridColumns";
            this.tpGridColumns.UseVisualStyleBackColor = true;
            // 
            // ucProjectColumnSettings1
            // 
            this.ucProjectColumnSettings1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucProjectColumnSettings1, "ucProjectColumnSettings1");
            this.ucProjectColumnSettings1.Name = "ucProjectColumnSettings1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Cursor = Cursors.Default;
            Name = "ProjectSettingsDialog";
            tabMain.ResumeLayout(false);
            tpCalendar.ResumeLayout(false);
            tpDescription.ResumeLayout(false);
            tpDescription.PerformLayout();
            tpProject.ResumeLayout(false);
            tabPageProperties.ResumeLayout(false);
            tpBaselines.ResumeLayout(false);
            tpStyleTemplates.ResumeLayout(false);
            tpGridColumns.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
