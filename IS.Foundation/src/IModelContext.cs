using System;

namespace IS.Foundation
{
    /// <summary>
    /// The context that items belong to: it knows the controller above it and resolves item keys
    /// (ActiveLink targets) back into the items of the model.
    /// </summary>
    public interface IModelContext : IController
    {
        object ParentController { get; }

        IActiveLinkTarget ResolveItem(Type type, string key);
    }
}
