/*
 * Lists the projects on a server in two columns, with a status icon, name and description, and
 * keeps each project's key in the item's Tag. A caller sets ProjectKey and then calls FillProjects
 * to rebuild the list. The matching item is selected once, and the key is cleared afterwards. The
 * inherited edit and new buttons are hidden. Delete and clear ask for confirmation and hand the
 * work to ParentDialog.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using IS.Foundation;
using IS.Gantt.PppClient.Properties;
using IS.Gantt.CommandApi;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    public class ucPppServerProjects : ListViewEditBase
    {

        private IContainer components;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectKey { get; set; }

        public ucPppServerProjects()
        {

            InitializeComponent();

            if (!DesignMode)
            {
                // Built only outside design mode. FillProjects falls back to no icon when this
                // list is missing or too short.
                LV.SmallImageList = BuiltIn.Icons.CreateProjectStatesImageList();
            }

            LV.SuspendLayout();

            LV.Columns.Add(Resources.ColumnProject, 80);
            LV.Columns.Add(Resources.ColumnDescription, 160);
            // Each column takes half the list width less 16 pixels, so a 400-pixel list gives two
            // 184-pixel columns. OnResize repeats this.
            LV.Columns[0].Width = LV.Width / 2 - 16;
            LV.Columns[1].Width = LV.Width / 2 - 16;
            LV.FullRowSelect = true;

            LV.SelectedIndexChanged += LV_SelectedIndexChanged;

            LV.ResumeLayout(false);

            cmdEdit.Visible = false;
            cmdNew.Visible = false;

            cmdDelete.Click += cmdDelete_Click;
            cmdClear.Click += cmdClear_Click;
        }

        public void FillProjects(ProjectInfo[] projects)
        {
            LV.SuspendLayout();
            // Clearing comes first, so a null or empty array leaves an empty list. The early
            // return still runs the finally block.
            LV.Items.Clear();

            try
            {
                if (projects.IsNullOrEmpty()) 
                    return;

                ListViewItem liSelected = null;

                projects.ForEach(info =>
                {
                    // The status value serves as the image index. With no image list, or with only
                    // 3 images for status 3, the index becomes -1 and the item shows no icon.
                    var imageIndex = (int)info.Status;
                    if (LV.SmallImageList == null || LV.SmallImageList.Images.Count <= imageIndex)
                        imageIndex = -1;

                    ListViewItem li = new ListViewItem(info.Name.SafeString(), imageIndex)
                    {
                        SubItems =
                        {
                            info.Description.SafeString()
                        },
                        Tag = info.Key.SafeString()
                    };
                    LV.Items.Add(li);

                    // If several keys match ProjectKey, each is selected and liSelected ends up as
                    // the last of them.
                    if ((string) li.Tag == ProjectKey)
                    {
                        li.Selected = true;
                        liSelected = li;
                    }
                });

                if (LV.Items.Count > 0)
                {
                    if (liSelected != null)
                    {
                        liSelected.EnsureVisible();
                    }
                    else
                        LV.Items[0].Selected = true;
                }

                ProjectKey = "";
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
            }
            finally
            {
                // Runs on success, early return and error alike. The key is cleared so a later
                // fill does not reselect it, layout is performed only once the list has a window
                // handle, and EnableControls refreshes the buttons.
                ProjectKey = "";
                LV.ResumeLayout(LV.IsHandleCreated);
                EnableControls();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Lets resizes that happen before the constructor adds both columns pass without
            // indexing them.
            if (LV.Columns.Count > 1)
            {
                LV.SuspendLayout();
                LV.Columns[0].Width = LV.Width / 2 - 16;
                LV.Columns[1].Width = LV.Width / 2 - 16;
                LV.ResumeLayout();
            }
        }

        private void LV_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmdDelete.Enabled = LV.SelectedIndices.Count > 0;
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (LV.SelectedIndices.Count <= 0)
                return;

            // The confirmation text is formatted with the selected count. On Yes, the Tag key of
            // the first selected item goes to DeleteProject, and nothing is called when
            // ParentDialog is null.
            if (Helpers.QuestionMsgBox(string.Format(Resources.ConfirmDeleteSelectedProjects, LV.SelectedIndices.Count)) == DialogResult.Yes)
            {
                string projectKey = LV.SelectedItems[0].Tag.SafeString();

                ParentDialog?.DeleteProject(projectKey);
            }
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            // An empty list skips the question. On Yes, ClearProjects runs on ParentDialog if
            // there is one.
            if (LV.Items.Count <= 0)
                return;

            if (Helpers.QuestionMsgBox(Resources.ConfirmDeleteAllProjects) == DialogResult.Yes)
            {
                ParentDialog?.ClearProjects();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPppServerProjects));
            this.SuspendLayout();
            // 
            // ucPppServerProjects
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucPppServerProjects";
            this.ResumeLayout(false);
        }
    }
}
