using System;

namespace IS.Foundation
{
    /// <summary>
    /// A reference to a model item held by its key. The item is looked up through the model
    /// context (IModelContext.ResolveItem) when it is first needed and kept until the key or the
    /// context changes, it is released, or it is disposed; then it is looked up again.
    /// </summary>
    [Serializable]
    public class ActiveLink<T> : DisposableObject where T : IActiveLinkTarget
    {
        #region Fields

        [NonSerialized]
        private IModelContext m_ModelContext;
        protected internal string m_Key;
        [NonSerialized]
        private T m_Item;

        #endregion

        #region Constructors

        public ActiveLink()
        {
        }

        public ActiveLink(IModelContext context)
        {
            m_ModelContext = context;
        }

        public ActiveLink(IModelContext context, string key)
            : this(context)
        {
            m_Key = key;
        }

        public ActiveLink(IModelContext context, T item)
            : this(context)
        {
            Item = item;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The context the key is resolved in; a different context drops the item held.
        /// </summary>
        public IModelContext ModelContext
        {
            get { return m_ModelContext; }
            set
            {
                if (!ReferenceEquals(m_ModelContext, value))
                {
                    m_ModelContext = value;
                    m_Item = default(T);
                }
            }
        }

        public string Key
        {
            get { return m_Key; }
            set
            {
                if (m_Key != value)
                {
                    m_Key = value;
                    m_Item = default(T);
                }
            }
        }

        public T Item
        {
            get
            {
                if (m_Item is DisposableObject disposable && disposable.IsDisposed)
                {
                    m_Item = default(T);
                }
                // The context is read once, as a Dispose on another thread may clear the field.
                var context = m_ModelContext;
                if (m_Item == null && !string.IsNullOrEmpty(m_Key) && context != null)
                {
                    m_Item = (T)context.ResolveItem(typeof(T), m_Key);
                }
                return m_Item;
            }
            set
            {
                m_Item = value;
                m_Key = value == null ? null : value.Key;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Forgets the item held and its key, so the link can be given another item (a relation
        /// cloned for another successor).
        /// </summary>
        public void ReleaseItem()
        {
            m_Item = default(T);
            m_Key = null;
        }

        public virtual object Clone(IModelContext targetContext)
        {
            return new ActiveLink<T>(targetContext, m_Key);
        }

        protected override void CleanupManagedResources()
        {
            m_Item = default(T);
            m_ModelContext = null;
            base.CleanupManagedResources();
        }

        #endregion
    }
}
