using System;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// A background thread that runs one piece of work whenever it is pulsed; between pulses it
    /// looks every interval milliseconds whether it was disposed. Wait blocks until the work
    /// asked for so far has run.
    /// </summary>
    public class PulsedWorkerThread : DisposableObject
    {
        #region Fields

        private readonly Action m_Work;
        private readonly int m_Interval;
        private readonly Thread m_Thread;
        private readonly AutoResetEvent m_Pulse = new AutoResetEvent(false);
        private readonly ManualResetEvent m_Idle = new ManualResetEvent(true);
        private readonly object m_StateLock = new object();
        private bool m_Pending;

        #endregion

        #region Constructor

        public PulsedWorkerThread(Action work, int interval)
        {
            m_Work = work;
            m_Interval = interval;
            m_Thread = new Thread(Run) { IsBackground = true, Name = "PulsedWorkerThread" };
        }

        #endregion

        #region Methods

        public void Start()
        {
            m_Thread.Start();
        }

        /// <summary>Asks for the work to run now.</summary>
        public void Pulse()
        {
            lock (m_StateLock)
            {
                m_Pending = true;
                m_Idle.Reset();
            }
            m_Pulse.Set();
        }

        /// <summary>
        /// Waits at most timeout milliseconds until no work is asked for or running; true when it
        /// got there.
        /// </summary>
        public bool Wait(int timeout)
        {
            return m_Idle.WaitOne(timeout);
        }

        private void Run()
        {
            while (!IsDisposed)
            {
                if (!m_Pulse.WaitOne(m_Interval))
                {
                    continue;
                }
                if (IsDisposed)
                {
                    break;
                }
                lock (m_StateLock)
                {
                    m_Pending = false;
                    m_Idle.Reset();
                }
                try
                {
                    m_Work();
                }
                catch (Exception ex)
                {
                    Logging.LogError(ex);
                }
                lock (m_StateLock)
                {
                    if (!m_Pending)
                    {
                        m_Idle.Set();
                    }
                }
            }
            m_Idle.Set();
        }

        /// <summary>
        /// Stops the thread after the work running now; waiters are released.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            m_Pulse.Set();
            base.CleanupManagedResources();
        }

        #endregion
    }
}
