using System;
using System.Collections.Specialized;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Net.Fakes
{
    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.HttpDigestIdentity"/>.
    /// </summary>
    [ShimClass(typeof (HttpDigestIdentity))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of HttpDigestIdentity")]
    public class ShimHttpDigestIdentity : ShimBase<HttpDigestIdentity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpDigestIdentity"/> class.
        /// </summary>
        public ShimHttpDigestIdentity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpDigestIdentity"/> class.
        /// </summary>
        public ShimHttpDigestIdentity(HttpDigestIdentity instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Algorithm"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> AlgorithmGet
        {
            // Getters are identified by their compiler-generated accessor name, here
            // get_Algorithm.
            [ShimMethod("get_Algorithm", 20)]
            set
            {
                // This is bound to base.Instance, so only the wrapped object changes.
                // AllInstances.AlgorithmGet covers every object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Algorithm", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Specifies that the shims of this type should redirect to the runtime proxy (pass through to the original method).
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // This is type-wide through Behavior and affects every HttpDigestIdentity, including
            // ones without a shim of their own.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Specifies that the shims of this type should throw a NotImplementedException when a shim is not set and it is accessed.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Any getter left without a shim then throws instead of returning the real value.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the behavior of this shim when members are called and no delegates are set.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // The behaviour is keyed by type, so a later assignment replaces an earlier one.
                ShimBehaviors.AttachToType(typeof (HttpDigestIdentity), value);
            }
        }
        /// <summary>
        /// Binds the shim to the target instance of the shimmed type specified.
        /// </summary>
        /// <param name="target">The target instance that the methods should work on.</param>
        /// <returns>The shim instance with the target bound.</returns> 
        public ShimHttpDigestIdentity Bind(System.Security.Principal.IIdentity target)
        {
            // A null target is rejected before ShimRuntime.Bind.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // IIdentity is the bound interface, as in the basic identity shim.
            ShimRuntime.Bind<HttpDigestIdentity, ShimHttpDigestIdentity, System.Security.Principal.IIdentity>(this, target);

            return this;
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Cnonce"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> CnonceGet
        {
            [ShimMethod("get_Cnonce", 20)]
            set
            {
                // Like the other getters here, this shim applies only to the wrapped instance.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Cnonce", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.HttpDigestIdentity(System.Collections.Specialized.NameValueCollection)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.HttpDigestIdentity, System.Collections.Specialized.NameValueCollection> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.HttpDigestIdentity, System.Collections.Specialized.NameValueCollection> ConstructorNameValueCollection
        {
            // 36 accompanies SetShimNonPublicInstance here, as it does in every other shim in
            // these files.
            [ShimMethod(".ctor", 36)]
            set
            {
                // This is static with a null instance because no object exists yet. The delegate
                // receives the new object and the collection, and this setter makes no check on
                // the collection.
                ShimRuntime.SetShimNonPublicInstance(value, typeof (HttpDigestIdentity), null, ".ctor", typeof (void), new Type[] { typeof (System.Collections.Specialized.NameValueCollection) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.IsValid(System.String, System.String, System.String, System.String)"/>.
        /// </summary>
        /// <value>A Func<System.String, System.String, System.String, System.String, System.Boolean> to set from a lambda.</value>
        public FakesDelegates.Func<System.String, System.String, System.String, System.String, System.Boolean> IsValidStringStringStringString
        {
            // IsValid is the only member here that is neither a getter nor a constructor, and it
            // is registered through the non-public path.
            [ShimMethod("IsValid", 36)]
            set
            {
                // The Boolean return type and the four String parameters identify the method. The
                // Uncurrify type arguments must list the same types, with the instance first and
                // Boolean last.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String, System.String, System.String, System.String, System.Boolean>(value), typeof (HttpDigestIdentity), base.Instance, "IsValid", typeof (System.Boolean), new Type[] { typeof (System.String), typeof (System.String), typeof (System.String), typeof (System.String) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Nc"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> NcGet
        {
            [ShimMethod("get_Nc", 20)]
            set
            {
                // Each getter shim replaces only its own accessor. Getters without a shim fall
                // back to whatever Behavior was set.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Nc", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Nonce"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> NonceGet
        {
            [ShimMethod("get_Nonce", 20)]
            set
            {
                // The accessor name get_Nonce must match the property exactly, or nothing is
                // replaced.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Nonce", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Opaque"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> OpaqueGet
        {
            [ShimMethod("get_Opaque", 20)]
            set
            {
                // This uses the same per-instance pattern as Algorithm: Uncurrify plus
                // base.Instance.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Opaque", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Qop"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> QopGet
        {
            [ShimMethod("get_Qop", 20)]
            set
            {
                // The Qop getter is replaced only for the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Qop", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Realm"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> RealmGet
        {
            [ShimMethod("get_Realm", 20)]
            set
            {
                // The Realm getter is replaced only for the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Realm", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Response"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> ResponseGet
        {
            [ShimMethod("get_Response", 20)]
            set
            {
                // The Response getter is replaced only for the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Response", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="HttpDigestIdentity.Uri"/>.
        /// </summary>
        /// <value>A Func<System.String> to set from a lambda.</value>
        public FakesDelegates.Func<System.String> UriGet
        {
            [ShimMethod("get_Uri", 20)]
            set
            {
                // The Uri getter is replaced only for the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.HttpDigestIdentity, System.String>(value), typeof (HttpDigestIdentity), base.Instance, "get_Uri", typeof (System.String), new Type[0]);
            }
        }

        /// <summary>
        /// Provides the ability to supply replacements for members of all instances of <see cref="WebSocketSharp.Net.HttpDigestIdentity"/>.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Algorithm"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> AlgorithmGet
            {
                // AllInstances delegates take the HttpDigestIdentity explicitly, so they pass a
                // null instance and need no Uncurrify.
                [ShimMethod("get_Algorithm", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Algorithm", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Cnonce"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> CnonceGet
            {
                [ShimMethod("get_Cnonce", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Cnonce", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.IsValid(System.String, System.String, System.String, System.String)"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String, System.String, System.String, System.String, System.Boolean> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String, System.String, System.String, System.String, System.Boolean> IsValidStringStringStringString
            {
                [ShimMethod("IsValid", 36)]
                set
                {
                    // This replaces IsValid on every instance. The delegate receives the instance
                    // and then the four strings, in the registered order.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof (HttpDigestIdentity), null, "IsValid", typeof (System.Boolean), new Type[] { typeof (System.String), typeof (System.String), typeof (System.String), typeof (System.String) });
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Nc"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> NcGet
            {
                [ShimMethod("get_Nc", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Nc", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Nonce"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> NonceGet
            {
                [ShimMethod("get_Nonce", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Nonce", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Opaque"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> OpaqueGet
            {
                [ShimMethod("get_Opaque", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Opaque", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Qop"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> QopGet
            {
                [ShimMethod("get_Qop", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Qop", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Realm"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> RealmGet
            {
                [ShimMethod("get_Realm", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Realm", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Response"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> ResponseGet
            {
                [ShimMethod("get_Response", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Response", typeof (System.String), new Type[0]);
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="HttpDigestIdentity.Uri"/> for all instances.
            /// </summary>
            /// <value>A Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> to set from a lambda.</value>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpDigestIdentity, System.String> UriGet
            {
                [ShimMethod("get_Uri", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (HttpDigestIdentity), null, "get_Uri", typeof (System.String), new Type[0]);
                }
            }
        }
    }
}
