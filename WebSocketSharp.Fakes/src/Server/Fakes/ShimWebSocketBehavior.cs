namespace WebSocketSharp.Server.Fakes {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::System.Diagnostics;
    using global::Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    /// Shim type for WebSocketBehavior
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Server.WebSocketBehavior))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of WebSocketBehavior")]
    public class ShimWebSocketBehavior : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::WebSocketSharp.Server.WebSocketBehavior> {
        
        /// <summary>
        /// Wraps one existing WebSocketBehavior. Every instance-level setter below passes
        /// this.Instance, so a detour assigned through this object reaches only calls made on that
        /// one object, while other instances keep their real behavior. Detours take effect only
        /// inside an open ShimsContext and are reverted when that context is disposed.
        /// </summary>
        public ShimWebSocketBehavior(global::WebSocketSharp.Server.WebSocketBehavior instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Sets the current behaviors for all methods of type WebSocketBehavior to delegating to those of the underlying instances.
        /// </summary>
        public static void BehaveAsCurrent() {
            // Under the current-proxy behavior, a method of WebSocketBehavior with no detour
            // assigned runs its real implementation. A test can then replace a single handler,
            // such as OnMessage, and leave the rest of the class working normally.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets the current behaviors for all methods of type WebSocketBehavior to not implemented.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // Under this behavior, any method without a detour throws instead of running real
            // code. A test then fails as soon as it reaches a member it did not set up, rather
            // than running real network code.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets the <see cref="Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior"/> for all methods of type WebSocketBehavior.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // This property is write-only, so the behavior in force cannot be read back through
            // it.
            set {
                // The behavior is attached to the type, not to this.Instance. It therefore covers
                // every WebSocketBehavior object in the current context, not only the wrapped one.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Server.WebSocketBehavior), value);
            }
        }
        
        /// <summary>
        /// Binds the shim to a specific object.
        /// </summary>
        /// <param name="target">Target object.</param>
        public ShimWebSocketBehavior Bind(global::WebSocketSharp.Server.IWebSocketSession target) {
            // A null target is rejected here with the parameter name "target", and nothing is
            // bound in that case.
            if ((target == null)) {
                throw new global::System.ArgumentNullException("target");
            }
            // Binds the IWebSocketSession members of the wrapped instance to target. Calls made
            // through that interface on this object are then answered by target.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<global::WebSocketSharp.Server.WebSocketBehavior, ShimWebSocketBehavior, global::WebSocketSharp.Server.IWebSocketSession>(this, target);
            // Returns the same shim so that further detours can be assigned in the same
            // expression.
            return this;
        }
        
        /// <summary>
        /// Sets the method stub implementation for .ctor.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the constructor.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the constructor.</remarks>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior> Constructor {
            // The number in each ShimMethod attribute is paired with the setter call beneath it.
            // Throughout this file 20 goes only with SetShimPublicInstance and 36 only with
            // SetShimNonPublicInstance. If a member moves from one call to the other, change the
            // number with it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set {
                // This setter is static and passes a null instance, because a constructor detour
                // cannot name an object that does not exist yet. It applies to every construction,
                // and the delegate receives the object being built. The real constructor body does
                // not run, so any state it would set up stays at default values unless the
                // delegate assigns it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_Context.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.WebSockets.WebSocketContext> ContextGet {
            // "get_Context" is the accessor's name in metadata. The runtime finds the method by
            // this string together with the listed return type, so a renamed property or a changed
            // type no longer matches.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Context", 20)]
            set {
                // Uncurrify turns a delegate that takes no instance into one that takes the
                // WebSocketBehavior as its first argument, which is the shape the runtime invokes.
                // Whatever the delegate returns is what readers of Context on this object see.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_Context", typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_CookiesValidator.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>> CookiesValidatorGet {
            // The getter's return value is itself a delegate. A detour here returns a validator
            // object; whether that validator is ever called is up to the code that reads it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_CookiesValidator", 20)]
            set {
                // The full Func<CookieCollection, CookieCollection, bool> type is listed as the
                // return type, so the lookup matches only a getter with exactly that signature.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_CookiesValidator", typeof(global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for set_CookiesValidator.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>> CookiesValidatorSetFuncOfCookieCollectionCookieCollectionBoolean {
            // For a set accessor, typeof(void) comes first as the return type, then the single
            // value type. The same order is used for every setter in this file.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_CookiesValidator", 20)]
            set {
                // While this detour is active, an assigned validator is not stored by the real
                // setter. A later read of CookiesValidator returns the real stored value unless
                // CookiesValidatorGet is also detoured.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "set_CookiesValidator", typeof(void), typeof(global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_EmitOnPing.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> EmitOnPingGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_EmitOnPing", 20)]
            set {
                // The listed return type, bool, must match the getter's declared type exactly, or
                // the method is not found.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, bool>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_EmitOnPing", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for set_EmitOnPing.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> EmitOnPingSetBoolean {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_EmitOnPing", 20)]
            set {
                // Pair this detour with EmitOnPingGet if the value must round-trip. For example,
                // the setter delegate writes a local flag and the getter delegate returns it, so
                // assigning true reads back as true.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, bool>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "set_EmitOnPing", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for Error.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, global::System.Exception> ErrorStringException {
            // Error is non-public, hence 36 and the NonPublic setter below. It is reachable only
            // through this detour or through code inside the class.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Error", 36)]
            set {
                // The parameter types are listed as string, then Exception. This order must match
                // both the delegate's type arguments and the method's declaration.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string, global::System.Exception>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "Error", typeof(void), typeof(string), typeof(global::System.Exception));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_ID.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> IDGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ID", 20)]
            set {
                // Giving one object a fixed ID through this detour leaves every other instance
                // with its real ID. The AllInstances version changes them all.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_ID", typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_IgnoreExtensions.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IgnoreExtensionsGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IgnoreExtensions", 20)]
            set {
                // The value returned here replaces what the real getter would read for this object
                // only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, bool>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_IgnoreExtensions", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for set_IgnoreExtensions.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> IgnoreExtensionsSetBoolean {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_IgnoreExtensions", 20)]
            set {
                // The real setter does not run while this detour is active, so IgnoreExtensionsGet
                // keeps returning the previously stored value unless it is detoured too.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, bool>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "set_IgnoreExtensions", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_Log.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Logger> LogGet {
            // Log is a non-public getter, so it uses 36 and SetShimNonPublicInstance even though
            // it reads like an ordinary property.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 36)]
            set {
                // The delegate may return its own Logger, so a test can capture log output for
                // this object without changing the logger of other instances.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Logger>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_Log", typeof(global::WebSocketSharp.Logger));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for OnClose.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.CloseEventArgs> OnCloseCloseEventArgs {
            // The detour replaces the body declared on WebSocketBehavior itself. A subclass that
            // overrides OnClose runs its own override, which reaches this detour only through a
            // base call.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnClose", 36)]
            set {
                // The CloseEventArgs handed to the delegate is the one the caller passed, so a
                // test can assert on it directly.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.CloseEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "OnClose", typeof(void), typeof(global::WebSocketSharp.CloseEventArgs));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for OnError.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.ErrorEventArgs> OnErrorErrorEventArgs {
            // As with OnClose, this detours only the method declared on WebSocketBehavior, not a
            // derived override.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnError", 36)]
            set {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.ErrorEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "OnError", typeof(void), typeof(global::WebSocketSharp.ErrorEventArgs));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for OnMessage.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.MessageEventArgs> OnMessageMessageEventArgs {
            // The detour receives each MessageEventArgs in place of the real handler, so messages
            // can be recorded for assertions on this instance alone.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnMessage", 36)]
            set {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.MessageEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "OnMessage", typeof(void), typeof(global::WebSocketSharp.MessageEventArgs));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for OnOpen.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action OnOpen {
            // OnOpen takes no arguments, so the delegate type has no type parameters and only
            // typeof(void) is listed for the lookup.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnOpen", 36)]
            set {
                // Uncurrify with a single type argument adds just the instance parameter, giving
                // the one-argument shape the runtime calls.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "OnOpen", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_OriginValidator.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Func<string, bool>> OriginValidatorGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OriginValidator", 20)]
            set {
                // Like CookiesValidatorGet, this returns the validator itself. A test can return a
                // Func<string, bool> that accepts or rejects any origin string it is handed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<string, bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_OriginValidator", typeof(global::System.Func<string, bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for set_OriginValidator.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Func<string, bool>> OriginValidatorSetFuncOfStringBoolean {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OriginValidator", 20)]
            set {
                // The real setter is skipped, so the assigned Func<string, bool> is not kept
                // unless the delegate stores it somewhere.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<string, bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "set_OriginValidator", typeof(void), typeof(global::System.Func<string, bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_Protocol.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ProtocolGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Protocol", 20)]
            set {
                // The returned string stands in for the stored protocol on this object only. A
                // null or empty return is passed through unchanged.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_Protocol", typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for set_Protocol.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> ProtocolSetString {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Protocol", 20)]
            set {
                // Pair this with ProtocolGet if a value written during the test must be read back.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "set_Protocol", typeof(void), typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for SendAsync.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<byte[], global::System.Action<bool>> SendAsyncByteArrayActionOfBoolean {
            // Four SendAsync overloads share one name, and only the typeof list after typeof(void)
            // tells them apart. This one is selected by byte[] followed by Action<bool>.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
            set {
                // The completion callback passed by the caller runs only if the delegate invokes
                // it. Code that depends on that callback gets no result when the replacement
                // ignores it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, byte[], global::System.Action<bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "SendAsync", typeof(void), typeof(byte[]), typeof(global::System.Action<bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for SendAsync.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.FileInfo, global::System.Action<bool>> SendAsyncFileInfoActionOfBoolean {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
            set {
                // The FileInfo overload is matched only by this exact parameter list. The file is
                // not read unless the delegate reads it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.FileInfo, global::System.Action<bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "SendAsync", typeof(void), typeof(global::System.IO.FileInfo), typeof(global::System.Action<bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for SendAsync.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.Stream, int, global::System.Action<bool>> SendAsyncStreamInt32ActionOfBoolean {
            // The int sits between the Stream and the callback, both in the delegate's type
            // arguments and in the typeof list. Swapping them selects no method.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
            set {
                // The stream is passed to the delegate as the caller gave it, so its position and
                // ownership stay with the caller and the delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.Stream, int, global::System.Action<bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "SendAsync", typeof(void), typeof(global::System.IO.Stream), typeof(int), typeof(global::System.Action<bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for SendAsync.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, global::System.Action<bool>> SendAsyncStringActionOfBoolean {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
            set {
                // The string overload differs from the byte[] one only by its first parameter
                // type, so the lists must not be copied between them unchanged.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string, global::System.Action<bool>>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "SendAsync", typeof(void), typeof(string), typeof(global::System.Action<bool>));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for Send.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<byte[]> SendByteArray {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
            set {
                // Nothing is written to the connection while this detour is active. The delegate
                // receives the byte array, so a test can record exactly what would have been sent.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, byte[]>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "Send", typeof(void), typeof(byte[]));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for Send.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.FileInfo> SendFileInfo {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
            set {
                // This overload is matched only by FileInfo. The detour does not open the file.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.FileInfo>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "Send", typeof(void), typeof(global::System.IO.FileInfo));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for Send.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> SendString {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
            set {
                // A test can collect every string sent by this object to compare against expected
                // replies.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, string>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "Send", typeof(void), typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_Sessions.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketSessionManager> SessionsGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Sessions", 36)]
            set {
                // Sessions is a non-public getter. The returned WebSocketSessionManager replaces
                // the real one only for calls on this object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Server.WebSocketSessionManager>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_Sessions", typeof(global::WebSocketSharp.Server.WebSocketSessionManager));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_StartTime.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.DateTime> StartTimeGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_StartTime", 20)]
            set {
                // A fixed DateTime returned here makes time-dependent assertions repeatable across
                // runs.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, System.DateTime>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_StartTime", typeof(System.DateTime));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for Start.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.WebSockets.WebSocketContext, global::WebSocketSharp.Server.WebSocketSessionManager> StartWebSocketContextWebSocketSessionManager {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 36)]
            set {
                // The delegate receives the same context and session manager the caller passed, in
                // that order, so a test can capture them. The real Start body is skipped.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext, global::WebSocketSharp.Server.WebSocketSessionManager>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "Start", typeof(void), typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext), typeof(global::WebSocketSharp.Server.WebSocketSessionManager));
            }
        }
        
        /// <summary>
        /// Sets the method stub implementation for get_State.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.WebSocketState> StateGet {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_State", 20)]
            set {
                // The returned WebSocketState is reported to callers of State on this object
                // regardless of the real connection state.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.WebSocketState>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "get_State", typeof(global::WebSocketSharp.WebSocketState));
            }
        }

        /// <summary>
        /// Sets the method stub implementation for checkHandshakeRequest.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.WebSockets.WebSocketContext, string> checkHandshakeRequestWebSocketContext {
            // The lower-case name is a separate method from any upper-case member here. Lookup by
            // name is case-sensitive.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkHandshakeRequest", 36)]
            set {
                // This method returns string, so typeof(string) precedes the single parameter
                // type. A returned value replaces the real check's result.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext, string>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "checkHandshakeRequest", typeof(string), typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext));
            }
        }

        /// <summary>
        /// Sets the method stub implementation for onClose.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::WebSocketSharp.CloseEventArgs> onCloseObjectCloseEventArgs {
            // onClose takes a sender object plus CloseEventArgs and is distinct from OnClose,
            // which takes only the event args. Mixing the two names or parameter lists selects the
            // wrong method or none.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onClose", 36)]
            set {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.CloseEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "onClose", typeof(void), typeof(object), typeof(global::WebSocketSharp.CloseEventArgs));
            }
        }

        /// <summary>
        /// Sets the method stub implementation for onError.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::WebSocketSharp.ErrorEventArgs> onErrorObjectErrorEventArgs {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onError", 36)]
            set {
                // The sender argument is passed through untyped as object, so the delegate must
                // cast it itself if it needs a specific type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.ErrorEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "onError", typeof(void), typeof(object), typeof(global::WebSocketSharp.ErrorEventArgs));
            }
        }

        /// <summary>
        /// Sets the method stub implementation for onMessage.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::WebSocketSharp.MessageEventArgs> onMessageObjectMessageEventArgs {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onMessage", 36)]
            set {
                // Detouring onMessage replaces the method that takes a sender, while OnMessage
                // stays real unless detoured separately.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.MessageEventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "onMessage", typeof(void), typeof(object), typeof(global::WebSocketSharp.MessageEventArgs));
            }
        }

        /// <summary>
        /// Sets the method stub implementation for onOpen.
        /// </summary>
        /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
        /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::System.EventArgs> onOpenObjectEventArgs {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onOpen", 36)]
            set {
                // System.EventArgs, not a WebSocketSharp args type, is the second parameter here,
                // and the typeof list must name it that way.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Server.WebSocketBehavior, object, global::System.EventArgs>(), typeof(global::WebSocketSharp.Server.WebSocketBehavior), this.Instance, "onOpen", typeof(void), typeof(object), typeof(global::System.EventArgs));
            }
        }
        
        /// <summary>
        /// Shim type for WebSocketBehavior
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Sets the method stub implementation for get_Context.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext> ContextGet {
                // These setters pass null as the instance, so each detour applies to every
                // WebSocketBehavior in the context. Each delegate takes the instance explicitly as
                // its first parameter, so no Uncurrify is needed.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Context", 20)]
                set {
                    // The delegate receives the object being asked for Context, so it can still
                    // return different values per instance if it needs to.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_Context", typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_CookiesValidator.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>> CookiesValidatorGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_CookiesValidator", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_CookiesValidator", typeof(global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for set_CookiesValidator.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>> CookiesValidatorSetFuncOfCookieCollectionCookieCollectionBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_CookiesValidator", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "set_CookiesValidator", typeof(void), typeof(global::System.Func<global::WebSocketSharp.Net.CookieCollection, global::WebSocketSharp.Net.CookieCollection, bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_EmitOnPing.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, bool> EmitOnPingGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_EmitOnPing", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_EmitOnPing", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for set_EmitOnPing.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, bool> EmitOnPingSetBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_EmitOnPing", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "set_EmitOnPing", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for Error.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, string, global::System.Exception> ErrorStringException {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Error", 36)]
                set {
                    // The delegate's parameters are the instance, then the string, then the
                    // Exception. The typeof list names only the method's own parameters, without
                    // the instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "Error", typeof(void), typeof(string), typeof(global::System.Exception));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_ID.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, string> IDGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ID", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_ID", typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_IgnoreExtensions.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, bool> IgnoreExtensionsGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IgnoreExtensions", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_IgnoreExtensions", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for set_IgnoreExtensions.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, bool> IgnoreExtensionsSetBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_IgnoreExtensions", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "set_IgnoreExtensions", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_Log.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Logger> LogGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_Log", typeof(global::WebSocketSharp.Logger));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for OnClose.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.CloseEventArgs> OnCloseCloseEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnClose", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "OnClose", typeof(void), typeof(global::WebSocketSharp.CloseEventArgs));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for OnError.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.ErrorEventArgs> OnErrorErrorEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnError", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "OnError", typeof(void), typeof(global::WebSocketSharp.ErrorEventArgs));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for OnMessage.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.MessageEventArgs> OnMessageMessageEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnMessage", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "OnMessage", typeof(void), typeof(global::WebSocketSharp.MessageEventArgs));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for OnOpen.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior> OnOpen {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("OnOpen", 36)]
                set {
                    // Action<WebSocketBehavior> is the whole signature here: the instance is the
                    // only argument OnOpen's detour receives.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "OnOpen", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_OriginValidator.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<string, bool>> OriginValidatorGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_OriginValidator", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_OriginValidator", typeof(global::System.Func<string, bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for set_OriginValidator.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::System.Func<string, bool>> OriginValidatorSetFuncOfStringBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_OriginValidator", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "set_OriginValidator", typeof(void), typeof(global::System.Func<string, bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_Protocol.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, string> ProtocolGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Protocol", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_Protocol", typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for set_Protocol.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, string> ProtocolSetString {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Protocol", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "set_Protocol", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for SendAsync.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, byte[], global::System.Action<bool>> SendAsyncByteArrayActionOfBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "SendAsync", typeof(void), typeof(byte[]), typeof(global::System.Action<bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for SendAsync.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.FileInfo, global::System.Action<bool>> SendAsyncFileInfoActionOfBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "SendAsync", typeof(void), typeof(global::System.IO.FileInfo), typeof(global::System.Action<bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for SendAsync.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.Stream, int, global::System.Action<bool>> SendAsyncStreamInt32ActionOfBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
                set {
                    // The int stays between the Stream and the callback here too. The instance
                    // comes first in the delegate but is absent from the typeof list.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "SendAsync", typeof(void), typeof(global::System.IO.Stream), typeof(int), typeof(global::System.Action<bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for SendAsync.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, string, global::System.Action<bool>> SendAsyncStringActionOfBoolean {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("SendAsync", 36)]
                set {
                    // The completion callback runs only if this shared delegate invokes it, and
                    // now that applies to every instance, not one.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "SendAsync", typeof(void), typeof(string), typeof(global::System.Action<bool>));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for Send.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, byte[]> SendByteArray {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "Send", typeof(void), typeof(byte[]));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for Send.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::System.IO.FileInfo> SendFileInfo {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "Send", typeof(void), typeof(global::System.IO.FileInfo));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for Send.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, string> SendString {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Send", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "Send", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_Sessions.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Server.WebSocketSessionManager> SessionsGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Sessions", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_Sessions", typeof(global::WebSocketSharp.Server.WebSocketSessionManager));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_StartTime.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, System.DateTime> StartTimeGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_StartTime", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_StartTime", typeof(System.DateTime));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for Start.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext, global::WebSocketSharp.Server.WebSocketSessionManager> StartWebSocketContextWebSocketSessionManager {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 36)]
                set {
                    // The delegate sees every Start call across all instances, so a test can count
                    // how many objects were started.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "Start", typeof(void), typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext), typeof(global::WebSocketSharp.Server.WebSocketSessionManager));
                }
            }
            
            /// <summary>
            /// Sets the method stub implementation for get_State.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.WebSocketState> StateGet {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_State", 20)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "get_State", typeof(global::WebSocketSharp.WebSocketState));
                }
            }

            /// <summary>
            /// Sets the method stub implementation for checkHandshakeRequest.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior, global::WebSocketSharp.Net.WebSockets.WebSocketContext, string> checkHandshakeRequestWebSocketContext {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkHandshakeRequest", 36)]
                set {
                    // The returned string replaces the check's result for every instance at once.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "checkHandshakeRequest", typeof(string), typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext));
                }
            }

            /// <summary>
            /// Sets the method stub implementation for onClose.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.CloseEventArgs> onCloseObjectCloseEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onClose", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "onClose", typeof(void), typeof(object), typeof(global::WebSocketSharp.CloseEventArgs));
                }
            }

            /// <summary>
            /// Sets the method stub implementation for onError.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.ErrorEventArgs> onErrorObjectErrorEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onError", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "onError", typeof(void), typeof(object), typeof(global::WebSocketSharp.ErrorEventArgs));
                }
            }

            /// <summary>
            /// Sets the method stub implementation for onMessage.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, object, global::WebSocketSharp.MessageEventArgs> onMessageObjectMessageEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onMessage", 36)]
                set {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "onMessage", typeof(void), typeof(object), typeof(global::WebSocketSharp.MessageEventArgs));
                }
            }

            /// <summary>
            /// Sets the method stub implementation for onOpen.
            /// </summary>
            /// <returns>A delegate taking an instance of type WebSocketBehavior and a list of parameters matching the one of the method.</returns>
            /// <remarks>Property setter takes a delegate with the same signature as the method.</remarks>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketBehavior, object, global::System.EventArgs> onOpenObjectEventArgs {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("onOpen", 36)]
                set {
                    // The delegate gets the instance, the sender and the EventArgs, in that order.
                    // The typeof list still names only object and EventArgs.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketBehavior), null, "onOpen", typeof(void), typeof(object), typeof(global::System.EventArgs));
                }
            }
        }
    }
}
