namespace IS.Gantt.SqlServer.Dialogs
{
    using IS.Foundation;
    using IS.Gantt.SqlServer.Dialogs.EditControls;
    using IS.Gantt.SqlServer.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Creates a new database on a server: on OK it signs in to the server's master database,
    /// runs CREATE DATABASE, then the script at SqlScriptPath inside the new database, and saves
    /// the connection settings with the new database as catalog, so that the next connect offers
    /// it. DatabaseCreated tells the caller whether that worked.
    /// </summary>
    public class CreateNewDatabaseDialog : SqlServerDialogBase
    {
        private TextBox txtLog;
        private FlowLayoutPanel flpButtons;
        private Button cmdOK;
        private Button cmdCancel;
        private bool m_DatabaseCreated;

        public CreateNewDatabaseDialog()
        {
            this.InitializeComponent();
            this.Text = Resources.SQLCreateDatabaseQuestion;
            this.ucConnect.ConnectionMode = ucSqlServerConnect.ConnectionModes.CreateDatabase;
            // The new database does not exist yet, so there is nothing to test against.
            this.ucConnect.TestConnectionVisible = false;
        }

        #region Properties

        /// <summary>
        /// Encrypts the password when the settings are saved; without it no password is saved.
        /// </summary>
        public IPasswordEncryptionService PasswordEncryptionService { get; set; }

        /// <summary>
        /// The script that creates the tables (sql\CreateDatabase.sql beside the program).
        /// </summary>
        public string SqlScriptPath { get; set; }

        public bool DatabaseCreated
        {
            get { return this.m_DatabaseCreated; }
        }

        #endregion

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // IsValid also refuses a name that the database list (filled on drop-down) holds.
            if (this.ucConnect.IsValid(true, true) && this.CreateDatabase())
            {
                Helpers.InfoMsgBox(Resources.SQLDatabaseCreated);
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool CreateDatabase()
        {
            string database = this.ucConnect.Database;
            string quotedName = "[" + database.Replace("]", "]]") + "]";
            GanttSqlDB db = new GanttSqlDB();
            db.PasswordEncryptionService = this.PasswordEncryptionService;
            db.DBSavePasswords = this.SavePasswords;
            db.DBServer = this.ucConnect.Server;
            db.DBCatalog = "master";
            db.DBWinSecurity = this.ucConnect.SQLAuth == SQLAuthTypes.SQLAuth_Win;
            db.DBUser = this.ucConnect.UserName;
            db.DBPassword = this.ucConnect.Password;
            db.ScriptStatus += new GanttSqlDB.ScriptStatusEventHandler(this.db_ScriptStatus);
            this.txtLog.Clear();
            try
            {
                Helpers.CursorWait();
                // BaseConnect skips the schema version check, which master cannot pass.
                db.BaseConnect();
                db.ExecuteUpdateSQL("CREATE DATABASE " + quotedName);
                db.ExecuteUpdateSQL("USE " + quotedName);
                db.RunSqlScript(this.SqlScriptPath);
                db.DBCatalog = database;
                db.SaveSettings();
                this.m_DatabaseCreated = true;
            }
            catch (Exception exception)
            {
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(exception);
            }
            finally
            {
                db.ScriptStatus -= new GanttSqlDB.ScriptStatusEventHandler(this.db_ScriptStatus);
                db.Dispose();
                Helpers.CursorDefault();
            }
            return this.m_DatabaseCreated;
        }

        private void db_ScriptStatus(object sender, SqlDBTextEventArgs e)
        {
            this.txtLog.AppendText(e.Text.Trim() + Environment.NewLine);
            this.txtLog.Update();
        }

        private void InitializeComponent()
        {
            this.ucConnect = new ucSqlServerConnect();
            this.txtLog = new TextBox();
            this.flpButtons = new FlowLayoutPanel();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.flpButtons.SuspendLayout();
            base.SuspendLayout();
            this.ucConnect.Dock = DockStyle.Fill;
            this.ucConnect.Name = "ucConnect";
            this.ucConnect.TabIndex = 0;
            this.txtLog.Dock = DockStyle.Bottom;
            this.txtLog.Height = 90;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.TabStop = false;
            this.txtLog.WordWrap = false;
            DialogLayout.InitButtons(this.flpButtons, this.cmdOK, this.cmdCancel, new EventHandler(this.cmdOK_Click));
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(350, 440);
            base.Controls.Add(this.ucConnect);
            base.Controls.Add(this.txtLog);
            base.Controls.Add(this.flpButtons);
            DialogLayout.InitDialog(this, "CreateNewDatabaseDialog");
            this.flpButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
