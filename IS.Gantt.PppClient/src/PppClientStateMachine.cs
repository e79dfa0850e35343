/*
 * Runs a Gantt client's session with its server as a state machine. Public methods and received
 * server commands become events, and the transition table built in the constructor decides which
 * state each event leads to. Entering a state usually sends one JSON command over the client's
 * socket. Received commands reach the client through EnqueueCommand in entry or exit actions. A
 * session goes from Closed through Welcome (the login), ProcessWelcome, OpenProject and
 * LoadProject to IdleConnected, and edits, undo, redo, baselines and project management branch out
 * from there and come back.
 */
using IS.Foundation;
using IS.Gantt.CommandApi;
using Newtonsoft.Json;
using Serilog;
using System;

namespace IS.Gantt.PppClient
{
    /// <summary>
    /// Each State takes a status text from the resources, an entry action and an optional exit
    /// action. Both actions receive the machine, the event, the state and the event's argument. The
    /// states are static and shared, so actions reach the client only through the machine argument
    /// m.
    /// </summary>
    public class PppClientStateMachine : ObservableStateMachine<PppClientStateMachine>
    {
        #region Events

        /// <summary>
        /// Events are static and shared by every instance. OnDataArrived maps server command names
        /// onto them, and the public methods below raise them for local requests.
        /// </summary>
        private static Event e_Connect = new Event("Connect");
        private static Event e_Disconnect = new Event("Disconnect");
        private static Event e_Error = new Event("Error");
        private static Event e_Next = new Event("Next");
        private static Event e_Cancel = new Event("Cancel");
        private static Event e_Welcome = new Event("Welcome");
        private static Event e_ListProjects = new Event("ListProjects");
        private static Event e_OpenProject = new Event("OpenProject");
        private static Event e_ProjectLoaded = new Event("ProjectLoaded");
        private static Event e_PromoteChanges = new Event("PromoteChanges");
        private static Event e_PromoteUserInfo = new Event("PromoteUserInfo");
        private static Event e_ServerBroadcast = new Event("ServerBroadcast");
        private static Event e_UpdateSettings = new Event("UpdateSettings");
        private static Event e_RequestHandled = new Event("RequestHandled");
        private static Event e_AddProject = new Event("AddProject");
        private static Event e_ProjectAdded = new Event("ProjectAdded");
        private static Event e_DeleteProject = new Event("DeleteProject");
        private static Event e_ProjectDeleted = new Event("ProjectDeleted");
        private static Event e_CreateProjectBaseline = new Event("CreateBaseline");
        private static Event e_LoadBaseline = new Event("LoadBaseline");
        private static Event e_ProjectBaselineCreated = new Event("BaselineCreated");
        private static Event e_Undo = new Event("Undo");
        private static Event e_Redo = new Event("Redo");

        #endregion Events

        #region States

        /// <summary>
        /// Entry requires CreateBaselineParameters and throws otherwise. It copies Text and
        /// Description onto the command and passes the parameters' string form as ToJson's third
        /// argument. The exit action enqueues the server reply that ends this state.
        /// </summary>
        public static State s_CreateBaseline = new State(Properties.Resources.StatusCreateBaseline,
            (m, e, state, args) =>
            {
                IGanttCommand cmd = new GanttCommand("CreateBaseline", m.Client.ProjectKey);
                var param = args as CreateBaselineParameters;
                if (param == null) throw new Exception("Invalid arguments");
                cmd.Text = param.Text;
                cmd.Description = param.Description;
                m.Client.Socket.SendAsync(cmd.ToJson(null, null, param.ToString()), null);
            },
            (m, state, e, args) =>
            {
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null)
                {
                    m.Client.EnqueueCommand(cmd);
                }
            });

