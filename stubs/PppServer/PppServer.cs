// Stands in for the maker's collaboration ("PPP") server, which cannot be had here: the sessions and what the
// server answers on them. Main channel (any path): the GanttCommand JSON messages of PppClientStateMachine
// (Welcome, ListProjects, AddProject, OpenProject, PromoteChanges, Undo, Redo, DeleteProject, CreateBaseline,
// LoadBaseline, PromoteUserInfo, UserChatMessage, UpdateProjectSettings, ReadGlobalData, RefreshResourceAllocations)
// and the presence pushes; /ppp-admin: the user and project administration; /live-logger: LogMessage JSON and
// "set loglevel <level>".
using System.Net.WebSockets;
using System.Text;
using System.Threading.Channels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PppServerStandIn;

/// <summary>One WebSocket connection: its user, channel, open project, status and its queue of messages to send.</summary>
class Session
{
    public WebSocket Socket;
    public string Login, Channel, ProjectKey, Status = "Online";
    public bool Welcomed;
    public int LogLevel = Array.IndexOf(PppServer.LogLevels, "Information");
    readonly Channel<string> m_Out = System.Threading.Channels.Channel.CreateUnbounded<string>(new UnboundedChannelOptions { SingleReader = true });

    public void Send(string text) => m_Out.Writer.TryWrite(text);

    public void Send(JObject message) => Send(message.ToString(Formatting.None));

    public void Complete() => m_Out.Writer.TryComplete();

    /// <summary>Sends the queued messages in order until the queue is completed or the socket fails.</summary>
    public async Task WriteLoop()
    {
        try
        {
            await foreach (var text in m_Out.Reader.ReadAllAsync())
                await Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (Exception)
        {
        } // the socket is gone; the receive loop ends the session
    }
}

class PppServer
{
    /// <summary>The names of IS.Foundation.LogLevels, in their order.</summary>
    public static readonly string[] LogLevels = { "None", "Verbose", "Debug", "Information", "Warning", "Error", "Fatal", "Off" };

    readonly Store m_Store;
    readonly object m_Lock = new();
    readonly List<Session> m_Sessions = new();
    readonly List<JObject> m_LogBacklog = new();
    readonly string m_ServerKey = Guid.NewGuid().ToString();
    readonly DateTime m_Started = DateTime.UtcNow;

    public PppServer(Store store)
    {
        m_Store = store;
    }

    IEnumerable<Session> Main => m_Sessions.Where(x => x.Channel == "main");

    #region Connections

    /// <summary>The login of the Basic credentials of a handshake, or null when they are missing or wrong.</summary>
    public string Authenticate(string authorization, out bool isAdmin)
    {
        isAdmin = false;
        if (!authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            return null;
        string[] pair;
        try
        {
            pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())).Split(':', 2);
        }
        catch (FormatException)
        {
            return null;
        }
        lock (m_Lock)
        {
            var user = pair.Length == 2 ? m_Store.CheckLogin(pair[0], pair[1]) : null;
            Log(user == null ? "Warning" : "Information", user == null ? "Login refused for {0}" : "Login of {0}", pair[0]);
            isAdmin = user != null && (bool)user["IsAdmin"];
            return (string)user?["Login"];
        }
    }

    /// <summary>Runs one accepted WebSocket until it closes; every message is handled under the server lock.</summary>
    public async Task Run(WebSocket socket, string login, string channel)
    {
        var s = new Session { Socket = socket, Login = login, Channel = channel };
        lock (m_Lock)
        {
            m_Sessions.Add(s);
            if (channel == "log")
                m_LogBacklog.Where(m => Passes(s, m)).ToList().ForEach(m => s.Send(m));
            Log("Information", "{0} connected ({1})", login, channel);
        }
        var writer = s.WriteLoop();
        try
        {
            for (string text; (text = await Program.Receive(socket)) != null;)
            {
                lock (m_Lock)
                    Handle(s, text);
            }
        }
        catch (Exception ex)
        {
            lock (m_Lock)
                Log("Warning", "Connection of {0} broke: {1}", login, ex.Message);
        }
        finally
        {
            lock (m_Lock)
            {
                m_Sessions.Remove(s);
                Log("Information", "{0} disconnected ({1})", login, channel);
                if (s.Channel == "main" && s.Welcomed && !Main.Any(x => x.Login == login && x.Welcomed))
                {
                    s.Status = "Offline";
                    s.ProjectKey = null;
                    SendTo(Main, Push("UserLoggedOut", null, ("UserInfo", UserInfo(s))));
                }
            }
            s.Complete();
            await writer;
            try
            {
                if (socket.State == WebSocketState.Open || socket.State == WebSocketState.CloseReceived)
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            }
            catch (Exception)
            {
            } // already gone
        }
    }

