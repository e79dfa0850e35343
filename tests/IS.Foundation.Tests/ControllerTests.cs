/*
 * Tests the controller groundwork. The covered parts are a generic StateMachine with events,
 * transitions and enter/exit handlers, and a MainControllerFoundation that passes status changes
 * and Clear down a tree of sub-controllers. The tests also cover nested critical sections, an
 * Observable message channel with its Observer, and a PulsedWorkerThread. Door, Sub and Leaf are
 * small subclasses that log what the base classes call on them, so the tests can check the order
 * and the arguments.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class ControllerTests
    {
        #region Test doubles

        private class Door : StateMachine<Door>
        {
            public static readonly Event Open = new Event("Open");
            public static readonly Event Close = new Event("Close");
            public static readonly Event Kick = new Event("Kick");

            public readonly List<string> Log = new List<string>();

            public readonly State Closed;
            public readonly State Opened;

            /// <summary>
            /// Transitions are registered per state: Open only from Closed and Close only from
            /// Opened. Each lambda returns its target state read from the machine passed in as m.
            /// </summary>
            private Door(State closed, State opened) : base(closed)
            {
                Closed = closed;
                Opened = opened;
                Closed.When(Open, (m, s, e) => m.Opened);
                Opened.When(Close, (m, s, e) => m.Closed);
            }

            public static Door Create()
            {
                // Closed has both an enter and an exit handler, while Opened has only an enter
                // handler, so leaving Opened logs nothing. Each handler appends the argument given
                // to EventHappens.
                var closed = new State("Closed", (m, e, s, args) => m.Log.Add("enter Closed " + args), (m, s, e, args) => m.Log.Add("exit Closed " + args));
                var opened = new State("Opened", (m, e, s, args) => m.Log.Add("enter Opened " + args));
                return new Door(closed, opened);
            }
        }

        private class Main : MainControllerFoundation
        {
            public Main() : base(null) { }
        }

        private class Sub : SubControllerFoundation
        {
            public readonly List<string> Seen = new List<string>();
            public int Cleared;

            /// <summary>
            /// Records each change as old&gt;new and then calls the base handler, so the tests can
            /// compare the sequence seen at every level.
            /// </summary>
            public override void OnControllerStatusChanged(string oldStatus, string newStatus)
            {
                Seen.Add(oldStatus + ">" + newStatus);
                base.OnControllerStatusChanged(oldStatus, newStatus);
            }

            public override void Clear()
            {
                Cleared++;
                base.Clear();
            }
        }

        /// <summary>
        /// Inherits Sub's logging and is nested under a Sub to show that changes and Clear reach
        /// two levels down.
        /// </summary>
        private class Leaf : Sub { }

        #endregion

        [Fact]
        public void StateMachine_RunsExitThenEnterWithArgs_AndIgnoresUnknownEvents()
        {
            var door = Door.Create();

            // Kick has no transition anywhere and Close has none from Closed, so both are ignored:
            // the state stays Closed and no handler runs.
            door.EventHappens(Door.Kick, "x");
            door.EventHappens(Door.Close, "x");
            Assert.Same(door.Closed, door.CurrentState);
            Assert.Empty(door.Log);

            door.EventHappens(Door.Open, "key");
            Assert.Same(door.Opened, door.CurrentState);
            Assert.Same(door.Closed, door.PreviousState);
            // The old state's exit handler runs before the new state's enter handler, and both get
            // the same argument.
            Assert.Equal(new[] { "exit Closed key", "enter Opened key" }, door.Log);

            door.EventHappens(Door.Close);
            Assert.Same(door.Closed, door.CurrentState);
            // Without an argument the handler gets a value that concatenates as empty, so the log
            // line ends in a space.
            Assert.Equal("enter Closed ", door.Log[2]);
        }

        [Fact]
        public void MainController_PassesStatusChangesDownToNestedSubControllers()
        {
            var main = new Main();
            var sub = new Sub();
            var leaf = new Leaf();
            // The leaf is attached to sub before sub joins main, yet its MainController still
            // resolves to main. New controllers start as Interactive.
            sub.AddSubcontroller(leaf);
            main.AddSubcontroller(sub);

            Assert.Same(main, leaf.MainController);
            Assert.Same(sub, main.SubController<Sub>());
            Assert.Equal("Interactive", leaf.ControllerStatus);

            // Statuses form a stack: RestoreControllerStatus steps back from Loading to
            // Initializing. After ClearStatusStack, a restore falls back to Interactive instead of
            // Initializing, which gives the five transitions expected below.
            main.ControllerStatus = "Initializing";
            main.ControllerStatus = "Loading";
            main.RestoreControllerStatus();
            Assert.Equal("Initializing", leaf.ControllerStatus);
            main.ControllerStatus = "Closing";
            main.ClearStatusStack();
            main.RestoreControllerStatus();

            var expected = new[] { "Interactive>Initializing", "Initializing>Loading", "Loading>Initializing", "Initializing>Closing", "Closing>Interactive" };
            Assert.Equal(expected, sub.Seen);
            Assert.Equal(expected, leaf.Seen);
            Assert.Equal("Interactive", main.ControllerStatus);

            // Clear reaches each sub-controller exactly once, including the nested leaf.
            main.Clear();
            Assert.Equal(1, sub.Cleared);
            Assert.Equal(1, leaf.Cleared);
        }

        [Fact]
        public void CriticalSections_Nest()
        {
            var main = new Main();
            // Begins are counted, so two Begins need two Ends before IsCriticalSection turns
            // false. The surplus End afterwards is absorbed, since a single Begin makes it true
            // again.
            main.BeginCriticalSection();
            main.BeginCriticalSection();
            main.EndCriticalSection();
            Assert.True(main.IsCriticalSection);
            main.EndCriticalSection(false);
            Assert.False(main.IsCriticalSection);
            main.EndCriticalSection();
            main.BeginCriticalSection();
            Assert.True(main.IsCriticalSection);
        }

        [Fact]
        public void MainController_DeliversMessagesInOrder_AndCompletesOnDispose()
        {
            var main = new Main();
            var received = new List<string>();
            var done = new ManualResetEventSlim();
            var completed = false;
            // The first handler collects Subject plus Data and sets the event at the third
            // message, so the test can wait for delivery. The third handler records completion.
            var observer = new Observable<MainControllerMessage>.Observer(
                m => { lock (received) { received.Add(m.Subject + m.Data); if (received.Count == 3) done.Set(); } },
                null,
                () => completed = true);
            observer.Subscribe(main);
            // Subscribing the same observer twice must still give each message once, or the
            // expected three-item sequence would not match.
            observer.Subscribe(main);

            main.SendMessage(main.MessageFactory("A", 1));
            // Null data concatenates as empty, giving "B".
            main.SendMessage(main.MessageFactory("B", null));
            main.SendMessage(main.MessageFactory("C", 3));

            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "A1", "B", "C3" }, received);
            // Disposing the main controller calls the observer's completion handler.
            main.Dispose();
            Assert.True(completed);
        }

        [Fact]
        public void Observer_LeavesSource_AndGetsOwnExceptionsAsErrors()
        {
            var source = new Observable<string>();
            var got = new List<string>();
            Exception error = null;
            // An exception thrown by the message handler goes to the observer's error handler and
            // not to the sender. After Unsubscribe, later messages no longer arrive.
            var observer = new Observable<string>.Observer(s => { if (s == "bad") throw new InvalidOperationException(); got.Add(s); }, ex => error = ex, null);
            observer.Subscribe(source);

            source.SendMessage("one");
            source.SendMessage("bad");
            observer.Unsubscribe(source);
            source.SendMessage("two");

            Assert.Equal(new[] { "one" }, got);
            Assert.IsType<InvalidOperationException>(error);
        }

        [Fact]
        public void PulsedWorkerThread_WaitReturnsAfterThePulsedWorkRan()
        {
            int runs = 0;
            // After Pulse, Wait(5000) must return true, and by then the work, which sleeps 50 ms,
            // has counted exactly one run. Volatile.Read sees the worker thread's increment.
            using (var worker = new PulsedWorkerThread(() => { Thread.Sleep(50); Interlocked.Increment(ref runs); }, 60000))
            {
                worker.Start();
                worker.Pulse();
                Assert.True(worker.Wait(5000));
                Assert.Equal(1, Volatile.Read(ref runs));
            }
        }
    }
}
