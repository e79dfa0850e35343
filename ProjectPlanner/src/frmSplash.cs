using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// This class defines the start-up splash dialog of the application.
    /// </summary>
    public class frmSplash : Form
    {
        #region Fields

        private IContainer components;
        private Label lblVersion;
        /// <summary>
        /// Mnemonics are off for this label and lblVersion, so an ampersand in a holder's name or
        /// suffix shows as typed.
        /// </summary>
        private Label lblLicUser;
        private Label lblCopyRight;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public frmSplash()
        {
            // Initialize the generated code.
            this.InitializeComponent();

            // Set the window style to reduce screen flickering.
            this.DoubleBuffered = true;
            
            // Set the font according to the system setup.
            if(!this.DesignMode)
            {
                this.Font = SystemFonts.IconTitleFont;
            }

            // Set the dialog title.
            this.Text = Program.DialogTitle;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the load-event of this dialog.
        /// </summary>
        /// <param name="e">Parameters of this event.</param>
        protected override void OnLoad(EventArgs e)
        {
            // (Optional code.) Call the base class.
            base.OnLoad(e);

            // Determine the application version.
            FileVersionInfo version_info =
                FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            if((version_info.FileMajorPart > 0) || (version_info.FileMinorPart > 0) ||
                (version_info.FileBuildPart > 0))
            {
                this.lblVersion.Text = "Version " + version_info.FileMajorPart.ToString() +
                    "." + version_info.FileMinorPart.ToString() + "." +
                    version_info.FileBuildPart.ToString();
            }
            else
            {
                // Clears the designer text so the appends below start from a known value.
                this.lblVersion.Text = "";
            }
            if(version_info.FilePrivatePart > 0)
            {
                this.lblVersion.Text += " - Revision " + version_info.FilePrivatePart.ToString();
            }
            if(Program.VersionSuffix != "")
            {
                this.lblVersion.Text += " " + Program.VersionSuffix;
            }
            // Repaints the label at once rather than waiting for the message loop, so the version
            // shows even while start-up work blocks the UI thread.
            this.lblVersion.Update();

            // Set the copyright label.
            String copyright;
            copyright = "This software is provided 'as is' without warranty of any kind.\r\n";
            copyright += "Copyright © 2023-2024 by Dorlania-Software, " +
                "Solutions/CH. All Rights Reserved.";
            this.lblCopyRight.Text = copyright;

            // Check the license info.
            if(Licensing.modLicense.ReadLicense())
            {
                // Expiry is tested first, so an expired license shows the expiry text even when
                // IsLicensed is also set. If ReadLicense fails or neither flag is set, the label
                // keeps its designer text.
                if(Program.IsExpired)
                {
                    // Show the message about the expired license.
                    this.lblLicUser.Text = String.Format(
                        Resources.LicenseExpired, Program.LicenseUser, Program.NumLicenses);
                }
                else if(Program.IsLicensed)
                {
                    // Show the message about the licensed user.
                    this.lblLicUser.Text = String.Format(
                        Resources.LicensedTo, Program.LicenseUser, Program.NumLicenses);
                }
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Indicates whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Generated Code

        /// <summary>
        /// Creates and lays out the controls of this dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSplash));
            this.lblVersion = new Label();
            this.lblLicUser = new Label();
            this.lblCopyRight = new Label();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = Color.DarkSlateGray;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.UseMnemonic = false;
            // 
            // lblLicUser
            // 
            this.lblLicUser.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblLicUser, "lblLicUser");
            this.lblLicUser.ForeColor = SystemColors.ControlText;
            this.lblLicUser.Name = "lblLicUser";
            this.lblLicUser.UseMnemonic = false;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblCopyRight, "lblCopyRight");
            this.lblCopyRight.ForeColor = Color.WhiteSmoke;
            this.lblCopyRight.Name = "lblCopyRight";
            // 
            // frmSplash
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.splash006;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblLicUser);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
