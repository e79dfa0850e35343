using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace IS.Foundation
{
    /// <summary>
    /// Base of objects that own resources: Dispose runs both cleanups once, derived classes override
    /// CleanupManagedResources / CleanupUnmanagedResources. There is no finalizer, because the
    /// overrides touch other managed objects. SyncObject is the lock the derived classes share.
    /// </summary>
    [Serializable]
    public abstract class DisposableObject : IDisposable
    {
        #region Fields

        private readonly object m_SyncObject = new object();
        private volatile bool m_IsDisposed;

        #endregion

        #region Properties

        [Browsable(false)]
        [JsonIgnore]
        public object SyncObject
        {
            get { return m_SyncObject; }
        }

        [Browsable(false)]
        [JsonIgnore]
        public bool IsDisposed
        {
            get { return m_IsDisposed; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            lock (m_SyncObject)
            {
                if (m_IsDisposed)
                {
                    return;
                }
                m_IsDisposed = true;
            }
            CleanupManagedResources();
            CleanupUnmanagedResources();
        }

        protected virtual void CleanupManagedResources()
        {
        }

        protected virtual void CleanupUnmanagedResources()
        {
        }

        #endregion
    }
}
