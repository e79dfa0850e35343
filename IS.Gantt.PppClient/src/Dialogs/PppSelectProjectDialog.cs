/*
 * Connection dialog in which the user picks a project on a server, with tabs for the project list,
 * server status, user details, a service-level agreement document and an about page. The caller
 * fills it through FillProjects, SetUserItem, SetServerInfo, SetAdvancedServerInfo and
 * SetServiceLevelAgreement, shows it, and after OK reads ProjectKey and GetUserItem. Outside
 * design mode the SLA and about tabs are removed at construction, so the SLA setter then fills a
 * control that sits on no visible tab. The OK handler commits the selected project key and the
 * user values before closing with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt.CommandApi;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.PppClient.Dialogs.EditControls;
using IS.Foundation;
using IS.Gantt.PppClient.Properties;

namespace IS.Gantt.PppClient.Dialogs
{
    /// <summary>
    /// Description of PppSelectProjectDialog.
    /// </summary>
    /// ==================================================================================
    public class PppSelectProjectDialog : IS.Gantt.Dialogs.EditFormBase
    {

        /// <summary>
        /// Hidden from designer serialization, so the designer writes no value for it into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectKey
        {
            get
            {
                // In design mode the getter returns null instead of reading the child control.
                if (DesignMode)
                    return null;
                return ucSelectServerProject1.ProjectKey;
            }
            set
            {
                // Guards against the child control not existing yet, as before InitializeComponent
                // has created it.
                if (ucSelectServerProject1 != null)
                    ucSelectServerProject1.ProjectKey = value;
            }
        }
        /// =====================================================================
        public PppSelectProjectDialog()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            Font = SystemFonts.IconTitleFont;
            // The font is set just before this call, so the layout, which is scaled by font, uses
            // the icon title font.
            InitializeComponent();
            
            if (!DesignMode)
            {
                // Tabs are added in the order projects, server, user, SLA, about, so removing the
                // last page twice drops about first and then SLA. Reordering the tabs in
                // InitializeComponent would change which pages are removed.
                tabMain.TabPages.RemoveAt(tabMain.TabPages.Count-1);                // About
                tabMain.TabPages.RemoveAt(tabMain.TabPages.Count-1);                // SLA

                Text = Resources.PppSelectProjectDialogCaption;
                DialogKey = GetType().Name;                                         // key for save position
                TitleVisible = false;
                ApplyButtonVisible = false;
                this.InfoControl.Text = Resources.SelectProjectInfo;
                this.InfoControl.Visible = true;
             }
            // Runs in design mode too, unlike the tab and caption changes above.
            ucUserItem1.SetUserMode();
            // The handler is attached here rather than in the designer code.
            cmdOK.Click += cmdOK_Click;

        }
        /// ==============================================================================
        void cmdOK_Click(object sender, EventArgs e)
        {
            // The project key is committed from the list before the user values are saved with the
            // final flag. Only then is the result set to OK and the dialog closed.
            ucSelectServerProject1.UpdateProjectKey();
            ucUserItem1.SaveValues(true);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// ==============================================================================
        public void FillProjects(ProjectInfo[] projects)
        {
            ucSelectServerProject1.FillProjects(projects);
        }
        /// ==============================================================================
        public void SetUserItem(IS.Gantt.CommandApi.UserItem user)
        {
            // Casting null to GanttControl selects the InitData overload, and the user item is
            // passed as its base text-item type.
            ucUserItem1.InitData((GanttControl)null, (FoundationItemText)user);
        }
        /// ==============================================================================
        public IS.Gantt.CommandApi.UserItem GetUserItem()
        {
            return ucUserItem1.GetUserItem();
        }
        /// ==============================================================================
        public void SetServerInfo(IS.Gantt.CommandApi.ServerInfo info)
        {
            ucPppServerStatus1.SetServerInfo(info);
        }
        /// ==============================================================================
        public void SetAdvancedServerInfo(IS.Gantt.CommandApi.InfoPair[] infos)
        {
            ucPppServerStatus1.SetAdvancedServerInfo(infos);
        }
        /// ==============================================================================
        public void SetServiceLevelAgreement(IS.Gantt.CommandApi.SlaDocument sla)
        {
            ucSLADocument1.SetSlaDocument(sla);
        }
        /// ==============================================================================
        /// <summary>
        /// This event is fired when the window has been activated.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // On each activation, including a return from another window, focus moves to the
            // project list so it can be used from the keyboard.
            ucSelectServerProject1.lsvProjects.Focus(); 
        }
        /// =====================================================================
        /// <summary>
        /// This method tries to save the data back into the specified
        /// Foundation Object.
        /// </summary>
        /// <returns>False if validation failed, true if the data was saved</returns>
        protected override bool SaveValues(bool FinalSave)
        {
            // Passes straight through to the base save.
            return base.SaveValues(FinalSave);
        }
        /// =====================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// =====================================================================
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PppSelectProjectDialog));
            this.tpProjects = new System.Windows.Forms.TabPage();
            this.ucSelectServerProject1 = new IS.Gantt.Dialogs.EditControls.ucSelectServerProject();
            this.tpServer = new System.Windows.Forms.TabPage();
            this.ucPppServerStatus1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucPppServerStatus();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.ucUserItem1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucUserItem();
            this.tpSLA = new System.Windows.Forms.TabPage();
            this.ucSLADocument1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucSLADocument();
            this.tpAbout = new System.Windows.Forms.TabPage();
            this.aboutPppClient1 = new IS.Gantt.PppClient.Dialogs.EditControls.AboutPppClient();
            this.tabMain.SuspendLayout();
            this.tpProjects.SuspendLayout();
            this.tpServer.SuspendLayout();
            this.tpUser.SuspendLayout();
            this.tpSLA.SuspendLayout();
            this.tpAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpProjects);
            this.tabMain.Controls.Add(this.tpServer);
            this.tabMain.Controls.Add(this.tpUser);
            this.tabMain.Controls.Add(this.tpSLA);
            this.tabMain.Controls.Add(this.tpAbout);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // InfoControl
            // 
            this.InfoControl.InfoSize = IS.Gantt.Dialogs.Controls.GanttInfoControl.InfoSizes.HeightOnly24;
            resources.ApplyResources(this.InfoControl, "InfoControl");
            // 
            // tpProjects
            // 
            this.tpProjects.Controls.Add(this.ucSelectServerProject1);
            resources.ApplyResources(this.tpProjects, "tpProjects");
            this.tpProjects.Name = "tpProjects";
            this.tpProjects.UseVisualStyleBackColor = true;
            // 
            // ucSelectServerProject1
            // 
            this.ucSelectServerProject1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucSelectServerProject1, "ucSelectServerProject1");
            this.ucSelectServerProject1.Name = "ucSelectServerProject1";
            // 
            // tpServer
            // 
            this.tpServer.Controls.Add(this.ucPppServerStatus1);
            resources.ApplyResources(this.tpServer, "tpServer");
            this.tpServer.Name = "tpServer";
            this.tpServer.UseVisualStyleBackColor = true;
            // 
            // ucPppServerStatus1
            // 
            this.ucPppServerStatus1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucPppServerStatus1, "ucPppServerStatus1");
            this.ucPppServerStatus1.Name = "ucPppServerStatus1";
            // 
            // tpUser
            // 
            this.tpUser.Controls.Add(this.ucUserItem1);
            resources.ApplyResources(this.tpUser, "tpUser");
            this.tpUser.Name = "tpUser";
            this.tpUser.UseVisualStyleBackColor = true;
            // 
            // ucUserItem1
            // 
            this.ucUserItem1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucUserItem1, "ucUserItem1");
            this.ucUserItem1.Name = "ucUserItem1";
            // 
            // tpSLA
            // 
            this.tpSLA.Controls.Add(this.ucSLADocument1);
            resources.ApplyResources(this.tpSLA, "tpSLA");
            this.tpSLA.Name = "tpSLA";
            this.tpSLA.UseVisualStyleBackColor = true;
            // 
            // ucSLADocument1
            // 
            this.ucSLADocument1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucSLADocument1, "ucSLADocument1");
            this.ucSLADocument1.Name = "ucSLADocument1";
            // 
            // tpAbout
            // 
            this.tpAbout.Controls.Add(this.aboutPppClient1);
            resources.ApplyResources(this.tpAbout, "tpAbout");
            this.tpAbout.Name = "tpAbout";
            this.tpAbout.UseVisualStyleBackColor = true;
            // 
            // aboutPppClient1
            // 
            this.aboutPppClient1.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.aboutPppClient1, "aboutPppClient1");
            this.aboutPppClient1.Name = "aboutPppClient1";
            // 
            // PppSelectProjectDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "PppSelectProjectDialog";
            this.tabMain.ResumeLayout(false);
            this.tpProjects.ResumeLayout(false);
            this.tpServer.ResumeLayout(false);
            this.tpUser.ResumeLayout(false);
            this.tpSLA.ResumeLayout(false);
            this.tpAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpProjects;
        private System.Windows.Forms.TabPage tpServer;
        private System.Windows.Forms.TabPage tpUser;
        private System.Windows.Forms.TabPage tpSLA;
        /// <summary>
        /// Both ProjectKey and the OK handler read from this control.
        /// </summary>
        private ucSelectServerProject ucSelectServerProject1;
        private ucPppServerStatus ucPppServerStatus1;
        private ucUserItem ucUserItem1;
        private IS.Gantt.PppClient.Dialogs.EditControls.ucSLADocument ucSLADocument1;
        private System.Windows.Forms.TabPage tpAbout;
        private AboutPppClient aboutPppClient1;
        #endregion
    }
}
