/*
 * Lets tests replace the behavior of ClientSslConfiguration's property accessors and constructors
 * through the Fakes shim runtime. Every property here is write-only. Assigning a delegate only
 * registers it with ShimRuntime.SetShimPublicInstance, keyed by the target member's name, return
 * type and parameter types. Per-object properties register against the Instance held by the base
 * class and adapt a receiver-less delegate with FakesExtensions.Uncurrify. The static constructor
 * properties and the nested AllInstances class pass null as the instance and take the receiver as
 * the delegate's first argument. The static Behavior setter attaches one behavior object to the
 * whole type, and BehaveAsCurrent and BehaveAsNotImplemented pick one of two predefined behaviors.
 */
namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using System;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.ClientSslConfiguration" />.
    /// </summary>
    [ShimClass(typeof(global::WebSocketSharp.Net.ClientSslConfiguration))]
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of ClientSslConfiguration")]
    public class ShimClientSslConfiguration : ShimBase<global::WebSocketSharp.Net.ClientSslConfiguration>
    {
        /// <summary>
        /// Default constructor for <see cref="ShimClientSslConfiguration"/>.
        /// </summary>
        public ShimClientSslConfiguration() : 
                base()
        {
        }
        
        /// <summary>
        /// Constructor for <see cref="ShimClientSslConfiguration"/> that wraps an instance.
        /// </summary>
        /// <param name="instance">
        /// Instance to wrap.
        /// </param>
        public ShimClientSslConfiguration(global::WebSocketSharp.Net.ClientSslConfiguration instance) : 
                base(instance)
        {
        }

        /// <summary>
        /// Configures the shim to call the original target method by default.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter rather than calling AttachToType itself, so both
            // shortcuts share one registration path; CurrentProxy is one of the predefined
            // behavior objects.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Configures the shim to use the not-implemented behavior by default.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Same path as BehaveAsCurrent, only with the NotImplemented behavior object swapped
            // in.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Shim behavior of <see cref="ClientSslConfiguration"/>.
        /// </summary>
        public static IShimBehavior Behavior
        {
            // There is no getter, so an attached behavior cannot be read back here; each
            // assignment simply hands the new value to ShimBehaviors.
            set
            {
                // Keyed by the Type object alone, so the behavior applies to the type as a whole
                // rather than to the Instance wrapped by any one shim object.
                ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Net.ClientSslConfiguration), value);
            }
        }

        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificateSelectionCallback" />.
        /// </summary>
        public FakesDelegates.Func<global::System.Net.Security.LocalCertificateSelectionCallback> ClientCertificateSelectionCallbackGet
        {
            // The attribute names the compiled getter accessor, the same name passed as a string
            // to SetShimPublicInstance below.
            [ShimMethod("get_ClientCertificateSelectionCallback", 20)]
            set
            {
                // Uncurrify turns the receiver-less Func into one that also takes the
                // ClientSslConfiguration receiver, matching the instance getter's shape; passing
                // this.Instance limits the detour to the wrapped object, and the empty Type array
                // marks a getter with no parameters.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "get_ClientCertificateSelectionCallback", typeof(global::System.Net.Security.LocalCertificateSelectionCallback), new Type [0]);
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificateSelectionCallback" />.
        /// </summary>
        public FakesDelegates.Action<global::System.Net.Security.LocalCertificateSelectionCallback> ClientCertificateSelectionCallbackSetLocalCertificateSelectionCallback
        {
            // Pairs with the property setter accessor, whose compiled name is
            // set_ClientCertificateSelectionCallback.
            [ShimMethod("set_ClientCertificateSelectionCallback", 20)]
            set
            {
                // The Action taking only the new callback value is adapted by Uncurrify to also
                // accept the receiver; typeof(void) and the one-element Type array describe the
                // setter's signature so the runtime can find it.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "set_ClientCertificateSelectionCallback", typeof(void), new Type [] {
                            typeof(global::System.Net.Security.LocalCertificateSelectionCallback)});
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificates" />.
        /// </summary>
        public FakesDelegates.Func<global::System.Security.Cryptography.X509Certificates.X509CertificateCollection> ClientCertificatesGet
        {
            // Names the compiled getter for ClientCertificates, matching the string given below.
            [ShimMethod("get_ClientCertificates", 20)]
            set
            {
                // Registered only for this.Instance; other ClientSslConfiguration objects keep
                // their own behavior unless they are shimmed through AllInstances or their own
                // shim.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509CertificateCollection>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "get_ClientCertificates", typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection), new Type [0]);
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificates" />.
        /// </summary>
        public FakesDelegates.Action<global::System.Security.Cryptography.X509Certificates.X509CertificateCollection> ClientCertificatesSetX509CertificateCollection
        {
            // Names the compiled setter for ClientCertificates.
            [ShimMethod("set_ClientCertificates", 20)]
            set
            {
                // The delegate sees only the collection being assigned; Uncurrify supplies the
                // receiver slot, and the parameter array holds exactly X509CertificateCollection
                // to match the setter.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509CertificateCollection>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "set_ClientCertificates", typeof(void), new Type [] {
                            typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection)});
            }
        }
        
        /// <summary>
        /// Sets shim implementation of the <see cref="ClientSslConfiguration" /> constructor taking a target host.
        /// </summary>
        public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String> ConstructorString
        {
            // Every constructor is compiled under the name .ctor, so this name alone cannot tell
            // the overloads apart; the Type array passed below does.
            [ShimMethod(".ctor", 20)]
            set
            {
                // No object exists before construction, so the instance argument is null and the
                // property is static; the delegate already takes the object under construction as
                // its first argument, so no Uncurrify step is needed.
                ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, ".ctor", typeof(void), new Type [] {
                            typeof(string)});
            }
        }
        
        /// <summary>
        /// Sets shim implementation of the <see cref="ClientSslConfiguration" /> constructor taking a target host, client certificates, protocols and a revocation flag.
        /// </summary>
        public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String, global::System.Security.Cryptography.X509Certificates.X509CertificateCollection, global::System.Security.Authentication.SslProtocols, global::System.Boolean> ConstructorStringX509CertificateCollectionSslProtocolsBoolean
        {
            // Shares the .ctor name with ConstructorString; only its four-entry parameter list
            // distinguishes the two registrations.
            [ShimMethod(".ctor", 20)]
            set
            {
                // The Type array must list string, X509CertificateCollection, SslProtocols and
                // bool in the same order as the delegate's parameters after the receiver, because
                // that array is what selects this constructor overload.
                ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, ".ctor", typeof(void), new Type [] {
                            typeof(string),
                            typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection),
                            typeof(global::System.Security.Authentication.SslProtocols),
                            typeof(bool)});
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ServerCertificateValidationCallback" />.
        /// </summary>
        public FakesDelegates.Func<global::System.Net.Security.RemoteCertificateValidationCallback> ServerCertificateValidationCallbackGet
        {
            // Names the compiled getter for ServerCertificateValidationCallback.
            [ShimMethod("get_ServerCertificateValidationCallback", 20)]
            set
            {
                // Same per-instance pattern as the other getters: Uncurrify adds the receiver,
                // this.Instance scopes the detour, and the empty Type array marks no parameters.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "get_ServerCertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new Type [0]);
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.ServerCertificateValidationCallback" />.
        /// </summary>
        public FakesDelegates.Action<global::System.Net.Security.RemoteCertificateValidationCallback> ServerCertificateValidationCallbackSetRemoteCertificateValidationCallback
        {
            // Names the compiled setter for ServerCertificateValidationCallback.
            [ShimMethod("set_ServerCertificateValidationCallback", 20)]
            set
            {
                // The single RemoteCertificateValidationCallback entry in the Type array
                // identifies the setter, and typeof(void) its return type.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "set_ServerCertificateValidationCallback", typeof(void), new Type [] {
                            typeof(global::System.Net.Security.RemoteCertificateValidationCallback)});
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.TargetHost" />.
        /// </summary>
        public FakesDelegates.Func<global::System.String> TargetHostGet
        {
            // Names the compiled getter for TargetHost.
            [ShimMethod("get_TargetHost", 20)]
            set
            {
                // The Func returns the string the shimmed getter will report for the wrapped
                // object only; Uncurrify supplies the receiver parameter the runtime expects.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "get_TargetHost", typeof(global::System.String), new Type [0]);
            }
        }
        
        /// <summary>
        /// Sets shim implementation of <see cref="ClientSslConfiguration.TargetHost" />.
        /// </summary>
        public FakesDelegates.Action<global::System.String> TargetHostSetString
        {
            // Names the compiled setter for TargetHost.
            [ShimMethod("set_TargetHost", 20)]
            set
            {
                // The one-element array holds string, the setter's only parameter; the delegate
                // receives the assigned value but not the receiver, which Uncurrify adds.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String>(value), typeof(global::WebSocketSharp.Net.ClientSslConfiguration), this.Instance, "set_TargetHost", typeof(void), new Type [] {
                            typeof(string)});
            }
        }

        /// <summary>
        /// Shim implementation for all instances.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificateSelectionCallback" />.
            /// </summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback> ClientCertificateSelectionCallbackGet
            {
                // Names the same getter as the per-instance ClientCertificateSelectionCallbackGet,
                // but registers it for the type instead of one object.
                [ShimMethod("get_ClientCertificateSelectionCallback", 20)]
                set
                {
                    // A null instance makes the detour cover every ClientSslConfiguration; the
                    // delegate takes the receiver explicitly, so it is passed unchanged without
                    // Uncurrify.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "get_ClientCertificateSelectionCallback", typeof(global::System.Net.Security.LocalCertificateSelectionCallback), new Type [0]);
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificateSelectionCallback" />.
            /// </summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback> ClientCertificateSelectionCallbackSetLocalCertificateSelectionCallback
            {
                // Names the compiled setter for ClientCertificateSelectionCallback at type scope.
                [ShimMethod("set_ClientCertificateSelectionCallback", 20)]
                set
                {
                    // The delegate gets both the receiver and the new callback, so one handler can
                    // tell which object is being changed.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "set_ClientCertificateSelectionCallback", typeof(void), new Type [] {
                                typeof(global::System.Net.Security.LocalCertificateSelectionCallback)});
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificates" />.
            /// </summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509CertificateCollection> ClientCertificatesGet
            {
                // Names the ClientCertificates getter for type-wide registration.
                [ShimMethod("get_ClientCertificates", 20)]
                set
                {
                    // The receiver argument lets one delegate return a different collection per
                    // object even though it is registered once for all of them.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "get_ClientCertificates", typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection), new Type [0]);
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ClientCertificates" />.
            /// </summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509CertificateCollection> ClientCertificatesSetX509CertificateCollection
            {
                // Names the ClientCertificates setter for type-wide registration.
                [ShimMethod("set_ClientCertificates", 20)]
                set
                {
                    // Null instance plus the X509CertificateCollection parameter entry registers
                    // the setter detour for every object of the type.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "set_ClientCertificates", typeof(void), new Type [] {
                                typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection)});
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ServerCertificateValidationCallback" />.
            /// </summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback> ServerCertificateValidationCallbackGet
            {
                // Names the ServerCertificateValidationCallback getter for type-wide registration.
                [ShimMethod("get_ServerCertificateValidationCallback", 20)]
                set
                {
                    // Registered with a null instance and an empty parameter list, mirroring the
                    // per-instance getter but without the Uncurrify adaptation.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "get_ServerCertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new Type [0]);
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.ServerCertificateValidationCallback" />.
            /// </summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback> ServerCertificateValidationCallbackSetRemoteCertificateValidationCallback
            {
                // Names the ServerCertificateValidationCallback setter for type-wide registration.
                [ShimMethod("set_ServerCertificateValidationCallback", 20)]
                set
                {
                    // The delegate's second argument is the callback being assigned; the Type
                    // array lists that one parameter type to identify the setter.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "set_ServerCertificateValidationCallback", typeof(void), new Type [] {
                                typeof(global::System.Net.Security.RemoteCertificateValidationCallback)});
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.TargetHost" />.
            /// </summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String> TargetHostGet
            {
                // Names the TargetHost getter for type-wide registration.
                [ShimMethod("get_TargetHost", 20)]
                set
                {
                    // Covers every instance, so a delegate that ignores its receiver makes all
                    // objects report the same host string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "get_TargetHost", typeof(global::System.String), new Type [0]);
                }
            }
            
            /// <summary>
            /// Sets shim implementation of <see cref="ClientSslConfiguration.TargetHost" />.
            /// </summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.ClientSslConfiguration, global::System.String> TargetHostSetString
            {
                // Names the TargetHost setter for type-wide registration.
                [ShimMethod("set_TargetHost", 20)]
                set
                {
                    // Takes the receiver and the assigned string; the single string entry in the
                    // Type array matches the setter's parameter list.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.ClientSslConfiguration), null, "set_TargetHost", typeof(void), new Type [] {
                                typeof(string)});
                }
            }
        }
    }
}