    void Handle(Session s, string text)
    {
        if (s.Channel == "log")
        {
            // "set loglevel Warning": from then on the log channel gets Warning and above
            if (text.StartsWith("set loglevel ", StringComparison.OrdinalIgnoreCase))
            {
                int level = Array.FindIndex(LogLevels, l => l.Equals(text.Substring(13).Trim(), StringComparison.OrdinalIgnoreCase));
                if (level >= 0)
                    s.LogLevel = level;
                Log("Information", "Log level of {0} set to {1}", s.Login, LogLevels[s.LogLevel]);
            }
            return;
        }
        JObject cmd = null;
        try
        {
            cmd = Store.Parse(text) as JObject ?? throw new InvalidOperationException("A message must be a JSON object.");
            Log("Debug", "{0} {1} {2}", s.Login, (string)cmd["Command"], (string)cmd["ProjectKey"]);
            if (s.Channel == "admin")
                HandleAdmin(s, cmd);
            else
                HandleMain(s, cmd);
        }
        catch (Exception ex)
        {
            Log("Error", "{0} failed for {1}: {2}", (string)cmd?["Command"], s.Login, ex.Message);
            var error = Reply("ServerError", cmd, (string)cmd?["ProjectKey"]);
            error["Text"] = (string)cmd?["Command"];
            error["ErrCode"] = 1;
            error["ErrMsg"] = ex.Message;
            s.Send(error);
        }
    }

    #endregion

    #region Messages

    /// <summary>
    /// A GanttCommand: new Key, the command name, ServerKey, ProjectKey, Data with DataTypes (the class name of each
    /// data object) and Reserved = Key of the request answered.
    /// </summary>
    JObject Reply(string command, JObject request, string projectKey, params (string Type, JToken Obj)[] data)
    {
        var now = DateTime.UtcNow;
        return new JObject
        {
            ["Key"] = Guid.NewGuid().ToString(), ["Command"] = command, ["ServerKey"] = m_ServerKey, ["ProjectKey"] = projectKey,
            ["Data"] = new JArray(data.Select(d => d.Obj)), ["DataTypes"] = new JArray(data.Select(d => d.Type)),
            ["ErrCode"] = 0, ["TimeCreated"] = now, ["TimeExecuted"] = now, ["TimeCompleted"] = now, ["OffsetHours"] = 0, ["Reserved"] = request?["Key"]
        };
    }

    JObject Push(string command, string projectKey, params (string, JToken)[] data) => Reply(command, null, projectKey, data);

    static void SendTo(IEnumerable<Session> targets, JObject message)
    {
        string text = message.ToString(Formatting.None);
        foreach (var x in targets.ToList())
            x.Send(text);
    }

    /// <summary>The client's UserInfo of a session: Login, DisplayName, Status, ProjectKey, IsAdmin.</summary>
    JObject UserInfo(Session s)
    {
        var user = m_Store.FindUser(s.Login);
        string name = (string)user?["Displayname"];
        if (string.IsNullOrWhiteSpace(name))
            name = ((string)user?["Firstname"] + " " + (string)user?["Lastname"]).Trim();
        return new JObject
        {
            ["Login"] = s.Login, ["DisplayName"] = string.IsNullOrEmpty(name) ? s.Login : name, ["Status"] = s.Status,
            ["ProjectKey"] = s.ProjectKey, ["IsAdmin"] = user != null && (bool)user["IsAdmin"]
        };
    }

    JObject UserItem(string login) => Store.UserItem(m_Store.FindUser(login), Main.Count(x => x.Login == login), Main.FirstOrDefault(x => x.Login == login)?.ProjectKey);

