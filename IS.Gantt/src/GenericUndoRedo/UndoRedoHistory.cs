/*
 * Keeps an undo and a redo stack of mementos for one subject. Do records a step, either directly
 * or inside a compound opened by BeginCompoundDo and closed by EndCompoundDo. Undo pops a memento,
 * restores it on the subject and pushes the inverse it returns onto the redo stack; Redo does the
 * reverse. A modified flag travels between the memento last replayed and the inverse it produces,
 * and Modified reports it. A single isolated memento can also be held outside both stacks.
 */
using System;

namespace GenericUndoRedo
{
    [System.Serializable]
    public class UndoRedoHistory<T>
    {
        private const int DEFAULT_CAPACITY = 100;

        /// <summary>
        /// Set while a memento is being restored, so that Do and DoIsolated ignore any steps raised
        /// by the restore itself.
        /// </summary>
        private bool inUndoRedo = false;
        [NonSerialized]
        private CompoundMemento<T> tempMemento = null;
        protected T subject;
        protected RoundStack<IMemento<T>> undoStack;
        protected RoundStack<IMemento<T>> redoStack;
        /// <summary>
        /// The memento most recently replayed by Undo or Redo; Modified reports its flag, and Clear
        /// sets it back to null.
        /// </summary>
        private IMemento<T> currentMemento = null;
        /// <summary>
        /// Held apart from both stacks: DoIsolated replaces it, and RedoIsolated replays it without
        /// consuming it.
        /// </summary>
        private IMemento<T> m_IsolatedMemento = null;
        public bool InUndoRedo
        {
            get { return inUndoRedo; }
        }
        public int UndoCount
        {
            get
            {
                return undoStack.Count;
            }
        }

        public int RedoCount
        {
            get
            {
                return redoStack.Count;
            }
        }

        private bool supportRedo = true;
        public bool SupportRedo
        {
            get
            {
                return supportRedo;
            }
            set
            {
                supportRedo = value;
            }
        }

        public bool CanUndo
        {
            get { return undoStack.Count != 0; }
        }

        public bool CanRedo
        {
            get { return redoStack.Count != 0; }
        }

        public bool Modified
        {
            get
            {
                if (currentMemento == null)
                {
                    return false;
                }
                return currentMemento.IsModified();
            }
        }

        public UndoRedoHistory(T subject)
            : this(subject, DEFAULT_CAPACITY)
        {
        }

        public UndoRedoHistory(T subject, int capacity)
        {
            this.subject = subject;
            undoStack = new RoundStack<IMemento<T>>(capacity);
            redoStack = new RoundStack<IMemento<T>>(capacity);
        }

        /// <summary>
        /// Calling this again while a compound is open keeps the same compound, so there is no
        /// nesting count and the first EndCompoundDo closes everything gathered so far.
        /// </summary>
        public void BeginCompoundDo()
        {
            if (tempMemento == null)
            {
                tempMemento = new CompoundMemento<T>();
            }
        }

        public void EndCompoundDo()
        {
            if (tempMemento != null)
            {
                // The whole compound is pushed as one undo entry, even when no step was added to
                // it.
                _Do(tempMemento);
                tempMemento = null;
            }
        }

        public void Do(IMemento<T> m)
        {
            if (!inUndoRedo)
            {
                if (tempMemento == null)
                {
                    _Do(m);
                }
                else
                {
                    tempMemento.Add(m);
                }
            }
        }

        private void _Do(IMemento<T> m)
        {
            // Recording a new step discards the redo history, so Redo only replays steps undone
            // after the last recorded change.
            redoStack.Clear();
            undoStack.Push(m);
        }

        public void Undo()
        {
            if (tempMemento != null)
            {

            }
            else
            {
                inUndoRedo = true;
                try
                {

                    IMemento<T> m = undoStack.Pop();

                    // The flag of the previously replayed memento is carried onto the new inverse.
                    // Example: after SetHistoryModified, Undo reads false from the cleared current
                    // memento, and Modified turns true because the popped step was flagged; a
                    // following Redo reads that true and flags its new inverse, while Modified
                    // turns false again.
                    bool isModified = false;
                    if (currentMemento != null)
                    {
                        isModified = currentMemento.IsModified();
                    }

                    currentMemento = m;

                    IMemento<T> old = m.Restore(subject);
                    if (isModified)
                    {
                        old.SetModified();
                    }

                    redoStack.Push(old);


                }
                catch (Exception)
                {
                    // The finally block clears inUndoRedo even when Restore throws; in that case
                    // the popped memento is pushed onto neither stack.
                    throw;
                }
                finally
                {
                    inUndoRedo = false;
                }
            }
        }

        public void Redo()
        {
            if (tempMemento != null)
            {

            }
            else
            {
                inUndoRedo = true;
                try
                {

                    IMemento<T> m = redoStack.Pop();

                    // Same flag transfer as in Undo, with the stacks swapped.
                    bool isModified = false;
                    if (currentMemento != null)
                    {
                        isModified = currentMemento.IsModified();
                    }

                    currentMemento = m;

                    IMemento<T> old = m.Restore(subject);

                    if (isModified)
                    {
                        old.SetModified();
                    }

                    undoStack.Push(old);

                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    inUndoRedo = false;
                }
            }
        }

        /// <summary>
        /// An open compound and the isolated memento are left as they are.
        /// </summary>
        public void Clear()
        {
            undoStack.Clear();
            redoStack.Clear();
            currentMemento = null;
        }

        public IMemento<T> PeekUndo()
        {
            if (undoStack.Count > 0)
            {
                return undoStack.Peek();
            }
            else
            {
                return null;
            }
        }

        public IMemento<T> PeekRedo()
        {
            if (redoStack.Count > 0)
            {
                return redoStack.Peek();
            }
            else
            {
                return null;
            }
        }

        public void SetHistoryModified()
        {
            // Slots in the stacks' item storage can be null, so only present mementos are flagged.
            foreach (var memento in undoStack.items)
            {
                if (memento != null)
                {
                    memento.SetModified();
                }
            }

            foreach (var memento in redoStack.items)
            {
                if (memento != null)
                {
                    memento.SetModified();
                }
            }

            // Every stacked step is flagged, while the current memento is cleared, so Modified
            // reads false until another step is replayed.
            ResetCurrentModified();
        }

        public void ResetCurrentModified()
        {
            if (currentMemento != null)
                currentMemento.ResetModified();
        }

        #region Isolated Undo/Redo

        public void DoIsolated(IMemento<T> m)
        {
            if (!inUndoRedo)
            {
                m_IsolatedMemento = m;
            }
        }

        public void RedoIsolated()
        {
            if (tempMemento != null)
            {
            }
            else
            {
                if (m_IsolatedMemento == null)
                    return;

                inUndoRedo = true;
                try
                {
                    IMemento<T> m = m_IsolatedMemento;

                    // The inverse returned by Restore is not kept, so the isolated memento stays
                    // set and can be replayed again.
                    m.Restore(subject);

                    if (m_IsolatedMemento != null)
                    {
                        m_IsolatedMemento.IsModified();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    inUndoRedo = false;
                }
            }
        }

        /// <summary>
        /// The isolated memento is pushed only when no compound is open, which also clears the redo
        /// stack; it stays set until ClearIsolated.
        /// </summary>
        public void SetUndoFromIsolated()
        {
            if (tempMemento == null && m_IsolatedMemento != null)
            {
                _Do(m_IsolatedMemento);
            }
        }

        public void ClearIsolated()
        {
            m_IsolatedMemento = null;
        }
        #endregion
    }
}
