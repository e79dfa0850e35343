using System.Collections.Generic;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// Bounded producer/consumer queue. Enqueue waits while the queue holds its capacity, Dequeue
    /// waits while it is empty. After Quit nothing more is taken in, waiting producers return and
    /// Dequeue hands out what is left, then returns false. Start opens the queue (again).
    /// </summary>
    public class BlockingQueue<T>
    {
        #region Fields

        private readonly Queue<T> m_Queue = new Queue<T>();
        private readonly int m_Capacity;
        private bool m_Quit = true;

        #endregion

        #region Constructors

        public BlockingQueue(int capacity)
        {
            m_Capacity = capacity;
        }

        #endregion

        #region Methods

        public void Start()
        {
            lock (m_Queue)
            {
                m_Quit = false;
            }
        }

        public void Quit()
        {
            lock (m_Queue)
            {
                m_Quit = true;
                Monitor.PulseAll(m_Queue);
            }
        }

        public void Clear()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
                Monitor.PulseAll(m_Queue);
            }
        }

        public void Enqueue(T item)
        {
            lock (m_Queue)
            {
                while (!m_Quit && m_Queue.Count >= m_Capacity)
                {
                    Monitor.Wait(m_Queue);
                }
                if (m_Quit)
                {
                    return;
                }
                m_Queue.Enqueue(item);
                Monitor.PulseAll(m_Queue);
            }
        }

        /// <summary>
        /// Takes the next item; false (and <paramref name="item"/> unchanged) once the queue is quit
        /// and empty.
        /// </summary>
        public bool Dequeue(ref T item)
        {
            lock (m_Queue)
            {
                while (!m_Quit && m_Queue.Count == 0)
                {
                    Monitor.Wait(m_Queue);
                }
                if (m_Queue.Count == 0)
                {
                    return false;
                }
                item = m_Queue.Dequeue();
                Monitor.PulseAll(m_Queue);
                return true;
            }
        }

        #endregion
    }
}
