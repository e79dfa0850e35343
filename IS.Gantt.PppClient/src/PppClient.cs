using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace IS.Gantt.PppClient
{
    /// <summary>
    /// The collaboration client of a chart. PppClientStateMachine drives the session and hands the
    /// server's answers to EnqueueCommand; the observers get "CommandEnqueued" and call
    /// ProcessCommandQueue on the thread that owns the model, which applies the answers and tells
    /// them "Welcome", "OpenProject", "BaselinesChanged" or "ConnectionClosed". Pushes of the server
    /// (presence, chat, projects of others) become notifications of the controller.
    /// </summary>
    public class PppClient : PppClientBase, IObservable<string>
    {
        #region Fields

        /// <summary>The path of the main channel; ppp-admin and live-logger are the others.</summary>
        public const string Service = "ppp";

        /// <summary>Requests this client sends itself, outside the state machine.</summary>
        private static readonly string[] s_DirectRequests = { "UpdateProjectSettings", "ReadGlobalData", "RefreshResourceAllocations", Commands.UserChatMessage };

        /// <summary>Answers and pushes the state machine does not hand over.</summary>
        private static readonly string[] s_Pushes = { "UpdateProjectSettings", "ReadGlobalData", "RefreshResourceAllocations", Commands.UserChatMessage,
            Commands.UserLoggedIn, Commands.UserLoggedOut, Commands.UserJoinedProject, Commands.UserStatusUpdate, "ProjectCreated", Commands.ProjectDeleted, Commands.BaselineCreated };

        private static readonly string[] s_NotifiedItemTypes = { "TaskItem", "ResourceItem", "GroupItem", "Calendar", "Baseline", "ProjectSettings" };

        private readonly Observable<string> m_Observable = new Observable<string>();
        private readonly List<IObserver<string>> m_Observers = new List<IObserver<string>>();
        private readonly ConcurrentQueue<IGanttCommand> m_CommandQueue = new ConcurrentQueue<IGanttCommand>();
        private readonly HashSet<string> m_OwnBroadcasts = new HashSet<string>();
        private readonly Dictionary<string, ProjectInfo> m_Projects = new Dictionary<string, ProjectInfo>();
        private bool m_CanUndo;
        private bool m_CanRedo;
        private bool m_LogObserverActive = true;
        private string m_ConnectError;

        #endregion

        #region Properties

        public PppClientStateMachine FSM { get; private set; }

        /// <summary>The key of the open project; null while none is open.</summary>
        public string ProjectKey { get; private set; }

        public UserInfo UserInfo { get; private set; }

        /// <summary>The user's own profile as the server sent it; OpenProject sends it back (with a new password, if one was typed).</summary>
        public UserItem UserItem { get; private set; }

        public ServerInfo ServerInfo { get; private set; }

        public SlaDocument ServiceLevelAgreement { get; private set; }

        public string LogIn
        {
            get { return UserInfo != null ? UserInfo.Login : User.SafeString().ToLowerInvariant(); }
        }

        public bool IsAdmin
        {
            get { return UserInfo != null && UserInfo.IsAdmin; }
        }

        /// <summary>The server's projects by name.</summary>
        public IEnumerable<ProjectInfo> ProjectsSorted
        {
            get
            {
                lock (m_Projects)
                {
                    return m_Projects.Values.OrderBy(p => p.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
                }
            }
        }

        /// <summary>The open project may be deleted by an administrator or by its manager.</summary>
        public bool CanDeleteProject
        {
            get
            {
                if (!IsConnected || String.IsNullOrEmpty(ProjectKey))
                    return false;
                ProjectInfo project;
                lock (m_Projects)
                {
                    m_Projects.TryGetValue(ProjectKey, out project);
                }
                return IsAdmin || (project != null && String.Equals(project.Manager, LogIn, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// The server keeps the undo history of the project (ModelStateInfo); it takes the step back
        /// and its broadcast brings the change to the model.
        /// </summary>
        public bool CanUndo
        {
            get { return IsConnected && !String.IsNullOrEmpty(ProjectKey) && m_CanUndo; }
        }

        public bool CanRedo
        {
            get { return IsConnected && !String.IsNullOrEmpty(ProjectKey) && m_CanRedo; }
        }

        #endregion

        #region Constructor

        public PppClient(ClientInfo clientInfo, ModelClass model)
            : base(clientInfo, model)
        {
            FSM = new PppClientStateMachine(PppClientStateMachine.s_Closed, this);
        }

        #endregion

        #region Connection

        /// <summary>
        /// Opens the main channel; the login follows (Welcome). A refused connection or login
        /// throws with the reason the socket gave.
        /// </summary>
        public bool Connect()
        {
            ResetProject();
            IGanttCommand dropped;
            while (m_CommandQueue.TryDequeue(out dropped))
            {
            }
            m_ConnectError = null;
            if (Connect(Service))
                return true;
            if (m_ConnectError != null)
                throw new Exception(String.Format("No connection to {0} (server, port, user and password right?): {1}", ServiceUri(Server, Service, Port), m_ConnectError));
            return false;
        }

        public override void Disconnect()
        {
            base.Disconnect();
            FSM.OnClose();
        }

        protected override void Socket_OnOpen(object sender, EventArgs e)
        {
            base.Socket_OnOpen(sender, e);
            // Closed -> Welcome sends the login
            FSM.OnOpen();
        }

        /// <summary>
        /// Only a session that was open reports its end; a refused connect leaves the chart alone.
        /// Disconnect closes it normally; any other end (a lost connection) is reported as an error,
        /// which the observers show before they clear the chart.
        /// </summary>
        protected override void Socket_OnClose(object sender, CloseEventArgs e)
        {
            base.Socket_OnClose(sender, e);
            if (FSM.CurrentState == PppClientStateMachine.s_Closed)
            {
                m_ConnectError = m_ConnectError ?? e.Reason;
                return;
            }
            FSM.OnClose();
            if (e.Code != (ushort)CloseStatusCode.Normal)
                ReportError(new Exception(e.Reason));
            else
                m_Observable.InvokeSendMessage("ConnectionClosed");
        }

        protected override void Socket_OnError(object sender, ErrorEventArgs e)
        {
            if (FSM.CurrentState == PppClientStateMachine.s_Closed)
            {
                // while connecting: Connect throws with it
                m_ConnectError = e.Message;
                Logging.LogError(this, "Connect: {Error}", e.Message);
                return;
            }
            ReportError(e.Exception ?? new Exception(e.Message));
        }

        /// <summary>
        /// Every message is a GanttCommand. The state machine gets it; the answers to this client's
        /// own requests and the pushes it does not take go to the queue, and so do the errors, which
        /// end the session when they leave the machine closed.
        /// </summary>
        protected override void Socket_OnMessage(object sender, MessageEventArgs e)
        {
            try
            {
                if (!e.IsText)
                    return;
                GanttCommand command = JsonGanttSerializer.DeserializeFromJsonGantt<GanttCommand>(e.Data);
                if (command == null)
                    return;
                if (command.Command == Commands.ServerError)
                {
                    EnqueueCommand(command);
                    if (s_DirectRequests.Contains(command.Text))
                        return;
                }
                else if (command.Command == Commands.ServerBroadcast)
                {
                    var state = FSM.CurrentState;
                    if (state == PppClientStateMachine.s_PromoteChanges || state == PppClientStateMachine.s_Undo || state == PppClientStateMachine.s_Redo)
                    {
                        lock (m_OwnBroadcasts)
                        {
                            m_OwnBroadcasts.Add(command.Key);
                        }
                    }
                }
                else if (s_Pushes.Contains(command.Command))
                {
                    EnqueueCommand(command);
                }

                FSM.OnDataArrived(command);

                if (FSM.CurrentState == PppClientStateMachine.s_Closed && IsConnected)
                {
                    // the socket is closed outside its own receive thread
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        Disconnect();
                        m_Observable.InvokeSendMessage("ConnectionClosed");
                    });
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
        }

        #endregion

        #region Requests

        public void OpenProject(string projectKey, UserItem userItem)
        {
            if (userItem != null)
                UserItem = userItem;
            // nothing chosen (an empty server): stay connected without a project, so one can be created
            if (String.IsNullOrEmpty(projectKey))
                FSM.Cancel();
            else
                FSM.OpenProject(projectKey);
        }

        public void AddProject(ProjectInfo info)
        {
            FSM.AddProject(info);
        }

        /// <summary>
        /// The server's ProjectAdded: the new project joins the list and becomes the one to open.
        /// </summary>
        public void AddProject(IGanttCommand command)
        {
            ProjectInfo info = DataOf<ProjectInfo>(command) ?? new ProjectInfo();
            info.Key = command.ProjectKey ?? info.Key;
            lock (m_Projects)
            {
                m_Projects[info.Key] = info;
            }
            ProjectKey = info.Key;
        }

        public void DeleteProject(string projectKey)
        {
            FSM.DeleteProject(projectKey);
        }

        public void ResetProject()
        {
            ProjectKey = null;
            m_CanUndo = false;
            m_CanRedo = false;
        }

        public void PromoteChanges()
        {
            FSM.PromoteChanges();
        }

        public void Undo()
        {
            FSM.Undo();
        }

        public void Redo()
        {
            FSM.Redo();
        }

        public void UpdateProjectSettings()
        {
            Send(Commands.UpdateProjectSettings, null, Model.Project);
        }

        public void ReadGlobalData()
        {
            Send("ReadGlobalData", null);
        }

        /// <summary>
        /// Asks for the allocations the resources have in the other projects of the server from the
        /// first task date (or today, when that is earlier) on.
        /// </summary>
        public void RefreshResourceAllocationsFromOtherProjects(GanttControl gantt)
        {
            DateTime minDate = gantt.Tasks.Count > 0 ? gantt.Tasks.MinDate : DateTime.Now;
            if (minDate > DateTime.Now)
                minDate = DateTime.Now;
            Send("RefreshResourceAllocations", new object[] { minDate.SafeUniversalDateTime() });
        }

        public void DeliverChatMessage(string fromAddress, string toAddress, string body, UserConnectionStatus status)
        {
            Notification message = Notification.Create(NotificationFactory.ChatMessage, fromAddress, toAddress, String.Empty, body, null);
            message.UserStatus = status;
            message.UserProjectKey = ProjectKey;
            message.IsAdmin = IsAdmin;
            Send(Commands.UserChatMessage, null, message);
            SendNotifications(message);
        }

        /// <summary>
        /// The client's own errors go to the feed as log notifications; the live log of the
        /// administrators shows them instead while it runs.
        /// </summary>
        public void StartLogObserver()
        {
            m_LogObserverActive = true;
        }

        public void StopLogObserver()
        {
            m_LogObserverActive = false;
        }

        private void Send(string command, object[] parameters, params object[] data)
        {
            if (!IsConnected)
                throw new InvalidOperationException("Not connected to the collaboration server.");
            GanttCommand cmd = new GanttCommand(command, ProjectKey) { Parameters = parameters };
            using (var wrapper = new CommandWrapper(cmd))
            {
                wrapper.Clear();
                wrapper.DataObjects.AddRange(data);
            }
            Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
        }

        #endregion

        #region Command queue

        public void EnqueueCommand(IGanttCommand cmd)
        {
            m_CommandQueue.Enqueue(cmd);
            m_Observable.InvokeSendMessage("CommandEnqueued");
        }

        /// <summary>
        /// Handles up to maxCommands queued answers on the calling thread (the one of the model);
        /// what is left is announced again. Returns how many were handled.
        /// </summary>
        public int ProcessCommandQueue(int maxCommands)
        {
            int count = 0;
            IGanttCommand cmd;
            while (count < maxCommands && m_CommandQueue.TryDequeue(out cmd))
            {
                count++;
                try
                {
                    ProcessCommand(cmd);
                }
                catch (Exception ex)
                {
                    ReportError(ex);
                }
            }
            if (!m_CommandQueue.IsEmpty)
                m_Observable.InvokeSendMessage("CommandEnqueued");
            return count;
        }

        private void ProcessCommand(IGanttCommand cmd)
        {
            switch (cmd.Command)
            {
                case Commands.Welcome:
                    UserInfo = DataOf<UserInfo>(cmd) ?? UserInfo;
                    UserItem = DataOf<UserItem>(cmd) ?? UserItem;
                    ServerInfo = DataOf<ServerInfo>(cmd) ?? ServerInfo;
                    ServiceLevelAgreement = DataOf<SlaDocument>(cmd) ?? ServiceLevelAgreement;
                    lock (m_Projects)
                    {
                        m_Projects.Clear();
                        AllDataOf<ProjectInfo>(cmd).ForEach(p => m_Projects[p.Key] = p);
                    }
                    m_Observable.InvokeSendMessage("Welcome");
                    break;
                case Commands.OpenProject:
                case Commands.AddProject:
                    try
                    {
                        LoadProject(cmd);
                    }
                    finally
                    {
                        m_Observable.InvokeSendMessage("OpenProject");
                    }
                    break;
                case Commands.ServerBroadcast:
                    try
                    {
                        ApplyBroadcast(cmd);
                    }
                    finally
                    {
                        FSM.RequestHandled();
                    }
                    break;
                case Commands.CreateBaseline:
                case Commands.LoadBaseline:
                case Commands.BaselineCreated:
                    ProjectBaseline baseline = AllDataOf<ProjectBaseline>(cmd).FirstOrDefault();
                    if (cmd.ProjectKey == ProjectKey && baseline != null)
                    {
                        if (cmd.Command == Commands.LoadBaseline)
                            baseline.Visible = true;
                        AddBaselines(new[] { baseline });
                        if (cmd.Command == Commands.BaselineCreated)
                            SendNotifications(NotificationFactory.Instance.CreateProjectBaselineCreatedNotification(DataOf<UserInfo>(cmd), baseline.Text));
                        m_Observable.InvokeSendMessage("BaselinesChanged");
                    }
                    break;
                case "UpdateProjectSettings":
                    ProjectSettings settings = DataOf<ProjectSettings>(cmd);
                    ProjectInfo info = DataOf<ProjectInfo>(cmd);
                    if (info != null)
                        lock (m_Projects)
                        {
                            m_Projects[info.Key] = info;
                        }
                    if (settings != null && cmd.ProjectKey == ProjectKey && Model != null)
                    {
                        settings.CopyTo(Model.Project);
                        Model.Project.Modified = false;
                        Model.Controller.Do(main => main.OnProjectSettingsChanged(Model.Project));
                    }
                    break;
                case "ReadGlobalData":
                    FullGlobalData global = DataOf<FullGlobalData>(cmd);
                    if (global != null && Model != null)
                    {
                        ApplyToModel(false, () => new ChangedGlobalData
                        {
                            Resources = global.Resources, Skills = global.Skills, Calendars = global.Calendars, FormatStyles = global.FormatStyles,
                            AddedKeys = new string[0], RemovedKeys = new string[0], RemovedItems = new ItemShortInfo[0]
                        }.UpdatedModel(Model, ExecutionContexts.Client));
                    }
                    break;
                case "RefreshResourceAllocations":
                    ApplyResourceAllocations(cmd);
                    break;
                case Commands.UserChatMessage:
                    SendNotifications(DataOf<Notification>(cmd));
                    break;
                case Commands.UserLoggedIn:
                    SendNotifications(NotificationFactory.Instance.CreateUserLoggedInNotification(DataOf<UserInfo>(cmd)));
                    break;
                case Commands.UserLoggedOut:
                    SendNotifications(NotificationFactory.Instance.CreateUserLoggedOutNotification(DataOf<UserInfo>(cmd)));
                    break;
                case Commands.UserStatusUpdate:
                    SendNotifications(NotificationFactory.Instance.CreateUserStatusNotification(DataOf<UserInfo>(cmd)));
                    break;
                case Commands.UserJoinedProject:
                    SendNotifications(NotificationFactory.Instance.CreateUserJoinedProjectNotification(DataOf<UserInfo>(cmd), DataOf<ProjectInfo>(cmd), ProjectKey));
                    break;
                case "ProjectCreated":
                    ProjectInfo created = DataOf<ProjectInfo>(cmd);
                    lock (m_Projects)
                    {
                        m_Projects[created.Key] = created;
                    }
                    SendNotifications(NotificationFactory.Instance.CreateProjectCreatedNotification(DataOf<UserInfo>(cmd), created));
                    break;
                case Commands.ProjectDeleted:
                    lock (m_Projects)
                    {
                        m_Projects.Remove(cmd.ProjectKey.SafeString());
                    }
                    SendNotifications(NotificationFactory.Instance.CreateProjectDeletedNotification(DataOf<UserInfo>(cmd), DataOf<ProjectInfo>(cmd)));
                    break;
                case Commands.ServerError:
                    var error = (GanttCommand)cmd;
                    ReportError(new Exception(String.Format("{0}: {1}", error.Text, error.ErrMsg)));
                    break;
            }
        }

        /// <summary>
        /// The OpenProject answer replaces the model: global and local data and the settings, then
        /// the baselines the server made, the undo state and the user as the server sees it.
        /// </summary>
        private void LoadProject(IGanttCommand cmd)
        {
            ProjectKey = cmd.ProjectKey;
            UserInfo = DataOf<UserInfo>(cmd) ?? UserInfo;
            ProjectInfo info = DataOf<ProjectInfo>(cmd);
            if (info != null)
                lock (m_Projects)
                {
                    m_Projects[info.Key] = info;
                }
            SetModelState(DataOf<ModelStateInfo>(cmd));
            if (Model == null)
                return;
            Model.UpdatedModel(DataOf<FullGlobalData>(cmd), DataOf<FullLocalData>(cmd), DataOf<ProjectSettings>(cmd), ExecutionContexts.Client);
            AddBaselines(AllDataOf<ProjectBaseline>(cmd));
        }

        /// <summary>
        /// A change set: the author's answer takes the sent changes as saved; one of another user
        /// leaves local changes that are not saved yet as they are. Projects other than the open
        /// one send only their global data.
        /// </summary>
        private void ApplyBroadcast(IGanttCommand cmd)
        {
            bool own;
            lock (m_OwnBroadcasts)
            {
                own = m_OwnBroadcasts.Remove(((GanttCommand)cmd).Key);
            }
            bool ownProject = cmd.ProjectKey == ProjectKey;
            if (ownProject)
                SetModelState(DataOf<ModelStateInfo>(cmd));
            if (Model == null)
                return;

            ChangedGlobalData global = DataOf<ChangedGlobalData>(cmd);
            ChangedLocalData local = ownProject ? DataOf<ChangedLocalData>(cmd) : null;
            ProjectSettings settings = ownProject ? DataOf<ProjectSettings>(cmd) : null;
            var items = new List<NotificationDataItem>();
            ApplyToModel(own, () =>
            {
                items.AddRange(global.UpdatedModel(Model, ExecutionContexts.Client) ?? new NotificationDataItem[0]);
                items.AddRange(local.UpdatedModel(Model, ExecutionContexts.Client) ?? new NotificationDataItem[0]);
                if (settings != null)
                    settings.CopyTo(Model.Project);
            });
            UserInfo author = DataOf<UserInfo>(cmd);
            if (author != null)
                SendNotifications(NotificationFactory.Instance.CreateNotification(items.Where(i => s_NotifiedItemTypes.Contains(i.ItemType)).ToArray(), author));
        }

        private void ApplyToModel(bool resetModified, Action apply)
        {
            resetModified |= !Model.Modified;
            Model.BeginLoadData(false);
            try
            {
                apply();
            }
            finally
            {
                Model.EndLoadData(EndLoadDataOptions.FixConsistency | EndLoadDataOptions.RebuildSelectedItemsBack
                    | (resetModified ? EndLoadDataOptions.ResetModifiedState : 0));
                // the items taken over come without rows (RowIndex is not sent): the chart lays them out again
                Model.Controller.Do(main => main.LayoutLogicController.PerformRowsUpdate());
            }
        }

        /// <summary>
        /// Baselines the server sent replace those of the same key; they count as saved.
        /// </summary>
        private void AddBaselines(IEnumerable<ProjectBaseline> baselines)
        {
            foreach (ProjectBaseline baseline in baselines)
            {
                Model.ProjectBaselines.Remove(baseline.Key);
                Model.ProjectBaselines.Add(baseline);
            }
            Model.ProjectBaselines.ResetModified();
            Model.Controller.Do(main => main.LayoutLogicController.PerformRowsUpdate());
        }

        /// <summary>
        /// Each entry is an allocation of a resource of the server (ResourceKey) in another project;
        /// the resources of the model get those of the answer in place of their foreign ones.
        /// </summary>
        private void ApplyResourceAllocations(IGanttCommand cmd)
        {
            if (Model == null)
                return;
            Model.Resources.ForEach(resource => resource.ClearForeignAllocations());
            foreach (JObject entry in (cmd.Data ?? new object[0]).OfType<JObject>())
            {
                ResourceItem resource = Model.Resources.FindItemByKey(entry.Value<string>("ResourceKey"));
                if (resource == null)
                    continue;
                resource.AddAllocation(new ResourceAllocationExternal(null)
                {
                    ProjectKey = entry.Value<string>("ProjectKey"),
                    TaskKey = entry.Value<string>("TaskKey"),
                    SplitRootItemKey = entry.Value<string>("SplitRootItemKey"),
                    Unit = entry.Value<double?>("Unit") ?? 0d,
                    TaskCalendarKey = entry.Value<string>("TaskCalendarKey"),
                    TaskCalendarCombinationMode = entry.Value<string>("TaskCalendarCombinationMode").ToEnum<Calendars.CalendarCombinationModes>(),
                    StartDate = entry.Value<DateTime>("StartDate"),
                    EndDate = entry.Value<DateTime>("EndDate"),
                    TaskText = entry.Value<string>("TaskText"),
                    ProjectText = entry.Value<string>("ProjectText"),
                    TaskStatus = entry.Value<string>("TaskStatus").ToEnum<TaskItem.TaskStates>(),
                    Priority = entry.Value<string>("Priority").ToEnum<TaskItem.TaskPriorities>(),
                    PercentDone = entry.Value<double?>("PercentDone") ?? 0d
                });
            }
            Model.Controller.Do(main => main.LayoutLogicController.PerformRowsUpdate());
        }

        private void SetModelState(ModelStateInfo state)
        {
            if (state == null)
                return;
            m_CanUndo = state.CanUndo;
            m_CanRedo = state.CanRedo;
        }

        #endregion

        #region Command data

        /// <summary>
        /// The data objects of a command whose DataTypes name is T's class name, as T (the server
        /// sends them as plain JSON objects). The administration dialog reads its lists with it too.
        /// </summary>
        internal static IEnumerable<T> AllDataOf<T>(IGanttCommand cmd) where T : class
        {
            if (cmd.Data == null || cmd.DataTypes == null)
                yield break;
            for (int i = 0; i < cmd.Data.Length && i < cmd.DataTypes.Length; i++)
            {
                if (cmd.DataTypes[i] != typeof(T).Name || cmd.Data[i] == null)
                    continue;
                T item = cmd.Data[i] as T;
                JToken token = cmd.Data[i] as JToken;
                if (item == null && token != null && token.Type == JTokenType.Object)
                    item = typeof(T) == typeof(ProjectBaseline) ? token.ParseProjectBaseline() as T : JsonGanttSerializer.DeserializeFromJsonGantt<T>(token.ToString());
                if (item != null)
                    yield return item;
            }
        }

        private static T DataOf<T>(IGanttCommand cmd) where T : class
        {
            return AllDataOf<T>(cmd).FirstOrDefault();
        }

        #endregion

        #region Model state

        public void SetModelInteractive()
        {
            SetControllerStatus(ControllerStati.Interactive);
        }

        public void SetModelRequesting()
        {
            SetControllerStatus(ControllerStati.Requesting);
        }

        private void SetControllerStatus(string status)
        {
            if (Model != null && Model.Controller != null && Model.Controller.ControllerStatus != status)
                Model.Controller.ControllerStatus = status;
        }

        #endregion

        #region Observers and notifications

        public IDisposable Subscribe(IObserver<string> observer)
        {
            lock (m_Observers)
            {
                m_Observers.Add(observer);
            }
            IDisposable subscription = m_Observable.Subscribe(observer);
            return new Unsubscriber(() =>
            {
                subscription.Dispose();
                lock (m_Observers)
                {
                    m_Observers.Remove(observer);
                }
            });
        }

        /// <summary>
        /// Errors reach the observers on a pool thread (they may show a message and wait); with the
        /// log observer running they also go to the feed.
        /// </summary>
        private void ReportError(Exception ex)
        {
            Logging.LogError(ex, "Inline");
            IObserver<string>[] observers;
            lock (m_Observers)
            {
                observers = m_Observers.ToArray();
            }
            ThreadPool.QueueUserWorkItem(state => observers.ForEach(o => o.OnError(ex)));
            if (m_LogObserverActive)
            {
                var message = LogMessage.FromJson(new JObject { ["Level"] = LogLevels.Error.ToString(), ["Text"] = ex.Message, ["Timestamp"] = DateTime.UtcNow }.ToString());
                ProjectInfo project = null;
                lock (m_Projects)
                {
                    if (ProjectKey != null)
                        m_Projects.TryGetValue(ProjectKey, out project);
                }
                SendNotifications(NotificationFactory.Instance.CreateLogMessageNotification(message, UserInfo, project));
            }
        }

        private void SendNotifications(params Notification[] notifications)
        {
            MainGanttControllerClass controller = Model != null ? Model.Controller : null;
            notifications = (notifications ?? new Notification[0]).Where(n => n != null).ToArray();
            if (controller == null || notifications.Length == 0)
                return;
            controller.SendMessage(controller.MessageFactory("Notification", notifications.Length == 1 ? (object)notifications[0] : notifications));
        }

        private sealed class Unsubscriber : IDisposable
        {
            private Action m_Dispose;

            public Unsubscriber(Action dispose)
            {
                m_Dispose = dispose;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref m_Dispose, null)?.Invoke();
            }
        }

        #endregion

        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
            m_Observable.Dispose();
        }
    }
}
