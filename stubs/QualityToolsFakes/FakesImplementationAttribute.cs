// Stands in for Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute and
// FakesImplementationOptions: the marker WebSocketSharp.Fakes puts on the stub members that belong to an instance.
using System;

namespace Microsoft.QualityTools.Testing.Fakes
{
    public enum FakesImplementationOptions
    {
        Instance
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class FakesImplementationAttribute : Attribute
    {
        public FakesImplementationAttribute(FakesImplementationOptions options)
        {
            Options = options;
        }

        public FakesImplementationOptions Options { get; }
    }
}
