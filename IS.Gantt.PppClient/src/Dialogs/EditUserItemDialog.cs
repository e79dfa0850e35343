/*
 * Dialog for creating or editing a user record, built on the shared edit-form base with a user tab
 * and a properties tab. The caller passes the item and login to Edit, which gives the login to the
 * user control before the base edit flow runs. GetValues picks the caption by whether an item was
 * supplied, and creates an empty UserItem when none was. The title field and apply button are
 * hidden, so changes go only through the base save path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.PppClient.Dialogs.EditControls;
using IS.Gantt.CommandApi;
using IS.Gantt.PppClient.Properties;

namespace IS.Gantt.PppClient.Dialogs
{
	/// <summary>
	/// Description of EditUserItemDialog. 
	/// </summary>
	///  ===================================================================================
	public class EditUserItemDialog : IS.Gantt.Dialogs.EditFormBase
	{
		/// <summary>
		/// Reads the base-class field; nothing in this class assigns it.
		/// </summary>
		public bool IsNew { get { return m_IsNew; } }
        /// <summary>
        /// Set only by Edit, so it is null until Edit has been called.
        /// </summary>
        public string   LogIn { get; private set; }
		
        /// <summary>
		/// For the designer (constructor)
		/// </summary>
		public EditUserItemDialog()
		{
            InitializeComponent();
            SetHistoryUndoPoint = false;

            // The title row and apply button are hidden and undo points are turned off, so only
            // the tab pages carry editable content.
            lblTitle.Visible       = false;
            txtTitle.Visible       = false;
            cmdApplyChanges.Visible = false;
            // Fixed key that identifies this dialog to the base form; the select-project dialog
            // uses its type name for the same purpose.
            DialogKey = "EditUserItemDialog";
            SetHistoryUndoPoint = false;
            cmdApplyChanges.Visible = false;
        }
        /// ===================================================================
        protected override void GetValues()
		{
			// A null item means a new user: an empty UserItem is created so the base load has an
			// object to read, and the caption reads as new rather than edit.
			if (m_Item == null) {
				m_Item = new IS.Gantt.CommandApi.UserItem();
				Text = Resources.NewUserCaption;
			} else {
				Text = Resources.EditUserCaption;
			}
			base.GetValues();
		}
        /// ================================================================================
        /// <summary>
        /// Call this to edit the contents of the specified object
        /// </summary>
        /// <param name="Item">An UserItem to edit.</param>
        /// <param name="login">The login of the user being edited.</param>
        public void Edit(FoundationItemText Item, string login)
        {
            LogIn = login;
            // The login reaches the user control before base.Edit runs.
            ucUserItem1.SetLogIn(login);
            // No Gantt control is involved; the null is cast so the overload taking a GanttControl
            // is chosen.
            base.Edit((IS.Gantt.GanttControl)null, Item);
            // Hidden again after base.Edit, so the button stays hidden whatever state that call
            // leaves.
            cmdApplyChanges.Visible = false;
        }
        /// =====================================================================
        public void ShowWarning(string errmsg)
        {
            // Switches the info banner to error style before showing the message in it.
            InfoControl.InfoType = IS.Gantt.Dialogs.Controls.GanttInfoControl.InfoTypes.Error;
            this.InfoControl.Visible = true;
            this.InfoControl.Text = errmsg;
        }
        /// <summary>
        /// This method tries to save the data back into the specified
        /// Foundation Object.
        /// </summary>
        /// <returns>False if validation failed, true if the data was saved</returns>
        protected override bool SaveValues(bool FinalSave)
		{
			// Adds no checks of its own, so the result is exactly the base validation and save
			// result.
			if (!base.SaveValues(FinalSave))  return false;

			return true;
		}
		/// =====================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		// ==================================================================================
		#region Windows Form Designer generated methods
        #region WINDOWS FORM DESIGNER GENERATED CODE
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserItemDialog));
            this.tabPageUser = new System.Windows.Forms.TabPage();
            this.ucUserItem1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucUserItem();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.ucPropertiesEdit1 = new IS.Gantt.Dialogs.EditControls.ucPropertiesEdit();
            this.tabMain.SuspendLayout();
            this.tabPageUser.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageUser);
            this.tabMain.Controls.Add(this.tabPageProperties);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // tabPageUser
            // 
            this.tabPageUser.Controls.Add(this.ucUserItem1);
            resources.ApplyResources(this.tabPageUser, "tabPageUser");
            this.tabPageUser.Name = "tabPageUser";
            this.tabPageUser.UseVisualStyleBackColor = true;
            // 
            // ucUserItem1
            // 
            this.ucUserItem1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucUserItem1, "ucUserItem1");
            this.ucUserItem1.Name = "ucUserItem1";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.ucPropertiesEdit1);
            resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // ucPropertiesEdit1
            // 
            this.ucPropertiesEdit1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucPropertiesEdit1, "ucPropertiesEdit1");
            this.ucPropertiesEdit1.Name = "ucPropertiesEdit1";
            // 
            // EditUserItemDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "EditUserItemDialog";
            this.tabMain.ResumeLayout(false);
            this.tabPageUser.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPageUser;
        private System.Windows.Forms.TabPage tabPageProperties;
        private ucUserItem ucUserItem1;
        private ucPropertiesEdit ucPropertiesEdit1;
        #endregion
        #endregion
    }
}
