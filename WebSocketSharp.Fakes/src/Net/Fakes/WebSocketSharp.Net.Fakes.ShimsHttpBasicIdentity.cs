using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Net.Fakes
{
    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.HttpBasicIdentity"/>.
    /// </summary>
    [ShimClass(typeof (HttpBasicIdentity))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of HttpBasicIdentity")]
    public class ShimHttpBasicIdentity : ShimBase<HttpBasicIdentity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpBasicIdentity"/> class.
        /// </summary>
        public ShimHttpBasicIdentity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpBasicIdentity"/> class.
        /// </summary>
        public ShimHttpBasicIdentity(HttpBasicIdentity instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Specifies that the shims of this type should redirect to the runtime proxy (pass through to the original method).
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // This goes through the Behavior setter, so it affects every HttpBasicIdentity.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Specifies that the shims of this type should throw a NotImplementedException when a shim is not set and it is accessed.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Members without a shim then throw NotImplementedException instead of running the
            // original code.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the behavior of this shim when members are called and no delegates are set.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // The behaviour is keyed by type, so the last value assigned wins for all
                // instances.
                ShimBehaviors.AttachToType(typeof (HttpBasicIdentity), value);
            }
        }
        /// <summary>
        /// Binds the shim to the target instance of the shimmed type specified.
        /// </summary>
        /// <param name="target">The target instance that the methods should work on.</param>
        /// <returns>The shim instance with the target bound.</returns> 
        public ShimHttpBasicIdentity Bind(System.Security.Principal.IIdentity target)
        {
            // A null target stops here, before ShimRuntime.Bind.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // IIdentity is the bound interface, matching this method's parameter type.
            ShimRuntime.Bind<HttpBasicIdentity, ShimHttpBasicIdentity, System.Security.Principal.IIdentity>(this, target);

            return this;
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpBasicIdentity.HttpBasicIdentity(System.String, System.String)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.HttpBasicIdentity, System.String, System.String> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.HttpBasicIdentity, System.String, System.String> ConstructorStringString
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // The instance is null because the object is still being built, so this covers
                // every construction. The delegate receives the new object and then the two
                // strings, in the order of the Type array.
                ShimRuntime.SetShimNonPublicInstance(value, typeof (HttpBasicIdentity), null, ".ctor", typeof (void), new Type[] { typeof (System.String), typeof (System.String) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpBasicIdentity.Password"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> PasswordGet
        {
            // The compiler names the Password getter get_Password, and that accessor name, not the
            // property name, identifies the member.
            [ShimMethod("get_Password", 20)]
            set
            {
                // Uncurrify adapts the parameterless Func to one that takes the instance.
                // base.Instance limits the replacement to the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpBasicIdentity, System.String>(value), typeof (HttpBasicIdentity), base.Instance, "get_Password", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Provides the ability to supply replacements for members of all instances of <see cref="WebSocketSharp.Net.HttpBasicIdentity"/>.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the shim of <see cref="HttpBasicIdentity.Password"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpBasicIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpBasicIdentity, System.String> PasswordGet
            {
                [ShimMethod("get_Password", 20)]
                set
                {
                    // With a null instance, every HttpBasicIdentity returns this delegate's value.
                    // The delegate receives the instance itself, so no Uncurrify is needed.
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpBasicIdentity), null, "get_Password", typeof (System.String), new Type[0]);
                }
            }
        }
    }
}
