using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using Xunit;

namespace IS.Gantt.PppClient.Tests
{
    /// <summary>
    /// The client against the stand-in server: the state machine follows the server's answers.
    /// </summary>
    public class PppClientTests : IClassFixture<StandInServer>
    {
        /// <summary>
        /// Limit of each wait. WaitFor applies it to each message it takes, so a steady flow of
        /// other messages can stretch its total wait, while WaitForState and WaitUntil apply it to
        /// their whole loop.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly StandInServer m_Server;

        public PppClientTests(StandInServer server)
        {
            m_Server = server;
        }

        /// <summary>
        /// A client with its own model whose observer does what the storage provider does: it works
        /// off the queue and reports a loaded project back to the state machine.
        /// </summary>
        private sealed class Session : IObserver<string>, IDisposable
        {
            /// <summary>
            /// Each session owns its own controller and so its own model, so two sessions in one
            /// test act as two separate programs that share only the server.
            /// </summary>
            public readonly MainGanttControllerClass Controller = new MainGanttControllerClass();
            public readonly GanttControl Gantt;
            public readonly PppClient Client;
            public readonly BlockingCollection<string> Messages = new BlockingCollection<string>();
            public readonly BlockingCollection<Exception> Errors = new BlockingCollection<Exception>();

            public Session(int port, string user, string password, bool withChart = false)
            {
                if (withChart)
                {
                    // the chart the program shows: its rows come from the layout of the model
                    Gantt = new GanttControl(Controller) { Width = 800, Height = 400 };
                    Gantt.CreateControl();
                }
                // The client gets the controller's own model, so what it loads or receives from
                // the server shows in Model and, when withChart is set, in Gantt.
                Client = new PppClient(new ClientInfo("Tests", "1.0", Environment.MachineName, null), (ModelClass)Controller.Model)
                {
                    Server = "127.0.0.1",
                    Port = port,
                    User = user,
                    Password = password
                };
                // Subscribing in the constructor, before any test calls Connect, means no
                // notification from the connection is missed.
                Client.Subscribe(this);
            }

            public ModelClass Model => (ModelClass)Controller.Model;

            /// <summary>
            /// CommandEnqueued is handled here and never reaches Messages, so WaitFor cannot wait
            /// for it. OpenProject is added to Messages before OnProjectLoaded runs, so a test
            /// woken by it may still see the old state; that is why the tests follow
            /// WaitFor("OpenProject") with WaitForState.
            /// </summary>
            public void OnNext(string value)
            {
                if (value == "CommandEnqueued")
                    Client.ProcessCommandQueue(100);
                else
                    Messages.Add(value);
                if (value == "OpenProject")
                    Client.FSM.OnProjectLoaded();
            }

            public void OnError(Exception error) => Errors.Add(error);

            public void OnCompleted()
            {
            }

            /// <summary>
            /// Messages taken before the wanted one are dropped, and a message taken here is gone,
            /// so each WaitFor needs a new occurrence. It throws once a single take finds nothing
            /// within Timeout.
            /// </summary>
            public void WaitFor(string message)
            {
                string received;
                while (Messages.TryTake(out received, Timeout))
                {
                    if (received == message)
                        return;
                }
                throw new TimeoutException("No " + message + " from the client.");
            }

            /// <summary>
            /// Polls the current state every 20 ms until it matches, and once Timeout has passed
            /// throws, naming the state the client stayed in.
            /// </summary>
            public void WaitForState(PppClientStateMachine.State state)
            {
                var until = DateTime.UtcNow + Timeout;
                while (Client.FSM.CurrentState != state)
                {
                    if (DateTime.UtcNow > until)
                        throw new TimeoutException("The client stayed in " + Client.FSM.CurrentState + " instead of " + state + ".");
                    Thread.Sleep(20);
                }
            }

            /// <summary>
            /// The client is disposed before the controller whose model it was given; the chart,
            /// which exists only with withChart, goes last.
            /// </summary>
            public void Dispose()
            {
                Client.Dispose();
                Controller.Dispose();
                Gantt?.Dispose();
            }
        }

