/*
 * Opens a second connection to the collaboration server with the settings and login of a given
 * client. OnShown then connects, starts the state machine and requests both lists. Send writes
 * each request as a JSON GanttCommand without waiting for an answer. Answers arrive in
 * Socket_OnMessage, pass through the state machine and refill the users or projects page. Closing
 * the form disposes the connection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.PppClient.Dialogs.EditControls;
using Newtonsoft.Json;
using WebSocketSharp;

namespace IS.Gantt.PppClient.Dialogs
{
    /// <summary>
    /// Administers the users and projects of the collaboration server over its admin channel
    /// (PppAdminClient, with the login of the given client). Every change is answered with the
    /// whole list again, which refills the page.
    /// </summary>
    public class PppServerAdminDialog : Form
    {
        /// <summary>
        /// Owned by this form and disposed in Dispose.
        /// </summary>
        private readonly PppAdminClient m_Client;
        /// <summary>
        /// Starts closed; OnOpen, OnNext for each answer and OnClose from the socket move it on.
        /// </summary>
        private readonly PppAdminClientStateMachine m_FSM;

        public PppServerAdminDialog(PppClientBase client)
        {
            // Set before InitializeComponent, so the controls built there take the icon title
            // font.
            Font = SystemFonts.IconTitleFont;
            InitializeComponent();

            m_Client = new PppAdminClient(client.ClientInfo)
            {
                Server = client.Server,
                Port = client.Port,
                User = client.User,
                Password = client.Password,
                UseDataCompression = client.UseDataCompression,
                ConnectionTimeout = client.ConnectionTimeout,
                CommandTimeout = client.CommandTimeout
            };
            m_FSM = new PppAdminClientStateMachine(PppAdminClientStateMachine.s_Closed, m_Client);
            // The users page gets the administrator's login, lower-cased, so it can recognise the
            // own account.
            ucPppServerUsers1.SetLogIn(client.User.SafeString().ToLowerInvariant());
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                Helpers.CursorWait();
                // A false result becomes an exception, so the catch shows the message and closes
                // the dialog.
                if (!m_Client.Connect())
                    throw new Exception("The administration channel of " + m_Client.Server + " refused the login.");
                // The handlers and OnOpen come before the two list requests, so the answers find
                // both the handler and an open state machine.
                m_Client.Socket.OnMessage += Socket_OnMessage;
                m_Client.Socket.OnClose += (sender, args) => m_FSM.OnClose();
                m_FSM.OnOpen();
                Send(Commands.ListUsers, null, null);
                Send(Commands.ListProjects, null, null);
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
                Close();
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays.
                Helpers.CursorDefault();
            }
        }

        #region Requests

        public void AddUser(UserItem itemEdit)
        {
            Send(Commands.AddUser, null, itemEdit);
        }

        public void UpdateUser(UserItem itemEdit)
        {
            Send(Commands.UpdateUser, null, itemEdit);
        }

        /// <summary>The user list passes the login.</summary>
        public void DeleteUser(string userKey)
        {
            // The user key travels as a command parameter, while DeleteProject puts its key into
            // the command's project key.
            Send(Commands.DeleteUser, new object[] { userKey }, null);
        }

        public void ClearUsers()
        {
            Send(Commands.ClearUsers, null, null);
        }

        public void DeleteProject(string projectKey)
        {
            Send(Commands.DeleteProject, null, null, projectKey);
        }

        public void ClearProjects()
        {
            Send(Commands.ClearProjects, null, null);
        }

        private void Send(string command, object[] parameters, object data, string projectKey = null)
        {
            // A CommandWrapper clears the command and attaches the data, which is null for
            // requests without any. The command is then sent as unindented JSON; SendAsync returns
            // before the server answers.
            var cmd = new GanttCommand(command, projectKey) { Parameters = parameters };
            using (var wrapper = new CommandWrapper(cmd))
            {
                wrapper.Clear();
                wrapper.DataObjects.Add(data);
            }
            m_Client.Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
        }

        #endregion

        #region Answers

        /// <summary>
        /// The user commands answer with every UserItem, the project commands with every
        /// ProjectInfo; a ServerError tells why a request failed.
        /// </summary>
        private void Socket_OnMessage(object sender, MessageEventArgs e)
        {
            try
            {
                // WebSocketSharp raises OnMessage off the UI thread, so only the state machine
                // runs here, and the page refill is handed to SafeBeginInvoke.
                GanttCommand cmd = JsonGanttSerializer.DeserializeFromJsonGantt<GanttCommand>(e.Data);
                m_FSM.OnNext(cmd);
                this.SafeBeginInvoke(dlg =>
                {
                    switch (cmd.Command)
                    {
                        case Commands.ListUsers:
                        case Commands.AddUser:
                        case Commands.UpdateUser:
                        case Commands.DeleteUser:
                        case Commands.ClearUsers:
                            // AllDataOf picks the UserItems out of the answer; commands missing
                            // from this switch change nothing.
                            ucPppServerUsers1.FillUsers(PppClient.AllDataOf<UserItem>(cmd).ToArray());
                            break;
                        case Commands.ListProjects:
                        case Commands.DeleteProject:
                        case Commands.ClearProjects:
                            ucPppServerProjects1.FillProjects(PppClient.AllDataOf<ProjectInfo>(cmd).ToArray());
                            break;
                        case Commands.ServerError:
                            Helpers.ErrMsgBox(cmd.Text + ": " + cmd.ErrMsg);
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                // An unreadable message is logged and dropped without a message box, and the
                // dialog keeps running.
                Logging.LogError(ex, "Inline");
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The client is disposed only on an explicit Dispose, not on the finalizer path.
            if (disposing)
                m_Client.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.ucPppServerUsers1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucPppServerUsers();
            this.tpProjects = new System.Windows.Forms.TabPage();
            this.ucPppServerProjects1 = new IS.Gantt.PppClient.Dialogs.EditControls.ucPppServerProjects();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tpUsers.SuspendLayout();
            this.tpProjects.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpUsers);
            this.tabMain.Controls.Add(this.tpProjects);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Name = "tabMain";
            this.tabMain.TabIndex = 0;
            // 
            // tpUsers
            // 
            this.tpUsers.Controls.Add(this.ucPppServerUsers1);
            this.tpUsers.Name = "tpUsers";
            this.tpUsers.Text = "Users";
            this.tpUsers.UseVisualStyleBackColor = true;
            this.ucPppServerUsers1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPppServerUsers1.Name = "ucPppServerUsers1";
            // 
            // tpProjects
            // 
            this.tpProjects.Controls.Add(this.ucPppServerProjects1);
            this.tpProjects.Name = "tpProjects";
            this.tpProjects.Text = "Projects";
            this.tpProjects.UseVisualStyleBackColor = true;
            this.ucPppServerProjects1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPppServerProjects1.Name = "ucPppServerProjects1";
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.cmdClose);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Height = 36;
            this.flpButtons.Name = "flpButtons";
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 26);
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // PppServerAdminDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.flpButtons);
            this.MinimizeBox = false;
            this.Name = "PppServerAdminDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Collaboration server administration";
            this.tabMain.ResumeLayout(false);
            this.tpUsers.ResumeLayout(false);
            this.tpProjects.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The two pages receive their lists from Socket_OnMessage; cmdClose is the CancelButton,
        /// so Escape closes the dialog.
        /// </summary>
        private TabControl tabMain;
        private TabPage tpUsers;
        private ucPppServerUsers ucPppServerUsers1;
        private TabPage tpProjects;
        private ucPppServerProjects ucPppServerProjects1;
        private FlowLayoutPanel flpButtons;
        private Button cmdClose;

        #endregion
    }
}
