/*
 * Drives an admin client connection through named states and events. Lifecycle callbacks and
 * incoming commands are turned into events for the base StateMachine, and the only transition
 * registered is Closed to ListUsers on Connect.
 */
using System;

using IS.Foundation;
using IS.Gantt.CommandApi;

namespace IS.Gantt.PppClient
{
    public class PppAdminClientStateMachine : StateMachine<PppAdminClientStateMachine>
    {
        public PppAdminClientStateMachine(State initial, PppAdminClient client)
            : base(initial)
        {
            this.Client = client;

            // No transitions for Disconnect, Error, Cancel or Next are registered in this class.
            s_Closed.When(e_Connect, (m, s, e) => s_ListUsers);
        }

        public PppAdminClient Client { get; private set; }

        public int DefaultTimeoutMilliseconds { get; set; }

        public void OnOpen()
        {
            EventHappens(e_Connect, null);
        }

        public void OnClose()
        {
            EventHappens(e_Disconnect, null);
        }

        /// <summary>
        /// The exception itself is not forwarded; only the Error event is raised, with no payload.
        /// </summary>
        public void OnError(Exception ex)
        {
            EventHappens(e_Error, null);
        }

        public void Cancel()
        {
            EventHappens(e_Cancel, null);
        }

        public void OnNext(GanttCommand command)
        {
            OnDataArrived(command);
        }

        public void OnDataArrived(GanttCommand command)
        {
            // The command travels as the Next event's payload, and OnNext takes the same path.
            this.EventHappens(e_Next, command);
        }

        #region States and Events

        // states
        public static State s_Closed = new State("Closed", (e, m, n, p) => { }, (e, m, n, p) => { });

        /// <summary>
        /// States and events are static, so every instance shares these objects. Both callbacks
        /// given to each State are empty.
        /// </summary>
        public static State s_ListUsers = new State("ListUsers", (e, m, n, p) => { }, (e, m, n, p) => { });

        // events
        public static Event e_Connect = new Event("Connect");
        public static Event e_Disconnect = new Event("Disconnect");
        public static Event e_Error = new Event("Error");
        public static Event e_Next = new Event("Next");
        public static Event e_Cancel = new Event("Cancel");

        #endregion // States and Events
    }
}
