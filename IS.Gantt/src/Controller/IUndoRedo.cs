namespace IS.Gantt.Controller
{
    /// <summary>
    /// Marks an undo-redo handler.
    /// </summary>
    public interface IUndoRedo
    {
    }
}
