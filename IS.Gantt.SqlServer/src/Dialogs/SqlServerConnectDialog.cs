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
    public class SqlServerConnectDialog : SqlServerDialogBase
    {
        private FlowLayoutPanel flpButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public SqlServerConnectDialog()
        {
            this.InitializeComponent();
            this.Text = Resources.SQLDatabaseServerCaption;
            this.ucConnect.ConnectionMode = ucSqlServerConnect.ConnectionModes.Connect;
        }

        #region Properties

        public int ConnectionTimeout
        {
            get { return this.ucConnect.ConnectionTimeout; }
            set { this.ucConnect.ConnectionTimeout = value; }
        }

        public string Database
        {
            get { return this.ucConnect.Database; }
            set { this.ucConnect.Database = value; }
        }

        #endregion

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
            DialogLayout.InitButtons(this.flpButtons, this.cmdOK, this.cmdCancel, new EventHandler(this.cmdOK_Click));
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(350, 400);
            base.Controls.Add(this.ucConnect);
            base.Controls.Add(this.flpButtons);
            DialogLayout.InitDialog(this, "SqlServerConnectDialog");
            this.flpButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
