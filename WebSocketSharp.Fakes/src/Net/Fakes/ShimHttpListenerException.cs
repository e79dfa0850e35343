namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes;
    using WebSocketSharp.Net;
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.HttpListenerException" />.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplay("Shim of HttpListenerException")]
    [ShimClassAttribute(typeof(HttpListenerException))]
    public class ShimHttpListenerException : ShimBase<HttpListenerException>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerException"/> class.
        /// </summary>
        public ShimHttpListenerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerException" /> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public ShimHttpListenerException(HttpListenerException instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Causes this shim type to behave like its CurrentProxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Causes this shim type to throw a not-implemented exception for methods that have no shim.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, any HttpListenerException member without a delegate fails when
            // called.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the shim behavior.
        /// </summary>
        /// <value>The shim behavior.</value>
        /// <remarks>
        /// The behavior is attached to the type <see cref="WebSocketSharp.Net.HttpListenerException" />.
        /// </remarks>
        public static IShimBehavior Behavior
        {
            set
            {
                // This setting is kept per type. It is separate from the one attached to
                // HttpListenerContext.
                ShimBehaviors.AttachToType(typeof(HttpListenerException), value);
            }
        }

        /// <summary>
        /// Binds the members of the <see cref="ISerializable"/> interface to the given target.
        /// </summary>
        /// <param name="target">The target implementing the interface.</param>
        /// <returns>Current ShimHttpListenerException object.</returns>
        public ShimHttpListenerException Bind(ISerializable target)
        {
            // A null target fails here, naming the parameter, before anything is bound.
            if(target == null) throw new ArgumentNullException("target");
            // This routes the ISerializable members of the shimmed HttpListenerException to
            // target.
            ShimRuntime.Bind<HttpListenerException, ShimHttpListenerException, ISerializable>(this, target);
            // Returning the shim lets Bind be chained with other setup on the same shim.
            return this;
        }

        /// <summary>
        /// Sets the .ctor() method.
        /// </summary>
        /// <value>The .ctor() method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
        /// </remarks>
        public static FakesDelegates.Action<HttpListenerException> Constructor
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Constructor shims are static and pass a null instance, because no object exists
                // before construction. The delegate receives the instance being built as its first
                // argument. This shim covers every construction that takes no arguments.
                ShimRuntime.SetShimPublicInstance(
                    value,
                    typeof(HttpListenerException),
                    null,
                    ".ctor",
                    typeof(void),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the .ctor(System.Int32) method.
        /// </summary>
        /// <value>The .ctor(System.Int32) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
        /// </remarks>
        public static FakesDelegates.Action<HttpListenerException, int> ConstructorInt32
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // All three public constructors share the name .ctor, and only the Type array
                // tells them apart. For this overload it must list exactly one int.
                ShimRuntime.SetShimPublicInstance(
                    value,
                    typeof(HttpListenerException),
                    null,
                    ".ctor",
                    typeof(void),
                    new System.Type[] { typeof(int) });
            }
        }

        /// <summary>
        /// Sets the .ctor(System.Int32,System.String) method.
        /// </summary>
        /// <value>The .ctor(System.Int32,System.String) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
        /// </remarks>
        public static FakesDelegates.Action<HttpListenerException, int, string> ConstructorInt32String
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The parameter order, int then string, must match the delegate's order after the
                // instance argument.
                ShimRuntime.SetShimPublicInstance(
                    value,
                    typeof(HttpListenerException),
                    null,
                    ".ctor",
                    typeof(void),
                    new System.Type[] { typeof(int), typeof(string) });
            }
        }

        /// <summary>
        /// Sets the .ctor(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext) method.
        /// </summary>
        /// <value>The .ctor(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
        /// </remarks>
        public static FakesDelegates.Action<HttpListenerException, SerializationInfo, StreamingContext> ConstructorSerializationInfoStreamingContext
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The serialization constructor is non-public, hence the NonPublic flags and
                // SetShimNonPublicInstance.
                ShimRuntime.SetShimNonPublicInstance(
                    value,
                    typeof(HttpListenerException),
                    null,
                    ".ctor",
                    typeof(void),
                    new System.Type[] { typeof(System.Runtime.Serialization.SerializationInfo), typeof(System.Runtime.Serialization.StreamingContext) });
            }
        }

        /// <summary>
        /// Sets the get_ErrorCode method.
        /// </summary>
        /// <value>The get_ErrorCode method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<int> ErrorCodeGet
        {
            [ShimMethod("get_ErrorCode", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The shim affects only this.Instance. Other exceptions keep the real ErrorCode or
                // use the AllInstances shim.
                ShimRuntime.SetShimPublicInstance(
                    value.Uncurrify<HttpListenerException, int>(),
                    typeof(HttpListenerException),
                    this.Instance,
                    "get_ErrorCode",
                    typeof(int),
                    new System.Type[] {  });
            }
        }

        #region AllInstances
        /// <summary>
        /// Fakes all instance methods defined for the type <see cref="WebSocketSharp.Net.HttpListenerException"/> that are not explicitly faked.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the get_ErrorCode method.
            /// </summary>
            /// <value>The get_ErrorCode method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerException" /> or <see cref="ShimHttpListenerException.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerException, int> ErrorCodeGet
            {
                [ShimMethod("get_ErrorCode", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance applies the getter to every HttpListenerException that has
                    // no per-instance ErrorCode shim.
                    ShimRuntime.SetShimPublicInstance(
                        value,
                        typeof(HttpListenerException),
                        null,
                        "get_ErrorCode",
                        typeof(int),
                        new System.Type[] {  });
                }
            }
        }
        #endregion
    }
}
