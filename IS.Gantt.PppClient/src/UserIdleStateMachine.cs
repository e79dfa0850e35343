/*
 * Tracks whether the user is Offline, Online, Busy or Away as a state machine reached through the
 * shared Instance. The public On* methods raise named events, the constructor's When tables pick
 * the next state, and entering a state raises StatusChanged with the matching status. Entering
 * Online starts a thread-pool timer that counts Counter down and raises IdleTimeout into Away once
 * the count falls below zero. Leaving Online stops that timer and restores the count.
 * MessageFilter turns mouse and keyboard input into OnUserAction calls, which restore the count
 * and bring Away back to Online.
 */
using System;
using System.Windows.Forms;

using IS.Foundation;
using IS.Gantt.CommandApi;

using Timer = System.Threading.Timer;

using static System.Threading.Interlocked;
using static IS.Foundation.Concurrency;
using static IS.Foundation.Logging;

namespace IS.Gantt.PppClient
{

    public class UserIdleStateMachine : StateMachine<UserIdleStateMachine>
    {
        public static UserIdleStateMachine Instance => Singleton<UserIdleStateMachine>.Instance;

        #region Events
        public event EventHandler<UserConnectionStatus> StatusChanged;

        public void OnStatusChanged(UserConnectionStatus status)
        {
            if (StatusChanged != null)
                StatusChanged(this, status);
        }

        #endregion
        private static Event e_Connect = new Event("Connect");
        private static Event e_Disconnect = new Event("Disconnect");
        private static Event e_UserBusy = new Event("UserBusy");
        private static Event e_EndBusy = new Event("EndBusy");
        private static Event e_IdleTimeout = new Event("IdleTimeout");
        private static Event e_UserAction = new Event("UserAction");
        private static Event e_Away = new Event("Away");
        private static Event e_Online = new Event("Online");
        private static Event e_Busy = new Event("Busy");

        public static State Offline = new State("Offline",
            (m, e, state, args) => {
                m.OnStatusChanged(UserConnectionStatus.Offline);
            }, null);

        /// <summary>
        /// The timer runs only while in Online. Leaving for Busy, Away or Offline stops it, so
        /// those states never time out, and re-entering Online starts a fresh count.
        /// </summary>
        public static State Online = new State("Online",
            (m, e, state, args) => {
                m.StartTimer(1000);
                m.OnStatusChanged(UserConnectionStatus.Online);
            },
            (m, e, state, args) => {
                m.StopTimer();
                m.Reset();
            });

        public static State Busy = new State("Busy",
            (m, e, state, args) => {
                m.OnStatusChanged(UserConnectionStatus.Busy);
            }, null);

        public static State Away = new State("Away",
            (m, e, state, args) => {
                m.OnStatusChanged(UserConnectionStatus.Away);
            }, null);

        /// <summary>
        /// Offline is the starting state. Connect and Online leave Offline, and Disconnect returns
        /// to it from the other three states. Online, Away and Busy let a caller set the status
        /// directly.
        /// </summary>
        public UserIdleStateMachine()
            : base(Offline)
        {
            Reset();

            Offline
                .When(e_Online, (m, s, e) => Online)
                .When(e_Connect, (m, s, e) => Online);

            Online
                .When(e_UserBusy, (m, s, e) => Busy)
                .When(e_Busy, (m, s, e) => Busy)
                .When(e_IdleTimeout, (m, s, e) => Away)
                .When(e_Away, (m, s, e) => Away)
                .When(e_Disconnect, (m, s, e) => Offline);

            Busy
                .When(e_EndBusy, (m, s, e) => Online)
                .When(e_Online, (m, s, e) => Online)
                .When(e_Away, (m, s, e) => Away)
                .When(e_Disconnect, (m, s, e) => Offline);

            Away
                .When(e_UserAction, (m, s, e) => Online)
                .When(e_Online, (m, s, e) => Online)
                .When(e_Busy, (m, s, e) => Busy)
                .When(e_Disconnect, (m, s, e) => Offline);
        }
        ~UserIdleStateMachine()
        {
            if (m_Timer != null)
                m_Timer.Dispose();
        }

