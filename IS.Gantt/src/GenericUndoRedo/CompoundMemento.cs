/*
 * Groups several undo steps into one memento that is restored as a single unit. Its restore
 * replays the gathered steps and returns a new compound holding their inverses, which can in turn
 * be restored to go back the other way.
 */
using System.Collections.Generic;

namespace GenericUndoRedo
{
    [System.Serializable]
    public class CompoundMemento<T> : IMemento<T>
    {
        protected bool Modified;
        public int Size
        {
            get { return mementos.Count; }
        }

        public void SetModified()
        {
            Modified = true;
        }

        public bool IsModified()
        {
            return Modified;
        }

        public void ResetModified()
        {
            Modified = false;
        }

        private List<IMemento<T>> mementos = new List<IMemento<T>>();

        public void Add(IMemento<T> m)
        {
            mementos.Add(m);
        }

        public CompoundMemento<T> Restore(T target)
        {
            CompoundMemento<T> newMemento = new CompoundMemento<T>();

            // Steps are replayed last-added first, and the inverse of the last step is added
            // first, so restoring the returned compound replays the inverses in the original order
            // again.
            for (int i = mementos.Count - 1; i >= 0; --i)
            {
                newMemento.Add(mementos[i].Restore(target));
            }

            return newMemento;
        }

        IMemento<T> IMemento<T>.Restore(T target)
        {
            return Restore(target);
        }
    }
}
