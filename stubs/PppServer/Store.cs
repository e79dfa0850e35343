// Stands in for the storage of the maker's collaboration ("PPP") server, which cannot be had here: users, the
// server-wide resources, skills, calendars and format styles, and the projects with their settings, tasks, groups
// and baselines, all kept as JSON keyed by Key in memory and saved to state.json in the data folder; applying a
// change set (with its inverse for undo/redo), taking a baseline snapshot of the stored tasks and listing the
// resource allocations of the other projects.
using System.Globalization;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PppServerStandIn;

/// <summary>One change: the item under Key in collection Coll becomes Value (null: removed). Coll "Settings" is the project settings.</summary>
record Change(string Coll, string Key, JObject Value);

class Store
{
    public static readonly string[] GlobalColls = { "Resources", "Skills", "Calendars", "FormatStyles" };
    public static readonly string[] LocalColls = { "Tasks", "Groups", "Baselines" };
    static readonly Dictionary<string, string> ItemTypes = new()
    {
        ["Resources"] = "ResourceItem", ["Skills"] = "SkillItem", ["Calendars"] = "Calendar", ["FormatStyles"] = "FormatStyle",
        ["Tasks"] = "TaskItem", ["Groups"] = "GroupItem", ["Baselines"] = "Baseline"
    };
    const int MaxHistory = 100;

    public readonly string Folder;
    readonly JObject m_State;
    readonly Dictionary<string, (List<List<Change>> Undo, List<List<Change>> Redo)> m_History = new();

    public JObject Users => (JObject)m_State["Users"];
    public JObject Global => (JObject)m_State["Global"];
    public JObject Projects => (JObject)m_State["Projects"];
    string StateFile => Path.Combine(Folder, "state.json");

    public Store(string folder)
    {
        Directory.CreateDirectory(Folder = Path.GetFullPath(folder));
        m_State = File.Exists(StateFile) ? (JObject)Parse(File.ReadAllText(StateFile)) : new JObject();
        foreach (var name in new[] { "Users", "Global", "Projects" })
            if (m_State[name] == null) m_State[name] = new JObject();
        foreach (var coll in GlobalColls)
            if (Global[coll] == null) Global[coll] = new JObject();
    }

    public void Save()
    {
        File.WriteAllText(StateFile + ".tmp", m_State.ToString(Formatting.Indented));
        File.Move(StateFile + ".tmp", StateFile, true);
    }

    #region JSON helpers

