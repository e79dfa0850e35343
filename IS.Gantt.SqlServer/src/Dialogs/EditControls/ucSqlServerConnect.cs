/*
 * Provides a Windows Forms control for entering SQL Server logon details: server, authentication
 * mode, user, password and database. Opening the server list looks up SQL Server instances on the
 * network once and keeps them. Opening the database list logs on with the current entries and
 * lists the user databases. EnableControls runs on every text or authentication change, so the
 * user fields and the test button follow the inputs. IsValid guards both the database lookup and
 * TestConnection. ConnectionMode switches between picking an existing database and naming a new
 * one that must not already be listed.
 */
namespace IS.Gantt.SqlServer.Dialogs.EditControls
{
    using IS.Foundation;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;
    using IS.Gantt.SqlServer.Properties;

    public class ucSqlServerConnect : UserControl
    {
        /// <summary>
        /// Chosen through the ConnectionMode property, whose setter also relabels the database
        /// caption.
        /// </summary>
        private ConnectionModes m_ConnectionMode;
        /// <summary>
        /// Mirrors chkSavePassword.Visible; when false, DBSavePasswords reports false whatever the
        /// checkbox holds.
        /// </summary>
        private bool m_SavePasswordVisible = true;
        private bool m_TestConnectionVisible = true;
        /// <summary>
        /// Timeout passed to the connection-string helper for ConnectionString and TestConnection;
        /// the database lookup uses its own fixed 20 instead.
        /// </summary>
        private int m_ConnectionTimeout = 12;
        private Label lblDatabase;
        private Label lblPassword;
        private Label lblUser;
        private Label lblServer;
        public TextBox txtPassword;
        public TextBox txtUser;
        public RadioButton radAuthSQL;
        public RadioButton radAuthWin;
        public ComboBox cboDatabase;
        public ComboBox cboServer;
        private TableLayoutPanel tableLayoutPanel1;
        public Button cmdTestConnection;
        public CheckBox chkSavePassword;
        private IContainer components;

        /// <summary>
        /// Handlers are attached only after InitializeComponent has created the controls. Both
        /// combos are sorted, so lookup results appear in alphabetical order however they arrive.
        /// </summary>
        public ucSqlServerConnect()
        {
            this.InitializeComponent();
            this.radAuthWin.CheckedChanged += new EventHandler(this.radAuthWin_CheckedChanged);
            this.radAuthSQL.CheckedChanged += new EventHandler(this.radAuthSQL_CheckedChanged);
            this.cboServer.DropDown += new EventHandler(this.cboServer_DropDown);
            this.cboDatabase.DropDown += new EventHandler(this.cboDatabase_DropDown);
            this.cboServer.TextChanged += new EventHandler(this.cbo_TextChanged);
            this.cboDatabase.TextChanged += new EventHandler(this.cbo_TextChanged);
            this.cboServer.Sorted = true;
            this.cboDatabase.Sorted = true;
            this.cmdTestConnection.Click += new EventHandler(this.cmdTestConnection_Click);
        }

        /// <summary>
        /// Server or database text changes can switch the test button on or off, so the enabled
        /// states are worked out again.
        /// </summary>
        private void cbo_TextChanged(object sender, EventArgs e)
        {
            this.EnableControls();
        }

