namespace IS.Foundation
{
    /// <summary>
    /// A controller below another one. Its status is the status of the tree it hangs in, read
    /// from the parent; status changes are passed down to its own sub-controllers.
    /// </summary>
    public abstract class SubControllerFoundation : ControllerFoundation, ISubController
    {
        #region Fields

        private object m_ParentController;

        #endregion

        #region Properties

        public object ParentController
        {
            get { return m_ParentController; }
        }

        /// <summary>The main controller at the top of the tree, or null.</summary>
        public MainControllerFoundation MainController
        {
            get { return FindMainController(m_ParentController); }
        }

        public string ControllerStatus
        {
            get { return (m_ParentController as IController)?.ControllerStatus; }
        }

        #endregion

        #region Methods

        internal void SetParentController(object parent)
        {
            m_ParentController = parent;
            OnParentControllerChanged();
        }

        /// <summary>Called when the controller has been given its parent.</summary>
        protected virtual void OnParentControllerChanged()
        {
        }

        public virtual void OnControllerStatusChanged(string oldStatus, string newStatus)
        {
            NotifyControllerStatusChanged(oldStatus, newStatus);
        }

        public bool HasInterface<T>()
        {
            return this is T;
        }

        #endregion
    }
}