        [Fact]
        public void ConnectAddAProjectAndOpenIt()
        {
            string key;
            using (var anna = new Session(m_Server.Port, "anna", "secret"))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");
                // After Welcome the client stays in s_ProcessWelcome until it is told to open or
                // add a project.
                Assert.Same(PppClientStateMachine.s_ProcessWelcome, anna.Client.FSM.CurrentState);
                Assert.Equal("anna", anna.Client.LogIn);
                Assert.Equal("anna", anna.Client.CurrentUser);
                Assert.False(anna.Client.IsAdmin);
                Assert.NotNull(anna.Client.ServerInfo);

                anna.Client.AddProject(new ProjectInfo { Name = "Bridge", Manager = "anna", Description = "Over the river" });
                anna.WaitFor("OpenProject");
                // AddProject also opens the new project, so the client ends idle and connected
                // with a key for it.
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                key = anna.Client.ProjectKey;
                Assert.False(string.IsNullOrEmpty(key));
                Assert.Contains(anna.Client.ProjectsSorted, p => p.Key == key && p.Name == "Bridge");
                Assert.True(anna.Client.CanDeleteProject);
                Assert.Empty(anna.Errors);
                Assert.Equal("Bridge", anna.Model.Project.Text);
            }

            // The key outlives anna's session, so root, the administrator, shows that the project
            // lives on the server and is listed for another login.
            using (var root = new Session(m_Server.Port, "root", "rootpw"))
            {
                Assert.True(root.Client.Connect());
                root.WaitFor("Welcome");
                Assert.True(root.Client.IsAdmin);
                Assert.Contains(root.Client.ProjectsSorted, p => p.Key == key);

                root.Client.OpenProject(key, root.Client.UserItem);
                root.WaitFor("OpenProject");
                root.WaitForState(PppClientStateMachine.s_IdleConnected);
                Assert.Equal(key, root.Client.ProjectKey);
                Assert.Empty(root.Errors);
                Assert.Equal(key, root.Model.Project.Key);
                Assert.Equal("Bridge", root.Model.Project.Text);
                // A project loaded from the server leaves the model unmodified.
                Assert.False(root.Model.Modified);
            }
        }

        [Fact]
        public void TasksOneUserAddsAndChangesShowInTheOtherUsersChart()
        {
            // Both sessions build charts, so the last check can read the row that each task was
            // given in each model.
            using (var anna = new Session(m_Server.Port, "anna", "secret", true))
            using (var root = new Session(m_Server.Port, "root", "rootpw", true))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");
                anna.Client.AddProject(new ProjectInfo { Name = "House", Manager = "anna" });
                anna.WaitFor("OpenProject");
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                var walls = anna.Gantt.AddTask(new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 3, 17, 0, 0), "Walls");
                anna.Gantt.AddTask(new DateTime(2024, 1, 4, 8, 0, 0), new DateTime(2024, 1, 5, 17, 0, 0), "Roof");
                // PromoteChanges sends anna's two new tasks. Modified turning false while the
                // client is idle is taken as the point at which they have been sent.
                anna.Client.PromoteChanges();
                WaitUntil(() => !anna.Model.Modified && anna.Client.FSM.CurrentState == PppClientStateMachine.s_IdleConnected);

                Assert.True(root.Client.Connect());
                root.WaitFor("Welcome");
                // Opened with a null second argument, unlike the first test, which passes
                // UserItem.
                root.Client.OpenProject(anna.Client.ProjectKey, null);
                root.WaitFor("OpenProject");
                root.WaitForState(PppClientStateMachine.s_IdleConnected);
                // Sorted, because only the set of task texts is checked and not the order of the
                // model's tasks.
                Assert.Equal(new[] { "Roof", "Walls" }, root.Model.Tasks.Select(t => t.Text).OrderBy(t => t));

