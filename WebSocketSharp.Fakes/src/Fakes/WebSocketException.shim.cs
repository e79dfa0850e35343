using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace WebSocketSharp.Fakes
{
    /// <summary>Shim type for <see cref="WebSocketException" /></summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerDisplayAttribute("Shim of WebSocketException")]
    [ShimClassAttribute(typeof(WebSocketException))]
    public class ShimWebSocketException : ShimBase<WebSocketException>
    {
        /// <summary>Initializes a new instance of the <see cref="WebSocketException" />shim class.</summary>
        public ShimWebSocketException()
            : base()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="WebSocketException" />shim class.</summary>
        /// <param name="instance">The instance to shim.</param>
        public ShimWebSocketException(WebSocketException instance)
            : base(instance)
        {
        }

        /// <summary>Sets the static behavior for this Shim as behaving as the current behavior for all methods.</summary>
        public static void BehaveAsCurrent()
        {
            // Members with no delegate use whichever behavior is current when they are called, so
            // a later change to the current behavior still takes effect.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the static behavior for this Shim as not implemented for all methods.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Members with no delegate then throw instead of running the real WebSocketException
            // code, so an unexpected call shows up in the test.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Sets the Static Behavior of this Shim</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // This is write-only, so the attached behavior cannot be read back. It applies to the
            // whole type, not to one shim instance.
            set
            {
                ShimBehaviors.AttachToType(typeof(WebSocketException), value);
            }
        }

        /// <summary>Binds the shim and its delegates to all current and future instances of WebSocketException.</summary>
        /// <param name="target">The target to be bound.</param>
        public ShimWebSocketException Bind(ISerializable target)
        {
            // A null target is rejected here, so the error names the argument instead of failing
            // inside the binding call.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Returns this shim so that binding and setting delegates can be chained in one
            // expression.
            ShimRuntime.Bind<WebSocketException, ShimWebSocketException, ISerializable>(this, target);
            return this;
        }

        /// <summary>Gets or sets the Code delegate, which should be compatible with Code.</summary>
        /// <return type="WebSocketSharp.CloseStatusCode" />
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.CloseStatusCode> CodeGet { [ShimMethodAttribute("get_Code", 20)]set { ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<WebSocketException, WebSocketSharp.CloseStatusCode>(value), typeof(WebSocketException), Instance, "get_Code", typeof(WebSocketSharp.CloseStatusCode), new Type[] {			}); } }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException> Constructor
        {
            // The empty type array selects the parameterless constructor. The null instance makes
            // the replacement apply to every construction, and the delegate receives the object
            // being built.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, WebSocketSharp.CloseStatusCode> ConstructorCloseStatusCode
        {
            // The type array must list the real constructor's parameters in order, here only the
            // close status code, or no overload matches.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(WebSocketSharp.CloseStatusCode), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, WebSocketSharp.CloseStatusCode, System.Exception> ConstructorCloseStatusCodeException
        {
            // After the instance, the delegate takes its arguments in the order of this type
            // array: status code, then inner exception.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(WebSocketSharp.CloseStatusCode), typeof(System.Exception), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, WebSocketSharp.CloseStatusCode, string> ConstructorCloseStatusCodeString
        {
            // Only this type array separates the status-code-and-message overload from the one
            // taking an inner exception.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(WebSocketSharp.CloseStatusCode), typeof(string), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, WebSocketSharp.CloseStatusCode, string, System.Exception> ConstructorCloseStatusCodeStringException
        {
            // The three parameters come in the order status code, message, inner exception, and
            // the delegate takes them in that order after the instance.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(WebSocketSharp.CloseStatusCode), typeof(string), typeof(System.Exception), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, System.Exception> ConstructorException
        {
            // This replaces every WebSocketException built with only an inner exception while
            // shims are active.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(System.Exception), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, string> ConstructorString
        {
            // Replacing the message-only constructor leaves the message-and-exception overload
            // below running the real code.
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(string), }); }
        }


        /// <summary>Gets or sets the constructor delegate for the shim of WebSocketException: .ctor to his method implementation.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketException, string, System.Exception> ConstructorStringException
        {
            [ShimMethodAttribute(".ctor", 36)]
            set { ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(WebSocketException), null, ".ctor", typeof(void), new Type[] { typeof(string), typeof(System.Exception), }); }
        }


        /// <summary>
        /// Provides access to the static methods for all current and future instances of WebSocketException
        /// </summary>
        public static class AllInstances
        {
            /// <summary>Gets or sets the Code delegate, which should be compatible with Code.</summary>
            /// <return type="WebSocketSharp.CloseStatusCode" />
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketException, WebSocketSharp.CloseStatusCode> CodeGet { [ShimMethodAttribute("get_Code", 20)]set { ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(WebSocketException), null, "get_Code", typeof(WebSocketSharp.CloseStatusCode), new Type[] {			}); } }
        }
    }
}
