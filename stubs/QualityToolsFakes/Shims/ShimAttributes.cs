// Stands in for Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute and ShimMethodAttribute:
// the markers that name the type a shim class shims and the member a shim setter replaces.
using System;
using System.Reflection;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ShimClassAttribute : Attribute
    {
        public ShimClassAttribute(Type shimmedType)
        {
            ShimmedType = shimmedType;
        }

        public Type ShimmedType { get; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ShimMethodAttribute : Attribute
    {
        public ShimMethodAttribute(string name, int flags)
            : this(name, (BindingFlags)flags)
        {
        }

        public ShimMethodAttribute(string name, BindingFlags flags)
        {
            Name = name;
            BindingFlags = flags;
        }

        public string Name { get; }

        public BindingFlags BindingFlags { get; }
    }
}
