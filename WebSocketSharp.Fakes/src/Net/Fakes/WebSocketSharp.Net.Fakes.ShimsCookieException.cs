using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Net.Fakes
{
    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.CookieException"/>.
    /// </summary>
    [ShimClass(typeof (CookieException))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of CookieException")]
    public class ShimCookieException : ShimBase<CookieException>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCookieException"/> class.
        /// </summary>
        public ShimCookieException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimCookieException"/> class.
        /// </summary>
        public ShimCookieException(CookieException instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Specifies that the shims of this type should redirect to the runtime proxy (pass through to the original method).
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // This goes through the Behavior setter, so the choice applies to every
            // CookieException and not only to the instance this shim wraps.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Specifies that the shims of this type should throw a NotImplementedException when a shim is not set and it is accessed.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Members without a shim then throw instead of running the real code. This makes calls
            // that a test did not plan for visible.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the behavior of this shim when members are called and no delegates are set.
        /// </summary>
        public static IShimBehavior Behavior
        {
            // The property is write-only, so a test can set the fallback behaviour but cannot read
            // it back through this shim.
            set
            {
                // The behaviour is keyed by type, so a later assignment replaces the fallback for
                // all CookieException objects.
                ShimBehaviors.AttachToType(typeof (CookieException), value);
            }
        }
        /// <summary>
        /// Binds the shim to the target instance of the shimmed type specified.
        /// </summary>
        /// <param name="target">The target instance that the methods should work on.</param>
        /// <returns>The shim instance with the target bound.</returns> 
        public ShimCookieException Bind(System.Runtime.Serialization.ISerializable target)
        {
            // A null target is rejected here so that it never reaches ShimRuntime.Bind.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // The third type argument fixes ISerializable as the interface that is bound, which
            // matches the parameter type of this method.
            ShimRuntime.Bind<CookieException, ShimCookieException, ISerializable>(this, target);

            // Returning this lets a test chain Bind onto the shim's construction.
            return this;
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.CookieException()"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.CookieException> Constructor
        {
            // Throughout these shims, 20 always appears with SetShimPublicInstance and 36 with
            // SetShimNonPublicInstance. If the attribute value changes, change the registration
            // call with it.
            [ShimMethod(".ctor", 20)]
            set
            {
                // The instance is null because a constructor shim has no object to target yet. It
                // therefore covers every construction, and the delegate receives the new object.
                // The empty Type array selects the parameterless constructor.
                ShimRuntime.SetShimPublicInstance(value, typeof (CookieException), null, ".ctor", typeof (void), new Type[0]);
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.CookieException(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> ConstructorSerializationInfoStreamingContext
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // The name, return type and parameter list together identify the target. The types
                // must follow the constructor's signature in order, or a different overload or
                // none is matched.
                ShimRuntime.SetShimNonPublicInstance(value, typeof (CookieException), null, ".ctor", typeof (void), new Type[] { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.CookieException(System.String)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException, System.String> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.CookieException, System.String> ConstructorString
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // This one is registered through the non-public path, unlike the parameterless
                // constructor above. Keep it consistent with the attribute value 36.
                ShimRuntime.SetShimNonPublicInstance(value, typeof (CookieException), null, ".ctor", typeof (void), new Type[] { typeof (System.String) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.CookieException(System.String, System.Exception)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException, System.String, System.Exception> to set from a lambda.</value>
        public static FakesDelegates.Action<WebSocketSharp.Net.CookieException, System.String, System.Exception> ConstructorStringException
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // The parameter types are listed as String then Exception, the same order the
                // delegate receives them after the object being built.
                ShimRuntime.SetShimNonPublicInstance(value, typeof (CookieException), null, ".ctor", typeof (void), new Type[] { typeof (System.String), typeof (System.Exception) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.GetObjectData(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> to set from a lambda.</value>
        public FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext
        {
            [ShimMethod("GetObjectData", 20)]
            set
            {
                // Uncurrify adapts the delegate, which has no instance argument, into one that
                // takes the CookieException first. Passing base.Instance limits the shim to the
                // wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext>(value), typeof (CookieException), base.Instance, "GetObjectData", typeof (void), new Type[] { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) });
            }
        }

        /// <summary>
        /// Sets the shim of <see cref="CookieException.System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/>.
        /// </summary>
        /// <value>A delegate to the method called or an Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> to set from a lambda.</value>
        public FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> SystemRuntimeSerializationISerializableGetObjectDataSerializationInfoStreamingContext
        {
            // The member name is interface-qualified because it is the explicit ISerializable
            // implementation. It is registered separately from the public GetObjectData above, so
            // setting one leaves the other untouched.
            [ShimMethod("System.Runtime.Serialization.ISerializable.GetObjectData", 36)]
            set
            {
                // Like the public overload, this is bound to base.Instance and needs Uncurrify for
                // the same reason.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext>(value), typeof (CookieException), base.Instance, "System.Runtime.Serialization.ISerializable.GetObjectData", typeof (void), new Type[] { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) });
            }
        }

        /// <summary>
        /// Provides the ability to supply replacements for members of all instances of <see cref="WebSocketSharp.Net.CookieException"/>.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the shim of <see cref="CookieException.GetObjectData(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/> for all instances.
            /// </summary>
            /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> to set from a lambda.</value>
            public static FakesDelegates.Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext
            {
                // A null instance makes this apply to every CookieException. The delegate already
                // takes the instance as its first argument, so no Uncurrify is needed.
                [ShimMethod("GetObjectData", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof (CookieException), null, "GetObjectData", typeof (void), new Type[] { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) });
                }
            }

            /// <summary>
            /// Sets the shim of <see cref="CookieException.System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/> for all instances.
            /// </summary>
            /// <value>A delegate to the method called or an Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> to set from a lambda.</value>
            public static FakesDelegates.Action<WebSocketSharp.Net.CookieException, System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> SystemRuntimeSerializationISerializableGetObjectDataSerializationInfoStreamingContext
            {
                [ShimMethod("System.Runtime.Serialization.ISerializable.GetObjectData", 36)]
                set
                {
                    // This covers the explicit interface member for all instances, through the
                    // non-public path that matches the attribute value 36.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof (CookieException), null, "System.Runtime.Serialization.ISerializable.GetObjectData", typeof (void), new Type[] { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) });
                }
            }
        }
    }
}