    /// <summary>Parses without turning dates or decimals into other values, so items are stored as sent.</summary>
    public static JToken Parse(string text)
    {
        using var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal };
        return JToken.ReadFrom(reader);
    }

    /// <summary>The elements of an array, also of one written as {"$type":..,"$values":[..]}; none for anything else.</summary>
    public static IEnumerable<JToken> Arr(JToken t) => (t as JArray ?? (t as JObject)?["$values"] as JArray) ?? Enumerable.Empty<JToken>();

    public static bool IsNull(JToken t) => t == null || t.Type == JTokenType.Null;

    public static JToken Or(JToken t, JToken fallback) => IsNull(t) ? fallback : t;

    /// <summary>The first of the named members that is there (the model writes some under a DataMember name).</summary>
    static JToken First(JObject o, params string[] names) => names.Select(n => o[n]).FirstOrDefault(t => !IsNull(t));

    /// <summary>"IS.Gantt.Calendars.ResourceCalendar, IS.Gantt" gives "ResourceCalendar".</summary>
    public static string ShortType(string type) => type?.Split(',')[0].Split('.').Last().Trim();

    static DateTime Date(JToken t) => DateTime.TryParse((string)Or(t, ""), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d) ? d : default;

    static double Num(JObject o, string name) => (double?)Or(o?[name], null) ?? 0;

    #endregion

    #region Users

    public JObject FindUser(string login) => Users[login?.ToLowerInvariant() ?? ""] as JObject;

    public JObject FindUserByKey(string key) => Users.Properties().Select(p => (JObject)p.Value).FirstOrDefault(u => (string)u["Key"] == key);

    /// <summary>Adds the user or sets the password and admin flag of the one there.</summary>
    public JObject SetUser(string login, string password, bool isAdmin)
    {
        login = login.Trim().ToLowerInvariant();
        var user = FindUser(login);
        if (user == null)
        {
            Users[login] = user = new JObject
            {
                ["Key"] = Guid.NewGuid().ToString(), ["Text"] = login, ["Login"] = login, ["Displayname"] = login,
                ["Firstname"] = "", ["Lastname"] = "", ["Email"] = "", ["IsAdmin"] = false, ["Active"] = true,
                ["NumLogins"] = 0, ["BadLogins"] = 0, ["LastLogin"] = DateTime.MinValue, ["LastActivity"] = DateTime.MinValue
            };
        }
        user["IsAdmin"] = isAdmin;
        SetPassword(user, password);
        Save();
        return user;
    }

    void SetPassword(JObject user, string password)
    {
        var salt = RandomNumberGenerator.GetBytes(16);
        user["Salt"] = Convert.ToBase64String(salt);
        user["PasswordHash"] = Hash(password, salt);
    }

    static string Hash(string password, byte[] salt) => Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(password, salt, 20000, HashAlgorithmName.SHA256, 32));

    /// <summary>The user whose login and password these are, when active; counts the good and bad logins.</summary>
    public JObject CheckLogin(string login, string password)
    {
        var user = FindUser(login);
        if (user == null)
            return null;
        bool ok = (bool)user["Active"] && (string)user["PasswordHash"] == Hash(password, Convert.FromBase64String((string)user["Salt"]));
        if (ok)
        {
            user["NumLogins"] = (int)user["NumLogins"] + 1;
            user["LastLogin"] = DateTime.UtcNow;
        }
        else
            user["BadLogins"] = (int)user["BadLogins"] + 1;
        Save();
        return ok ? user : null;
    }

    /// <summary>Copies the profile fields of a sent UserItem (an admin also sets IsAdmin and Active); a non-empty Password becomes the new one.</summary>
    public void UpdateUser(JObject user, JObject item, bool asAdmin)
    {
        var fields = new List<string> { "Text", "Description", "Displayname", "Firstname", "Lastname", "Email", "Gender" };
        if (asAdmin)
            fields.AddRange(new[] { "IsAdmin", "Active" });
        foreach (var f in fields.Where(f => !IsNull(item[f])))
            user[f] = f == "Email" ? ((string)item[f]).ToLowerInvariant() : item[f];
        if (!string.IsNullOrEmpty((string)Or(item["Password"], null)))
            SetPassword(user, (string)item["Password"]);
        Save();
    }

    /// <summary>The user as the client's UserItem, without the password.</summary>
    public static JObject UserItem(JObject user, int sessions, string projectKey)
    {
        var item = (JObject)user.DeepClone();
        item.Remove("PasswordHash");
        item.Remove("Salt");
        item["SessionCount"] = sessions;
        item["ProjectKey"] = projectKey;
        return item;
    }

    #endregion

    #region Projects

    public JObject Project(string key) => Projects[key ?? ""] as JObject ?? throw new InvalidOperationException("Unknown project " + key);

    public IEnumerable<JObject> ProjectInfos => Projects.Properties().Select(p => (JObject)p.Value["Info"]).OrderBy(i => (string)i["Name"]);

    /// <summary>A new project from a ProjectInfo; it keeps the sent Key when that is free.</summary>
    public JObject AddProject(JObject info, string login)
    {
        string key = (string)Or(info["Key"], null);
        if (string.IsNullOrEmpty(key) || Projects[key] != null)
            key = Guid.NewGuid().ToString();
        var now = DateTime.UtcNow;
        var pi = new JObject
        {
            ["Key"] = key, ["Status"] = Or(info["Status"], "Planning"), ["Name"] = info["Name"], ["Manager"] = Or(info["Manager"], login),
            ["Description"] = info["Description"], ["TaskCount"] = 0, ["NewTaskCount"] = Or(info["NewTaskCount"], 0),
            ["StartDate"] = info["StartDate"], ["EndDate"] = info["EndDate"], ["Created"] = now, ["CreatedBy"] = login, ["Changed"] = now, ["ChangedBy"] = login
        };
        var settings = new JObject
        {
            ["Key"] = key, ["Text"] = pi["Name"], ["Description"] = pi["Description"], ["Manager"] = pi["Manager"], ["ProjectState"] = pi["Status"],
            ["StartDate"] = pi["StartDate"], ["EndDate"] = pi["EndDate"], ["NewTaskCount"] = pi["NewTaskCount"]
        };
        Projects[key] = new JObject
        {
            ["Info"] = pi, ["Settings"] = settings, ["Tasks"] = new JObject(), ["Groups"] = new JObject(), ["Baselines"] = new JObject(), ["ServerBaselines"] = new JObject()
        };
        Save();
        return pi;
    }

    public void DeleteProject(string key)
    {
        Projects.Remove(key);
        m_History.Remove(key);
        Save();
    }

    public (List<List<Change>> Undo, List<List<Change>> Redo) History(string key) =>
        m_History.TryGetValue(key, out var h) ? h : m_History[key] = (new List<List<Change>>(), new List<List<Change>>());

    /// <summary>The client's ModelStateInfo: undo/redo state and the project dates.</summary>
    public JObject ModelState(string key)
    {
        var settings = Project(key)["Settings"];
        var info = Project(key)["Info"];
        return new JObject
        {
            ["CanUndo"] = History(key).Undo.Count > 0, ["CanRedo"] = History(key).Redo.Count > 0,
            ["StartDate"] = Or(settings["StartDate"], info["StartDate"]), ["EndDate"] = Or(settings["EndDate"], info["EndDate"]),
            ["NewTaskCount"] = Or(settings["NewTaskCount"], 0)
        };
    }

    public JObject FullGlobalData() => new JObject(GlobalColls.Select(c => new JProperty(c, new JArray(((JObject)Global[c]).PropertyValues()))));

    public static JObject FullLocalData(JObject project) => new JObject(LocalColls.Select(c => new JProperty(c, new JArray(((JObject)project[c]).PropertyValues()))));

    #endregion

    #region Change sets

    JObject CollOf(JObject project, string coll) => (JObject)(GlobalColls.Contains(coll) ? Global[coll] : project[coll]);

    /// <summary>The changes a ChangedGlobalData or ChangedLocalData stands for: its items whole, and its RemovedKeys found in the stored collections.</summary>
    public List<Change> ChangesOf(JObject project, JToken changed, string[] colls)
    {
        var list = new List<Change>();
        if (IsNull(changed))
            return list;
        foreach (var coll in colls)
            foreach (var item in Arr(changed[coll]).OfType<JObject>().Where(i => !string.IsNullOrEmpty((string)i["Key"])))
                list.Add(new Change(coll, (string)item["Key"], item));
        foreach (var key in Arr(changed["RemovedKeys"]).Select(k => (string)k).Where(k => k != null))
        {
            var coll = colls.FirstOrDefault(c => CollOf(project, c)[key] != null);
            if (coll != null)
                list.Add(new Change(coll, key, null));
        }
        return list;
    }

    /// <summary>
    /// Applies the changes and returns their inverse. global/local receive what changed as ChangedGlobalData and
    /// ChangedLocalData: the stored items, AddedKeys (keys that were not there), RemovedKeys and RemovedItems
    /// (Key, ItemType, Text of what was removed).
    /// </summary>
    public List<Change> Apply(JObject project, List<Change> changes, string login, out JObject global, out JObject local, out bool settingsChanged)
    {
        global = new JObject(GlobalColls.Concat(new[] { "AddedKeys", "RemovedKeys", "RemovedItems" }).Select(c => new JProperty(c, new JArray())));
        local = new JObject(LocalColls.Concat(new[] { "AddedKeys", "RemovedKeys", "RemovedItems" }).Select(c => new JProperty(c, new JArray())));
        settingsChanged = false;
        var inverse = new List<Change>();
        foreach (var c in changes)
        {
            if (c.Coll == "Settings")
            {
                inverse.Add(new Change("Settings", null, (JObject)project["Settings"].DeepClone()));
                project["Settings"] = c.Value;
                settingsChanged = true;
                continue;
            }
            var coll = CollOf(project, c.Coll);
            var before = (JObject)coll[c.Key]?.DeepClone();
            var target = GlobalColls.Contains(c.Coll) ? global : local;
            if (c.Value != null)
            {
                coll[c.Key] = c.Value;
                ((JArray)target[c.Coll]).Add(c.Value);
                if (before == null)
                    ((JArray)target["AddedKeys"]).Add(c.Key);
            }
            else if (before != null)
            {
                coll.Remove(c.Key);
                ((JArray)target["RemovedKeys"]).Add(c.Key);
                string type = c.Coll == "Calendars" && ShortType((string)before["$type"]) == "ResourceCalendar" ? "ResourceCalendar" : ItemTypes[c.Coll];
                ((JArray)target["RemovedItems"]).Add(new JObject { ["Key"] = c.Key, ["ItemType"] = type, ["Text"] = before["Text"] });
            }
            else
                continue;
            inverse.Add(new Change(c.Coll, c.Key, before));
        }
        inverse.Reverse();
        if (changes.Count > 0)
        {
            var info = (JObject)project["Info"];
            var settings = project["Settings"];
            info["Name"] = Or(settings["Text"], info["Name"]);
            info["Description"] = Or(settings["Description"], info["Description"]);
            info["Manager"] = Or(settings["Manager"], info["Manager"]);
            info["Status"] = Or(settings["ProjectState"], info["Status"]);
            info["StartDate"] = Or(settings["StartDate"], info["StartDate"]);
            info["EndDate"] = Or(settings["EndDate"], info["EndDate"]);
            info["NewTaskCount"] = Or(settings["NewTaskCount"], info["NewTaskCount"]);
            info["TaskCount"] = ((JObject)project["Tasks"]).Count;
            info["Changed"] = DateTime.UtcNow;
            info["ChangedBy"] = login;
            Save();
        }
        return inverse;
    }

    /// <summary>Keeps a change set's inverse for Undo (a new change drops the Redo list).</summary>
    public void PushUndo(string key, List<Change> inverse, bool clearRedo)
    {
        var h = History(key);
        h.Undo.Add(inverse);
        if (h.Undo.Count > MaxHistory)
            h.Undo.RemoveAt(0);
        if (clearRedo)
            h.Redo.Clear();
    }

    #endregion

    #region Resource allocations

    /// <summary>
    /// The client's ResourceAllocationExternal entries: one per resource relation of each stored task of the projects
    /// other than projectKey that ends on or after minDate (an ISO date; none: every task).
    /// </summary>
    public IEnumerable<JObject> ForeignAllocations(string projectKey, JToken minDate) =>
        from p in Projects.Properties().Where(p => p.Name != projectKey)
        from task in ((JObject)p.Value["Tasks"]).PropertyValues().OfType<JObject>()
        where Date(task["EndDate"]).ToUniversalTime() >= Date(minDate).ToUniversalTime()
        from rel in Arr(task["Resources"]).OfType<JObject>()
        let resourceKey = First(rel, "Resource", "ResourceKey")
        where resourceKey != null
        select new JObject
        {
            ["ResourceKey"] = resourceKey, ["ProjectKey"] = p.Name, ["ProjectText"] = p.Value["Info"]["Name"], ["TaskKey"] = task["Key"],
            ["SplitRootItemKey"] = First(task, "SplitRootItemKey", "SplitRootItem"), ["TaskText"] = task["Text"], ["Unit"] = Or(rel["Unit"], 1),
            ["TaskCalendarKey"] = First(task, "CalendarKey", "Calendar"), ["TaskCalendarCombinationMode"] = task["ProjectCalendarCombinationMode"],
            ["StartDate"] = task["StartDate"], ["EndDate"] = task["EndDate"], ["TaskStatus"] = task["Status"], ["Priority"] = task["Priority"],
            ["PercentDone"] = Or(task["PercentDone"], 0)
        };

    #endregion

    #region Baselines

    /// <summary>A baseline of the stored tasks, in the shape JsonParsers.ParseProjectBaseline reads, kept with the project.</summary>
    public JObject CreateBaseline(JObject project, string text, string description, JObject parameters)
    {
        string key = Guid.NewGuid().ToString();
        var items = new JArray();
        foreach (var task in ((JObject)project["Tasks"]).PropertyValues().OfType<JObject>().Where(t => !string.IsNullOrEmpty((string)t["Key"])))
        {
            DateTime start = Date(task["StartDate"]), end = Date(task["EndDate"]);
            items.Add(new JObject
            {
                ["BaselineKey"] = key, ["TaskKey"] = task["Key"], ["SplitRootItemKey"] = First(task, "SplitRootItemKey", "SplitRootItem"),
                ["StartDate"] = Or(task["StartDate"], start), ["EndDate"] = Or(task["EndDate"], end),
                ["TotalWork"] = TimeSpan.FromHours(Arr(task["Works"]).Sum(w => Num(w as JObject, "WorkHours"))).ToString("c"),
                ["TotalCost"] = TotalCost(task, start, end),
                ["Duration"] = Or(task["Duration"], (end > start ? end - start : TimeSpan.Zero).ToString("c")),
                ["DurationType"] = task["DurationType"], ["TaskType"] = task["TaskType"], ["IsMilestone"] = Or(task["IsMilestone"], false),
                ["Status"] = task["Status"], ["CalendarKey"] = First(task, "CalendarKey", "Calendar"),
                ["ProjectCalendarCombinationMode"] = task["ProjectCalendarCombinationMode"],
                ["Resources"] = Keys(task["Resources"], "Resource", "ResourceKey"),
                ["Predecessors"] = Keys(First(task, "Predecessors", "Dependencies"), "PredecessorKey"),
                ["Successors"] = Keys(task["Successors"], "SuccessorKey")
            });
        }
        var baseline = new JObject
        {
            ["Key"] = key, ["Text"] = text, ["Description"] = description, ["Visible"] = Or(parameters?["Visible"], true),
            ["SnapshotDate"] = DateTime.Now, ["BaselineType"] = Or(parameters?["BaselineType"], "Draft"), ["Items"] = items
        };
        project["ServerBaselines"][key] = baseline;
        Save();
        return baseline;
    }

    /// <summary>The keys of a relation list: plain strings, or objects with the named key member.</summary>
    static JArray Keys(JToken relations, params string[] members) =>
        new JArray(Arr(relations).Select(r => r.Type == JTokenType.String ? (string)r : (string)First((JObject)r, members)).Where(k => k != null));

    /// <summary>
    /// The task's cost like CalculationExtensions.TotalCost, without calendars: 8 working hours on each weekday
    /// between start and end; a cancelled task counts by its percent done.
    /// </summary>
    decimal TotalCost(JObject task, DateTime start, DateTime end)
    {
        double factor = (string)task["Status"] == "Cancelled" ? Num(task, "PercentDone") : 1;
        double hours = (bool?)Or(task["IsMilestone"], false) == true ? 0
            : (string)task["DurationType"] == "TotalWorkingHours" && TimeSpan.TryParse((string)task["Duration"], CultureInfo.InvariantCulture, out var d) ? d.TotalHours
            : WorkingHours(start, end);
        double days = start == default || end <= start ? 0 : Math.Ceiling((end - start).TotalDays);
        double cost = (Num(task, "CostPerHour") * hours + Num(task, "CostPerCalendarDay") * days) * factor + Num(task, "FixedCost");
        foreach (var rel in Arr(task["Resources"]).OfType<JObject>())
        {
            if (Global["Resources"][(string)First(rel, "Resource", "ResourceKey") ?? ""] is JObject res)
                cost += (Num(res, "CostPerHour") * hours * ((double?)Or(rel["Unit"], null) ?? 1) + Num(res, "CostPerCalendarDay") * days) * factor + Num(res, "FixedCost");
        }
        return (decimal)cost;
    }

    static double WorkingHours(DateTime start, DateTime end)
    {
        if (start == default || end <= start || (end - start).TotalDays > 36600)
            return 0;
        double hours = 0;
        for (var day = start.Date; day < end; day = day.AddDays(1))
        {
            if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                hours += ((end < day.AddDays(1) ? end : day.AddDays(1)) - (start > day ? start : day)).TotalHours / 3;
        }
        return hours;
    }

    #endregion
}