    (string, JToken)[] ProjectList() => m_Store.ProjectInfos.Select(p => ("ProjectInfo", (JToken)p)).ToArray();

    (string, JToken)[] UserList() => m_Store.Users.Properties().Select(p => ("UserItem", (JToken)UserItem(p.Name))).ToArray();

    /// <summary>The data object named typeName (by DataTypes, else by a "$type" on the object); null when there is none.</summary>
    static JToken DataOf(JObject cmd, string typeName)
    {
        var data = Store.Arr(cmd["Data"]).ToList();
        var types = Store.Arr(cmd["DataTypes"]).Select(t => (string)t).ToList();
        for (int i = 0; i < data.Count; i++)
        {
            string type = i < types.Count ? types[i] : Store.ShortType((string)(data[i] as JObject)?["$type"]);
            if (type == typeName && !Store.IsNull(data[i]))
                return data[i];
        }
        return null;
    }

    static string Parameter(JObject cmd) => (string)Store.Arr(cmd["Parameters"]).FirstOrDefault();

    #endregion

    #region Main channel

    void HandleMain(Session s, JObject cmd)
    {
        string key = (string)cmd["ProjectKey"];
        var user = m_Store.FindUser(s.Login) ?? throw new InvalidOperationException("The user " + s.Login + " no longer exists.");
        user["LastActivity"] = DateTime.UtcNow;
        switch ((string)cmd["Command"])
        {
            case "Welcome":
                Welcome(s, cmd);
                break;
            case "ListProjects":
                s.Send(Reply("ListProjects", cmd, s.ProjectKey, ProjectList()));
                break;
            case "AddProject":
            {
                var info = m_Store.AddProject(DataOf(cmd, "ProjectInfo") as JObject ?? throw new InvalidOperationException("AddProject needs a ProjectInfo."), s.Login);
                key = (string)info["Key"];
                s.Send(Reply("ProjectAdded", cmd, key, ("ProjectInfo", info)));
                SendTo(Main.Where(x => x != s), Push("ProjectCreated", key, ("UserInfo", UserInfo(s)), ("ProjectInfo", info)));
                break;
            }
            case "OpenProject":
                OpenProject(s, cmd, user, key);
                break;
            case "PromoteChanges":
            {
                var project = m_Store.Project(key);
                var changes = m_Store.ChangesOf(project, DataOf(cmd, "ChangedGlobalData"), Store.GlobalColls);
                changes.AddRange(m_Store.ChangesOf(project, DataOf(cmd, "ChangedLocalData"), Store.LocalColls));
                if (DataOf(cmd, "ProjectSettings") is JObject settings)
                    changes.Add(new Change("Settings", null, settings));
                ApplyAndBroadcast(s, cmd, key, changes, "Undo", true);
                break;
            }
            case "Undo":
            case "Redo":
            {
                // Undo applies the newest kept inverse and keeps its own inverse for Redo (and the other way round);
                // with nothing to undo the broadcast is empty, so the client still leaves its waiting state.
                m_Store.Project(key);
                var history = m_Store.History(key);
                var from = (string)cmd["Command"] == "Undo" ? history.Undo : history.Redo;
                var changes = from.Count > 0 ? from[^1] : new List<Change>();
                if (from.Count > 0)
                    from.RemoveAt(from.Count - 1);
                ApplyAndBroadcast(s, cmd, key, changes, (string)cmd["Command"] == "Undo" ? "Redo" : "Undo", false);
                break;
            }
            case "UpdateProjectSettings":
            {
                var settings = DataOf(cmd, "ProjectSettings") as JObject ?? throw new InvalidOperationException("UpdateProjectSettings needs a ProjectSettings.");
                var inverse = m_Store.Apply(m_Store.Project(key), new List<Change> { new Change("Settings", null, settings) }, s.Login, out _, out _, out _);
                m_Store.PushUndo(key, inverse, true);
                var project = m_Store.Project(key);
                SendTo(Main.Where(x => x == s || x.ProjectKey == key), Reply("UpdateProjectSettings", cmd, key, ("ProjectSettings", project["Settings"]), ("ProjectInfo", project["Info"])));
                break;
            }
            case "ReadGlobalData":
                s.Send(Reply("ReadGlobalData", cmd, key, ("FullGlobalData", m_Store.FullGlobalData())));
                break;
            case "RefreshResourceAllocations":
                s.Send(Reply("RefreshResourceAllocations", cmd, key,
                    m_Store.ForeignAllocations(key, Store.Arr(cmd["Parameters"]).FirstOrDefault()).Select(a => ("ResourceAllocationExternal", (JToken)a)).ToArray()));
                break;
            case "DeleteProject":
                DeleteProject(s, cmd, key);
                break;
            case "CreateBaseline":
            {
                var baseline = m_Store.CreateBaseline(m_Store.Project(key), (string)cmd["Text"], (string)cmd["Description"], Store.Arr(cmd["Parameters"]).FirstOrDefault() as JObject);
                s.Send(Reply("CreateBaseline", cmd, key, ("ProjectBaseline", baseline)));
                SendTo(Main.Where(x => x != s && x.ProjectKey == key), Push("BaselineCreated", key, ("UserInfo", UserInfo(s)), ("ProjectBaseline", baseline)));
                break;
            }
            case "LoadBaseline":
            {
                string baselineKey = Parameter(cmd);
                var baseline = m_Store.Project(key)["ServerBaselines"][baselineKey ?? ""] ?? throw new InvalidOperationException("Unknown baseline " + baselineKey);
                s.Send(Reply("LoadBaseline", cmd, key, ("ProjectBaseline", baseline)));
                break;
            }
            case "PromoteUserInfo":
                if (DataOf(cmd, "UserInfo") is JObject sent && !Store.IsNull(sent["Status"]))
                    s.Status = (string)sent["Status"];
                SendTo(Main.Where(x => x != s), Push("UserStatusUpdate", s.ProjectKey, ("UserInfo", UserInfo(s))));
                break;
            case "UserChatMessage":
            {
                // To is an address "login <display name>"; none (or empty) sends to every other connected user
                var note = DataOf(cmd, "Notification") as JObject ?? throw new InvalidOperationException("UserChatMessage needs a Notification.");
                string to = (string)note["To"], toLogin = (to ?? "").Split('<')[0].Trim().ToLowerInvariant();
                var sender = UserInfo(s);
                var message = new JObject
                {
                    ["Name"] = "ChatMessage", ["From"] = $"{s.Login} <{((string)sender["DisplayName"]).Replace('<', ' ').Replace('>', ' ').Trim()}>", ["To"] = to,
                    ["Caption"] = "", ["Body"] = note["Body"], ["UserStatus"] = s.Status, ["Timestamp"] = DateTime.UtcNow,
                    ["UserProjectKey"] = s.ProjectKey, ["IsAdmin"] = sender["IsAdmin"]
                };
                SendTo(Main.Where(x => x != s && (toLogin.Length == 0 || x.Login == toLogin)), Push("UserChatMessage", s.ProjectKey, ("Notification", message), ("UserInfo", sender)));
                break;
            }
            default:
                throw new InvalidOperationException("Unknown command " + (string)cmd["Command"]);
        }
    }

