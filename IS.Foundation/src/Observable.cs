/*
 * Holds observers in an array that Subscribe and Unsubscribe replace as a whole under SyncObject,
 * so SendMessage can walk a snapshot without taking the lock. InvokeSendMessage puts messages on a
 * concurrent queue and uses the m_Delivering flag so that at most one pool thread drains it at a
 * time, which keeps delivery in queue order. The nested Observer wraps three delegates and keeps
 * one subscription handle per source, all of which it releases when disposed. Disposing the
 * Observable drops its observers and any messages still queued.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// A source of messages for any number of observers. SendMessage delivers on the calling
    /// thread; InvokeSendMessage queues the message and returns, the queue is delivered in order
    /// on a pool thread. An exception an observer throws from OnNext goes to its OnError.
    /// </summary>
    public class Observable<T> : DisposableObject, IObservable<T>
    {
        #region Fields

        /// <summary>
        /// Never changed in place: a new array is assigned, so a delivery loop already running
        /// keeps its old copy, and an observer added during delivery gets only later messages.
        /// </summary>
        private IObserver<T>[] m_Observers = new IObserver<T>[0];
        private readonly ConcurrentQueue<T> m_Queue = new ConcurrentQueue<T>();
        /// <summary>
        /// 1 while a pool thread owns the queue and 0 otherwise; it is only changed through
        /// Interlocked so two callers cannot both start a drain.
        /// </summary>
        private int m_Delivering;

        #endregion

        #region Properties

        /// <summary>Messages queued by InvokeSendMessage and not delivered yet.</summary>
        public float Workload
        {
            // A snapshot that may be stale as soon as it is read, since other threads enqueue and
            // dequeue concurrently.
            get { return m_Queue.Count; }
        }

        #endregion

        #region Methods

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null)
            {
                throw new ArgumentNullException(nameof(observer));
            }
            lock (SyncObject)
            {
                // A duplicate is not added, but a new Unsubscriber is still returned; disposing
                // any one of them removes the observer.
                if (!m_Observers.Contains(observer))
                {
                    m_Observers = m_Observers.Concat(new[] { observer }).ToArray();
                }
            }
            return new Unsubscriber(this, observer);
        }

        private void Unsubscribe(IObserver<T> observer)
        {
            lock (SyncObject)
            {
                m_Observers = m_Observers.Where(o => o != observer).ToArray();
            }
        }

        public void SendMessage(T message)
        {
            // The field is read once, so the loop sees one consistent array even if Subscribe or
            // Unsubscribe swaps it meanwhile.
            foreach (IObserver<T> observer in m_Observers)
            {
                try
                {
                    observer.OnNext(message);
                }
                catch (Exception ex)
                {
                    // If OnError itself throws, the exception leaves SendMessage and the remaining
                    // observers do not get this message.
                    observer.OnError(ex);
                }
            }
        }

        public void InvokeSendMessage(T message)
        {
            // Once disposed, messages are dropped without being queued.
            if (IsDisposed)
            {
                return;
            }
            m_Queue.Enqueue(message);
            // Only the caller that moves the flag from 0 to 1 schedules a drain. Later callers
            // just enqueue and rely on that drain, which keeps delivery on one thread.
            if (Interlocked.CompareExchange(ref m_Delivering, 1, 0) == 0)
            {
                ThreadPool.QueueUserWorkItem(DeliverQueue);
            }
        }

        private void DeliverQueue(object state)
        {
            do
            {
                T message;
                while (m_Queue.TryDequeue(out message))
                {
                    try
                    {
                        SendMessage(message);
                    }
                    catch (Exception ex)
                    {
                        // This catches what escapes SendMessage, which is an observer's OnError
                        // throwing. Logging it lets the loop go on with the next message.
                        Logging.LogError(ex);
                    }
                }
                Interlocked.Exchange(ref m_Delivering, 0);
                // A message queued after the loop ended but before the flag was cleared is picked
                // up here instead of waiting for the next InvokeSendMessage.
            }
            while (!m_Queue.IsEmpty && Interlocked.CompareExchange(ref m_Delivering, 1, 0) == 0);
        }

        /// <summary>
        /// Tells every observer that no more messages come and drops them.
        /// </summary>
        public void SendCompleted()
        {
            IObserver<T>[] observers;
            lock (SyncObject)
            {
                observers = m_Observers;
                // Later sends reach no one. OnCompleted is called outside the lock, so a handler
                // that calls back into this source does not run while the lock is held.
                m_Observers = new IObserver<T>[0];
            }
            foreach (IObserver<T> observer in observers)
            {
                observer.OnCompleted();
            }
        }

        protected override void CleanupManagedResources()
        {
            lock (SyncObject)
            {
                m_Observers = new IObserver<T>[0];
            }
            T message;
            // Pending messages are discarded. A drain already running on a pool thread then finds
            // the queue empty and stops.
            while (m_Queue.TryDequeue(out message))
            {
            }
            base.CleanupManagedResources();
        }

        #endregion

        #region Support Classes

        private sealed class Unsubscriber : IDisposable
        {
            private Observable<T> m_Source;
            private readonly IObserver<T> m_Observer;

            public Unsubscriber(Observable<T> source, IObserver<T> observer)
            {
                m_Source = source;
                m_Observer = observer;
            }

            public void Dispose()
            {
                // The swap to null makes Dispose idempotent: a second call sees null and does
                // nothing.
                Interlocked.Exchange(ref m_Source, null)?.Unsubscribe(m_Observer);
            }
        }

        /// <summary>
        /// An observer built from delegates that remembers what it is subscribed to, so it can
        /// leave one source or all of them. Once disposed it passes nothing on.
        /// </summary>
        public class Observer : DisposableObject, IObserver<T>
        {
            #region Fields

            private readonly Action<T> m_OnNext;
            private readonly Action<Exception> m_OnError;
            private readonly Action m_OnCompleted;
            /// <summary>
            /// Keyed by source, holding the handle that the source's Subscribe returned. Disposing
            /// that handle is how the observer leaves the source.
            /// </summary>
            private readonly Dictionary<IObservable<T>, IDisposable> m_Subscriptions = new Dictionary<IObservable<T>, IDisposable>();

            #endregion

            #region Constructor

            public Observer(Action<T> onNext, Action<Exception> onError, Action onCompleted)
            {
                m_OnNext = onNext;
                m_OnError = onError;
                m_OnCompleted = onCompleted;
            }

            #endregion

            #region Methods

            /// <summary>A source subscribed to already is not subscribed twice.</summary>
            public void Subscribe(IObservable<T> source)
            {
                lock (SyncObject)
                {
                    // After disposal no new subscription is made. The check sits under the same
                    // lock as UnsubscribeAll's copy and clear.
                    if (!IsDisposed && !m_Subscriptions.ContainsKey(source))
                    {
                        m_Subscriptions.Add(source, source.Subscribe(this));
                    }
                }
            }

            public void Unsubscribe(IObservable<T> source)
            {
                IDisposable subscription;
                lock (SyncObject)
                {
                    if (!m_Subscriptions.TryGetValue(source, out subscription))
                    {
                        return;
                    }
                    m_Subscriptions.Remove(source);
                }
                // Disposed outside the lock, so the source's own locking does not nest inside this
                // one.
                subscription.Dispose();
            }

            public void UnsubscribeAll()
            {
                IDisposable[] subscriptions;
                lock (SyncObject)
                {
                    subscriptions = m_Subscriptions.Values.ToArray();
                    m_Subscriptions.Clear();
                }
                foreach (IDisposable subscription in subscriptions)
                {
                    subscription.Dispose();
                }
            }

            public void OnNext(T value)
            {
                if (!IsDisposed && m_OnNext != null)
                {
                    m_OnNext(value);
                }
            }

            /// <summary>Without an error handler the error is logged.</summary>
            public void OnError(Exception error)
            {
                // A disposed observer drops errors silently; they are not logged either.
                if (IsDisposed)
                {
                    return;
                }
                if (m_OnError != null)
                {
                    m_OnError(error);
                }
                else
                {
                    Logging.LogError(error);
                }
            }

            public void OnCompleted()
            {
                if (!IsDisposed && m_OnCompleted != null)
                {
                    m_OnCompleted();
                }
            }

            protected override void CleanupManagedResources()
            {
                // Leaves every source first, so no source keeps a reference to this observer after
                // it is disposed.
                UnsubscribeAll();
                base.CleanupManagedResources();
            }

            #endregion
        }

        #endregion
    }
}
