namespace IS.Foundation
{
    /// <summary>
    /// Anything that takes part in the controller tree (main controller, sub-controllers and
    /// model contexts) and reports the status the tree is in ("Initializing", "Loading",
    /// "Interactive", "Closing", ...).
    /// </summary>
    public interface IController
    {
        string ControllerStatus { get; }
    }
}