    /// <summary>
    /// Welcome: the user (UserInfo and UserItem), ServerInfo, SlaDocument and a ProjectInfo per project. The first
    /// Welcome of a session also tells the others UserLoggedIn and tells the newcomer who else is online.
    /// </summary>
    void Welcome(Session s, JObject cmd)
    {
        var client = DataOf(cmd, "ClientInfo");
        Log("Information", "Welcome {0}: {1} {2} on {3}", s.Login, (string)client?["Name"], (string)client?["Version"], (string)client?["Hostname"]);
        var sla = new JObject
        {
            ["ServiceLevelAgreement"] = "Stand-in collaboration server for development and tests. No availability, backup or support is promised; the data is kept in " + m_Store.Folder + ".",
            ["Confirmed"] = false, ["DocDate"] = m_Started
        };
        var server = new JObject
        {
            ["Name"] = "PPP server stand-in", ["Version"] = typeof(PppServer).Assembly.GetName().Version.ToString(), ["Protocol"] = "wss",
            ["LogLevel"] = "Information", ["Uptime"] = (long)(DateTime.UtcNow - m_Started).TotalSeconds
        };
        var data = new List<(string, JToken)> { ("UserInfo", UserInfo(s)), ("UserItem", UserItem(s.Login)), ("ServerInfo", server), ("SlaDocument", sla) };
        data.AddRange(ProjectList());
        s.Send(Reply("Welcome", cmd, s.ProjectKey, data.ToArray()));
        if (s.Welcomed)
            return;
        s.Welcomed = true;
        foreach (var other in Main.Where(x => x != s && x.Welcomed).GroupBy(x => x.Login).Select(g => g.First()))
            s.Send(Push("UserStatusUpdate", other.ProjectKey, ("UserInfo", UserInfo(other))));
        if (!Main.Any(x => x != s && x.Login == s.Login && x.Welcomed))
            SendTo(Main.Where(x => x != s), Push("UserLoggedIn", null, ("UserInfo", UserInfo(s))));
    }

