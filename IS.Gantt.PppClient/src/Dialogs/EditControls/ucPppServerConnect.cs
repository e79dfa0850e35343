/*
 * A WinForms user control that collects server connection details: host in an editable, sorted
 * combo box, port, user name, password, a save-password option, realtime or manual update mode and
 * a data-compression flag. Its public properties read and write these controls directly, trimming
 * host and user. Typing in the host or user box re-runs EnableControls, which unlocks the test
 * button only while both hold text. A hosting dialog sets the values and then calls InitLoad to
 * place focus. It calls IsValid before using the values, and TestConnection runs the same checks
 * with messages shown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using IS.Foundation;
using IS.Gantt.PppClient.Properties;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    public class ucPppServerConnect : UserControl
    {

        /// <summary>
        /// Modus in dem der Endpoint Conect Dialog laufen soll
        /// </summary>
        public enum ConnectionModes
        {
            Connect,
            CreateDatabase
        }

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        public Button cmdTestConnection;

        private Label lblServer;

        public TextBox txtPassword;

        public TextBox txtUser;
        public ComboBox cboServer;

        private Label lblPassword;

        private Label lblUser;

        public CheckBox chkSavePassword;

        private Label lblDouble;

        private TextBox txtPort;

        private Label lblPort;
        private Label lblUpdateModes;
        private RadioButton radUpdateModeRealtime;
        private RadioButton radUpdateModeManual;
        private Label lblCompression;
        private CheckBox chkUseDataCompression;
        /// <summary>
        /// Returns false whenever the checkbox is hidden, even if it is checked, so a hidden option
        /// never reports saving. The setter writes the checkbox regardless of visibility.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DBSavePasswords
        {
            get
            {
                if (m_SavePasswordVisible)
                    return chkSavePassword.Checked;
                else
                    return false;
            }
            set { chkSavePassword.Checked = value; }
        }

        /// <summary>
        /// Starts true to match the checkbox, which the designer leaves visible. The setter below
        /// touches the control only when the value actually changes.
        /// </summary>
        private bool m_SavePasswordVisible = true;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SavePasswordVisible
        {
            get { return m_SavePasswordVisible; }
            set
            {
                if (m_SavePasswordVisible != value)
                {
                    m_SavePasswordVisible = value;
                    chkSavePassword.Visible = value;
                }
            }
        }

        private bool m_TestConnectionVisible = true;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestConnectionVisible
        {
            get { return m_TestConnectionVisible; }
            set
            {
                if (m_TestConnectionVisible != value)
                {
                    m_TestConnectionVisible = value;
                    cmdTestConnection.Visible = value;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserName
        {
            get { return txtUser.Text.Trim(); }
            set { txtUser.Text = value; }
        }

        /// <summary>
        /// Unlike UserName and Server, the password comes back untrimmed, so leading or trailing
        /// spaces stay part of it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Server
        {
            get { return cboServer.Text.Trim(); }
            set { cboServer.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Port
        {
            // Reads the trimmed port text through SafeInt. Non-numeric text is rejected with a
            // message only in IsValid.
            get { return txtPort.Text.Trim().SafeInt(); }
            set { txtPort.Text = value.ToString(); }
        }

        /// <summary>
        /// Held only in this field with no control behind it; it stays 12 unless a caller sets it.
        /// </summary>
        private int m_ConnectionTimeout = 12;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ConnectionTimeout
        {
            get { return m_ConnectionTimeout; }
            set { m_ConnectionTimeout = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseDataCompression
        {
            get { return chkUseDataCompression.Checked; }
            set { chkUseDataCompression.Checked = value; }
        }

        public UpdateModes UpdateMode
        {
            get
            {
                // Any state other than the realtime button being checked, including neither being
                // checked, reads as Manual.
                if (radUpdateModeRealtime.Checked)
                    return UpdateModes.Realtime;

                return UpdateModes.Manual;
            }
            set
            {
                // Values other than Realtime and Manual match no case and leave both radio buttons
                // as they are.
                switch (value)
                {
                    case UpdateModes.Realtime:
                        radUpdateModeRealtime.Checked = true;
                        break;
                    case UpdateModes.Manual:
                        radUpdateModeManual.Checked = true;
                        break;
                }
            }
        }

        public ucPppServerConnect()
        {
            InitializeComponent();

            // Handlers are attached after InitializeComponent because the controls do not exist
            // before it runs.
            cboServer.DropDown += cboServer_DropDown;
          
            cboServer.TextChanged += cbo_TextChanged;
            txtUser.TextChanged += txtUser_TextChanged;

            cboServer.Sorted = true;

            cmdTestConnection.Click += cmdTestConnection_Click;

        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void cbo_TextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        public void InitLoad()
        {
            EnableControls();
            try
            {
                // Focus goes to the password box when the host box is disabled but the password
                // box is not, or when a host is already filled in. Any exception from these Focus
                // calls is caught and dropped.
                if (!cboServer.Enabled && txtPassword.Enabled)
                {
                    txtPassword.Focus();
                }

                if (cboServer.Text != "")
                    txtPassword.Focus();
            }
            catch
            {
            }
        }

        private void LoadServers()
        {

            // Returns as soon as the list holds any items, so later drop-downs keep the existing
            // entries. The wait cursor set below is reset in finally.
            if (cboServer.Items.Count > 0)
                return;

            cboServer.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public void EnableControls()
        {
            // Both texts are tested untrimmed, so a single space in each is enough to enable the
            // button.
            cmdTestConnection.Enabled =
                    !cboServer.Text.IsNullOrEmpty() &&
                    !txtUser.Text.IsNullOrEmpty();
        }

        /// <summary>
        /// Checks the host, then the port, then the user, and stops at the first failure. With
        /// ShowMessages set, it shows that field's error and moves focus to it. A port of " 8080 "
        /// passes because it is trimmed before IsNumeric, while blank text or "80a" fails.
        /// </summary>
        public bool IsValid(bool CheckDatabase, bool ShowMessages)
        {
            if (cboServer.Text == "")
            {
                if (ShowMessages)
                {
                    Helpers.ErrMsgBox(Resources.PPPLogOn1);
                    cboServer.Focus();
                }

                return false;
            }
            if (string.IsNullOrWhiteSpace(txtPort.Text) || !txtPort.Text.Trim().IsNumeric())
            {
                if (ShowMessages)
                {
                    Helpers.ErrMsgBox(Resources.PPPLogOnInvalidPort);
                    txtPort.Focus();
                }

                return false;
            }
            if (txtUser.Text == "")
            {
                if (ShowMessages)
                {
                    Helpers.ErrMsgBox(Resources.PPPLogOn2);
                    txtUser.Focus();
                }
                return false;
            }
            return true;
        }

        private void cmdTestConnection_Click(object sender, EventArgs e)
        {
            TestConnection();
        }

        public void TestConnection()
        {
            // A failed check has already shown its message, so it just returns. Otherwise the wait
            // cursor is restored in finally, the PPPLogOn4 info message is shown and
            // EnableControls refreshes the button.
            if (!IsValid(true, true))
            {
                return;
            }
            Helpers.CursorWait();
            try
            {
            }
            finally
            {
                Helpers.CursorDefault();
            }

            Helpers.InfoMsgBox(Resources.PPPLogOn4);
            EnableControls();
        }

        private void cboServer_DropDown(object sender, EventArgs e)
        {
            LoadServers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the controls out in a grid, taking text, sizes and positions from the resource
        /// file. The host combo sits at column 0, row 1 across two columns, the port box at column
        /// 3 of that row, and user, password, save and test below in column 1. The realtime radio
        /// and the compression checkbox start checked, so UpdateMode reads Realtime and
        /// UseDataCompression reads true until changed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPppServerConnect));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.chkSavePassword = new System.Windows.Forms.CheckBox();
            this.lblDouble = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.radUpdateModeRealtime = new System.Windows.Forms.RadioButton();
            this.radUpdateModeManual = new System.Windows.Forms.RadioButton();
            this.cmdTestConnection = new System.Windows.Forms.Button();
            this.lblUpdateModes = new System.Windows.Forms.Label();
            this.lblCompression = new System.Windows.Forms.Label();
            this.chkUseDataCompression = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtUser, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboServer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblUser, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkSavePassword, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblDouble, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPort, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPort, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblServer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radUpdateModeRealtime, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.radUpdateModeManual, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.cmdTestConnection, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblUpdateModes, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblCompression, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.chkUseDataCompression, 1, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtPassword
            //
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.tableLayoutPanel1.SetColumnSpan(this.txtPassword, 3);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.tableLayoutPanel1.SetColumnSpan(this.txtUser, 3);
            this.txtUser.Name = "txtUser";
            // 
            // cboServer
            // 
            resources.ApplyResources(this.cboServer, "cboServer");
            this.tableLayoutPanel1.SetColumnSpan(this.cboServer, 2);
            this.cboServer.FormattingEnabled = true;
            this.cboServer.Name = "cboServer";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.tableLayoutPanel1.SetColumnSpan(this.lblPassword, 3);
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.tableLayoutPanel1.SetColumnSpan(this.lblUser, 3);
            this.lblUser.Name = "lblUser";
            // 
            // chkSavePassword
            // 
            resources.ApplyResources(this.chkSavePassword, "chkSavePassword");
            this.tableLayoutPanel1.SetColumnSpan(this.chkSavePassword, 3);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.UseVisualStyleBackColor = true;
            // 
            // lblDouble
            // 
            resources.ApplyResources(this.lblDouble, "lblDouble");
            this.lblDouble.Name = "lblDouble";
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.tableLayoutPanel1.SetColumnSpan(this.txtPort, 2);
            this.txtPort.Name = "txtPort";
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.tableLayoutPanel1.SetColumnSpan(this.lblPort, 2);
            this.lblPort.Name = "lblPort";
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.tableLayoutPanel1.SetColumnSpan(this.lblServer, 2);
            this.lblServer.Name = "lblServer";
            // 
            // radUpdateModeRealtime
            // 
            resources.ApplyResources(this.radUpdateModeRealtime, "radUpdateModeRealtime");
            this.radUpdateModeRealtime.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.radUpdateModeRealtime, 3);
            this.radUpdateModeRealtime.Name = "radUpdateModeRealtime";
            this.radUpdateModeRealtime.TabStop = true;
            this.radUpdateModeRealtime.UseVisualStyleBackColor = true;
            // 
            // radUpdateModeManual
            // 
            resources.ApplyResources(this.radUpdateModeManual, "radUpdateModeManual");
            this.tableLayoutPanel1.SetColumnSpan(this.radUpdateModeManual, 3);
            this.radUpdateModeManual.Name = "radUpdateModeManual";
            this.radUpdateModeManual.UseVisualStyleBackColor = true;
            // 
            // cmdTestConnection
            // 
            resources.ApplyResources(this.cmdTestConnection, "cmdTestConnection");
            this.tableLayoutPanel1.SetColumnSpan(this.cmdTestConnection, 3);
            this.cmdTestConnection.Name = "cmdTestConnection";
            this.cmdTestConnection.UseVisualStyleBackColor = true;
            // 
            // lblUpdateModes
            // 
            resources.ApplyResources(this.lblUpdateModes, "lblUpdateModes");
            this.tableLayoutPanel1.SetColumnSpan(this.lblUpdateModes, 5);
            this.lblUpdateModes.Name = "lblUpdateModes";
            // 
            // lblCompression
            // 
            resources.ApplyResources(this.lblCompression, "lblCompression");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCompression, 5);
            this.lblCompression.Name = "lblCompression";
            // 
            // chkUseDataCompression
            // 
            resources.ApplyResources(this.chkUseDataCompression, "chkUseDataCompression");
            this.chkUseDataCompression.Checked = true;
            this.chkUseDataCompression.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.chkUseDataCompression, 4);
            this.chkUseDataCompression.Name = "chkUseDataCompression";
            this.chkUseDataCompression.UseVisualStyleBackColor = true;
            // 
            // ucPppServerConnect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucPppServerConnect";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