                walls.Text = "Brick walls";
                anna.Client.PromoteChanges();
                // Root does nothing here: the change reaches its model through the commands its
                // Session drains in OnNext, and it must not mark that model modified.
                WaitUntil(() => root.Model.Tasks.FindItemByKey(walls.Key).Text == "Brick walls");
                Assert.False(root.Model.Modified);
                WaitUntil(() => !anna.Model.Modified && anna.Client.FSM.CurrentState == PppClientStateMachine.s_IdleConnected);
                // both charts still show every task on a row of its own
                foreach (var session in new[] { anna, root })
                {
                    // The distinct non-negative row indexes must number two. Rows 0 and 1 give 2;
                    // two tasks on row 0, or one task on row -1, give 1.
                    Assert.Equal(2, session.Model.Tasks.Select(t => t.RowIndex).Where(row => row >= 0).Distinct().Count());
                }
                Assert.Empty(anna.Errors);
                Assert.Empty(root.Errors);
            }
        }

        /// <summary>
        /// Same polling as WaitForState, but for any condition over one or both sessions.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            var until = DateTime.UtcNow + Timeout;
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    throw new TimeoutException("The clients did not get there in time.");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ConnectWithAWrongPasswordIsRefused()
        {
            // Connect may fail with any exception type; the client must then be closed and hold no
            // UserInfo.
            using (var anna = new Session(m_Server.Port, "anna", "wrong"))
            {
                Assert.ThrowsAny<Exception>(() => anna.Client.Connect());
                Assert.False(anna.Client.IsConnected);
                Assert.Same(PppClientStateMachine.s_Closed, anna.Client.FSM.CurrentState);
                Assert.Null(anna.Client.UserInfo);
            }
        }

        [Fact]
        public void NothingChosenToOpenKeepsTheSessionForANewProject()
        {
            using (var anna = new Session(m_Server.Port, "anna", "secret"))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");

                // With no key the call settles at once, so the state is checked without waiting,
                // and the open session can still add a project afterwards.
                anna.Client.OpenProject(null, anna.Client.UserItem);
                Assert.Same(PppClientStateMachine.s_IdleConnected, anna.Client.FSM.CurrentState);
                Assert.True(anna.Client.IsConnected);
                anna.Client.AddProject(new ProjectInfo { Name = "Shed", Manager = "anna" });
                anna.WaitFor("OpenProject");
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                Assert.Equal("Shed", anna.Model.Project.Text);
            }
        }

        [Fact]
        public void DeletingAProjectOtherThanTheOpenOneReturnsToTheProjectList()
        {
            using (var anna = new Session(m_Server.Port, "anna", "secret"))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");
                anna.Client.AddProject(new ProjectInfo { Name = "Garage", Manager = "anna" });
                anna.WaitFor("OpenProject");
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                string garage = anna.Client.ProjectKey;
                anna.Client.AddProject(new ProjectInfo { Name = "Porch", Manager = "anna" });
                anna.WaitFor("OpenProject");
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                Assert.NotEqual(garage, anna.Client.ProjectKey);

                // Deleting a project that is not the open one brings a new Welcome and puts the
                // client back in s_ProcessWelcome with the refreshed list.
                anna.Client.DeleteProject(garage);
                anna.WaitFor("Welcome");
                Assert.Same(PppClientStateMachine.s_ProcessWelcome, anna.Client.FSM.CurrentState);
                Assert.DoesNotContain(anna.Client.ProjectsSorted, p => p.Key == garage);
                Assert.Contains(anna.Client.ProjectsSorted, p => p.Name == "Porch");
                Assert.Empty(anna.Errors);
            }
        }

        [Fact]
        public void AnErrorWhileOpeningClosesTheSession()
        {
            using (var anna = new Session(m_Server.Port, "anna", "secret"))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");

                // An unknown key ends in ConnectionClosed and s_Closed, with the failure reported
                // through OnError; TryTake waits up to Timeout for it.
                anna.Client.OpenProject("no-such-project", null);
                anna.WaitFor("ConnectionClosed");
                Assert.Same(PppClientStateMachine.s_Closed, anna.Client.FSM.CurrentState);
                Assert.False(anna.Client.IsConnected);
                Assert.True(anna.Errors.TryTake(out Exception error, Timeout));
                Assert.Contains("OpenProject", error.Message);
            }
        }

        [Fact]
        public void UndoAndRedoGoThroughTheServerAndDisconnectEndsTheSession()
        {
            using (var anna = new Session(m_Server.Port, "anna", "secret"))
            {
                Assert.True(anna.Client.Connect());
                anna.WaitFor("Welcome");
                anna.Client.AddProject(new ProjectInfo { Name = "Barn", Manager = "anna" });
                anna.WaitFor("OpenProject");
                anna.WaitForState(PppClientStateMachine.s_IdleConnected);
                // The task is added to the model directly, not through a chart, and is promoted
                // like any other change.
                var task = new TaskItem(anna.Model) { Text = "Fence" };
                anna.Model.Tasks.Add(task);
                anna.Client.PromoteChanges();
                WaitUntil(() => !anna.Model.Modified && anna.Client.FSM.CurrentState == PppClientStateMachine.s_IdleConnected);

                Assert.True(anna.Client.CanUndo);
                // Undo removes the task by its key and Redo brings the same key back. Each wait
                // also requires the idle state, so the next step starts from a settled client.
                anna.Client.Undo();
                WaitUntil(() => anna.Model.Tasks.FindItemByKey(task.Key) == null && anna.Client.FSM.CurrentState == PppClientStateMachine.s_IdleConnected);
                Assert.True(anna.Client.CanRedo);
                anna.Client.Redo();
                WaitUntil(() => anna.Model.Tasks.FindItemByKey(task.Key) != null && anna.Client.FSM.CurrentState == PppClientStateMachine.s_IdleConnected);

                // Disconnect is confirmed by a ConnectionClosed message, with no error reported.
                anna.Client.Disconnect();
                anna.WaitFor("ConnectionClosed");
                Assert.Empty(anna.Errors);
            }
        }
    }
}
