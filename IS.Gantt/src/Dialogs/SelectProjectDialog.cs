/*
 * Modal picker that lists projects, lets the user choose one and exposes the chosen project's key
 * through ProjectKey. A caller can preset ProjectKey and then call FillProjects. FillProjects
 * builds one row per project and reselects the row whose key matches the preset, or else the first
 * row, and afterwards clears the key. OK, or a double-click on a selected row, copies that row's
 * key back into ProjectKey. Changing the selection shows the row's description in the side text
 * box and enables OK only while a row is selected.
 */
namespace IS.Gantt.Dialogs
{
    using IS.Foundation;
    using IS.Gantt.CommandApi;
    using IS.Gantt.Dialogs.Controls;
    using IS.Gantt.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SelectProjectDialog : Form
    {
        private GanttInfoControl ganttInfoControl1;
        private IContainer components;
        private Button cmdCancel;
        private Button cmdOK;
        private CaptionControl captionControl1;
        private ListView lsvProjects;
        /// <summary>
        /// Before FillProjects this holds the key to preselect; after OK it holds the chosen key.
        /// An empty string means no project.
        /// </summary>
        private string m_ProjectKey = "";
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox txtDescription;

        public SelectProjectDialog(bool sqlServer)
        {
            this.InitializeComponent();
            if (!base.DesignMode)
            {
                base.Font = SystemFonts.IconTitleFont;
                this.lsvProjects.SmallImageList = BuiltInResourceProviderExtensions.CreateProjectStatesImageList(BuiltIn.Icons);
            }
            this.captionControl1.Caption = Resources.ColumnDescription;
            this.captionControl1.GradientColorStart = Color.Orange;
            this.captionControl1.GradientColorEnd = Color.OrangeRed;
            this.txtDescription.BackColor = SystemColors.ControlLightLight;
            // Usable list width is the form width less the font height, 4 pixels and one state
            // icon. For example, 800 - 15 - 4 - 16 = 765, which gives a unit of 127 and columns of
            // 127, 127, 127, 127, 63 and 190 (761 in total).
            int num = (this.Width - this.Font.Height) - 4 - this.lsvProjects.SmallImageList.ImageSize.Width;
            int num2 = num / 6;
            this.lsvProjects.SuspendLayout();
            this.lsvProjects.GridLines = true;
            // With sqlServer set, one project column takes the whole width. Otherwise six columns
            // share it, and only this layout is resized later by OnResize.
            if (sqlServer)
            {
                this.lsvProjects.Columns.Add(Resources.ColumnProject, num);
            }
            else
            {
                this.lsvProjects.Columns.Add(Resources.ColumnProject, num2);
                this.lsvProjects.Columns.Add(Resources.ManagerCaption, num2);
                this.lsvProjects.Columns.Add(Resources.Created, num2);
                this.lsvProjects.Columns.Add(Resources.Changed, num2);
                this.lsvProjects.Columns.Add(Resources.TaskCount, num2 / 2);
                this.lsvProjects.Columns.Add(Resources.DateRange, (int) (num2 * 1.5));
                // Columns 1 to 5 are manager, created, changed, task count and date range; the
                // task count is right-aligned so numbers line up.
                this.lsvProjects.Columns[1].TextAlign = HorizontalAlignment.Center;
                this.lsvProjects.Columns[2].TextAlign = HorizontalAlignment.Center;
                this.lsvProjects.Columns[3].TextAlign = HorizontalAlignment.Center;
                this.lsvProjects.Columns[4].TextAlign = HorizontalAlignment.Right;
                this.lsvProjects.Columns[5].TextAlign = HorizontalAlignment.Center;
            }
            this.lsvProjects.FullRowSelect = true;
            this.lsvProjects.ResumeLayout(false);
            // The handlers are attached only after the columns exist.
            this.lsvProjects.SelectedIndexChanged += new EventHandler(this.lsvProjects_SelectedIndexChanged);
            this.lsvProjects.DoubleClick += new EventHandler(this.lsvProjects_DoubleClick);
            this.ganttInfoControl1.Text = Resources.SelectProjectInfo;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.m_ProjectKey = "";
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With no row selected the key keeps its current value, which is empty after FillProjects,
        /// yet the dialog still closes with OK.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (this.lsvProjects.SelectedItems.Count > 0)
            {
                this.m_ProjectKey = this.lsvProjects.SelectedItems[0].Tag.ToString();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void FillProjects(ProjectInfo[] projects)
        {
            this.lsvProjects.Items.Clear();
            // A null or empty array leaves the list empty and does not clear the preset key,
            // because the finally block sits inside this branch.
            if (!projects.IsNullOrEmpty<ProjectInfo>())
            {
                try
                {
                    ListViewItem liSelected = null;
                    projects.ForEach<ProjectInfo>(delegate (ProjectInfo info) {
                        // The numeric status picks the state icon; a status beyond the image
                        // list's count, or a missing list, shows no icon (-1).
                        int imageIndex = (int) info.Status;
                        if ((this.lsvProjects.SmallImageList == null) || (this.lsvProjects.SmallImageList.Images.Count <= imageIndex))
                        {
                            imageIndex = -1;
                        }
                        // The sub-items follow the column order, plus a seventh sub-item (index 6)
                        // holding the description, which has no column and is read by the
                        // selection handler. Tag stores the key as a string for comparison and for
                        // OK.
                        ListViewItem item = new ListViewItem(info.Name.SafeString(), imageIndex) {
                            SubItems = { 
                                info.Manager.SafeString(),
                                info.Created.ToShortDateString() + " (" + info.CreatedBy.SafeString() + ")",
                                info.Changed.ToShortDateString() + " (" + info.ChangedBy.SafeString() + ")",
                                info.TaskCount.SafeString(),
                                info.StartDate.ToShortDateString() + " - " + info.EndDate.ToShortDateString(),
                                info.Description.SafeString()
                            },
                            Tag = info.Key.SafeString()
                        };
                        this.lsvProjects.Items.Add(item);
                        // Because MultiSelect is off, each new match replaces the previous one, so
                        // with duplicate keys the last match ends up selected.
                        if (((string) item.Tag) == this.m_ProjectKey)
                        {
                            item.Selected = true;
                            liSelected = item;
                        }
                    });
                    if (this.lsvProjects.Items.Count > 0)
                    {
                        if (liSelected != null)
                        {
                            liSelected.EnsureVisible();
                        }
                        else
                        {
                            // With no preset match the first row is selected, so OK has a target
                            // whenever rows exist.
                            this.lsvProjects.Items[0].Selected = true;
                        }
                    }
                    else
                    {
                        this.cmdOK.Enabled = false;
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while filling reports its message and disables OK, leaving
                    // whatever rows were added so far.
                    Helpers.ErrMsgBox(exception.Message);
                    this.cmdOK.Enabled = false;
                }
                finally
                {
                    // The preset key is cleared, so a later OK with no selection cannot return a
                    // stale key.
                    this.m_ProjectKey = "";
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectProjectDialog));
            this.lsvProjects = new ListView();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.ganttInfoControl1 = new GanttInfoControl();
            this.splitContainer1 = new SplitContainer();
            this.txtDescription = new TextBox();
            this.captionControl1 = new CaptionControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.lsvProjects.BorderStyle = BorderStyle.None;
            this.lsvProjects.FullRowSelect = true;
            this.lsvProjects.HideSelection = false;
            this.lsvProjects.MultiSelect = false;
            resources.ApplyResources(this.lsvProjects, "lsvProjects");
            this.lsvProjects.Name = "lsvProjects";
            this.lsvProjects.UseCompatibleStateImageBehavior = false;
            this.lsvProjects.View = View.Details;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cmdCancel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ganttInfoControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.ganttInfoControl1, "ganttInfoControl1");
            this.tableLayoutPanel1.SetColumnSpan(this.ganttInfoControl1, 3);
            this.ganttInfoControl1.BackColor = SystemColors.Info;
            this.ganttInfoControl1.ForeColor = SystemColors.InfoText;
            this.ganttInfoControl1.InfoSize = GanttInfoControl.InfoSizes.Size24;
            this.ganttInfoControl1.Name = "ganttInfoControl1";
            this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 3);
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lsvProjects);
            this.splitContainer1.Panel2.Controls.Add(this.txtDescription);
            this.splitContainer1.Panel2.Controls.Add(this.captionControl1);
            this.txtDescription.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.captionControl1.BorderColor = Color.FromArgb(111, 112, 116);
            resources.ApplyResources(this.captionControl1, "captionControl1");
            this.captionControl1.Image = null;
            this.captionControl1.Name = "captionControl1";
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            base.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "SelectProjectDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize) this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A double-click acts as OK only when a row is selected.
        /// </summary>
        private void lsvProjects_DoubleClick(object sender, EventArgs e)
        {
            if (this.lsvProjects.SelectedItems.Count > 0)
            {
                this.cmdOK_Click(null, null);
            }
        }

        private void lsvProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmdOK.Enabled = this.lsvProjects.SelectedItems.Count > 0;
            ListViewItem item = null;
            if (this.lsvProjects.SelectedItems.Count > 0)
            {
                item = this.lsvProjects.SelectedItems[0];
                // Index 6 is the description sub-item added by FillProjects.
                this.txtDescription.Text = item.SubItems[6].Text;
            }
            else
            {
                this.txtDescription.Text = null;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Moving focus to the list lets the arrow keys and Enter work at once.
            this.lsvProjects.Focus();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The check for more than one column skips the single-column sqlServer layout. It uses
            // the same width formula as the constructor, so resized columns keep the same
            // proportions.
            if (this.IsHandleCreated && (this.lsvProjects.Columns.Count > 1))
            {
                int num = (this.Width - this.Font.Height) - 4 - this.lsvProjects.SmallImageList.ImageSize.Width;
                int num2 = num / 6;
                this.lsvProjects.SuspendLayout();
                for (int i = 0; i < 4; i++)
                {
                    this.lsvProjects.Columns[i].Width = num2;
                }
                this.lsvProjects.Columns[4].Width = num2 / 2;
                this.lsvProjects.Columns[5].Width = (int) (num2 * 1.5);
                this.lsvProjects.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so the key is set only at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectKey
        {
            get
            {
                return this.m_ProjectKey;
            }
            set
            {
                this.m_ProjectKey = value;
            }
        }
    }
}
