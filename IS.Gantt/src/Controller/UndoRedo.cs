using System.Runtime.Serialization;
using GenericUndoRedo;
namespace IS.Gantt.Controller
{
    /// <summary>
    /// Implementation of the undo-redo infrastructure using mementos.
    /// </summary>
    /// <typeparam name="T">Can be any type that implements the IMemento interface.</typeparam>
    public class UndoRedo<T> : IUndoRedo where T : IMemento<T>,  ISerializable
    {
        /// <summary>
        /// A reference to the object that holds the actual data and that supports undo/redo.
        /// </summary>
        private ISupportsUndoRedo<T> m_Source;

        /// <summary>
        /// (Property) Gets a value indicating whether or not the datasource supports undo.
        /// </summary>
        public bool CanUndo
        {
            get { return m_Stack.CanUndo; }
        }

        /// <summary>
        /// (Property) Gets a value indicating whether or not the datasource supports redo.
        /// </summary>
        public bool CanRedo
        {
            get { return m_Stack.CanRedo; }
        }

        /// <summary>
        /// The actual undo-redo stack. It holds all the mementos (states) that have been created in the datasource.
        /// </summary>
       private UndoRedoStack<T> m_Stack = new UndoRedoStack<T>();

        /// <summary>
        /// Creates an instance of the <c>UndoRedo</c> class and specifies it's source.
        /// </summary>
        /// <param name="source">The source (which holds the data) of the undo/redo-information.</param>
        public UndoRedo(ISupportsUndoRedo<T> source)
        {
            // The source is stored as given. Undo, Redo and SetState all call it.
            m_Source = source;
        }

        /// <summary>
        /// Sets the source's state to the previous state.
        /// </summary>
        public void Undo()
        {
            // Undo moves the current state to the redo stack and returns the one below it. It
            // returns null when only one state is stored, which leaves the source unchanged.
            Memento<T> memento = m_Stack.GetUndoMemento();
            if (memento != null)
            {
                m_Source.SetMemento(memento);
            }
        }

        /// <summary>
        /// Applies the previously undone (if any) state to the source.
        /// </summary>
        public void Redo()
        {
            // Redo re-applies the most recently undone state. It returns null when nothing was
            // undone.
            Memento<T> memento = m_Stack.GetRedoMemento();
            if (memento != null)
            {
                m_Source.SetMemento(memento);
            }
        }

        /// <summary>
        /// Assigns the current state of the source to this object.
        /// </summary>
        public void SetState()
        {
            // Storing any new state clears the redo history.
            m_Stack.InsertMemento(m_Source.GetMemento());
        }
    }
}