    /// <summary>
    /// OpenProject: a UserItem sent along updates the user's own profile (and password when given); the answer
    /// carries ProjectSettings, FullGlobalData, FullLocalData, ModelStateInfo, ProjectInfo, UserInfo and a
    /// ProjectBaseline per baseline made by the server. Opening the same project again answers again.
    /// </summary>
    void OpenProject(Session s, JObject cmd, JObject user, string key)
    {
        var project = m_Store.Project(key);
        if (DataOf(cmd, "UserItem") is JObject item && (string.IsNullOrEmpty((string)item["Login"]) || ((string)item["Login"]).ToLowerInvariant() == s.Login))
            m_Store.UpdateUser(user, item, false);
        bool joined = s.ProjectKey != key;
        s.ProjectKey = key;
        var data = new List<(string, JToken)>
        {
            ("ProjectSettings", project["Settings"]), ("FullGlobalData", m_Store.FullGlobalData()), ("FullLocalData", Store.FullLocalData(project)),
            ("ModelStateInfo", m_Store.ModelState(key)), ("ProjectInfo", project["Info"]), ("UserInfo", UserInfo(s))
        };
        data.AddRange(((JObject)project["ServerBaselines"]).PropertyValues().Select(b => ("ProjectBaseline", b)));
        s.Send(Reply("OpenProject", cmd, key, data.ToArray()));
        if (joined)
            SendTo(Main.Where(x => x != s), Push("UserJoinedProject", key, ("UserInfo", UserInfo(s)), ("ProjectInfo", project["Info"])));
    }

    /// <summary>
    /// Applies a change set and keeps its inverse on the named list. The author and the other clients of the project
    /// get a ServerBroadcast with ChangedGlobalData, ChangedLocalData, ProjectSettings (when changed), ModelStateInfo
    /// and the author's UserInfo; clients in other projects get the global part when it changed.
    /// </summary>
    void ApplyAndBroadcast(Session s, JObject cmd, string key, List<Change> changes, string keepInverseOn, bool clearRedo)
    {
        var project = m_Store.Project(key);
        var inverse = m_Store.Apply(project, changes, s.Login, out var global, out var local, out bool settingsChanged);
        if (changes.Count > 0)
        {
            if (keepInverseOn == "Undo")
                m_Store.PushUndo(key, inverse, clearRedo);
            else
                m_Store.History(key).Redo.Add(inverse);
        }
        var data = new List<(string, JToken)> { ("ChangedGlobalData", global), ("ChangedLocalData", local) };
        if (settingsChanged)
            data.Add(("ProjectSettings", project["Settings"]));
        data.Add(("ModelStateInfo", m_Store.ModelState(key)));
        data.Add(("UserInfo", UserInfo(s)));
        SendTo(Main.Where(x => x == s || x.ProjectKey == key), Reply("ServerBroadcast", cmd, key, data.ToArray()));
        if (global.Properties().Any(p => p.Value.HasValues))
            SendTo(Main.Where(x => x != s && x.ProjectKey != null && x.ProjectKey != key), Reply("ServerBroadcast", cmd, key, ("ChangedGlobalData", global), ("UserInfo", UserInfo(s))));
    }

