namespace IS.Foundation
{
    /// <summary>
    /// A controller that hangs below a parent controller; it reads its status from the parent.
    /// </summary>
    public interface ISubController : IController
    {
        object ParentController { get; }
    }
}
