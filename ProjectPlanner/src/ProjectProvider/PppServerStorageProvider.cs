/*
 * Connects the planner's Gantt model to a remote project server through a PppClient, and serves as
 * the storage provider for connecting, opening, creating, saving and deleting projects, and for
 * baselines, undo/redo and chat. Connect builds the client once, fills a connection dialog from
 * saved settings and loops until a connection succeeds or the user cancels. After that, string
 * notifications handed to OnNext drive the session: "Welcome" opens the project picker and
 * "OpenProject" refreshes the UI. Most UI work goes through SafeInvoke on the main form.
 * Administrators can switch to a separate PppLogClient for live log messages, while errors,
 * completion and closed connections lead to OnConnectionClosed, which clears the Gantt and resets
 * the provider.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using IS.Gantt.PppClient;
using IS.Gantt.PppClient.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner.ProjectProvider
{
    public class PppServerStorageProvider : StorageProviderBase, INetworkMessageSender, IProjectBaselineProvider, ILogClientController
    {
        /// <summary>
        /// Created only in Connect and then reused for every later connection. Open, Save,
        /// SaveProjectSettings, DeleteCurrentProject, the baseline methods and ToString use it
        /// without a null check, so they require Connect to have run first.
        /// </summary>
        public PppClient PppClient { get; private set; }

        public bool PppConnected
        {
            get { return PppClient != null && PppClient.IsConnected; }
        }

        /// <summary>
        /// Created only by StartLogClient, and only for administrators; it is kept across
        /// live-logging toggles and disposed in CleanupManagedResources.
        /// </summary>
        protected PppLogClient LogClient { get; private set; }
        protected bool LogConnected
        {
            get { return LogClient != null && LogClient.IsConnected; }
        }

        [DebuggerHidden]
        [SuppressMessage("IS.StyleCop.Rules", "IS1303:DoNotHardcodeLocalizableStrings")]
        private IS.Gantt.CommandApi.ClientInfo CreateClientInfo()
        {
            // The version reported to the server is the file version of the executing assembly's
            // file on disk.
            FileVersionInfo fviAppInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            string serialKey = null;
            if (Program.IsLicensed)
            {
            }
            return new IS.Gantt.CommandApi.ClientInfo(Program.DialogTitle, fviAppInfo.FileVersion, Environment.MachineName, serialKey);
        }

        #region Server logging
        public bool IsAdmin
        {
            get { return PppClient != null && PppClient.IsAdmin; }
        }

        [DebuggerHidden]
        private void StartLogClient()
        {
            // Only administrators get a log client, and the PppClient check also guards the
            // settings copied from it below.
            if (!IsAdmin || PppClient == null)
                return;
            try
            {
                // The log client is built and configured once; later calls only reconnect it, so
                // connection settings changed on PppClient afterwards are not copied again.
                if (LogClient == null)
                {
                    LogClient = new PppLogClient(CreateClientInfo());
                    LogClient.SetUpPasswordEncryption(Program.EncryptionEntropySource);
                    LogClient.Server = PppClient.Server;
                    LogClient.Port = PppClient.Port;
                    LogClient.ConnectionTimeout = PppClient.ConnectionTimeout;
                    LogClient.SavePasswords = PppClient.SavePasswords;
                    LogClient.Password = PppClient.Password;
                    LogClient.User = PppClient.User;
                    LogClient.UseDataCompression = PppClient.UseDataCompression;
                    LogClient.UpdateMode = UpdateModes.Async;
                }
                // A failed connect is only logged, not shown to the user, so LiveLoggingEnabled
                // just keeps reporting false.
                LogClient.Connect();
            }
            catch (Exception e)
            {
                Logging.LogError(e, "Inline");
            }
        }

        private void CloseLogClient()
        {
            try
            {
                if (LogClient != null && LogClient.IsConnected)
                {
                    LogClient.Disconnect();
                }
            }
            catch (Exception e)
            {
                Logging.LogError(e, "Inline");
            }
        }

        public IObservable<LogMessage> MessageSource
        {
            // The log client itself is the observable source, so this is null until live logging
            // has been enabled at least once.
            get => LogClient;
        }

        public bool LiveLoggingEnabled
        {
            get { return LogClient != null && LogClient.IsConnected; }
            set
            {
                if (value)
                {
                    // Enabling acts only when no log client exists yet or it has dropped while the
                    // main client is still connected. The main client's log observer is stopped
                    // before the dedicated client starts and restarted after it closes, so the two
                    // are swapped rather than run together.
                    if (IsAdmin && (LogClient == null || (!LogClient.IsConnected && PppClient.IsConnected)))
                    {
                        PppClient.StopLogObserver();
                        StartLogClient();
                    }
                }
                else
                {
                    // Disabling does nothing unless the log client is actually connected.
                    if (LogClient != null && LogClient.IsConnected)
                    {
                        CloseLogClient();
                        PppClient.StartLogObserver();
                    }
                }
            }
        }

        public LogLevels LiveLoggingLogLevel
        {
            // Reports Off whenever there is no connected log client or the user is not an
            // administrator; the setter silently ignores values in those same cases.
            get { return LogClient == null || !LogClient.IsConnected || !IsAdmin? LogLevels.Off : LogClient.LogLevel; }
            set
            {
                if (LogClient != null && LogClient.IsConnected && IsAdmin)
                {
                    LogClient.UpdateLogLevel(value);
                }
            }
        }
        #endregion
        #region Constructor
        public PppServerStorageProvider()
        {
            SupportsIncrementalUpdates = true;
            SupportsRealTimeUpdates = true;
            RealTimeUpdatesEnabled = true;
        }
        #endregion
        #region Connect
        public override bool Connect()
        {
            // AskSave lets the user veto leaving the current project; on a veto Connect returns
            // false without touching the client.
            if (!Parent.AskSave())
                return false;
            if (PppClient == null)
            {
                // Creation and Subscribe happen only once per provider, so a second Connect reuses
                // the same client without subscribing again.
                PppClient = new PppClient(CreateClientInfo(), Model);
                PppClient.SetUpPasswordEncryption(Program.EncryptionEntropySource);
                Subscribe(PppClient);
            }
            PppServerConnectDialog dlgConnect = new PppServerConnectDialog();
            // Persisted settings are loaded into the client first so the dialog opens with the
            // last saved values.
            PppClient.LoadSettings();
            dlgConnect.Server = PppClient.Server;
            dlgConnect.Port = PppClient.Port;
            dlgConnect.ConnectionTimeout = PppClient.ConnectionTimeout;
            dlgConnect.SavePasswords = PppClient.SavePasswords;
            dlgConnect.Password = PppClient.Password;
            dlgConnect.UserName = PppClient.User;
            dlgConnect.UseDataCompression = PppClient.UseDataCompression;
            dlgConnect.UpdateMode = PppClient.UpdateMode;
            bool success;
            bool bConnected = false;
            // The dialog reopens with the user's last entries after every failed attempt, whether
            // Connect returned false or threw. Only a successful connection or Cancel leaves the
            // loop, so success ends up true exactly when the final attempt connected.
            do
            {
                dlgConnect.ShowDialog(Program.fMainForm);
                Program.fMainForm.Update();
                success = false;
                if (dlgConnect.DialogResult == DialogResult.OK)
                {
                    success = true;
                    PppClient.Server = dlgConnect.Server;
                    PppClient.Password = dlgConnect.Password;
                    PppClient.User = dlgConnect.UserName;
                    PppClient.Port = dlgConnect.Port;
                    PppClient.UseDataCompression = dlgConnect.UseDataCompression;
                    PppClient.UpdateMode = dlgConnect.UpdateMode;
                    PppClient.SavePasswords = dlgConnect.SavePasswords;
                    // Settings are saved before the connection attempt, so they persist even if it
                    // fails.
                    PppClient.SaveSettings();
                    ShowStatus(Resources.Status_ConnectingPPP, true);
                    bConnected = false;
                    try
                    {
                        bConnected = PppClient.Connect();
                        if (bConnected)
                        {
                            // On success this provider becomes current, and the Gantt is cleared
                            // and its settings reloaded. The modified flag and undo history are
                            // reset so the new session starts clean.
                            Parent.SetCurrentProvider(GetType());
                            Helpers.CursorWait();
                            Program.fMainForm.GanttControl.ClearData();
                            Program.fMainForm.LoadGanttSettings();
                            Program.fMainForm.GanttControl.ResetModified();
                            Program.fMainForm.GanttControl.HistoryClear();
                            LayoutLogicControllerClass controller = (MainController as MainGanttControllerClass).LayoutLogicController;
                            // Sync mode makes task layout changes Persisted and Async makes them
                            // Temporary; any other mode leaves the controller's setting unchanged.
                            switch (PppClient.UpdateMode)
                            {
                                case UpdateModes.Sync:
                                    controller.TaskLayoutUserMode = TaskLayoutUserModes.Persisted;
                                    break;
                                case UpdateModes.Async:
                                    controller.TaskLayoutUserMode = TaskLayoutUserModes.Temporary;
                                    break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Program.ErrMsgBox(e);
                        bConnected = false;
                    }
                    finally
                    {
                        // Runs after success, failure or exception alike, so the status bar,
                        // connection indicator and menu always reflect the outcome.
                        ShowStatus();
                        Program.fMainForm.ShowDBConnectionStatus();
                        Program.fMainForm.UpdateMenu();
                    }
                }
                else    // User cancelled
                {
                    Program.fMainForm.ShowDBConnectionStatus();
                    Program.fMainForm.UpdateMenu();
                    ShowStatus();
                    break;
                }
            } while (!bConnected);

            // The single dialog instance is reused across all loop iterations and disposed once
            // afterwards.
            dlgConnect.Dispose();
            dlgConnect = null;
            return success;
        }
        #endregion
        #region Disconnect
        public override bool Disconnect()
        {
            // When there is nothing to disconnect, OnCompleted still runs the closed-connection
            // cleanup, and the method reports success without asking to save.
            if (PppClient == null || !PppClient.IsConnected)
            {
                OnCompleted();
                return true;
            }
            if (!Parent.AskSave())
                return false;
            // The provider is reset only after the client has been disconnected.
            PppClient.Disconnect();
            Parent.ResetCurrentProvider();
            return true;
        }
        #endregion
        #region Open
        /// <summary>
        /// Only starts the server conversation. The picker appears from OnNext when "Welcome"
        /// arrives, so this always returns true whatever the user later picks.
        /// </summary>
        public override bool Open()
        {
            // This will initiate a conversation where user can pick from a list of projects.
            PppClient.FSM.ListProjects();
            return true;
        }

        public void ShowStatus()
        {
            (MainController as MainGanttControllerClass).Do(controller => controller.OnShowStatus());
        }

        public void ShowStatus(string status, bool bWaitCursor)
        {
            // A null or empty text falls back to the plain status reset instead of showing an
            // empty message.
            if (String.IsNullOrEmpty(status))
                ShowStatus();
            else
                (MainController as MainGanttControllerClass).Do(
                controller => controller.OnShowStatus(new GanttStatusEventArgs(status, bWaitCursor, true, 0)));
        }

        public void ClearStatus()
        {
            (MainController as MainGanttControllerClass).Do(controller => controller.OnClearStatus());
        }

        private void OpenProjectDialog()
        {
            // The whole picker runs through SafeInvoke on the main form and quietly does nothing
            // if the connection has dropped.
            Program.fMainForm.SafeInvoke(frm =>
            {
                Program.CursorWait();
                if (!PppClient.IsConnected)
                    return;

                Program.CursorWait();
                using (PppSelectProjectDialog dlgProjectOpen = new PppSelectProjectDialog())
                {
                    dlgProjectOpen.FillProjects(PppClient.ProjectsSorted.ToArray());
                    dlgProjectOpen.SetUserItem(PppClient.UserItem);
                    dlgProjectOpen.ProjectKey = PppClient.ProjectKey;
                    dlgProjectOpen.SetServerInfo(PppClient.ServerInfo);
                    dlgProjectOpen.SetServiceLevelAgreement(PppClient.ServiceLevelAgreement);
                    if (dlgProjectOpen.ShowDialog(Program.fMainForm) == DialogResult.OK)
                    {
                        Program.CursorWait();
                        Program.fMainForm.tabMain.SelectedTab = Program.fMainForm.tabMain.tabGantt; // Make sure the Gantt tab is displayed
                        Program.fMainForm.Update();
                        // The chosen project and user item go to the server, and the provider is
                        // recorded as the last one used.
                        PppClient.OpenProject(dlgProjectOpen.ProjectKey, dlgProjectOpen.GetUserItem());
                        Parent.SetLastProvider(GetType());
                    }
                    else
                    {
                        // Cancelling with no project open ends the connection entirely; with a
                        // project open it only cancels the state machine and keeps that project.
                        if (String.IsNullOrEmpty(PppClient.ProjectKey))
                        {  // User clicked Cancel
                            PppClient.Disconnect();
                        }
                        else
                        {
                            PppClient.FSM.Cancel();
                        }
                    }
                }
            });
        }
        #endregion
        #region New
        public override bool New()
        {
            // Without a client New reports false and shows no dialog.
            bool bOkay = false;
            if (PppClient == null)
                return bOkay;
            ProjectSettings settings = new ProjectSettings();
            settings.ResetNew();
            // The manager defaults to the logged-in account.
            settings.Manager = PppClient.LogIn;

            using (ProjectNameDialog dlgNew = new ProjectNameDialog(settings))
            {
                bOkay = dlgNew.ShowDialog(Program.fMainForm) == DialogResult.OK;
            }
            // The client is checked again after the modal dialog closes; the project is reset and
            // added on the main form only when the user confirmed.
            if (bOkay && PppClient != null)
            {
                Program.fMainForm.SafeInvoke(frm =>
                {
                    PppClient.ResetProject();
                    PppClient.AddProject(new ProjectInfo(settings));
                });
            }
            return bOkay;
        }
        #endregion
        #region DeleteProject
        public void DeleteCurrentProject()
        {
            // Uses the open project's key; the connection and confirmation checks happen in
            // DeleteProject.
            DeleteProject(PppClient.ProjectKey);
        }
        public void DeleteProject(string projectKey)
        {
            // Returns silently when disconnected or when the user answers anything but Yes.
            if (!PppConnected)
                return;
            if (Program.QuestionMsgBox(Resources.Message_DropProject) != DialogResult.Yes)
                return;
            try
            {
                // Local Gantt data is cleared only after the server delete returns; if it throws,
                // the error is shown and the data stays.
                PppClient.DeleteProject(projectKey);
                Model.GanttControl.ClearData();
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
            }
            finally
            {
                Program.fMainForm.ShowDBConnectionStatus();
                ShowStatus();
                Program.fMainForm.UpdateMenu();
            }
        }
        #endregion
        #region Close
        public override bool Close()
        {
            // Unlike Disconnect, Close asks nothing, does not reset the provider and always
            // reports success.
            if (PppClient!=null)
                PppClient.Disconnect();
            return true;
        }
        #endregion
        #region Save, SaveProjectSettings
        public override bool Save()
        {
            try
            {
                // An unmodified model returns true without a server call; the finally block still
                // resets the status, but the menu update below is skipped.
                if (!Model.Modified)
                    return true;
                PppClient.PromoteChanges();
            }
            catch (Exception e)
            {
                // A failed promotion shows the error and returns false, leaving the menu
                // unchanged.
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                ShowStatus();
            }
            Program.fMainForm.UpdateMenu();
            return true;
        }

        public override bool SaveRealTime()
        {
            // Example: with changes pending in Sync mode this returns false and nothing is sent.
            // Only a connected Async session promotes changes immediately, and an unmodified model
            // always counts as saved.
            if (!Model.Modified)
                return true;
            if (PppClient == null || !PppClient.IsConnected || PppClient.UpdateMode != UpdateModes.Async)
                return false;
            return Save();
        }

        public override bool SaveProjectSettings()
        {
            try
            {
                // Unlike the other operations, exceptions here reach the caller; the finally block
                // only restores the status bar.
                ShowStatus(Resources.Status_WritingPPP, true);
                PppClient.UpdateProjectSettings();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ShowStatus();
            }
            return true;
        }
        #endregion
        #region ReadGlobalData
        public override bool ReadGlobalData()
        {
            try
            {
                ShowStatus(Resources.Status_ReadingPPP, true);
                // Read failures are shown to the user and reported as false rather than thrown.
                PppClient.ReadGlobalData();
                return true;
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                ShowStatus();
            }
        }
        #endregion
        #region RefreshResourceAllocations
        public override bool RefreshResourceAllocations()
        {
            try
            {
                ShowStatus(Resources.SQLRefreshingResourceAllocations, true);
                // Allocations from other projects are refreshed directly into the main form's
                // Gantt control.
                PppClient.RefreshResourceAllocationsFromOtherProjects(Program.fMainForm.GanttControl);
                return true;
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                ShowStatus();
            }
        }
        #endregion
        #region INetworkMessageSender
        public void SendNetworkMessage(string fromAddress, string toAddress, string body, UserConnectionStatus status)
        {
            // Messages are dropped silently while not connected.
            if (PppConnected)
                PppClient.DeliverChatMessage(fromAddress, toAddress, body, status);
        }

        /// <summary>
        /// The interface passes the status as a general Enum, which is cast to UserConnectionStatus
        /// before forwarding.
        /// </summary>
        void INetworkMessageSender.SendNetworkMessage(string f, string t, string b, Enum s) => SendNetworkMessage(f, t, b, (UserConnectionStatus)s);
        #endregion
        #region IProjectBaselineProvider
        public void AddProjectBaseline(string text, string description, ProjectBaselineTypes baselineType, bool baselineVisible)
        {
            // Baseline creation is handed to the client's state machine with the given text,
            // description, type and visibility.
            PppClient.FSM.CreateBaseline(new CreateBaselineParameters
            {
                Text = text,
                Description = description,
                BaselineType = baselineType,
                Visible = baselineVisible
            });
        }

        public void LoadProjectBaseline(string key)
        {
            PppClient.FSM.LoadBaseline(key);
        }
        #endregion

        public override bool IsNew
        {
            // True while a client exists but no project key is set, meaning null or empty; without
            // a client it is false.
            get { return PppClient != null && PppClient.ProjectKey.IsNullOrEmpty(); }
        }

        /// <summary>
        /// The log client is closed and the provider reset first, then the main form clears the
        /// Gantt, reloads item images, drops modified state and history, and sends the end
        /// notifications before refreshing status and menu.
        /// </summary>
        public void OnConnectionClosed()
        {
            CloseLogClient();
            Parent.ResetCurrentProvider();
            Program.fMainForm.SafeInvoke(frm =>
            {
                frm.GanttControl.ClearData();
                frm.GanttControl.Controller.SettingsController.ReloadItemImagesFromFolder();
                frm.GanttControl.ResetModified();
                frm.GanttControl.HistoryClear();
                Model.Controller.SendMessage(Model.Controller.MessageFactory("Notification", NotificationFactory.Instance.CreateEndNotifications()));
                frm.ShowDBConnectionStatus();
                frm.UpdateMenu();
            });
        }

        public override ProjectProviderReadyStates ReadyState
        {
            get
            {
                // A missing client or socket, and any socket state not listed, count as Closed.
                if (PppClient == null || PppClient.Socket == null)
                    return ProjectProviderReadyStates.Closed;
                switch (PppClient.Socket.ReadyState)
                {
                    case WebSocketSharp.WebSocketState.Closed:
                        return ProjectProviderReadyStates.Closed;
                    case WebSocketSharp.WebSocketState.Closing:
                        return ProjectProviderReadyStates.Closing;
                    case WebSocketSharp.WebSocketState.Connecting:
                        return ProjectProviderReadyStates.Connecting;
                    case WebSocketSharp.WebSocketState.Open:
                        return ProjectProviderReadyStates.Open;
                    default:
                        return ProjectProviderReadyStates.Closed;
                }
            }
        }

        public bool CanDeleteCurrentProject
        {
            get { return PppClient != null && PppClient.CanDeleteProject; }
        }

        public override bool CanUndo
        {
            get
            {
                return PppClient != null && PppClient.CanUndo;
            }
        }

        public override bool CanRedo
        {
            get { return PppClient != null && PppClient.CanRedo; }
        }

        public override void Undo()
        {
            // Undo and Redo do nothing when the client reports that they are not possible.
            if (CanUndo)
                PppClient.Undo();
        }

        public override void Redo()
        {
            if (CanRedo)
                PppClient.Redo();
        }

        #region Overrides of CommandApiResponseReceiver
        public override void OnNext(string value)
        {
            // Notifications that arrive after disposal are ignored.
            if (IsDisposed)
            {
                return;
            }
            #region Trace
            Serilog.Log.ForContext(GetType()).Information("OnNext {Message}", value);
            #endregion            
            // Values not listed below are only traced.
            switch (value)
            {
                case "CommandEnqueued":
                    // Queued commands are processed through SafeInvoke on the main form.
                    Program.fMainForm.SafeInvoke(frm => PppClient.ProcessCommandQueue(100));
                    break;
                case "Welcome":
                    Program.fMainForm.SafeInvoke(frm =>
                    {
                        frm.UpdateMenu();
                        // The server's greeting refreshes the menu and then shows the project
                        // picker.
                        OpenProjectDialog();
                    });
                    break;
                case "OpenProject":
                    // Stays empty when the client has no user info.
                    string displayName = "";
                    Program.fMainForm.SafeInvoke(frm =>
                    {
                        frm.GanttControl.ResetModified();
                        frm.ResetAllBindings();
                        frm.UpdateMenu();
                        frm.ClearStatus();
                        // The state machine is told the project is loaded only after the form's
                        // bindings, menu and status are reset.
                        PppClient.FSM.OnProjectLoaded();
                    });
                    var user = PppClient.UserInfo;
                    if (user != null)
                        displayName = user.DisplayName;
                    // Announces the session with the login, display name, Online status and
                    // administrator flag.
                    Model.MainGanttController.SendMessage(Model.MainGanttController.MessageFactory("Notification",
                        NotificationFactory.Instance.CreateInitNotifications(PppClient.LogIn, displayName,
                            UserConnectionStatus.Online, PppClient.IsAdmin)));
                    break;
                case "BaselinesChanged":
                    Model.MainGanttController.OnBaselinesChanged();
                    break;
                case "ConnectionClosed":
                    OnConnectionClosed();
                    // Cleanup runs first, then the form's Cancel is invoked.
                    Program.fMainForm.SafeInvoke(frm => frm.Cancel());
                    break;
            }
        }

        public override void OnError(Exception e)
        {
            // The base handling and logging always see the original exception, before its message
            // is replaced below.
            base.OnError(e);
            Logging.LogError(e, "Inline");
            // A receive failure of the socket (the close reason the client reports) means the
            // connection was lost, so a plainer message is shown instead.
            if (e.Message.StartsWith("An exception has occurred while receiving"))
            {
                e = new Exception("Connection to PppServer lost.");
            }
            Program.fMainForm.SafeInvoke(frm => Helpers.ErrMsgBox(e));
            // The error alone is shown while the client still reports a connection; cleanup runs
            // only once it reports none.
            if (PppClient != null && !PppClient.IsConnected)
            {
                OnConnectionClosed();
            }
        }

        public override void OnCompleted()
        {
            base.OnCompleted();
            // The end of the notification stream is treated as a closed connection.
            OnConnectionClosed();
        }
        #endregion

        #region CleanupManagedResources
        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
            if (PppClient != null)
            {
                // The server connection is closed before the log client is disposed; both calls
                // are skipped when the object does not exist.
                PppClient.Disconnect();
            }
            LogClient?.Dispose();
        }
        #endregion

        public override string ToString()
        {
            // Example: server "plan01" with port 8080 gives "plan01:8080".
            return PppClient.Server + ":" + PppClient.Port;
        }
    }
}
