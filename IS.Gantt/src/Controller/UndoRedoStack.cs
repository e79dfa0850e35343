/*
 * Keeps two stacks of mementos, and the top of the undo stack is the current state. Undo moves the
 * current state onto the redo stack and returns the new top. Redo moves a state back and returns
 * it. Inserting a new state discards the redo history.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IS.Gantt.Controller
{
    /// <summary>
    /// A generic stack the holds all the undo-redo data.
    /// </summary>
    /// <typeparam name="T">The type of object that the stack works with.</typeparam>
    public class UndoRedoStack<T> where T : ISerializable
    {
        public bool CanUndo
        {
            // The bottom entry is the initial state, so undo needs at least two entries. After one
            // insert undo is unavailable; after two inserts, undo returns the first state.
            get { return UndoStack.Count > 1; }
        }

        public bool CanRedo
        {
            get { return RedoStack.Count > 0; }
        }

        public Memento<T> GetUndoMemento()
        {
            if (CanUndo)
            {
                RedoStack.Push(UndoStack.Pop());
                return UndoStack.Peek();
            }
            return null;
        }

        public Memento<T> GetRedoMemento()
        {
            if (CanRedo)
            {
                Memento<T> memento = RedoStack.Pop();
                UndoStack.Push(memento);
                return memento;
            }
            return null;
        }

        public void InsertMemento(Memento<T> memento)
        {
            if (memento != null)
            {
                UndoStack.Push(memento);
                // Null mementos are ignored. A real new state clears every pending redo.
                RedoStack.Clear();
            }
        }

        private Stack<Memento<T>> UndoStack = new Stack<Memento<T>>();
        private Stack<Memento<T>> RedoStack = new Stack<Memento<T>>();
    }
}
