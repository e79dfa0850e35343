namespace IS.Foundation
{
    /// <summary>
    /// An item an <see cref="ActiveLink{T}"/> can point at: the link keeps its key and resolves it
    /// through the model context (IModelContext.ResolveItem).
    /// </summary>
    public interface IActiveLinkTarget
    {
        string Key { get; }
    }
}
