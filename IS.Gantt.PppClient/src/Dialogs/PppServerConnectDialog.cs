/*
 * Lets the user enter connection settings on a ucPppServerConnect control; every property reads or
 * writes that control directly, so the control holds all the values. The control's InitLoad runs
 * once the form is first shown. Connect (cmdOK) closes the dialog with OK only if the control's
 * IsValid check passes, while Cancel closes it through the DialogResult set in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt.PppClient.Dialogs.EditControls;

namespace IS.Gantt.PppClient.Dialogs
{
    /// <summary>
    /// Asks for the collaboration server and the login (ucPppServerConnect); OK closes it only when
    /// server, port and user are filled in.
    /// </summary>
    public class PppServerConnectDialog : Form
    {
        #region Properties

        public string Server
        {
            get { return ucPppServerConnect1.Server; }
            set { ucPppServerConnect1.Server = value; }
        }

        public int Port
        {
            get { return ucPppServerConnect1.Port; }
            set { ucPppServerConnect1.Port = value; }
        }

        public int ConnectionTimeout
        {
            get { return ucPppServerConnect1.ConnectionTimeout; }
            set { ucPppServerConnect1.ConnectionTimeout = value; }
        }

        public bool SavePasswords
        {
            get { return ucPppServerConnect1.DBSavePasswords; }
            set { ucPppServerConnect1.DBSavePasswords = value; }
        }

        public string Password
        {
            get { return ucPppServerConnect1.Password; }
            set { ucPppServerConnect1.Password = value; }
        }

        public string UserName
        {
            get { return ucPppServerConnect1.UserName; }
            set { ucPppServerConnect1.UserName = value; }
        }

        public bool UseDataCompression
        {
            get { return ucPppServerConnect1.UseDataCompression; }
            set { ucPppServerConnect1.UseDataCompression = value; }
        }

        public UpdateModes UpdateMode
        {
            get { return ucPppServerConnect1.UpdateMode; }
            set { ucPppServerConnect1.UpdateMode = value; }
        }

        #endregion

        public PppServerConnectDialog()
        {
            // Set before InitializeComponent so the child controls it creates inherit this font.
            Font = SystemFonts.IconTitleFont;
            InitializeComponent();
            // cmdOK has no DialogResult of its own, so this handler alone decides whether the form
            // closes; as AcceptButton, Enter also goes through it.
            cmdOK.Click += cmdOK_Click;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after any properties the caller set before showing the dialog.
            ucPppServerConnect1.InitLoad();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // If the check fails, DialogResult stays unset and the dialog remains open.
            if (!ucPppServerConnect1.IsValid(false, true))
                return;
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ucPppServerConnect1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucPppServerConnect();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucPppServerConnect1
            // 
            this.ucPppServerConnect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPppServerConnect1.Name = "ucPppServerConnect1";
            this.ucPppServerConnect1.TabIndex = 0;
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.cmdCancel);
            this.flpButtons.Controls.Add(this.cmdOK);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Height = 36;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 26);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 26);
            this.cmdOK.Text = "Connect";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // PppServerConnectDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(380, 460);
            this.Controls.Add(this.ucPppServerConnect1);
            this.Controls.Add(this.flpButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PppServerConnectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to the collaboration server";
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ucPppServerConnect ucPppServerConnect1;
        private FlowLayoutPanel flpButtons;
        private Button cmdCancel;
        private Button cmdOK;

        #endregion
    }
}
