using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// The controller at the top of the tree. It owns the model, the status of the tree and the
    /// critical section, and broadcasts MainControllerMessages to its observers through a message
    /// broker that delivers them in order on a pool thread.
    /// Setting ControllerStatus keeps the status it replaces on a stack: RestoreControllerStatus
    /// goes back one step, ClearStatusStack back to the first status. The tree starts
    /// Interactive.
    /// </summary>
    public abstract class MainControllerFoundation : ControllerFoundation, IController, IObservable<MainControllerMessage>
    {
        #region Fields

        protected ModelContextFoundation m_Model;
        private readonly Lazy<Observable<MainControllerMessage>> m_MessageBroker = new Lazy<Observable<MainControllerMessage>>(() => new Observable<MainControllerMessage>());
        private readonly object m_StatusLock = new object();
        private readonly Stack<string> m_StatusStack = new Stack<string>();
        private string m_ControllerStatus = ControllerStati.Interactive;
        private int m_CriticalSection;

        #endregion

        #region Properties

        public ModelContextFoundation Model
        {
            get { return m_Model; }
        }

        public Lazy<Observable<MainControllerMessage>> MessageBroker
        {
            get { return m_MessageBroker; }
        }

        public string ControllerStatus
        {
            get { return m_ControllerStatus; }
            set
            {
                string oldStatus;
                lock (m_StatusLock)
                {
                    oldStatus = m_ControllerStatus;
                    m_StatusStack.Push(oldStatus);
                    m_ControllerStatus = value;
                }
                OnControllerStatusChanged(oldStatus, value);
            }
        }

        public bool IsCriticalSection
        {
            get { return Volatile.Read(ref m_CriticalSection) > 0; }
        }

        #endregion

        #region Constructor

        protected MainControllerFoundation(ModelContextFoundation model)
        {
            m_Model = model;
        }

        #endregion

        #region Methods

        /// <summary>Goes back to the status before the last one set; nothing when none is kept.</summary>
        public void RestoreControllerStatus()
        {
            string oldStatus, newStatus;
            lock (m_StatusLock)
            {
                if (m_StatusStack.Count == 0)
                {
                    return;
                }
                oldStatus = m_ControllerStatus;
                newStatus = m_StatusStack.Pop();
                m_ControllerStatus = newStatus;
            }
            OnControllerStatusChanged(oldStatus, newStatus);
        }

        /// <summary>Goes back to the first status kept and forgets the others.</summary>
        public void ClearStatusStack()
        {
            string oldStatus, newStatus;
            lock (m_StatusLock)
            {
                if (m_StatusStack.Count == 0)
                {
                    return;
                }
                oldStatus = m_ControllerStatus;
                newStatus = m_StatusStack.Last();
                m_StatusStack.Clear();
                m_ControllerStatus = newStatus;
            }
            OnControllerStatusChanged(oldStatus, newStatus);
        }

        private void OnControllerStatusChanged(string oldStatus, string newStatus)
        {
            if (oldStatus != newStatus)
            {
                NotifyControllerStatusChanged(oldStatus, newStatus);
            }
        }

        /// <summary>Critical sections nest; the tree is in one until the outermost one ends.</summary>
        public void BeginCriticalSection()
        {
            Interlocked.Increment(ref m_CriticalSection);
        }

        /// <summary>Ends the innermost critical section, or all of them when endAll is set.</summary>
        public void EndCriticalSection(bool endAll = false)
        {
            int current, next;
            do
            {
                current = Volatile.Read(ref m_CriticalSection);
                next = endAll ? 0 : Math.Max(0, current - 1);
            }
            while (Interlocked.CompareExchange(ref m_CriticalSection, next, current) != current);
        }

        public MainControllerMessage MessageFactory(string subject, object data)
        {
            return new MainControllerMessage(subject, data);
        }

        /// <summary>Queues the message for the observers and returns at once.</summary>
        public void SendMessage(MainControllerMessage message)
        {
            MessageBroker.Value.InvokeSendMessage(message);
        }

        public IDisposable Subscribe(IObserver<MainControllerMessage> observer)
        {
            return MessageBroker.Value.Subscribe(observer);
        }

        /// <summary>
        /// Disposes the sub-controllers, then tells the observers that no more messages come.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
            if (m_MessageBroker.IsValueCreated)
            {
                m_MessageBroker.Value.SendCompleted();
                m_MessageBroker.Value.Dispose();
            }
        }

        #endregion
    }
}
