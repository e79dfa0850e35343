using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.Foundation
{
    /// <summary>
    /// Base of the controllers: each holds its sub-controllers, one per type. The table is
    /// replaced as a whole on every change, so readers never lock.
    /// </summary>
    public abstract class ControllerFoundation : DisposableObject
    {
        #region Fields

        private Dictionary<Type, ISubController> m_SubControllers = new Dictionary<Type, ISubController>();

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Type, ISubController> SubControllers
        {
            get { return m_SubControllers; }
        }

        public ISubController this[Type type]
        {
            get { return SubController(type); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the sub-controller under its own type (replacing one of the same type) and
        /// makes this controller its parent.
        /// </summary>
        public void AddSubcontroller(ISubController subController)
        {
            lock (SyncObject)
            {
                var subControllers = new Dictionary<Type, ISubController>(m_SubControllers);
                subControllers[subController.GetType()] = subController;
                Concurrency.LockFreeUpdate(ref m_SubControllers, subControllers);
            }
            (subController as SubControllerFoundation)?.SetParentController(this);
            (subController as ModelContextFoundation)?.SetParentController(this);
        }

        /// <summary>The sub-controller registered under type, or null.</summary>
        public ISubController SubController(Type type)
        {
            ISubController result;
            if (type == null || !m_SubControllers.TryGetValue(type, out result))
            {
                return null;
            }
            return result;
        }

        /// <summary>The sub-controller of type T (else the first one that is a T), or null.</summary>
        public T SubController<T>() where T : class
        {
            return (SubController(typeof(T)) as T) ?? m_SubControllers.Values.OfType<T>().FirstOrDefault();
        }

        /// <summary>Clears every sub-controller.</summary>
        public virtual void Clear()
        {
            foreach (ISubController subController in m_SubControllers.Values)
            {
                (subController as ControllerFoundation)?.Clear();
            }
        }

        /// <summary>Tells every sub-controller that the status of the tree changed.</summary>
        protected void NotifyControllerStatusChanged(string oldStatus, string newStatus)
        {
            foreach (SubControllerFoundation subController in m_SubControllers.Values.OfType<SubControllerFoundation>())
            {
                subController.OnControllerStatusChanged(oldStatus, newStatus);
            }
        }

        /// <summary>
        /// Walks up the parents from parent to the main controller; null if there is none.
        /// </summary>
        internal static MainControllerFoundation FindMainController(object parent)
        {
            while (parent != null && !(parent is MainControllerFoundation))
            {
                parent = (parent as ISubController)?.ParentController;
            }
            return parent as MainControllerFoundation;
        }

        protected override void CleanupManagedResources()
        {
            foreach (ISubController subController in m_SubControllers.Values)
            {
                (subController as IDisposable)?.Dispose();
            }
            base.CleanupManagedResources();
        }

        #endregion
    }
}
