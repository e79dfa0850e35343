namespace IS.Foundation
{
    /// <summary>
    /// A message passed along the controller tree (MainControllerMessage, FoundationMessage).
    /// </summary>
    public interface IFoundationMessage
    {
        string Subject { get; }
    }
}
