namespace GenericUndoRedo
{
    /// <summary>
    /// A recorded state of target: Restore sets target back to it and returns the memento that
    /// undoes the restore. The modified flag tells whether the state differs from the saved one.
    /// </summary>
    public interface IMemento<T>
    {
        IMemento<T> Restore(T target);
        bool IsModified();
        void SetModified();
        void ResetModified();
    }
}