    /// <summary>Deletes a project and tells every main-channel client ProjectDeleted (UserInfo of who did it, ProjectInfo).</summary>
    void DeleteProject(Session s, JObject cmd, string key)
    {
        var info = m_Store.Project(key)["Info"];
        m_Store.DeleteProject(key);
        foreach (var x in Main.Where(x => x.ProjectKey == key))
            x.ProjectKey = null;
        SendTo(Main, Reply("ProjectDeleted", cmd, key, ("UserInfo", UserInfo(s)), ("ProjectInfo", info)));
    }

    #endregion

    #region Admin channel

    /// <summary>
    /// /ppp-admin: ListUsers, AddUser, UpdateUser, DeleteUser, ClearUsers answer under their own name with the whole
    /// user list (UserItem each); ListProjects, DeleteProject, ClearProjects with the whole project list (ProjectInfo each).
    /// </summary>
    void HandleAdmin(Session s, JObject cmd)
    {
        string name = (string)cmd["Command"];
        var item = DataOf(cmd, "UserItem") as JObject;
        switch (name)
        {
            case "ListUsers":
                break;
            case "AddUser":
            {
                string login = ((string)item?["Login"] ?? "").Trim().ToLowerInvariant(), password = (string)item?["Password"];
                if (login.Length == 0 || login.Contains(':') || m_Store.FindUser(login) != null)
                    throw new InvalidOperationException("The login is empty, holds ':' or is taken: " + login);
                if (string.IsNullOrEmpty(password))
                    throw new InvalidOperationException("A new user needs a password.");
                m_Store.UpdateUser(m_Store.SetUser(login, password, false), item, true);
                break;
            }
            case "UpdateUser":
            {
                var user = m_Store.FindUserByKey((string)item?["Key"]) ?? m_Store.FindUser((string)item?["Login"]) ?? throw new InvalidOperationException("Unknown user.");
                m_Store.UpdateUser(user, item, true);
                break;
            }
            case "DeleteUser":
            {
                // the user list passes the login; a key or a UserItem is taken as well
                string id = Parameter(cmd) ?? (string)item?["Login"] ?? (string)cmd["Text"];
                var user = m_Store.FindUser(id) ?? m_Store.FindUserByKey(id) ?? throw new InvalidOperationException("Unknown user " + id);
                m_Store.Users.Remove((string)user["Login"]);
                m_Store.Save();
                break;
            }
            case "ClearUsers":
                // every user but the administrator asking, so the server keeps a login
                foreach (var login in m_Store.Users.Properties().Select(p => p.Name).Where(l => l != s.Login).ToList())
                    m_Store.Users.Remove(login);
                m_Store.Save();
                break;
            case "ListProjects":
                s.Send(Reply(name, cmd, null, ProjectList()));
                return;
            case "DeleteProject":
                DeleteProject(s, cmd, (string)cmd["ProjectKey"] ?? Parameter(cmd));
                s.Send(Reply(name, cmd, null, ProjectList()));
                return;
            case "ClearProjects":
                foreach (var key in m_Store.Projects.Properties().Select(p => p.Name).ToList())
                    DeleteProject(s, cmd, key);
                s.Send(Reply(name, cmd, null, ProjectList()));
                return;
            default:
                throw new InvalidOperationException("Unknown admin command " + name);
        }
        s.Send(Reply(name, cmd, null, UserList()));
    }

    #endregion

    #region Live log

    /// <summary>Writes a log entry to the console and to every /live-logger client whose level it reaches (LogMessage JSON).</summary>
    void Log(string level, string text, params object[] args)
    {
        var message = new JObject { ["Level"] = level, ["Text"] = text, ["Args"] = new JArray(args.Select(a => a?.ToString())), ["Timestamp"] = DateTime.UtcNow };
        if (Array.IndexOf(LogLevels, level) >= Array.IndexOf(LogLevels, "Information"))
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} [{level}] {string.Format(text, args)}");
        m_LogBacklog.Add(message);
        if (m_LogBacklog.Count > 200)
            m_LogBacklog.RemoveAt(0);
        SendTo(m_Sessions.Where(x => x.Channel == "log" && Passes(x, message)), message);
    }

    static bool Passes(Session s, JObject message)
    {
        int level = Array.IndexOf(LogLevels, (string)message["Level"]);
        return s.LogLevel > 0 && s.LogLevel < LogLevels.Length - 1 && level >= s.LogLevel;
    }

    #endregion
}
