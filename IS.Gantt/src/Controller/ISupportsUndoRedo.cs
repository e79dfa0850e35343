namespace IS.Gantt.Controller
{
    /// <summary>
    /// A data source whose state can be taken as a memento and set back from one.
    /// </summary>
    public interface ISupportsUndoRedo<T>
    {
        Memento<T> GetMemento();
        void SetMemento(Memento<T> memento);
    }
}
