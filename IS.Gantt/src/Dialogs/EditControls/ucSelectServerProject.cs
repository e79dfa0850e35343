/*
 * A user control that lists server projects in a details ListView, shows the selected project's
 * description below it and keeps a project key exposed through ProjectKey. FillProjects rebuilds
 * the rows from a ProjectInfo array. It preselects the row whose key equals ProjectKey, or else
 * the first row. Selection changes enable the parent EditFormBase's OK button and update the
 * description box. A manual selection reaches ProjectKey only through UpdateProjectKey or a
 * double-click. Resize events restart a short timer, so columns are re-fitted once after resizing
 * settles.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Extensions;

#endregion

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucSelectServerProject : ucEditControlBase
    {
        #region \********* Fields & properties *********

        /// <summary>
        /// Starts empty and is used by FillProjects to preselect a row. Depending on the path it
        /// can end up as a key, as an empty string when nothing is listed, or as null after Cancel
        /// or an UpdateProjectKey call with no selection.
        /// </summary>
        private string m_ProjectKey = "";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectKey
        {
            get { return m_ProjectKey; }
            set { m_ProjectKey = value; }
        }

        /// <summary>
        /// Null in the designer, or when the hosting form is not an EditFormBase; all OK and
        /// DialogResult handling goes through it.
        /// </summary>
        private EditFormBase EditForm
        {
            get { return DesignMode ? null : (this.ParentForm as EditFormBase); }
        }

        #endregion

        #region \********* Constructor *********

        public ucSelectServerProject()
        {
            InitializeComponent();

            // Load images for ListView
            lsvProjects.SmallImageList = Gantt.BuiltInResourceProviderExtensions.CreateProjectStatesImageList(BuiltIn.Icons);

            // Initialize controls styles
            captionControl1.Caption = Properties.Resources.ColumnDescription;
            captionControl1.GradientColorStart = Color.Orange;
            captionControl1.GradientColorEnd = Color.OrangeRed;
            txtDescription.BackColor = SystemColors.ControlLightLight;            

            // Populate ListView and set column width
            int iColumnWidthTotal = Width - Font.Height - 4  // Reserve some space for scrollbar
                                    - lsvProjects.SmallImageList.ImageSize.Width;
            int iColumnWidth = iColumnWidthTotal / 6;
            lsvProjects.SuspendLayout();
            lsvProjects.GridLines = true;
            lsvProjects.ShowItemToolTips = true;
            lsvProjects.Columns.Add(Properties.Resources.ColumnProject, iColumnWidth);
            lsvProjects.Columns.Add(Properties.Resources.ManagerCaption, iColumnWidth, HorizontalAlignment.Center);
            lsvProjects.Columns.Add(Properties.Resources.Created, iColumnWidth, HorizontalAlignment.Center);
            lsvProjects.Columns.Add(Properties.Resources.Changed, iColumnWidth, HorizontalAlignment.Center);
            lsvProjects.Columns.Add(Properties.Resources.TaskCount, iColumnWidth / 2, HorizontalAlignment.Right);
            lsvProjects.Columns.Add(Properties.Resources.DateRange, (int)(iColumnWidth * 1.5), HorizontalAlignment.Center);
            lsvProjects.FullRowSelect = true;
            lsvProjects.ResumeLayout(false);
            lsvProjects.SelectedIndexChanged += lsvProjects_SelectedIndexChanged;
            lsvProjects.DoubleClick += lsvProjects_DoubleClick;

            // Created here rather than by the designer, so Dispose releases it explicitly.
            tmrResize = new Timer();
            tmrResize.Interval = 100;
            tmrResize.Tick += tmrResize_Tick;
        }

        #endregion

        #region \********* Public methods *********

        /// <summary>
        /// Replaces all rows with one row per project. The preselection depends on m_ProjectKey, so
        /// set ProjectKey before calling this.
        /// </summary>
        public void FillProjects(ProjectInfo[] projects)
        {
            lsvProjects.SuspendLayout();
            try
            {
                lsvProjects.Items.Clear();
                // For null or empty input, the list is left cleared. This path does not change
                // ProjectKey or the OK button, and it does not re-arrange the columns.
                if (projects.IsNullOrEmpty()) { lsvProjects.ResumeLayout(); return; }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
                lsvProjects.ResumeLayout();
                Helpers.ErrMsgBox(ex.Message);
                return;
            }

            try
            {
                ListViewItem liSelected = null;
                projects.ForEach(info =>
                {
                    // The project status value doubles as the image index. If the image list has
                    // fewer images than that value, -1 is used and the row shows no icon.
                    int iImageIndex = (int) (info.Status);
                    if (lsvProjects.SmallImageList == null || lsvProjects.SmallImageList.Images.Count <= iImageIndex)
                        iImageIndex = -1;
                    // Subitem positions are fixed: 0 name, 1 manager, 2 created, 3 changed, 4 task
                    // count, 5 date range, 6 description. Every branch below adds exactly one
                    // subitem, empty if the data is missing, so these indices stay aligned.
                    ListViewItem li = new ListViewItem(info.Name.SafeString(), iImageIndex) {SubItems = {info.Manager.SafeString()}};
                    // Shown as the short date, followed by "(user)" when the creator is known.
                    if (info.Created.IsDefined())
                    {
                        if (!string.IsNullOrEmpty(info.CreatedBy))
                            li.SubItems.Add(info.Created.ToShortDateString() + @" (" + info.CreatedBy.SafeString() + @")");
                        else li.SubItems.Add(info.Created.ToShortDateString() ?? "");
                    }
                    else li.SubItems.Add(string.Empty);
                    if (info.Changed.IsDefined())
                    {
                        if (!string.IsNullOrEmpty(info.ChangedBy))
                            li.SubItems.Add(info.Changed.ToShortDateString() + @" (" + info.ChangedBy.SafeString() + @")");
                        else li.SubItems.Add(info.Changed.ToShortDateString() ?? "");
                    }
                    else li.SubItems.Add(string.Empty);
                    li.SubItems.Add(info.TaskCount.SafeString());
                    // Both dates must be defined; if only one is set, the range cell stays empty.
                    if (info.StartDate.IsDefined() && info.EndDate.IsDefined())
                        li.SubItems.Add(info.StartDate.ToShortDateString() + @" - " + info.EndDate.ToShortDateString());
                    else li.SubItems.Add(string.Empty);

                    // The description has no column of its own. It is only read back at index 6
                    // for the text box.
                    li.SubItems.Add(info.Description.SafeString());
                    // The project key travels in Tag, and UpdateProjectKey reads it from there.
                    li.Tag = info.Key;
                    lsvProjects.Items.Add(li);
                    // An empty key never matches, so a blank ProjectKey falls through to the
                    // first-row default below.
                    if (!string.IsNullOrEmpty(info.Key) && info.Key == m_ProjectKey)
                    {
                        li.Selected = true;
                        liSelected = li;
                    }
                });
                if (lsvProjects.Items.Count > 0)
                {
                    if (liSelected != null)
                    {
                        liSelected.EnsureVisible();
                    }
                    else
                    {
                        lsvProjects.Items[0].Selected = true;
                        // Keeps ProjectKey in step with the visible selection when the stored key
                        // was not found.
                        m_ProjectKey = lsvProjects.Items[0].Tag.SafeString();
                    }
                }
                else
                {
                    EditForm.Do(frm => { frm.cmdOK.Enabled = false; });
                    m_ProjectKey = "";
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
                Helpers.ErrMsgBox(ex.Message);
                EditForm.Do(frm => { frm.cmdOK.Enabled = false; });
            }
            finally
            {
                // Runs on success and on failure, so columns are re-fitted whenever rows were
                // added.
                AutoArrangeColumns();
                lsvProjects.ResumeLayout();
            }
        }

        public void AutoArrangeColumns()
        {
            // AutoResizeColumns needs a live, visible handle, so this does nothing until the
            // control is shown. The resize timer calls it again later.
            if (IsDisposed || !Created || !IsHandleCreated || !Visible || lsvProjects.Columns.Count == 0) return;

            lsvProjects.SuspendLayout();
            lsvProjects.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            int iWidthTotal = 0;
            foreach (ColumnHeader column in lsvProjects.Columns)
                iWidthTotal += column.Width;
            // Spreads leftover width evenly. For example, a list 700 wide with columns totalling
            // 500 gives (700-500-16)/6 = 30 extra pixels per column, and the remainder of 4 is
            // left unused. When the columns already exceed the width, the step is zero or negative
            // and no column is shrunk.
            int iAdditionalStep = (lsvProjects.Width - iWidthTotal - 16 /* Vert. scroll bar */) 
                                  / lsvProjects.Columns.Count;
            if (iAdditionalStep > 0)
                foreach (ColumnHeader colHeader in lsvProjects.Columns)
                    colHeader.Width += iAdditionalStep;
            lsvProjects.ResumeLayout(false);
        }

        #endregion

        #region \********* Events handling *********

        private void tmrResize_Tick(object sender, EventArgs e)
        {
            // Disabled first, so each resize burst leads to a single arrange.
            tmrResize.Enabled = false;
            AutoArrangeColumns();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (IsDisposed || Disposing || tmrResize == null ||
                DesignMode || !IsHandleCreated || lsvProjects == null || !lsvProjects.IsHandleCreated)
                return;

            // Turning the timer off and on restarts its 100 ms interval. Rapid resize events
            // therefore collapse into one AutoArrangeColumns call after the last one.
            tmrResize.Enabled = false;
            tmrResize.Enabled = true;
        }

        #endregion

        #region \********* Controls events handling *********

        private void lsvProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode || ParentForm == null) return;

            // OK is usable only while a row is selected.
            EditForm.Do(frm => { frm.cmdOK.Enabled = lsvProjects.SelectedItems.Count > 0; });
            if (IsDisposed) return;

            ListViewItem li = null;
            if (lsvProjects.SelectedItems.Count > 0)
            {
                li = lsvProjects.SelectedItems[0];
                // Index 6 is the description subitem added by FillProjects.
                txtDescription.Text = li.SubItems[6].Text;
            }
            else
                txtDescription.Text = null;
        }

        /// <summary>
        /// Copies the selected row's key into ProjectKey, or null when nothing is selected. A plain
        /// selection change does not do this, so call it before reading ProjectKey.
        /// </summary>
        public void UpdateProjectKey()
        {
            if (lsvProjects.SelectedItems.Count > 0)
                m_ProjectKey = lsvProjects.SelectedItems[0].Tag.ToString();
            else m_ProjectKey = null;
        }

        //{ Keyboard and mouse handling

        private void lsvProjects_DoubleClick(object sender, EventArgs e)
        {
            // Stores the key first, so the OK click that follows works with the double-clicked
            // row.
            UpdateProjectKey();
            EditForm.Do(frm => { frm.cmdOK.PerformClick(); });
        }

        //}

        #endregion

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Clears the key before the dialog closes as cancelled.
            m_ProjectKey = null;
            EditForm.Do(frm => { frm.DialogResult = DialogResult.Cancel; });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not part of components, so it is disposed here separately.
                if (tmrResize != null)
                    tmrResize.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ucSelectServerProject));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lsvProjects = new System.Windows.Forms.ListView();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.captionControl1 = new IS.Gantt.Dialogs.Controls.CaptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lsvProjects);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtDescription);
            this.splitContainer1.Panel2.Controls.Add(this.captionControl1);
            // 
            // lsvProjects
            // 
            this.lsvProjects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lsvProjects, "lsvProjects");
            this.lsvProjects.FullRowSelect = true;
            this.lsvProjects.HideSelection = false;
            this.lsvProjects.MultiSelect = false;
            this.lsvProjects.Name = "lsvProjects";
            this.lsvProjects.UseCompatibleStateImageBehavior = false;
            this.lsvProjects.View = System.Windows.Forms.View.Details;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            // 
            // captionControl1
            // 
            this.captionControl1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(112)))), ((int)(((byte)(116)))));
            resources.ApplyResources(this.captionControl1, "captionControl1");
            this.captionControl1.Image = null;
            this.captionControl1.Name = "captionControl1";
            // 
            // ucSelectServerProject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ucSelectServerProject";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

        private IContainer components;
        public SplitContainer splitContainer1;
        public ListView lsvProjects;
        public TextBox txtDescription;
        public CaptionControl captionControl1;
        private Timer tmrResize;
    }
}