        /// <summary>
        /// Entered from IdleConnected through LoadBaseline(key). args must be non-null, because its
        /// ToString() text, for example that key, is escaped for JSON and becomes ToJson's third
        /// argument. The server's LoadBaseline reply raises e_LoadBaseline again, which returns to
        /// IdleConnected and lets the exit action enqueue that reply.
        /// </summary>
        public static State s_LoadBaseline = new State(Properties.Resources.StatusLoadBaselines,
            (m, e, state, args) =>
            {
                IGanttCommand cmd = new GanttCommand("LoadBaseline", m.Client.ProjectKey);
                m.Client.Socket.SendAsync(cmd.ToJson(null, null, JsonHelpers.EscapeJson(args.ToString(), true)), null);
            },
            (m, state, e, args) =>
            {
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null)
                {
                    m.Client.EnqueueCommand(cmd);
                }
            });

        /// <summary>
        /// Sends AddProject only when args is a ProjectInfo, which becomes the single data object.
        /// With any other argument nothing is sent, and the machine waits here for ProjectAdded, an
        /// error or a disconnect.
        /// </summary>
        public static State s_AddProject = new State(Properties.Resources.StatusAddProject,
            (m, e, state, args) =>
            {
                ProjectInfo info = args as ProjectInfo;
                if (info != null)
                {
                    // The command has no project key; the server's ProjectAdded reply supplies
                    // one.
                    var cmd = Commands.CreateCommand("AddProject", null);
                    using (var wrapper = new CommandWrapper(cmd))
                    {
                        wrapper.Clear();
                        wrapper.DataObjects.Add(info);
                    }
                    // Serialization comes after the using block, so the wrapper has already been
                    // disposed when the command text is built.
                    m.Client.Socket.SendAsync(
                        JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
                }
                // success AddProject -> e_ProjectAdded
            },
            (m, state, e, args) =>
            {
                IGanttCommand cmd = args as IGanttCommand;
                // The exit action runs on every departure, so it acts only on the ProjectAdded
                // reply; an error or a disconnect leaves the client's list unchanged. The same
                // reply then becomes s_OpenProject's entry argument, which reads the new key from
                // its ProjectKey.
                if (cmd != null && cmd.Command == "ProjectAdded")
                {
                    // received e_ProjectAdded
                    // Add it to the client's list; s_OpenProject tells the server to open it
                    m.Client.AddProject(cmd);

                }
            });

        /// <summary>
        /// args is cast directly, so a non-string argument throws InvalidCastException. A null key
        /// sends nothing and leaves the machine waiting here.
        /// </summary>
        public static State s_DeleteProject = new State(Properties.Resources.StatusDeleteProject,
            (m, e, state, args) =>
            {
                if (args != null)
                {
                    string projectKey = (string)args;
                    if (projectKey != null)
                    {
                        var cmd = Commands.CreateCommand("DeleteProject", projectKey);
                        m.Client.Socket.SendAsync(
                            JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
                    }
                }
                // success DeleteProject -> e_ProjectDeleted
            },
            (m, state, e, args) =>
            {
                // OnDataArrived has already reset the project before raising e_ProjectDeleted. The
                // following Welcome state sends the login command again.
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null && cmd.Command == "ProjectDeleted")
                {
                    // received e_ProjectDeleted
                    m.Client.ResetProject();
                }
                // Back to Welcome
            });

        /// <summary>
        /// Sends a keyless ListProjects request and has no exit action.
        /// </summary>
        public static State s_ListProjects = new State(Properties.Resources.StatusListProjects,
            (m, e, state, args) =>
            {
                IGanttCommand cmd = new GanttCommand("ListProjects");
                m.Client.Socket.SendAsync(
                    JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
            },
            null);

        /// <summary>
        /// A disconnect from every other state, and an error from most of them, lead here. Only
        /// e_Connect, raised by OnOpen, leaves this state.
        /// </summary>
        public static State s_Closed = new State(Properties.Resources.StatusClosed,
            (m, e, state, args) =>
            {
                m.Client.SetModelInteractive();
            },
            (m, state, e, args) =>
            {
                m.Client.SetModelRequesting();
            });

        /// <summary>
        /// Entry is the login: a Welcome command with no project key whose single data object is
        /// the client's ClientInfo.
        /// </summary>
        public static State s_Welcome = new State(Properties.Resources.StatusWelcome,
            (m, e, state, args) =>
            {
                // login
                IGanttCommand cmd = Commands.CreateCommand("Welcome", null);
                using (var wrapper = new CommandWrapper(cmd))
                {
                    wrapper.Clear();
                    wrapper.DataObjects.Add(m.Client.ClientInfo);
                }
                m.Client.Socket.SendAsync(
                    JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
            },
            (m, state, e, args) =>
            {
                // nothing
            });

        /// <summary>
        /// Enqueues the server's Welcome reply, then waits for a choice. OpenProject(key) and
        /// AddProject(info) start a project, and Cancel goes to IdleConnected without opening one.
        /// </summary>
        public static State s_ProcessWelcome = new State(Properties.Resources.StatusProcessWelcome,
            (m, e, state, args) =>
            {
                // welcome received
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null)
                {
                    m.Client.EnqueueCommand(cmd);
                }
            },
            null);

        /// <summary>
        /// The key comes either from a string, as OpenProject(key) passes, or from a command's
        /// ProjectKey, as the ProjectAdded reply passes. Any other argument returns without
        /// sending, and the machine stays here.
        /// </summary>
        public static State s_OpenProject = new State(Properties.Resources.StatusOpenProject,
            (m, e, state, args) =>
            {
                var key = args as string;
                if (key == null)
                {
                    var cmd = args as IGanttCommand;
                    if (cmd == null)
                    {
                        return;
                    }
                    key = cmd.ProjectKey;
                }
                IGanttCommand command = Commands.CreateCommand("OpenProject", key);
                using (var wrapper = new CommandWrapper(command))
                {
                    wrapper.Clear();
                    wrapper.DataObjects.Add(m.Client.UserItem);
                }
                m.Client.Socket.SendAsync(
                    JsonGanttSerializer.SerializeToJsonGantt(command, Formatting.None), null);
                // The JSON text, password included, is built before SendAsync is called. Clearing
                // the password afterwards leaves this request unchanged, but later messages that
                // carry UserItem go without it.
                if (m.Client.UserItem != null)
                    m.Client.UserItem.Password = null;
            },
            (m, state, e, args) =>
            {
                // nothing
            });

        /// <summary>
        /// Entered on the server's OpenProject reply. Only OpenProject or AddProject commands are
        /// enqueued, but any command argument sets the model to Requesting. The model stays that
        /// way until OnProjectLoaded leads to IdleConnected, whose entry makes it interactive.
        /// </summary>
        public static State s_LoadProject = new State(Properties.Resources.StatusLoadProject,
            (m, e, state, args) =>
            {
                // now we wait for the server side project to get sent
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null)
                {
                    if (cmd.Command == "OpenProject" || cmd.Command == "AddProject")
                    {
                        m.Client.EnqueueCommand(cmd);
                    }
                    m.Client.SetModelRequesting();
                }
            }, null);

        /// <summary>
        /// Every departure runs the exit action, so any request started from here finds the model
        /// in Requesting. An error that closes the connection from here briefly sets Requesting
        /// before Closed's entry makes the model interactive again.
        /// </summary>
        public static State s_IdleConnected = new State(Properties.Resources.StatusIdleConnected,
            (m, e, state, args) =>
            {
                m.Client.SetModelInteractive();
            },
            (m, state, e, args) =>
            {
                m.Client.SetModelRequesting();
            });

        public static State s_Undo = new State(Properties.Resources.StatusUndo,
            (m, e, state, args) =>
            {
                // Proceeds only when a model exists and is in "Requesting", which s_IdleConnected's
                // exit action sets (the server takes the step back; the model need not be modified).
                // Otherwise it logs and sends nothing, and the machine stays in this state until a
                // broadcast, error or disconnect.
                if (m.Client.Model == null || m.Client.Model.Controller.ControllerStatus != "Requesting")
                {
                    var model = m.Client.Model;
                    Logging.LogWarning(m, "Leaving Undo {null} {controller-status}", model == null, model != null ? model.Controller.ControllerStatus : null);
                    return;
                }
                // The command carries the project key and an emptied data set. The server answers
                // with a ServerBroadcast, which moves the machine to Requesting.
                IGanttCommand cmd = Commands.CreateCommand("Undo", m.Client.ProjectKey);
                using (var wrapper = new CommandWrapper(cmd))
                {
                    wrapper.Clear();
                }
                m.Client.Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
            },
            null);

        /// <summary>
        /// Mirrors Undo. Without a model in Requesting it logs whether the model is missing and its
        /// controller status, sends nothing, and stays here until a broadcast, error or disconnect.
        /// </summary>
        public static State s_Redo = new State(Properties.Resources.StatusRedo,
            (m, e, state, args) =>
            {
                if (m.Client.Model == null || m.Client.Model.Controller.ControllerStatus != "Requesting")
                {
                    var model = m.Client.Model;
                    Logging.LogWarning(m, "Leaving Redo {null} {controller-status}", model == null, model != null ? model.Controller.ControllerStatus : null);
                    return;
                }
                IGanttCommand cmd = Commands.CreateCommand("Redo", m.Client.ProjectKey);
                using (var wrapper = new CommandWrapper(cmd))
                {
                    wrapper.Clear();
                }
                m.Client.Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
            },
            null);

        /// <summary>
        /// Besides a model in Requesting, this also needs unsaved modifications, and a failed guard
        /// logs which condition held. OnDataArrived maps a server PromoteChanges command onto the
        /// same event, so the state is entered by PromoteChanges() and by that command alike.
        /// </summary>
        public static State s_PromoteChanges = new State(Properties.Resources.StatusPromoteChanges,
            (m, e, state, args) =>
            {
                if (m.Client.Model == null || !m.Client.Model.Modified || m.Client.Model.Controller.ControllerStatus != "Requesting")
                {
                    var model = m.Client.Model;
                    Logging.LogWarning(m, "Leaving PromoteChanges {null} {not-modified} {controller-status}", model == null, model != null && !model.Modified, model != null ? model.Controller.ControllerStatus : null);
                    return;
                }
                ChangedGlobalData changedGlobalData = m.Client.Model.GetGlobalDataUpdates();
                ChangedLocalData changedLocalData = m.Client.Model.GetLocalDataUpdates();
                // Three data objects are added in the order global, local, settings. The settings
                // slot holds null unless the project settings are themselves modified.
                ProjectSettings projectSettings = null;
                if (m.Client.Model.Project.Modified)
                {
                    projectSettings = m.Client.Model.Project;
                }
                IGanttCommand cmd = Commands.CreateCommand("PromoteChanges", m.Client.ProjectKey);
                using (var wrapper = new CommandWrapper(cmd))
                {
                    wrapper.Clear();
                    wrapper.DataObjects.Add(changedGlobalData);
                    wrapper.DataObjects.Add(changedLocalData);
                    wrapper.DataObjects.Add(projectSettings);
                }
                // When nothing is sent, the machine stays here until a broadcast, error or
                // disconnect. An error returns to IdleConnected rather than closing.
                if (cmd.Data != null)  // don't send if littered with nulls.
                {
                    m.Client.Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
                }
            },
            null);

        /// <summary>
        /// Throws unless args is a UserInfo, which becomes the command's single data object. Only
        /// e_Next or an error lead back to IdleConnected.
        /// </summary>
        public static State s_PromoteUserInfo = new State(Properties.Resources.StatusPromoteUserInfo,
            (m, e, state, args) =>
            {
                UserInfo userInfo = args as UserInfo;
                if (userInfo == null) throw new InvalidOperationException("UserInfo must not be null.");
                GanttCommand cmd = new GanttCommand("PromoteUserInfo", m.Client.ProjectKey);
                using (var wrapper = new CommandWrapper(cmd))
                {
                    wrapper.Clear();
                    wrapper.DataObjects.Add(userInfo);
                }
                if (cmd.Data != null)  // don't send if littered with nulls.
                {
                    m.Client.Socket.SendAsync(JsonGanttSerializer.SerializeToJsonGantt(cmd, Formatting.None), null);
                }
            },
            null);

        /// <summary>
        /// Entered on a ServerBroadcast, whose command is enqueued for the client. The machine
        /// waits here until RequestHandled returns it to IdleConnected; errors also return there.
        /// </summary>
        public static State s_Requesting = new State(Properties.Resources.StatusRequesting,
            (m, e, state, args) =>
            {
                IGanttCommand cmd = args as IGanttCommand;
                if (cmd != null)
                {
                    m.Client.EnqueueCommand(cmd);
                }
            },
            null);
        #endregion States

        /// <summary>
        /// The client whose socket, model, keys and project list the actions use, set once by the
        /// constructor.
        /// </summary>
        public PppClient Client { get; private set; }

        public int DefaultTimeoutMilliseconds { get; set; }

        /// <summary>
        /// Adds the transitions to the shared static states. e_Disconnect leads to Closed from
        /// every state except Closed. e_Error also closes from most states, but from
        /// PromoteChanges, PromoteUserInfo, Requesting and LoadBaseline it only returns to
        /// IdleConnected.
        /// </summary>
        public PppClientStateMachine(State initial, PppClient client) : base(initial)
        {
            this.Client = client;

            s_Closed.When(e_Connect, (m, s, e) => { return s_Welcome; });

            s_Welcome
                .When(e_Welcome, (m, s, e) => { return s_ProcessWelcome; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_ProcessWelcome
                .When(e_OpenProject, (m, s, e) => { return s_OpenProject; })
                .When(e_AddProject, (m, s, e) => { return s_AddProject; })
                .When(e_Cancel, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            // The same event that entered this state now carries the server's OpenProject reply
            // and moves on to LoadProject.
            s_OpenProject
                .When(e_OpenProject, (m, s, e) => { return s_LoadProject; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_LoadProject
                .When(e_ProjectLoaded, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            // ProjectDeleted is accepted here as well. A deletion of the open project, passed on
            // by OnDataArrived, therefore sends an idle client back to Welcome.
            s_IdleConnected
                .When(e_PromoteChanges, (m, s, e) => { return s_PromoteChanges; })
                .When(e_PromoteUserInfo, (m, s, e) => { return s_PromoteUserInfo; })
                .When(e_ServerBroadcast, (m, s, e) => { return s_Requesting; })

                // Add, Delete, Load, CreateBaseline
                .When(e_AddProject, (m, s, e) => { return s_AddProject; })
                .When(e_DeleteProject, (m, s, e) => { return s_DeleteProject; })
                .When(e_ProjectDeleted, (m, s, e) => { return s_Welcome; })
                .When(e_OpenProject, (m, s, e) => { return s_OpenProject; })
                .When(e_ListProjects, (m, s, e) => { return s_ListProjects; })
                .When(e_CreateProjectBaseline, (m, s, e) => { return s_CreateBaseline; })
                .When(e_LoadBaseline, (m, s, e) => { return s_LoadBaseline; })
                .When(e_Undo, (m, s, e) => { return s_Undo; })
                .When(e_Redo, (m, s, e) => { return s_Redo; })

                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_PromoteChanges
                .When(e_ServerBroadcast, (m, s, e) => { return s_Requesting; })
                .When(e_Error, (m, s, e) => { return s_IdleConnected; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_PromoteUserInfo
                .When(e_Next, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_IdleConnected; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_Undo
                .When(e_ServerBroadcast, (m, s, e) => { return s_Requesting; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_Redo
                .When(e_ServerBroadcast, (m, s, e) => { return s_Requesting; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_Requesting
                .When(e_RequestHandled, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_IdleConnected; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            // The server's ListProjects reply raises the same event as ListProjects() and leads to
            // Welcome, which logs in again.
            s_ListProjects
                .When(e_ListProjects, (m, s, e) => { return s_Welcome; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_AddProject
                .When(e_ProjectAdded, (m, s, e) => { return s_OpenProject; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_DeleteProject
                .When(e_ProjectDeleted, (m, s, e) => { return s_Welcome; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            // OnDataArrived maps the server's CreateBaseline reply onto e_LoadBaseline, so that
            // event ends baseline creation.
            s_CreateBaseline
                .When(e_LoadBaseline, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_Closed; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });

            s_LoadBaseline
                .When(e_LoadBaseline, (m, s, e) => { return s_IdleConnected; })
                .When(e_Error, (m, s, e) => { return s_IdleConnected; })
                .When(e_Disconnect, (m, s, e) => { return s_Closed; });
        }

        /// <summary>
        /// Turns a received server command into an event by its Command name and passes the command
        /// as the event argument, where the affected state's actions read it. Any unlisted name
        /// raises e_Next, which only PromoteUserInfo's state handles.
        /// </summary>
        public void OnDataArrived(GanttCommand command)
        {
            switch (command.Command)
            {
                case "OpenProject":
                    this.EventHappens(e_OpenProject, command);
                    break;
                // A server error passes the whole command as the argument, whereas OnError passes
                // a string.
                case "ServerError":
                    this.EventHappens(e_Error, command);
                    break;
                case "PromoteChanges":
                    this.EventHappens(e_PromoteChanges, command);
                    break;
                // A deletion of the project currently open, or the confirmation of this client's own
                // deletion, resets it and returns to Welcome; other deletions the server broadcasts
                // are ignored.
                case "ProjectDeleted":
                    if (this.Client.ProjectKey == command.ProjectKey || this.CurrentState == s_DeleteProject)
                    {
                        this.Client.ResetProject();
                        this.EventHappens(e_ProjectDeleted, command);
                    }
                    break;
                // Raises no event: PromoteUserInfo() has already returned to IdleConnected right
                // after sending.
                case "PromoteUserInfo":
                    break;
                case "ServerBroadcast":
                    this.EventHappens(e_ServerBroadcast, command);
                    break;
                case "ListProjects":
                    this.EventHappens(e_ListProjects, command);
                    break;
                case "ProjectAdded":
                    this.EventHappens(e_ProjectAdded, command);
                    break;
                case "Welcome":
                    this.EventHappens(e_Welcome, command);
                    break;
                // Both baseline replies share e_LoadBaseline, which returns CreateBaseline and
                // LoadBaseline to IdleConnected.
                case "CreateBaseline":
                case "LoadBaseline":
                    this.EventHappens(e_LoadBaseline, command);
                    break;
                case "UpdateProjectSettings":
                    this.EventHappens(e_UpdateSettings, command);
                    break;
                default:
                    this.EventHappens(e_Next, command);
                    break;
            }
        }

        /// <summary>
        /// Passes the key as a string, which s_OpenProject's entry uses directly. ProcessWelcome
        /// and IdleConnected accept this event.
        /// </summary>
        public void OpenProject(string key)
        {
            this.EventHappens(e_OpenProject, key);
        }

        /// <summary>
        /// Ends LoadProject; the move to IdleConnected makes the model interactive.
        /// </summary>
        public void OnProjectLoaded()
        {
            this.EventHappens(e_ProjectLoaded);
        }

        /// <summary>
        /// From Closed this enters Welcome, which sends the login.
        /// </summary>
        public void OnOpen()
        {
            this.EventHappens(e_Connect);
        }

        public void OnClose()
        {
            this.EventHappens(e_Disconnect);
        }

        /// <summary>
        /// The message string is the event argument, so exit actions that look for a command ignore
        /// it.
        /// </summary>
        public void OnError(string message)
        {
            this.EventHappens(e_Error, message);
        }

        public void OnNext(GanttCommand command)
        {
            this.OnDataArrived(command);
        }

        public void PromoteChanges()
        {
            this.EventHappens(e_PromoteChanges);
        }

        /// <summary>
        /// The order matters: the first event enters PromoteUserInfo and sends, and the second
        /// returns to IdleConnected without awaiting a reply.
        /// </summary>
        public void PromoteUserInfo(UserInfo info)
        {
            this.EventHappens(e_PromoteUserInfo, info);
            this.EventHappens(e_Next);
        }

        public void Undo()
        {
            this.EventHappens(e_Undo);
        }

        public void Redo()
        {
            this.EventHappens(e_Redo);
        }

        /// <summary>
        /// Leaves Requesting for IdleConnected, whose entry makes the model interactive again.
        /// </summary>
        public void RequestHandled()
        {
            this.EventHappens(e_RequestHandled);
        }

        /// <summary>
        /// Accepted from ProcessWelcome and IdleConnected. After the ProjectAdded reply, the
        /// machine goes on to open the new project.
        /// </summary>
        public void AddProject(ProjectInfo info)
        {
            this.EventHappens(e_AddProject, info);
        }

        /// <summary>
        /// Only IdleConnected accepts this request. The server's ProjectDeleted reply then resets
        /// the project and returns to Welcome.
        /// </summary>
        public void DeleteProject(string projectKey)
        {
            this.EventHappens(e_DeleteProject, projectKey);
        }

        public void ListProjects()
        {
            this.EventHappens(e_ListProjects);
        }

        /// <summary>
        /// A null argument makes s_CreateBaseline's entry throw.
        /// </summary>
        public void CreateBaseline(CreateBaselineParameters parameters)
        {
            this.EventHappens(e_CreateProjectBaseline, parameters);
        }

        /// <summary>
        /// Raises the same event as the server's baseline replies. From IdleConnected it enters
        /// LoadBaseline with the key as argument, while in CreateBaseline or LoadBaseline it
        /// returns to IdleConnected.
        /// </summary>
        public void LoadBaseline(string key)
        {
            this.EventHappens(e_LoadBaseline, key);
        }

        /// <summary>
        /// Only ProcessWelcome handles e_Cancel, leaving for IdleConnected.
        /// </summary>
        public void Cancel()
        {
            this.EventHappens(e_Cancel);
        }
    }
}
