/*
 * Sets the common contract for storage providers: abstract connect, open, save and read
 * operations, plus state flags, undo and redo, and an observer that passes string notifications to
 * overridable handlers. A provider reaches its storage controller and model through
 * ParentController, so Model and the undo members depend on the provider being attached to a
 * controller whose main controller holds a ModelClass. The observer is created in the constructor,
 * attached to sources by Subscribe, and disposed during cleanup.
 */
using IS.Gantt;
using IS.Gantt.Controller;
using IS.Foundation;
using System;
using System.Drawing;

namespace ProjectPlanner.ProjectProvider
{
    /// <summary>
    /// Abstract base class for the storage providers of the GanttStorageController
    /// </summary>
    public abstract class StorageProviderBase : SubControllerFoundation
    {
        protected IDisposable m_Unsubscriber;

        #region Properties
        public GanttStorageController Parent
        {
            get { return ParentController as GanttStorageController; }
        }

        public ModelClass Model
        {
            get
            {
                // Returns null while the provider has no parent or the parent has no main
                // controller.
                if (Parent == null || Parent.MainController == null)
                    return null;

                return Parent.MainController.Model as ModelClass;
            }
        }

        /// <summary>
        /// Nothing here assigns the field, so the base value stays Closed; derived classes override
        /// this to report their real state.
        /// </summary>
        public virtual ProjectProviderReadyStates ReadyState { get { return m_ReadyState; } }
        private ProjectProviderReadyStates m_ReadyState = ProjectProviderReadyStates.Closed;

        public Image Icon { get; set; }

        public Image SmallIcon { get; set; }

        public bool SupportsIncrementalUpdates { get; protected set; }
        public bool SupportsRealTimeUpdates { get; protected set; }
        public bool RealTimeUpdatesEnabled { get; set; }

        /// <summary>
        /// Reads the private field rather than the virtual ReadyState, so overriding ReadyState
        /// does not change this result.
        /// </summary>
        public virtual bool CanClose { get { return m_ReadyState == ProjectProviderReadyStates.Open; } }

        public virtual bool CanUndo { get { return Model.CanUndo; } }

        public virtual bool CanRedo { get { return Model.CanRedo; } }

        public Observable<string>.Observer Observer { get; protected set; }

        public abstract bool IsNew { get; }
        #endregion

        #region Constructor
        public StorageProviderBase() : base()
        {
            // Passes each notification, error and completion to the virtual handlers, which do
            // nothing unless overridden.
            Observer = new Observable<string>.Observer(
                value => OnNext(value),
                (Exception e) => OnError(e),
                () => OnCompleted()
                );
        }
        #endregion

        #region Methods
        public abstract bool Connect();

        public abstract bool Disconnect();

        public abstract bool Open();

        public abstract bool New();

        public abstract bool Close();

        public abstract bool Save();

        public abstract bool SaveRealTime();

        public abstract bool SaveProjectSettings();

        public virtual void Undo()
        {
            Model.Undo();
        }

        public virtual void Redo()
        {
            Model.Redo();
        }

        public virtual void OnNext(string value)
        {
        }

        public virtual void OnCompleted()
        {
        }

        public virtual void OnError(Exception e)
        {
        }

        public void Subscribe(IObservable<string> observable)
        {
            // Every subscribed source feeds the single shared Observer.
            observable.Subscribe(Observer);
        }

        public abstract bool ReadGlobalData();

        public abstract bool RefreshResourceAllocations();
        #endregion Methods

        #region Support Classes

        protected override void CleanupManagedResources()
        {
            // The observer is disposed before the base cleanup runs.
            Observer.Dispose();
            base.CleanupManagedResources();
        }
        #endregion

    }
}
