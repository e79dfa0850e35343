// Stands in for Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase and ShimBase<T>: the base of every
// generated shim. A shim of a static class names its type; an instance shim is bound to one object, a new
// uninitialized one when none is given.
using System;
using System.Runtime.Serialization;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    public abstract class ShimBase
    {
        protected ShimBase(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
        }
    }

    public abstract class ShimBase<T> : ShimBase
    {
        protected ShimBase()
            : this((T)FormatterServices.GetUninitializedObject(typeof(T)))
        {
        }

        protected ShimBase(T instance)
            : base(typeof(T))
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
            Instance = instance;
        }

        public T Instance { get; }
    }
}
