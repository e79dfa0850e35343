// Stands in for Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime: BindProperty makes a delegate of the
// given type that calls a property's getter or setter on the stub, which the stub hands to its observer.
using System;
using System.Reflection;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public static class StubRuntime
    {
        public static Delegate BindProperty(Type delegateType, object target, Type declaringType, string propertyName, bool getter, Type propertyType)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            PropertyInfo property = declaringType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, propertyType, Type.EmptyTypes, null);
            MethodInfo accessor = property == null ? null : (getter ? property.GetGetMethod(true) : property.GetSetMethod(true));
            if (accessor == null)
            {
                throw new MissingMethodException(declaringType.FullName, (getter ? "get_" : "set_") + propertyName);
            }
            return Delegate.CreateDelegate(delegateType, target, accessor);
        }
    }
}