        /// <summary>
        /// Sets the starting focus from the loaded values; each later match overrides an earlier
        /// Focus call. For example, in CreateDatabase mode with a server filled in and Windows
        /// logon, focus ends on the database box. Any focus failure, such as before the control is
        /// shown, is swallowed.
        /// </summary>
        public void InitLoad()
        {
            this.EnableControls();
            try
            {
                if (!this.cboServer.Enabled && this.txtPassword.Enabled)
                {
                    this.txtPassword.Focus();
                }
                if (this.radAuthSQL.Checked && (this.cboServer.Text != ""))
                {
                    this.txtPassword.Focus();
                }
                if ((this.ConnectionMode == ConnectionModes.CreateDatabase) && ((this.cboServer.Text != "") && (!this.radAuthSQL.Checked || !(this.txtPassword.Text == ""))))
                {
                    this.cboDatabase.Focus();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs only while the list is empty, so the slow network lookup happens once and later
        /// drop-downs reuse the cached entries.
        /// </summary>
        private void LoadServers()
        {
            if (this.cboServer.Items.Count <= 0)
            {
                this.cboServer.Items.Clear();
                Cursor.Current = Cursors.WaitCursor;
                DataTable dataSources = null;
                try
                {
                    dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
                    foreach (DataRow row in dataSources.Rows)
                    {
                        // Each entry is built as "server" or "server\instance" when the instance
                        // column is not empty.
                        string str = row["ServerName"].SafeString();
                        string str2 = row["InstanceName"].SafeString();
                        string item = str;
                        if (str2 != "")
                        {
                            item = item + @"\" + str2;
                        }
                        if (!this.cboServer.Items.Contains(item))
                        {
                            this.cboServer.Items.Add(item);
                        }
                        // Also offers a "\SQLEXPRESS" variant of each entry when InStr returns 0
                        // for that suffix and the variant is not listed yet.
                        if ((Strings.InStr(item, @"\SQLEXPRESS") == 0) && !this.cboServer.Items.Contains(item + @"\SQLEXPRESS"))
                        {
                            this.cboServer.Items.Add(item + @"\SQLEXPRESS");
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The cursor is reset before the error box so the message is not shown under
                    // the wait cursor.
                    Cursor.Current = Cursors.Default;
                    Helpers.ErrMsgBox(exception.Message);
                }
                finally
                {
                    if (dataSources != null)
                    {
                        dataSources.Dispose();
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// User name, password and save-password fields are usable only with SQL Server logon. The
        /// test button needs a server, a database, and either Windows logon or a user name. Empty
        /// password is allowed.
        /// </summary>
        public void EnableControls()
        {
            this.lblUser.Enabled = this.radAuthSQL.Checked;
            this.lblPassword.Enabled = this.radAuthSQL.Checked;
            this.txtUser.Enabled = this.radAuthSQL.Checked;
            this.txtPassword.Enabled = this.radAuthSQL.Checked;
            this.chkSavePassword.Enabled = this.radAuthSQL.Checked;
            this.cmdTestConnection.Enabled = !this.cboServer.Text.IsNullOrEmpty() && (!this.cboDatabase.Text.IsNullOrEmpty() && (this.radAuthWin.Checked || !this.txtUser.Text.IsNullOrEmpty()));
        }

        /// <summary>
        /// Lays out a single table: server in rows 0–1, the two logon radios in rows 2–3, user and
        /// password in column 1 of rows 4–7, save-password in row 8, database in rows 9–10 and the
        /// test button in row 11. Windows logon starts checked, and the password box masks its
        /// input.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucSqlServerConnect));
            this.radAuthSQL = new RadioButton();
            this.radAuthWin = new RadioButton();
            this.txtPassword = new TextBox();
            this.txtUser = new TextBox();
            this.cboDatabase = new ComboBox();
            this.cboServer = new ComboBox();
            this.lblDatabase = new Label();
            this.lblPassword = new Label();
            this.lblUser = new Label();
            this.lblServer = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cmdTestConnection = new Button();
            this.chkSavePassword = new CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.radAuthSQL, "radAuthSQL");
            this.tableLayoutPanel1.SetColumnSpan(this.radAuthSQL, 3);
            this.radAuthSQL.Name = "radAuthSQL";
            this.radAuthSQL.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.radAuthWin, "radAuthWin");
            this.radAuthWin.Checked = true;
            this.tableLayoutPanel1.SetColumnSpan(this.radAuthWin, 3);
            this.radAuthWin.Name = "radAuthWin";
            this.radAuthWin.TabStop = true;
            this.radAuthWin.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            resources.ApplyResources(this.cboDatabase, "cboDatabase");
            this.tableLayoutPanel1.SetColumnSpan(this.cboDatabase, 3);
            this.cboDatabase.FormattingEnabled = true;
            this.cboDatabase.Name = "cboDatabase";
            resources.ApplyResources(this.cboServer, "cboServer");
            this.tableLayoutPanel1.SetColumnSpan(this.cboServer, 3);
            this.cboServer.FormattingEnabled = true;
            this.cboServer.Name = "cboServer";
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.tableLayoutPanel1.SetColumnSpan(this.lblDatabase, 3);
            this.lblDatabase.Name = "lblDatabase";
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            resources.ApplyResources(this.lblServer, "lblServer");
            this.tableLayoutPanel1.SetColumnSpan(this.lblServer, 3);
            this.lblServer.Name = "lblServer";
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cmdTestConnection, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblServer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboDatabase, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblDatabase, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.radAuthSQL, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUser, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cboServer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.radAuthWin, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblUser, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkSavePassword, 1, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.cmdTestConnection, "cmdTestConnection");
            this.cmdTestConnection.Name = "cmdTestConnection";
            this.cmdTestConnection.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.chkSavePassword, "chkSavePassword");
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tableLayoutPanel1);
            base.Name = "ucSqlServerConnect";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failure: server, then a user name for SQL
        /// logon, then, if CheckDatabase, a database name. In CreateDatabase mode the name must
        /// also not match any listed database, ignoring case. For example, "Sales" is rejected when
        /// the list holds "SALES". ShowMessages controls both the error box and moving focus to the
        /// faulty field.
        /// </summary>
        public bool IsValid(bool CheckDatabase, bool ShowMessages)
        {
            if (this.cboServer.Text == "")
            {
                if (ShowMessages)
                {
                    Helpers.ErrMsgBox(Resources.SQLLogOn1);
                    this.cboServer.Focus();
                }
                return false;
            }
            if (this.radAuthSQL.Checked && (this.txtUser.Text == ""))
            {
                if (ShowMessages)
                {
                    Helpers.ErrMsgBox(Resources.SQLLogOn2);
                    this.txtUser.Focus();
                }
                return false;
            }
            if (CheckDatabase)
            {
                if (this.cboDatabase.Text == "")
                {
                    if (ShowMessages)
                    {
                        Helpers.ErrMsgBox(Resources.SQLLogOn3);
                        this.cboDatabase.Focus();
                    }
                    return false;
                }
                if (this.ConnectionMode == ConnectionModes.CreateDatabase)
                {
                    bool flag = false;
                    // The list is filled only by the database drop-down, so this duplicate check
                    // only sees databases once that list has been opened.
                    foreach (string str in this.cboDatabase.Items)
                    {
                        if (str.ToUpperInvariant() == this.cboDatabase.Text.ToUpperInvariant())
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        if (ShowMessages)
                        {
                            Helpers.ErrMsgBox(Resources.SQLConnectDatabaseExists);
                            this.cboDatabase.Focus();
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        private void radAuthSQL_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableControls();
        }

        private void radAuthWin_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableControls();
        }

        private void cmdTestConnection_Click(object sender, EventArgs e)
        {
            this.TestConnection();
        }

        /// <summary>
        /// Fills the server list on first opening; see LoadServers.
        /// </summary>
        private void cboServer_DropDown(object sender, EventArgs e)
        {
            this.LoadServers();
        }

        /// <summary>
        /// Requires server and logon details but not a database, then logs on and lists every
        /// database except master, model, tempdb and msdb. If validation fails, the list is closed
        /// without querying.
        /// </summary>
        private void cboDatabase_DropDown(object sender, EventArgs e)
        {
            if (!this.IsValid(false, true))
            {
                this.cboDatabase.DroppedDown = false;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                SqlConnection connection = null;
                DataTable table = null;
                // Old entries are cleared before connecting. A failed logon therefore leaves the
                // list empty, and the text is blanked below.
                this.cboDatabase.Items.Clear();
                try
                {
                    connection = new SqlConnection();
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    // User and password are set even for Windows logon; IntegratedSecurity decides
                    // which credentials the connection uses.
                    builder.DataSource = this.cboServer.Text;
                    builder.IntegratedSecurity = this.radAuthWin.Checked;
                    builder.UserID = this.txtUser.Text;
                    builder.Password = this.txtPassword.Text;
                    builder.ConnectTimeout = 20;
                    connection.ConnectionString = builder.ConnectionString;
                    connection.Open();
                    table = connection.GetSchema("databases");
                    foreach (DataRow row in table.Rows)
                    {
                        string str = row["database_name"].SafeString();
                        if (((((str != "") && (str != "master")) && (((str != "model") && (str != "tempdb")) && (str != "msdb"))) && !this.cboDatabase.Items.Contains(str)))
                        {
                            this.cboDatabase.Items.Add(str);
                        }
                    }
                    connection.Close();
                }
                catch (Exception exception)
                {
                    Cursor.Current = Cursors.Default;
                    Helpers.ErrMsgBox(exception.Message);
                }
                finally
                {
                    if (table != null)
                    {
                        table.Dispose();
                    }
                    if (connection != null)
                    {
                        connection.Dispose();
                    }
                    Cursor.Current = Cursors.Default;
                }
                // With results and no typed name, the first entry is selected; because the list is
                // sorted, that is the alphabetically first database. With no results, the text is
                // blanked and the list is closed.
                if (this.cboDatabase.Items.Count > 0)
                {
                    if (this.cboDatabase.Text == "")
                    {
                        this.cboDatabase.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.cboDatabase.Text = "";
                    this.cboDatabase.DroppedDown = false;
                }
            }
        }

        /// <summary>
        /// Validates everything including the database name, so in CreateDatabase mode a name
        /// already in the list fails before any connection. The finally block disposes the
        /// connection and restores the cursor even on the early return. The success message appears
        /// only after a connection opened.
        /// </summary>
        public void TestConnection()
        {
            if (this.IsValid(true, true))
            {
                Helpers.CursorWait();
                SqlConnection connection = null;
                try
                {
                    connection = new SqlConnection();
                    connection.ConnectionString = this.ConnectionString;
                    connection.Open();
                }
                catch (Exception exception)
                {
                    Helpers.ErrMsgBox(exception);
                    return;
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Dispose();
                    }
                    Helpers.CursorDefault();
                }
                Helpers.InfoMsgBox(Resources.SQLLogOn4);
                this.EnableControls();
            }
        }

        public string ConnectionString
        {
            get
            {
                // Uses the raw combo and text box contents, not the trimmed values returned by
                // Server, Database and UserName.
                return DatabaseHelpers.GetSQLServerConnectionString(cboServer.Text, cboDatabase.Text, radAuthWin.Checked, txtUser.Text, txtPassword.Text, ConnectionTimeout);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionModes ConnectionMode
        {
            get
            {
                return this.m_ConnectionMode;
            }
            // Only the database caption depends on the mode; validation reads the mode again each
            // time IsValid runs.
            set
            {
                this.m_ConnectionMode = value;
                switch (this.m_ConnectionMode)
                {
                    case ConnectionModes.Connect:
                        this.lblDatabase.Text = Resources.SQLConnectExistingDatabaseCaption;
                        break;

                    case ConnectionModes.CreateDatabase:
                        this.lblDatabase.Text = Resources.SQLConnectNewDatabaseCaption;
                        break;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DBSavePasswords
        {
            // Reports false whenever the save-password checkbox is hidden, even if it is checked.
            get
            {
                if (this.m_SavePasswordVisible)
                {
                    return this.chkSavePassword.Checked;
                }
                return false;
            }
            set
            {
                this.chkSavePassword.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Database
        {
            get
            {
                return this.cboDatabase.Text.Trim();
            }
            set
            {
                // Clears the selection first so the given text is not overridden by a previously
                // selected item, even when it is not in the list.
                this.cboDatabase.SelectedIndex = -1;
                this.cboDatabase.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get
            {
                return this.txtPassword.Text;
            }
            set
            {
                this.txtPassword.Text = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestConnectionVisible
        {
            get
            {
                return this.m_TestConnectionVisible;
            }
            // Updates the button only on an actual change.
            set
            {
                if (this.m_TestConnectionVisible != value)
                {
                    this.m_TestConnectionVisible = value;
                    this.cmdTestConnection.Visible = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ConnectionTimeout
        {
            get
            {
                return this.m_ConnectionTimeout;
            }
            set
            {
                this.m_ConnectionTimeout = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SavePasswordVisible
        {
            get
            {
                return this.m_SavePasswordVisible;
            }
            // Hiding the checkbox also makes DBSavePasswords return false.
            set
            {
                if (this.m_SavePasswordVisible != value)
                {
                    this.m_SavePasswordVisible = value;
                    this.chkSavePassword.Visible = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Server
        {
            // Trims surrounding spaces; the setter stores text exactly as given.
            get
            {
                return this.cboServer.Text.Trim();
            }
            set
            {
                this.cboServer.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SQLAuthTypes SQLAuth
        {
            // Never returns SQLAuth_Unknown; the radio buttons always give one of the two modes.
            get
            {
                if (this.radAuthWin.Checked)
                {
                    return SQLAuthTypes.SQLAuth_Win;
                }
                return SQLAuthTypes.SQLAuth_SQL;
            }
            // Any value other than SQLAuth_Win, including SQLAuth_Unknown, selects SQL Server
            // logon.
            set
            {
                if (value == SQLAuthTypes.SQLAuth_Win)
                {
                    this.radAuthWin.Checked = true;
                }
                else
                {
                    this.radAuthSQL.Checked = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserName
        {
            get
            {
                return this.txtUser.Text.Trim();
            }
            set
            {
                this.txtUser.Text = value;
            }
        }

        /// <summary>
        /// Connect picks an existing database; CreateDatabase requires a name not already in the
        /// list.
        /// </summary>
        public enum ConnectionModes
        {
            Connect,
            CreateDatabase
        }
    }
}
