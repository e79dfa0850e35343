/*
 * Writes Gantt projects to a SQL Server database and reads them back. The PlannerDatabase fixture
 * builds the Planner database once for the test class and hands out unconnected GanttSqlDB
 * instances aimed at it. Each test builds a GanttControl, stores it with WriteDB or UpdateDB, then
 * reads it into a fresh control by project key or counts table rows directly. Save, Read and Count
 * each open and dispose their own connection, so the only state tests share is the database
 * itself. Tests that count rows by key or text use a project name of their own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using Xunit;

namespace IS.Gantt.SqlServer.Tests
{
    /// <summary>
    /// The SQL Server stand-in with one database made the way CreateNewDatabaseDialog makes it
    /// (CREATE DATABASE, then sql/CreateDatabase.sql from the output folder through RunSqlScript).
    /// </summary>
    public sealed class PlannerDatabase : IDisposable
    {
        /// <summary>
        /// Default catalog for Open, and the database the constructor creates.
        /// </summary>
        public const string Name = "Planner";
        /// <summary>
        /// Resolved against the test output folder, so the script has to be copied there. A missing
        /// file makes RunSqlScript throw, as RunSqlScriptWithoutTheFileFails checks.
        /// </summary>
        public static readonly string Script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "CreateDatabase.sql");
        /// <summary>
        /// In-memory settings store that lives as long as the fixture.
        /// </summary>
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();

        /// <summary>
        /// Supplies the port, login and password that Open builds its connection from, and is
        /// disposed together with the fixture.
        /// </summary>
        public StandInServer Server { get; } = new StandInServer();

        /// <summary>
        /// The setting hooks are assigned before Create, so any setting read or saved while the
        /// database is made already goes to the dictionary.
        /// </summary>
        public PlannerDatabase()
        {
            // Connection settings go to this dictionary instead of the registry.
            Globals.GetSetting = key => m_Settings.TryGetValue(key, out string value) ? value : null;
            // The indexer overwrites a key saved earlier. GetSetting returns null for a key that
            // was never saved.
            Globals.SaveSetting = (key, value) => m_Settings[key] = value;
            // Builds the default database; later Create calls add more databases on the same
            // server.
            Create(Name);
        }

        /// <summary>
        /// The name is spliced into the statement text unquoted, so it must be a plain identifier
        /// such as Planner or OldPlanner.
        /// </summary>
        public void Create(string name)
        {
            // Connects through master, because the target catalog does not exist yet.
            using (GanttSqlDB db = Open("master"))
            {
                // Uses BaseConnect rather than Connect, as the other tests do whenever they need a
                // connection before or beside the normal checks.
                db.BaseConnect();
                db.ExecuteUpdateSQL("CREATE DATABASE " + name);
                // Switches the open connection to the new database, so the script's tables are
                // created there and not in master.
                db.ExecuteUpdateSQL("USE " + name);
                db.RunSqlScript(Script);
            }
        }

        /// <summary>
        /// The caller must call Connect or BaseConnect and dispose the instance. The server string
        /// uses SQL Server's host,port form and SQL login authentication with the server's
        /// credentials.
        /// </summary>
        public GanttSqlDB Open(string catalog = Name)
        {
            return new GanttSqlDB { DBServer = "127.0.0.1," + Server.Port, DBCatalog = catalog, DBWinSecurity = false, DBUser = Server.Login, DBPassword = Server.Password };
        }

        /// <summary>
        /// Disposing the server ends every database this fixture created.
        /// </summary>
        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// xUnit builds one PlannerDatabase for the whole class, so every test here works against the
    /// same databases and the rows earlier tests left behind.
    /// </summary>
    public class GanttSqlDBTests : IClassFixture<PlannerDatabase>
    {
        private readonly PlannerDatabase m_Db;

        public GanttSqlDBTests(PlannerDatabase db)
        {
            m_Db = db;
        }

        /// <summary>
        /// CreateControl is called before the control is used, as the program's controls are
        /// created, so AddTask and ReadDB have a ready controller.
        /// </summary>
        static GanttControl NewGantt()
        {
            var gantt = new GanttControl(new MainGanttControllerClass());
            gantt.CreateControl();
            return gantt;
        }

        /// <summary>
        /// Hour of a day in January 2024; for example, D(3, 0) is midnight on January 3.
        /// </summary>
        static DateTime D(int day, int hour) => new DateTime(2024, 1, day, hour, 0, 0);

        /// <summary>Two tasks (one after the other, the first with Alice on it), Alice on a part-time calendar, a baseline.</summary>
        static GanttControl SmallProject(string name)
        {
            var gantt = NewGantt();
            gantt.Project.Text = name;
            // Monday hours 8 to 12, Friday off, January 3 off, and a hard zero-unit availability
            // from January 8 to 12. SavedProjectIsReadBack checks each of these after the round
            // trip.
            var calendar = new ResourceCalendar(gantt.Model) { Text = "Part time " + name };
            calendar.AddWorkingHour(DayOfWeek.Monday, new WorkingHour(8, 12));
            calendar.SetWorkingDay(DayOfWeek.Friday, false);
            calendar.AddException(new CalendarException(D(3, 0), false));
            calendar.AddAvailability(D(8, 0), D(12, 0), 0, CalendarAvailabilityModes.Hard, "Holiday");
            gantt.CalendarList.Add(calendar);
            // Cost per hour of 40; the name carries the project name so row counts by text stay
            // distinct.
            var alice = gantt.AddResource("Alice " + name, "Mover", 40);
            // Links the resource to the calendar. The read test finds the calendar again only
            // through this key.
            alice.CalendarKey = calendar.Key;
            var pack = gantt.AddTask(D(1, 8), D(2, 17), "Pack");
            var carry = gantt.AddTask(D(4, 8), D(4, 17), "Carry");
            // Pack becomes Carry's predecessor.
            carry.AddOrUpdateDependency(pack);
            // Half units with the responsible flag set; the read test checks the flag.
            pack.AddOrUpdateResource(alice, 0.5, true);
            // Colour set through the template wrapper, unlike the individual style that
            // SavedProjectIsReadBack gives Carry.
            pack.FormatStyleWrapper.BackColor = Color.FromArgb(255, 200, 40, 40);
            // The baseline records both tasks, which is why DropProjectRemovesItsRows expects two
            // ProjectBaselineData rows.
            gantt.AddProjectBaseLine("Plan", "first plan", ProjectBaselineTypes.Planning, true);
            return gantt;
        }

        /// <summary>
        /// Returns the same control, so a call can be chained as in Read(Save(x).Project.Key).
        /// </summary>
        GanttControl Save(GanttControl gantt)
        {
            using (GanttSqlDB db = m_Db.Open())
            {
                Assert.True(db.Connect());
                db.WriteDB(gantt);
            }
            return gantt;
        }

        /// <summary>
        /// Reads into a new control, so nothing from the saved instance can leak into what is
        /// checked.
        /// </summary>
        GanttControl Read(string projectKey)
        {
            var gantt = NewGantt();
            using (GanttSqlDB db = m_Db.Open())
            {
                Assert.True(db.Connect());
                db.ReadDB(gantt, projectKey);
            }
            return gantt;
        }

        /// <summary>Rows of the table whose column holds the value.</summary>
        int Count(string table, string column, string value)
        {
            // Table and column go into the statement text, the value as @value. The result of
            // Connect is not asserted here.
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                var command = new SqlCommand("select count(*) from " + table + " WHERE " + column + "=@value", db.DBConn);
                command.Parameters.AddWithValue("@value", value);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void SavedProjectIsReadBack()
        {
            var saved = SmallProject("Office move");
            // Carry gets an own style as the Format page's "Individual style" saves it.
            TaskItem carry = saved.Tasks.Single(t => t.Text == "Carry");
            // A clone with TemplateAttributes set to null becomes an individual style, not a
            // template one.
            var own = (BarFormatStyle)carry.FormatStyle.Clone();
            own.TemplateAttributes = null;
            own.BackgroundStyle.Color = Color.Chartreuse;
            carry.FormatStyle = own;
            // Keys are kept through the round trip, so the saved project's key finds it again.
            var read = Read(Save(saved).Project.Key);

            Assert.Equal("Office move", read.Project.Text);
            // Sorted, because the order in which tasks are read back is not checked.
            Assert.Equal(new[] { "Carry", "Pack" }, read.Tasks.Select(t => t.Text).OrderBy(t => t));
            foreach (TaskItem task in saved.Tasks)
            {
                TaskItem back = read.Tasks.FindItemByKey(task.Key);
                Assert.Equal(task.StartDate, back.StartDate);
                Assert.Equal(task.EndDate, back.EndDate);
                // Compared through ToArgb, because System.Drawing's Color equality also compares
                // whether a colour is named.
                Assert.Equal(task.FormatStyleWrapper.BackColor.ToArgb(), back.FormatStyleWrapper.BackColor.ToArgb());
            }
            Assert.Equal(Color.Chartreuse.ToArgb(), read.Tasks.FindItemByKey(carry.Key).GetBackColor(255).ToArgb());
            TaskItem pack = read.Tasks.Single(t => t.Text == "Pack");
            // The dependency is stored by the predecessor's key.
            Assert.Equal(pack.Key, read.Tasks.Single(t => t.Text == "Carry").Dependencies.Single().PredecessorKey);

            ResourceItem alice = read.Resources.Single(r => r.Text == "Alice Office move");
            Assert.Equal(40, alice.CostPerHour);
            // Taken from the task that was read back, so this checks the stored assignment.
            ResourceRelation assignment = pack.Resources.Single();
            Assert.Equal(alice.Key, assignment.ResourceKey);
            Assert.True(assignment.Responsible);

            // IsType also checks that the calendar comes back as a ResourceCalendar and not a
            // plain calendar.
            var calendar = Assert.IsType<ResourceCalendar>(read.CalendarList.FindItemByKey(alice.CalendarKey));
            Assert.False(calendar.WorkingDays.IsWorkingDay(DayOfWeek.Friday));
            Assert.True(calendar.WorkingDays.IsWorkingDay(DayOfWeek.Monday));
            Assert.False(calendar.Exceptions.FindException(D(3, 0)).IsWorkingDay);
            Availability availability = calendar.Availabilities.Single();
            Assert.Equal("Holiday", availability.Text);
            Assert.Equal(0, availability.Units);
            Assert.Equal(D(8, 0), availability.StartDate);

            ProjectBaseline baseline = read.Model.ProjectBaselines.Single();
            Assert.Equal("Plan", baseline.Text);
            Assert.Equal(ProjectBaselineTypes.Planning, baseline.BaselineType);
            // Baseline items are keyed by task key, one for each saved task.
            Assert.Equal(saved.Tasks.Select(t => t.Key).OrderBy(k => k), baseline.Items.Keys.OrderBy(k => k));
        }

        [Fact]
        public void ProjectWithoutTasksIsSaved()
        {
            var gantt = NewGantt();
            gantt.Project.Text = "Empty";
            // A project with only a name must still round-trip.
            Assert.Equal("Empty", Read(Save(gantt).Project.Key).Project.Text);
        }

        [Fact]
        public void UpdateStoresChangedAndRemovedTasks()
        {
            // The same in-memory control is changed after saving, so UpdateDB has to store only
            // the differences.
            var gantt = Save(SmallProject("Update"));
            TaskItem pack = gantt.Tasks.Single(t => t.Text == "Pack");
            string carryKey = gantt.Tasks.Single(t => t.Text == "Carry").Key;
            pack.Text = "Pack boxes";
            // DeleteItem reports true for the removed task.
            Assert.True(gantt.DeleteItem(gantt.Tasks.FindItemByKey(carryKey)));
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                db.UpdateDB(gantt);
            }

            var read = Read(gantt.Project.Key);
            Assert.Equal("Pack boxes", read.Tasks.Single().Text);
            // The removed task's relation row, its link to Pack, has to go with it.
            Assert.Equal(0, Count("TaskRelations", "TaskKey", carryKey));
        }

        [Fact]
        public void UpdateStoresChangedAndRemovedAvailabilitiesOfALoadedCalendar()
        {
            var saved = SmallProject("Availabilities");
            var savedCalendar = (ResourceCalendar)saved.CalendarList.FindItemByKey(saved.Resources.Single().CalendarKey);
            // A second availability from January 15 to 16, so there is one to rename and one to
            // delete.
            savedCalendar.AddAvailability(D(15, 0), D(16, 0), 0, CalendarAvailabilityModes.Hard, "Course");
            // Edits are made on a control read from the database, so UpdateDB works on a loaded
            // calendar.
            var gantt = Read(Save(saved).Project.Key);
            var calendar = (ResourceCalendar)gantt.CalendarList.FindItemByKey(savedCalendar.Key);
            calendar.Availabilities.Single(a => a.Text == "Holiday").Text = "Long holiday";
            Assert.True(calendar.DeleteAvailability(calendar.Availabilities.Single(a => a.Text == "Course")));
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                db.UpdateDB(gantt);
            }

            var read = (ResourceCalendar)Read(gantt.Project.Key).CalendarList.FindItemByKey(savedCalendar.Key);
            // Only the renamed availability is left after the update.
            Assert.Equal(new[] { "Long holiday" }, read.Availabilities.Select(a => a.Text));
        }

        [Fact]
        public void DropProjectRemovesItsRows()
        {
            var gantt = Save(SmallProject("Drop"));
            string key = gantt.Project.Key;
            string baselineKey = gantt.Model.ProjectBaselines.Single().Key;
            // Counts before the drop show that the rows existed: two baseline items, two tasks,
            // and one allocation for Pack's single assignment.
            Assert.Equal(2, Count("ProjectBaselineData", "BaselineKey", baselineKey));
            Assert.Equal(2, Count("Tasks", "ProjectKey", key));
            Assert.Equal(1, Count("ResourceAllocations", "ProjectKey", key));

            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                // DropProject takes both the control and the key.
                db.DropProject(gantt, key);
                Assert.False(db.ProjectExists(key));
            }

            // Every table that is keyed by project must be empty for this key after the drop.
            foreach (string table in new[] { "Tasks", "Groups", "TaskRelations", "ResourceRelations", "Works", "ResourceAllocations", "ProjectBaselines", "ItemUserData" })
            {
                Assert.Equal(0, Count(table, "ProjectKey", key));
            }
            // Baseline items are counted by baseline key instead.
            Assert.Equal(0, Count("ProjectBaselineData", "BaselineKey", baselineKey));
            // Resources and calendars are shared by all projects and stay.
            Assert.Equal(1, Count("Resources", "ItemText", "Alice Drop"));
        }

        [Fact]
        public void ConnectRefusesAnOlderDatabase()
        {
            // A separate database, so lowering its version does not touch Planner.
            m_Db.Create("OldPlanner");
            using (GanttSqlDB db = m_Db.Open("OldPlanner"))
            {
                // BaseConnect reaches the database so the version row can be edited.
                db.BaseConnect();
                // Stores a version string older than the one this code expects.
                db.ExecuteUpdateSQL("update GlobalStringSettings set SettingsValue='4.9.9' WHERE SettingsKey='_DBVersion'");
            }

            using (GanttSqlDB db = m_Db.Open("OldPlanner"))
            {
                // A refused connection leaves IsConnected false and clears DBCatalog to an empty
                // string.
                Assert.False(db.Connect());
                Assert.False(db.IsConnected);
                Assert.Equal("", db.DBCatalog);
            }
        }

        [Fact]
        public void CreateUserRecordStoresTheLogin()
        {
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                // Assumes no other test made a user record for this login, since all tests share
                // the database.
                Assert.False(db.UserExists());
                Assert.True(db.CreateUserRecord() > 0);
                Assert.True(db.UserExists());
                // The password is not kept as it is, and UpdatePassword rewrites it only once it changed.
                string stored = StoredPassword(db);
                // The stored value differs from the plain password.
                Assert.NotEqual(db.DBPassword, stored);
                // With the password unchanged the stored value stays the same; after a change it
                // matches neither the old stored value nor the new plain text.
                Assert.True(db.UpdatePassword());
                Assert.Equal(stored, StoredPassword(db));
                db.DBPassword = "changed";
                Assert.True(db.UpdatePassword());
                Assert.NotEqual(stored, StoredPassword(db));
                Assert.NotEqual("changed", StoredPassword(db));
            }
        }

        /// <summary>
        /// Reads the Users row of the current login on the caller's open connection.
        /// </summary>
        static string StoredPassword(GanttSqlDB db)
        {
            var command = new SqlCommand("select Password from Users WHERE LogIn=@login", db.DBConn);
            command.Parameters.AddWithValue("@login", db.CurrentUser);
            return (string)command.ExecuteScalar();
        }

        [Fact]
        public void SubscriptionReadsWhileTheConnectionIsInUse()
        {
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                // The subscription's query is run by the ReadData handler, which stores the scalar
                // result for the assertions.
                var sub = db.AddSubscription("select count(*) from GlobalStringSettings");
                object read = null;
                sub.ReadData += (sender, e) => read = e.Command.ExecuteScalar();
                // A change notification reads on a worker thread while the main thread still reads on the connection.
                using (var reader = db.ExecuteSQL("select SettingsKey from GlobalStringSettings"))
                {
                    // The reader stays open, so the connection is busy when Requery runs.
                    Assert.True(reader.Read());
                    // Wait blocks until the worker has finished, and rethrows any exception from
                    // it.
                    Task.Run(() => sub.Requery()).Wait();
                }
                // A non-null result shows the handler's query ran, and a set LastReadServerDate
                // shows the read was recorded.
                Assert.NotNull(read);
                Assert.NotEqual(DateTime.MinValue, sub.LastReadServerDate);
            }
        }

        [Fact]
        public void PasswordWithASemicolonConnects()
        {
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                // Creates a second login whose password holds a semicolon, the separator between
                // keywords in a connection string.
                Assert.True(db.CreateDatabaseUser("carol", "pa;ss"));
            }
            using (GanttSqlDB db = m_Db.Open())
            {
                db.DBUser = "carol";
                db.DBPassword = "pa;ss";
                // Connecting with that login succeeds only if the semicolon is kept inside the
                // password value.
                Assert.True(db.BaseConnect());
            }
        }

        [Fact]
        public void RunSqlScriptWithoutTheFileFails()
        {
            using (GanttSqlDB db = m_Db.Open())
            {
                db.Connect();
                // A missing script raises a plain Exception whose message starts with the fixed
                // prefix.
                var e = Assert.Throws<Exception>(() => db.RunSqlScript(Path.Combine(Path.GetTempPath(), "missing.sql")));
                Assert.StartsWith("SqlScriptPath file not found", e.Message);
            }
        }
    }
}
