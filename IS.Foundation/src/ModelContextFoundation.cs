using System;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// Base of the model contexts. A context registered with a controller takes part in the
    /// controller tree as a sub-controller: its status and critical section are the main
    /// controller's, and its messages go out through the main controller.
    /// </summary>
    public abstract class ModelContextFoundation : ControllerFoundation, IModelContext, ISubController
    {
        #region Fields

        private object m_ParentController;
        private int m_LayoutVersion;

        #endregion

        #region Properties

        public object ParentController
        {
            get { return m_ParentController; }
        }

        /// <summary>The main controller at the top of the tree, or null.</summary>
        public MainControllerFoundation MainController
        {
            get { return ControllerFoundation.FindMainController(m_ParentController); }
        }

        public virtual string ControllerStatus
        {
            get { return (m_ParentController as IController)?.ControllerStatus; }
        }

        public bool IsCriticalSection
        {
            get
            {
                MainControllerFoundation main = MainController;
                return main != null && main.IsCriticalSection;
            }
        }

        public abstract bool IsBindingSuspended { get; }

        #endregion

        #region Methods

        internal void SetParentController(object parent)
        {
            m_ParentController = parent;
        }

        public abstract IActiveLinkTarget ResolveItem(Type type, string key);

        /// <summary>Marks every layout computed so far as out of date.</summary>
        public void NextLayoutVersion()
        {
            Interlocked.Increment(ref m_LayoutVersion);
        }

        /// <summary>
        /// Hands the message to the main controller's observers (wrapped in a
        /// MainControllerMessage with the same subject where it is none).
        /// </summary>
        public virtual void SendMessage(IFoundationMessage message)
        {
            MainControllerFoundation main = MainController;
            if (main != null)
            {
                main.SendMessage(message as MainControllerMessage ?? new MainControllerMessage(message.Subject, message));
            }
        }

        #endregion
    }
}
