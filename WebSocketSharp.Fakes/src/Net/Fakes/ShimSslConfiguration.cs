/*
 * Routes calls on SslConfiguration members to test-supplied delegates, through the Fakes shim
 * runtime. Each settable property hands its delegate to ShimRuntime together with the target type,
 * the exact member name, its return type and its parameter types, so one overload is singled out.
 * Instance-level properties act only on the wrapped object passed to the constructor. The static
 * properties and the nested AllInstances class register with a null receiver and so affect the
 * type as a whole. The Behavior setters choose what happens for members that have no explicit
 * delegate.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using WebSocketSharp.Net;

namespace WebSocketSharp.Net.Fakes {
    /// <summary>Shim type for WebSocketSharp.Net.SslConfiguration</summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1649:FileNameMustMatchTypeName", Justification = "Auto-generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Auto-generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Auto-generated code.")]
    [ShimClass(typeof(global::WebSocketSharp.Net.SslConfiguration))]
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of SslConfiguration")]
    public class ShimSslConfiguration : ShimBase<global::WebSocketSharp.Net.SslConfiguration> {
        /// <summary>Sets the shim behaviors for type WebSocketSharp.Net.SslConfiguration</summary>
        public static IShimBehavior Behavior {
            // Write-only, so a test cannot read back which behavior is attached; the value governs
            // every member of the type that has no delegate of its own.
            set {
                // Attaches the behavior to the SslConfiguration type itself rather than to the
                // wrapped instance, so it reaches objects this shim was never built around.
                ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Net.SslConfiguration), value);
            }
        }
        
        /// <summary>Sets the default behavior for all instances of type WebSocketSharp.Net.SslConfiguration to the current behavior</summary>
        public static void BehaveAsCurrent() {
            // Sends unshimmed members to ShimBehaviors.CurrentProxy by reusing the Behavior
            // setter, so it replaces any behavior attached earlier.
            ShimSslConfiguration.Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Sets the default behavior for all instances of type WebSocketSharp.Net.SslConfiguration to NotImplemented</summary>
        public static void BehaveAsNotImplemented() {
            // Sends unshimmed members of the type to the NotImplemented behavior; like
            // BehaveAsCurrent, the last call wins.
            ShimSslConfiguration.Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the value of the instance backing field for shims of instance methods</summary>
        public ShimSslConfiguration(global::WebSocketSharp.Net.SslConfiguration instance)
            : base(instance) {
        }
        
        /// <summary>Sets the shim delegate for 'get_CertificateSelectionCallback' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Func<System.Net.Security.LocalCertificateSelectionCallback> CertificateSelectionCallbackGet {
            // Each instance property below has only a setter, so assigning a delegate is the whole
            // interface and there is no way to read the current shim back.
            [ShimMethod("get_CertificateSelectionCallback", 36)]
            set {
                // Uncurrify adapts the parameterless Func to the receiver-first form that the
                // AllInstances version takes directly, and Instance limits the detour to the
                // wrapped object; the empty Type array matches the getter's zero parameters.
                ShimRuntime.SetShimNonPublicInstance(((FakesDelegates.Func<System.Net.Security.LocalCertificateSelectionCallback>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, System.Net.Security.LocalCertificateSelectionCallback>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "get_CertificateSelectionCallback", typeof(global::System.Net.Security.LocalCertificateSelectionCallback), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim delegate for 'set_CertificateSelectionCallback' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Action<System.Net.Security.LocalCertificateSelectionCallback> CertificateSelectionCallbackSetLocalCertificateSelectionCallback {
            // Targets the setter accessor, which returns void and takes the new
            // LocalCertificateSelectionCallback as its one argument.
            [ShimMethod("set_CertificateSelectionCallback", 36)]
            set {
                // Registered through the non-public instance path, like the other callback
                // accessors and the constructor, while the revocation and protocol accessors use
                // the public path; the Type array holds the single callback parameter so the
                // setter is matched by signature.
                ShimRuntime.SetShimNonPublicInstance(((FakesDelegates.Action<System.Net.Security.LocalCertificateSelectionCallback>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, System.Net.Security.LocalCertificateSelectionCallback>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "set_CertificateSelectionCallback", typeof(void), new global::System.Type[]{ typeof(global::System.Net.Security.LocalCertificateSelectionCallback) });
            }
        }
        
        /// <summary>Sets the shim delegate for 'get_CertificateValidationCallback' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Func<System.Net.Security.RemoteCertificateValidationCallback> CertificateValidationCallbackGet {
            // Same pattern as the selection getter, but for the
            // RemoteCertificateValidationCallback that the property returns.
            [ShimMethod("get_CertificateValidationCallback", 36)]
            set {
                // The return type passed here must equal the accessor's declared type,
                // RemoteCertificateValidationCallback, or the member described by name and
                // signature would not be the getter.
                ShimRuntime.SetShimNonPublicInstance(((FakesDelegates.Func<System.Net.Security.RemoteCertificateValidationCallback>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, System.Net.Security.RemoteCertificateValidationCallback>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "get_CertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim delegate for 'set_CertificateValidationCallback' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Action<System.Net.Security.RemoteCertificateValidationCallback> CertificateValidationCallbackSetRemoteCertificateValidationCallback {
            // Setter counterpart of the validation getter; the test's Action receives the callback
            // a caller assigns to the wrapped object.
            [ShimMethod("set_CertificateValidationCallback", 36)]
            set {
                // Uncurrify gives the Action the receiver as an extra first argument, and the
                // one-element Type array names the RemoteCertificateValidationCallback parameter.
                ShimRuntime.SetShimNonPublicInstance(((FakesDelegates.Action<System.Net.Security.RemoteCertificateValidationCallback>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, System.Net.Security.RemoteCertificateValidationCallback>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "set_CertificateValidationCallback", typeof(void), new global::System.Type[]{ typeof(global::System.Net.Security.RemoteCertificateValidationCallback) });
            }
        }
        
        /// <summary>Sets the shim delegate for 'get_CheckCertificateRevocation' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Func<bool> CheckCertificateRevocationGet {
            // Unlike the callback accessors, the revocation getter is registered as a public
            // instance member.
            [ShimMethod("get_CheckCertificateRevocation", 20)]
            set {
                // A Func<bool> shim decides what CheckCertificateRevocation reports for the
                // wrapped instance only; other SslConfiguration objects keep their own getter.
                ShimRuntime.SetShimPublicInstance(((FakesDelegates.Func<bool>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, bool>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "get_CheckCertificateRevocation", typeof(bool), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim delegate for 'set_CheckCertificateRevocation' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Action<bool> CheckCertificateRevocationSetBoolean {
            // Setter for the revocation flag, matched by its single bool parameter.
            [ShimMethod("set_CheckCertificateRevocation", 20)]
            set {
                // With this detour in place, assignments to CheckCertificateRevocation on the
                // wrapped object reach the test's Action instead of the real setter.
                ShimRuntime.SetShimPublicInstance(((FakesDelegates.Action<bool>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, bool>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "set_CheckCertificateRevocation", typeof(void), new global::System.Type[]{ typeof(bool) });
            }
        }
        
        /// <summary>Sets the shim delegate for instances of '.ctor' of type WebSocketSharp.Net.SslConfiguration</summary>
        public static FakesDelegates.Action<global::WebSocketSharp.Net.SslConfiguration, global::System.Security.Authentication.SslProtocols, bool> ConstructorSslProtocolsBoolean {
            // Static, because a constructor shim cannot be bound to an existing object; the
            // delegate takes the object being built as its first argument, followed by the
            // SslProtocols and bool arguments.
            [ShimMethod(".ctor", 36)]
            set {
                // Passes null as the receiver and no Uncurrify, since the delegate already has the
                // receiver-first shape; the parameter list selects the (SslProtocols, bool)
                // constructor overload only, so any other constructor is untouched.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, ".ctor", typeof(void), new global::System.Type[]{ typeof(global::System.Security.Authentication.SslProtocols), typeof(bool) });
            }
        }
        
        /// <summary>Sets the shim delegate for 'get_EnabledSslProtocols' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Func<global::System.Security.Authentication.SslProtocols> EnabledSslProtocolsGet {
            // Getter for the enabled protocol set, registered on the public path.
            [ShimMethod("get_EnabledSslProtocols", 20)]
            set {
                // The shim's returned SslProtocols value replaces what the wrapped instance would
                // report.
                ShimRuntime.SetShimPublicInstance(((FakesDelegates.Func<global::System.Security.Authentication.SslProtocols>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, global::System.Security.Authentication.SslProtocols>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "get_EnabledSslProtocols", typeof(global::System.Security.Authentication.SslProtocols), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim delegate for 'set_EnabledSslProtocols' of type WebSocketSharp.Net.SslConfiguration</summary>
        public FakesDelegates.Action<global::System.Security.Authentication.SslProtocols> EnabledSslProtocolsSetSslProtocols {
            // Setter for EnabledSslProtocols, matched by its single SslProtocols parameter.
            [ShimMethod("set_EnabledSslProtocols", 20)]
            set {
                // Registers the Action for the wrapped instance only; to intercept the setter on
                // every instance use the AllInstances property of the same name instead.
                ShimRuntime.SetShimPublicInstance(((FakesDelegates.Action<global::System.Security.Authentication.SslProtocols>)value).Uncurrify<global::WebSocketSharp.Net.SslConfiguration, global::System.Security.Authentication.SslProtocols>(), typeof(global::WebSocketSharp.Net.SslConfiguration), Instance, "set_EnabledSslProtocols", typeof(void), new global::System.Type[]{ typeof(global::System.Security.Authentication.SslProtocols) });
            }
        }

        /// <summary>Sets the shim delegate for '<get_CertificateSelectionCallback>b__0' of type WebSocketSharp.Net.SslConfiguration</summary>
        public static FakesDelegates.Func<object, string, X509CertificateCollection, X509Certificate, string[], X509Certificate> _get_CertificateSelectionCallbackb__0ObjectStringX509CertificateCollectionX509CertificateStringArray {
            // Static target whose parameter list (object, string, X509CertificateCollection,
            // X509Certificate, string[]) and X509Certificate result match the
            // LocalCertificateSelectionCallback signature.
            [ShimMethod("<get_CertificateSelectionCallback>b__0", 40)]
            set {
                // Registered as a non-public static with no receiver, so the delegate is passed
                // unchanged and the member is found by its exact name, return type and five
                // parameter types.
                ShimRuntime.SetShimNonPublicStatic((value), typeof(global::WebSocketSharp.Net.SslConfiguration), "<get_CertificateSelectionCallback>b__0", typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate), new global::System.Type[]{ typeof(object), typeof(string), typeof(global::System.Security.Cryptography.X509Certificates.X509CertificateCollection), typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate), typeof(string[]) });
            }
        }

        /// <summary>Sets the shim delegate for '<get_CertificateValidationCallback>b__2' of type WebSocketSharp.Net.SslConfiguration</summary>
        public static FakesDelegates.Func<object, X509Certificate, X509Chain, SslPolicyErrors, bool> _get_CertificateValidationCallbackb__2ObjectX509CertificateX509ChainSslPolicyErrors {
            // Static target whose (object, X509Certificate, X509Chain, SslPolicyErrors) parameters
            // and bool result match the RemoteCertificateValidationCallback signature.
            [ShimMethod("<get_CertificateValidationCallback>b__2", 40)]
            set {
                // Same non-public static registration as the selection member; the bool return
                // type passed here is part of what identifies the member.
                ShimRuntime.SetShimNonPublicStatic((value), typeof(global::WebSocketSharp.Net.SslConfiguration), "<get_CertificateValidationCallback>b__2", typeof(bool), new global::System.Type[]{ typeof(object), typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate), typeof(global::System.Security.Cryptography.X509Certificates.X509Chain), typeof(global::System.Net.Security.SslPolicyErrors) });
            }
        }

        /// <summary>Provides access to static and instance members on ShimSslConfiguration which affect all instances of its run-time type SslConfiguration</summary>
        public static class AllInstances {
        
            /// <summary>Sets the shim delegate for 'get_CertificateSelectionCallback' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.SslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback> CertificateSelectionCallbackGet {
                // Type-wide counterparts of the instance properties; these delegates already take
                // the SslConfiguration as their first parameter, so they go to the runtime without
                // Uncurrify.
                [ShimMethod("get_CertificateSelectionCallback", 36)]
                set {
                    // A null receiver makes this getter shim apply to every SslConfiguration
                    // instance, not just one wrapped object.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "get_CertificateSelectionCallback", typeof(global::System.Net.Security.LocalCertificateSelectionCallback), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim delegate for 'set_CertificateSelectionCallback' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.SslConfiguration, global::System.Net.Security.LocalCertificateSelectionCallback> CertificateSelectionCallbackSetLocalCertificateSelectionCallback {
                // Type-wide setter shim for the selection callback; the Action gets the target
                // object and the assigned callback.
                [ShimMethod("set_CertificateSelectionCallback", 36)]
                set {
                    // Same member description as the instance version, differing only in the null
                    // receiver and the absence of Uncurrify.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "set_CertificateSelectionCallback", typeof(void), new global::System.Type[]{ typeof(global::System.Net.Security.LocalCertificateSelectionCallback) });
                }
            }
            
            /// <summary>Sets the shim delegate for 'get_CertificateValidationCallback' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.SslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback> CertificateValidationCallbackGet {
                // Type-wide getter shim for the validation callback, taking the queried instance
                // as its only argument.
                [ShimMethod("get_CertificateValidationCallback", 36)]
                set {
                    // Registered on the non-public instance path with a null receiver, so every
                    // instance's getter is detoured.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "get_CertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim delegate for 'set_CertificateValidationCallback' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.SslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback> CertificateValidationCallbackSetRemoteCertificateValidationCallback {
                // Type-wide setter shim for the validation callback.
                [ShimMethod("set_CertificateValidationCallback", 36)]
                set {
                    // The one-element Type array selects the setter by its
                    // RemoteCertificateValidationCallback parameter.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "set_CertificateValidationCallback", typeof(void), new global::System.Type[]{ typeof(global::System.Net.Security.RemoteCertificateValidationCallback) });
                }
            }
            
            /// <summary>Sets the shim delegate for 'get_CheckCertificateRevocation' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.SslConfiguration, bool> CheckCertificateRevocationGet {
                // Type-wide getter shim for the revocation flag; the delegate can vary its answer
                // per instance because it receives that instance.
                [ShimMethod("get_CheckCertificateRevocation", 20)]
                set {
                    // Public-path registration with a null receiver, mirroring the instance-level
                    // CheckCertificateRevocationGet.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "get_CheckCertificateRevocation", typeof(bool), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim delegate for 'set_CheckCertificateRevocation' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.SslConfiguration, bool> CheckCertificateRevocationSetBoolean {
                // Type-wide setter shim for the revocation flag, called with the instance and the
                // assigned bool.
                [ShimMethod("set_CheckCertificateRevocation", 20)]
                set {
                    // The bool parameter type picks out the setter; void is its declared return
                    // type.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "set_CheckCertificateRevocation", typeof(void), new global::System.Type[]{ typeof(bool) });
                }
            }
            
            /// <summary>Sets the shim delegate for 'get_EnabledSslProtocols' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Func<global::WebSocketSharp.Net.SslConfiguration, global::System.Security.Authentication.SslProtocols> EnabledSslProtocolsGet {
                // Type-wide getter shim for the enabled protocols.
                [ShimMethod("get_EnabledSslProtocols", 20)]
                set {
                    // Null receiver, empty parameter list and SslProtocols return type identify
                    // the getter for all instances.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "get_EnabledSslProtocols", typeof(global::System.Security.Authentication.SslProtocols), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim delegate for 'set_EnabledSslProtocols' of all instances of type WebSocketSharp.Net.SslConfiguration</summary>
            public static FakesDelegates.Action<global::WebSocketSharp.Net.SslConfiguration, global::System.Security.Authentication.SslProtocols> EnabledSslProtocolsSetSslProtocols {
                // Type-wide setter shim for the enabled protocols, called with the instance and
                // the assigned SslProtocols value.
                [ShimMethod("set_EnabledSslProtocols", 20)]
                set {
                    // Registered on the public path with a null receiver, so every assignment to
                    // EnabledSslProtocols on any instance reaches the delegate.
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.SslConfiguration), null, "set_EnabledSslProtocols", typeof(void), new global::System.Type[]{ typeof(global::System.Security.Authentication.SslProtocols) });
                }
            }
        }
    }
}
