/*
 * Holds Microsoft Fakes shim classes that let tests swap members of three WebSocketSharp.Net
 * types, HttpVersion, NetworkCredential and ServerSslConfiguration, for test delegates. Each shim
 * property has only a setter, which passes the delegate to ShimRuntime together with the target
 * type, an optional instance, the member's runtime name, its return type and its parameter types,
 * so the runtime can pick the exact overload to detour. Properties on a shim object affect only
 * the object it wraps. The static AllInstances members and the constructor shims apply to every
 * object of the type. The static Behavior setter decides what the members that have no delegate of
 * their own do.
 */
namespace WebSocketSharp.Net.Fakes {
    using System;
    
    
    /// <summary>Shim type of WebSocketSharp.Net.HttpVersion.</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(HttpVersion))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of HttpVersion")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShimHttpVersion : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<HttpVersion> {
        
        /// <summary>Initializes a new instance.</summary>
        public ShimHttpVersion() {
        }
        
        /// <summary>Initializes a new instance that shims a specified object.</summary>
        public ShimHttpVersion(HttpVersion instance) : 
                base(instance) {
        }
        
        /// <summary>Causes all methods to behave normally.</summary>
        public static void BehaveAsCurrent() {
            // Routes through the Behavior setter, so it attaches to the HttpVersion type as a
            // whole rather than to one shimmed instance.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Causes all methods to throw a NotImplementedException.</summary>
        public static void BehaveAsNotImplemented() {
            // Uses the same path as BehaveAsCurrent and differs only in the behavior object it
            // hands to the type.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior of all methods.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Write-only: there is no getter, so a test cannot read back which behavior is
            // attached and must track that itself.
            set {
                // Attaches the behavior to typeof(HttpVersion), which makes it a per-type setting
                // shared by every ShimHttpVersion object rather than state held by one shim.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(HttpVersion), value);
            }
        }
        
        /// <summary>Sets the shim of HttpVersion.HttpVersion().</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpVersion> Constructor {
            // The attribute ties this setter to the runtime name ".ctor", the name the runtime
            // gives instance constructors, so reflection-based tooling can tell which member the
            // property detours.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // A null instance means the detour covers every HttpVersion built through the
                // parameterless constructor. The empty Type array selects the overload with no
                // parameters. The delegate receives the new object as its only argument, so it can
                // set up state in place of the real constructor body.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpVersion), null, ".ctor", typeof(void), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of the static constructor of HttpVersion.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor {
            // ".cctor" is the runtime name of a static constructor, which runs once per type
            // rather than once per object.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".cctor", 40)]
            set {
                // Registered through the non-public static path with no instance and no
                // parameters, because a static constructor takes no arguments and belongs to no
                // object. The Action delegate takes nothing and returns nothing.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(HttpVersion), ".cctor", typeof(void), new global::System.Type[0]);
            }
        }
    }
    
    /// <summary>Shim type of WebSocketSharp.Net.NetworkCredential.</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(NetworkCredential))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of NetworkCredential")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShimNetworkCredential : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<NetworkCredential> {
        
        /// <summary>Initializes a new instance.</summary>
        public ShimNetworkCredential() {
        }
        
        /// <summary>Initializes a new instance that shims a specified object.</summary>
        public ShimNetworkCredential(NetworkCredential instance) : 
                base(instance) {
        }
        
        /// <summary>Causes all methods to behave normally.</summary>
        public static void BehaveAsCurrent() {
            // Attaches CurrentProxy to NetworkCredential alone. Shims of the other two types keep
            // whatever behavior they had.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Causes all methods to throw a NotImplementedException.</summary>
        public static void BehaveAsNotImplemented() {
            // Takes effect for NetworkCredential members that have no delegate of their own.
            // Members with an explicit delegate keep using it.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior of all methods.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Like the other Behavior setters, this one is static and write-only, so the choice is
            // per type and cannot be queried here.
            set {
                // Keyed on typeof(NetworkCredential), so calling this again replaces the type-wide
                // choice rather than keeping one per shim object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(NetworkCredential), value);
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.NetworkCredential(String, String).</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string, string> ConstructorStringString {
            // Both constructor properties carry the same ".ctor" name. The parameter Type arrays
            // passed in the setters are what tell the two overloads apart.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // The Type array {string, string} picks the two-argument constructor. The
                // delegate's first parameter is the NetworkCredential being built, followed by the
                // two strings in call order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, ".ctor", typeof(void), new global::System.Type[] {
                            typeof(string),
                            typeof(string)});
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.NetworkCredential(String, String, String, String[]).</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string, string, string, string[]> ConstructorStringStringStringStringArray {
            // Same runtime name as the two-string overload. Only the four-entry signature below
            // makes this a separate detour.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // Matches {string, string, string, string[]}. A call such as new
                // NetworkCredential(a, b, c, roles) reaches this delegate as (obj, a, b, c,
                // roles). A two-string call does not, because its signature differs.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, ".ctor", typeof(void), new global::System.Type[] {
                            typeof(string),
                            typeof(string),
                            typeof(string),
                            typeof(string[])});
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.get_Domain().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> DomainGet {
            // Unlike the AllInstances version, this property is an instance member, so the detour
            // it installs depends on which shim object it is set on.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Domain", 20)]
            set {
                // Uncurrify turns the parameterless Func<string> into a delegate that also takes
                // the NetworkCredential. Passing this.Instance limits the detour to the object
                // this shim wraps, and an empty Type array marks get_Domain as taking no
                // arguments.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "get_Domain", typeof(string), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.set_Domain(String).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> DomainSetString {
            // The setter's shim goes through the non-public registration path below, while the
            // matching getter goes through the public path.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Domain", 36)]
            set {
                // Registered with SetShimNonPublicInstance, so set_Domain is looked up as a
                // non-public member. The single-entry Type array {string} matches the value
                // parameter of the setter, and the return type is void.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "set_Domain", typeof(void), new global::System.Type[] {
                            typeof(string)});
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.get_Password().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> PasswordGet {
            // Same per-instance pattern as DomainGet: the shim object's Instance decides which
            // NetworkCredential reads get the substitute value.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Password", 20)]
            set {
                // Passes typeof(string) as the return type so the runtime matches get_Password
                // exactly. The uncurried delegate receives the wrapped object first, then returns
                // the string the test wants.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "get_Password", typeof(string), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.set_Password(String).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> PasswordSetString {
            // Pairs with PasswordGet: a test can detour reads and writes of the password
            // separately, on one object or, through AllInstances, on all of them.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Password", 36)]
            set {
                // Like the other setters of this type, it is registered on the non-public path
                // with a one-string signature and a void return.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "set_Password", typeof(void), new global::System.Type[] {
                            typeof(string)});
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.get_Roles().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string[]> RolesGet {
            // The detour returns a string array, so the runtime is told typeof(string[]) rather
            // than typeof(string) for the return type.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Roles", 20)]
            set {
                // Uncurrify is given string[] as its result type, so the returned delegate has the
                // shape (NetworkCredential) => string[], which is what get_Roles needs once the
                // instance is made explicit.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string[]>(value), typeof(NetworkCredential), this.Instance, "get_Roles", typeof(string[]), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.set_Roles(String[]).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string[]> RolesSetStringArray {
            // The parameter type here is string[], so this detour cannot be confused with the
            // string-typed setters even though all of them are void and take one argument.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Roles", 36)]
            set {
                // The {typeof(string[])} signature and the non-public path together identify
                // set_Roles. this.Instance keeps the detour on the wrapped object only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string[]>(value), typeof(NetworkCredential), this.Instance, "set_Roles", typeof(void), new global::System.Type[] {
                            typeof(string[])});
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.get_UserName().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> UserNameGet {
            // Last of the four per-instance getter shims on NetworkCredential. Each follows the
            // same Uncurrify-and-register sequence with its own name and return type.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserName", 20)]
            set {
                // Registers get_UserName for the wrapped object only. A test that needs every
                // NetworkCredential to report a fixed user name would use AllInstances.UserNameGet
                // instead.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "get_UserName", typeof(string), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of NetworkCredential.set_UserName(String).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> UserNameSetString {
            // Completes the getter and setter pairs for Domain, Password, Roles and UserName on a
            // single shimmed object.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_UserName", 36)]
            set {
                // Same non-public, one-string, void-return registration as DomainSetString,
                // differing only in the accessor name "set_UserName".
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<NetworkCredential, string>(value), typeof(NetworkCredential), this.Instance, "set_UserName", typeof(void), new global::System.Type[] {
                            typeof(string)});
            }
        }
        
        /// <summary>Provides shims for all instances of the type.</summary>
        public static class AllInstances {
            
            /// <summary>Sets the shim of NetworkCredential.get_Domain().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NetworkCredential, string> DomainGet {
                // Static counterpart of the instance-level DomainGet. No shim object is needed, so
                // a test can install it before any NetworkCredential exists.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Domain", 20)]
                set {
                    // The delegate already takes the NetworkCredential as its first parameter, so
                    // no Uncurrify step is needed. A null instance argument widens the detour to
                    // every object of the type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, "get_Domain", typeof(string), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.set_Domain(String).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string> DomainSetString {
                // Static form of DomainSetString: the delegate gets (obj, value) for every
                // NetworkCredential rather than only for one wrapped object.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Domain", 36)]
                set {
                    // Uses the non-public path, matching the per-instance setter, with a null
                    // instance so any object's set_Domain call is routed to the delegate.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(NetworkCredential), null, "set_Domain", typeof(void), new global::System.Type[] {
                                typeof(string)});
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.get_Password().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NetworkCredential, string> PasswordGet {
                // The delegate decides the returned password per call from the object it is given,
                // so one shim can give different answers to different credentials.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Password", 20)]
                set {
                    // Same arguments as the per-instance PasswordGet apart from the delegate shape
                    // and the null instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, "get_Password", typeof(string), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.set_Password(String).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string> PasswordSetString {
                // A test can use this to observe every password write on the type, since each call
                // passes both the target object and the new value.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Password", 36)]
                set {
                    // Non-public path, signature {string}, void return, no instance: the type-wide
                    // form of PasswordSetString.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(NetworkCredential), null, "set_Password", typeof(void), new global::System.Type[] {
                                typeof(string)});
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.get_Roles().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NetworkCredential, string[]> RolesGet {
                // Returns a string[] for any NetworkCredential passed in, so a test can make every
                // credential report chosen roles.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Roles", 20)]
                set {
                    // Return type typeof(string[]) with no parameters identifies get_Roles, and
                    // the null instance applies it to all objects.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, "get_Roles", typeof(string[]), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.set_Roles(String[]).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string[]> RolesSetStringArray {
                // The Action takes the NetworkCredential and the new roles array, the same order
                // as the uncurried instance-level setter.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Roles", 36)]
                set {
                    // The parameter signature {typeof(string[])} keeps this detour from matching
                    // the string-typed setters of the type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(NetworkCredential), null, "set_Roles", typeof(void), new global::System.Type[] {
                                typeof(string[])});
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.get_UserName().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<NetworkCredential, string> UserNameGet {
                // Type-wide version of UserNameGet. It applies to objects created after it is set
                // as well as existing ones, because registration is by type, not by object.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserName", 20)]
                set {
                    // Passes null for the instance and an empty parameter list, so every
                    // get_UserName call on the type reaches this delegate.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(NetworkCredential), null, "get_UserName", typeof(string), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of NetworkCredential.set_UserName(String).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<NetworkCredential, string> UserNameSetString {
                // Last AllInstances member for NetworkCredential, mirroring the instance-level
                // UserNameSetString with an explicit object parameter.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_UserName", 36)]
                set {
                    // Registered on the non-public path with signature {string} and void return,
                    // like the other setters of this type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(NetworkCredential), null, "set_UserName", typeof(void), new global::System.Type[] {
                                typeof(string)});
                }
            }
        }
    }
    
    /// <summary>Shim type of WebSocketSharp.Net.ServerSslConfiguration.</summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(ServerSslConfiguration))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of ServerSslConfiguration")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShimServerSslConfiguration : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<ServerSslConfiguration> {
        
        /// <summary>Initializes a new instance.</summary>
        public ShimServerSslConfiguration() {
        }
        
        /// <summary>Initializes a new instance that shims a specified object.</summary>
        public ShimServerSslConfiguration(ServerSslConfiguration instance) : 
                base(instance) {
        }
        
        /// <summary>Causes all methods to behave normally.</summary>
        public static void BehaveAsCurrent() {
            // Attaches CurrentProxy to ServerSslConfiguration only. It has no effect on the
            // HttpVersion or NetworkCredential shims.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Causes all methods to throw a NotImplementedException.</summary>
        public static void BehaveAsNotImplemented() {
            // Goes through the same type-wide Behavior setter as BehaveAsCurrent, with the other
            // built-in behavior object.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior of all methods.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Static and write-only, like the Behavior properties of the other two shim classes.
            set {
                // Keyed on typeof(ServerSslConfiguration), so each shim class keeps its own
                // behavior and setting one leaves the others unchanged.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(ServerSslConfiguration), value);
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.get_ClientCertificateRequired().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> ClientCertificateRequiredGet {
            // ServerSslConfiguration accessors are all registered on the public path below, unlike
            // the NetworkCredential setters.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ClientCertificateRequired", 20)]
            set {
                // Uncurrify turns a Func<bool> into (ServerSslConfiguration) => bool, and
                // this.Instance keeps the detour on the wrapped object. typeof(bool) with an empty
                // parameter list identifies the getter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, bool>(value), typeof(ServerSslConfiguration), this.Instance, "get_ClientCertificateRequired", typeof(bool), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.set_ClientCertificateRequired(Boolean).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> ClientCertificateRequiredSetBoolean {
            // Unlike the NetworkCredential setters, this setter goes through
            // SetShimPublicInstance, so set_ClientCertificateRequired is looked up as a public
            // member.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ClientCertificateRequired", 20)]
            set {
                // The signature {typeof(bool)} with a void return matches the setter. The
                // uncurried delegate receives the wrapped object followed by the bool being
                // assigned.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, bool>(value), typeof(ServerSslConfiguration), this.Instance, "set_ClientCertificateRequired", typeof(void), new global::System.Type[] {
                            typeof(bool)});
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.get_ClientCertificateValidationCallback().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Net.Security.RemoteCertificateValidationCallback> ClientCertificateValidationCallbackGet {
            // The detour hands back a RemoteCertificateValidationCallback from the .NET
            // System.Net.Security namespace, letting a test substitute its own certificate check
            // for the wrapped object.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ClientCertificateValidationCallback", 20)]
            set {
                // The callback type is passed both as Uncurrify's result type and as the declared
                // return type, so the registered delegate and the runtime lookup agree on
                // get_ClientCertificateValidationCallback.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback>(value), typeof(ServerSslConfiguration), this.Instance, "get_ClientCertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.set_ClientCertificateValidationCallback(RemoteCertificateValidationCallback).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Net.Security.RemoteCertificateValidationCallback> ClientCertificateValidationCallbackSetRemoteCertificateValidationCallback {
            // Pairs with the getter above, so a test can intercept assignment of the validation
            // callback as well as reading it.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ClientCertificateValidationCallback", 20)]
            set {
                // One-parameter signature of the callback type, void return, public path, limited
                // to this.Instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, global::System.Net.Security.RemoteCertificateValidationCallback>(value), typeof(ServerSslConfiguration), this.Instance, "set_ClientCertificateValidationCallback", typeof(void), new global::System.Type[] {
                            typeof(global::System.Net.Security.RemoteCertificateValidationCallback)});
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.ServerSslConfiguration(X509Certificate2).</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration, System.Security.Cryptography.X509Certificates.X509Certificate2> ConstructorX509Certificate2 {
            // Static because a constructor shim cannot belong to an object that does not yet
            // exist. It covers every ServerSslConfiguration built with one certificate argument.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // The signature {X509Certificate2} separates this overload from the four-argument
                // one. The delegate gets the object under construction and the certificate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, ".ctor", typeof(void), new global::System.Type[] {
                            typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2)});
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.ServerSslConfiguration(X509Certificate2, Boolean, SslProtocols, Boolean).</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration, System.Security.Cryptography.X509Certificates.X509Certificate2, bool, System.Security.Authentication.SslProtocols, bool> ConstructorX509Certificate2BooleanSslProtocolsBoolean {
            // Detours the longer constructor overload. Calls that use the one-argument overload
            // are not affected by this shim.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // The Type array lists the four parameters in declaration order: certificate,
                // bool, SslProtocols, bool. A call new ServerSslConfiguration(cert, true,
                // protocols, false) reaches the delegate as (obj, cert, true, protocols, false).
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, ".ctor", typeof(void), new global::System.Type[] {
                            typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2),
                            typeof(bool),
                            typeof(global::System.Security.Authentication.SslProtocols),
                            typeof(bool)});
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.get_ServerCertificate().</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Security.Cryptography.X509Certificates.X509Certificate2> ServerCertificateGet {
            // Per-instance getter shim. The X509Certificate2 the delegate returns is what code
            // reading ServerCertificate on the wrapped object receives.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ServerCertificate", 20)]
            set {
                // Return type typeof(X509Certificate2) and no parameters identify
                // get_ServerCertificate for the runtime. Uncurrify supplies the explicit object
                // parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509Certificate2>(value), typeof(ServerSslConfiguration), this.Instance, "get_ServerCertificate", typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2), new global::System.Type[0]);
            }
        }
        
        /// <summary>Sets the shim of ServerSslConfiguration.set_ServerCertificate(X509Certificate2).</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Security.Cryptography.X509Certificates.X509Certificate2> ServerCertificateSetX509Certificate2 {
            // Counterpart setter shim for the server certificate on one wrapped object.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ServerCertificate", 20)]
            set {
                // Public path with signature {X509Certificate2} and a void return, scoped to
                // this.Instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<ServerSslConfiguration, global::System.Security.Cryptography.X509Certificates.X509Certificate2>(value), typeof(ServerSslConfiguration), this.Instance, "set_ServerCertificate", typeof(void), new global::System.Type[] {
                            typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2)});
            }
        }
        
        /// <summary>Provides shims for all instances of the type.</summary>
        public static class AllInstances {
            
            /// <summary>Sets the shim of ServerSslConfiguration.get_ClientCertificateRequired().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration, bool> ClientCertificateRequiredGet {
                // Type-wide form of ClientCertificateRequiredGet. The delegate receives the
                // queried object explicitly, so no Uncurrify call is needed.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ClientCertificateRequired", 20)]
                set {
                    // A null instance applies the detour to every ServerSslConfiguration, and
                    // typeof(bool) marks the getter's return type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "get_ClientCertificateRequired", typeof(bool), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of ServerSslConfiguration.set_ClientCertificateRequired(Boolean).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration, bool> ClientCertificateRequiredSetBoolean {
                // Lets a test see every assignment of ClientCertificateRequired across all
                // objects, since each call passes the target and the new value.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ClientCertificateRequired", 20)]
                set {
                    // Public path, signature {bool}, void return, no instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "set_ClientCertificateRequired", typeof(void), new global::System.Type[] {
                                typeof(bool)});
                }
            }
            
            /// <summary>Sets the shim of ServerSslConfiguration.get_ClientCertificateValidationCallback().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration, System.Net.Security.RemoteCertificateValidationCallback> ClientCertificateValidationCallbackGet {
                // Returns a validation callback for whichever ServerSslConfiguration is passed in,
                // for all objects of the type.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ClientCertificateValidationCallback", 20)]
                set {
                    // Same runtime name and return type as the per-instance version. Only the null
                    // instance and the explicit-object delegate differ.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "get_ClientCertificateValidationCallback", typeof(global::System.Net.Security.RemoteCertificateValidationCallback), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of ServerSslConfiguration.set_ClientCertificateValidationCallback(RemoteCertificateValidationCallback).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration, System.Net.Security.RemoteCertificateValidationCallback> ClientCertificateValidationCallbackSetRemoteCertificateValidationCallback {
                // Type-wide interception of callback assignment, with the delegate receiving (obj,
                // callback).
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ClientCertificateValidationCallback", 20)]
                set {
                    // One-parameter callback signature on the public path with no instance, so
                    // every object's setter call is routed here.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "set_ClientCertificateValidationCallback", typeof(void), new global::System.Type[] {
                                typeof(global::System.Net.Security.RemoteCertificateValidationCallback)});
                }
            }
            
            /// <summary>Sets the shim of ServerSslConfiguration.get_ServerCertificate().</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration, System.Security.Cryptography.X509Certificates.X509Certificate2> ServerCertificateGet {
                // Lets a test supply a certificate for every ServerSslConfiguration without
                // creating a shim per object.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ServerCertificate", 20)]
                set {
                    // Return type typeof(X509Certificate2), no parameters, null instance: the
                    // type-wide get_ServerCertificate detour.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "get_ServerCertificate", typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2), new global::System.Type[0]);
                }
            }
            
            /// <summary>Sets the shim of ServerSslConfiguration.set_ServerCertificate(X509Certificate2).</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration, System.Security.Cryptography.X509Certificates.X509Certificate2> ServerCertificateSetX509Certificate2 {
                // Last AllInstances member, mirroring the per-instance
                // ServerCertificateSetX509Certificate2 with an explicit object parameter.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ServerCertificate", 20)]
                set {
                    // Public path with signature {X509Certificate2} and a void return, applied to
                    // all instances because the instance argument is null.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(ServerSslConfiguration), null, "set_ServerCertificate", typeof(void), new global::System.Type[] {
                                typeof(global::System.Security.Cryptography.X509Certificates.X509Certificate2)});
                }
            }
        }
    }
}