        public void OnConnect()
        {
            EventHappens(e_Connect, null);
        }

        public void OnDisonnect()
        {
            EventHappens(e_Disconnect, null);
        }

        public void OnUserBusy()
        {
            EventHappens(e_UserBusy, null);
        }

        public void OnEndBusy()
        {
            EventHappens(e_EndBusy, null);
        }

        private void OnIdleTimeout()
        {
            EventHappens(e_IdleTimeout, null);
        }

        /// <summary>
        /// Restores the count before raising the event. In Online, where UserAction has no
        /// transition, input only postpones the idle timeout; from Away it returns to Online.
        /// </summary>
        public void OnUserAction()
        {
            Reset();
            EventHappens(e_UserAction, null);
        }

        public void OnAway()
        {
            EventHappens(e_Away, null);

        }

        public void OnOnline()
        {
            EventHappens(e_Online, null);
        }

        public void OnBusy()
        {
            EventHappens(e_Busy, null);
        }

        /// <summary>
        /// Idle countdown shared by the timer thread and input handlers. Starting from 31, the
        /// first tick comes after one second and then one every ten seconds. The count reaches -1
        /// on the 32nd tick, about 311 seconds with no input, and IdleTimeout then fires.
        /// </summary>
        private int Counter = 31;

        /// <summary>
        /// Writes only when the count has dropped below 30, so a burst of input right after a
        /// reset, while the count is still 30 or 31, just reads the field.
        /// </summary>
        private void Reset()
        {
            if (Counter < 30)
                LockFreeUpdate(ref Counter, 31);
        }


        private void ReportCounter()
        {
        }

        /// <summary>
        /// Returns early if a timer already exists, so timers never stack. The first tick comes
        /// after the given delay and later ones every ten seconds.
        /// </summary>
        private void StartTimer(uint milliseconds)
        {
            if (m_Timer != null)
                return;

            Reset();
            m_Timer = new Timer((e) => 
            {
                try
                {
                    // Decrement returns the new value. Exceptions are logged here instead of
                    // escaping the timer callback.
                    if (Decrement(ref Counter) < 0) { Reset(); OnIdleTimeout(); }
                }
                catch (Exception ex)
                {
                    LogError(ex, "Inline");
                }
        }, null, milliseconds, 10000);
        }

        /// <summary>
        /// Disposal errors are ignored, so stopping always goes on to restore the count.
        /// </summary>
        private void StopTimer()
        {
            try
            {
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }
            catch (Exception)
            {
            }
            Reset();
        }

        private Timer m_Timer;

        public class MessageFilter : IMessageFilter
        {

            private const int WM_LBUTTONDOWN = 0x201;
            private const int WM_KEYDOWN = 0x100;
            private const int WM_RBUTTONDOWN = 0x204;
            private const int WM_MBUTTONDOWN = 0x207;
            private const int WM_MOUSEWHEEL = 0x020A;
            private const int WM_MOUSEMOVE = 0x0200;
            /// <summary>
            /// Returning false lets every message, including the counted input, continue to its
            /// control, so the filter only observes. Each mouse move counts as activity.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_LBUTTONDOWN:
                    case WM_RBUTTONDOWN:
                    case WM_MBUTTONDOWN:
                    case WM_MOUSEWHEEL:
                    case WM_MOUSEMOVE:
                    case WM_KEYDOWN:
                            UserIdleStateMachine.Instance.OnUserAction();                            
                        break;
                }
                return false;
            }
        }
    }

    public class UserStatusEventArgs : EventArgs
    {
        public string LogIn { get; set; }
        public UserConnectionStatus Status { get; set; }
    }
}
