namespace IS.Gantt.SqlServer.Dialogs
{
    using IS.Gantt.SqlServer.Dialogs.EditControls;
    using IS.Gantt.SqlServer.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the server, the sign-in and the existing database to connect to. The caller fills
    /// the properties before ShowDialog and reads them back after OK; the dialog itself does not
    /// connect (only its Test Connection button does).
    /// </summary>
    public class SqlServerConnectDialog : Form
    {
        private ucSqlServerConnect ucConnect;
        private FlowLayoutPanel flpButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public SqlServerConnectDialog()
        {
            this.InitializeComponent();
            if (!base.DesignMode)
            {
                base.Font = SystemFonts.IconTitleFont;
            }
            this.Text = Resources.SQLDatabaseServerCaption;
            this.ucConnect.ConnectionMode = ucSqlServerConnect.ConnectionModes.Connect;
        }

        #region Properties

        public string Server
        {
            get { return this.ucConnect.Server; }
            set { this.ucConnect.Server = value; }
        }

        public int ConnectionTimeout
        {
            get { return this.ucConnect.ConnectionTimeout; }
            set { this.ucConnect.ConnectionTimeout = value; }
        }

        public bool SavePasswords
        {
            get { return this.ucConnect.DBSavePasswords; }
            set { this.ucConnect.DBSavePasswords = value; }
        }

        public string Password
        {
            get { return this.ucConnect.Password; }
            set { this.ucConnect.Password = value; }
        }

        public string UserName
        {
            get { return this.ucConnect.UserName; }
            set { this.ucConnect.UserName = value; }
        }

        public SQLAuthTypes SQLAuth
        {
            get { return this.ucConnect.SQLAuth; }
            set { this.ucConnect.SQLAuth = value; }
        }

        public string Database
        {
            get { return this.ucConnect.Database; }
            set { this.ucConnect.Database = value; }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.ucConnect.InitLoad();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open until server, user and database are filled in.
            if (this.ucConnect.IsValid(true, true))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.ucConnect = new ucSqlServerConnect();
            this.flpButtons = new FlowLayoutPanel();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.flpButtons.SuspendLayout();
            base.SuspendLayout();
            this.ucConnect.Dock = DockStyle.Fill;
            this.ucConnect.Name = "ucConnect";
            this.ucConnect.TabIndex = 0;
            this.flpButtons.Dock = DockStyle.Bottom;
            this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flpButtons.Height = 36;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Controls.Add(this.cmdCancel);
            this.flpButtons.Controls.Add(this.cmdOK);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(88, 26);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(88, 26);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(350, 400);
            base.Controls.Add(this.ucConnect);
            base.Controls.Add(this.flpButtons);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SqlServerConnectDialog";
            base.Padding = new Padding(8);
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.flpButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
