/*
 * Lets tests running under the Microsoft Fakes runtime replace members of
 * HttpListenerWebSocketContext and WebSocketContext with delegates. Each property setter passes
 * its delegate to ShimRuntime together with the target type, the member's metadata name, its
 * return type, its parameter types, and either one specific object or null for every object.
 * ShimHttpListenerWebSocketContext holds per-object setters that reach their target through the
 * wrapped Instance. Its nested AllInstances class holds static setters whose delegates take the
 * receiving object as their first argument. The static Behavior setters decide what members
 * without a detour do across a whole type, and no detour applies unless a ShimsContext is open
 * when it is assigned and when the member is called.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using WebSocketSharp.Net.WebSockets;

namespace WebSocketSharp.Net.WebSockets.Fakes {
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext" />.
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(HttpListenerWebSocketContext))]
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of HttpListenerWebSocketContext")]
    public class ShimHttpListenerWebSocketContext : ShimBase<HttpListenerWebSocketContext> {
        
        /// <summary>
        /// Takes no instance and relies on the ShimBase parameterless constructor to provide the
        /// object that this.Instance returns, so the per-object setters below still have a target
        /// to detour.
        /// </summary>
        public ShimHttpListenerWebSocketContext() {
        }

        /// <summary>
        /// Wraps an existing context, so each per-object setter on this shim detours only that one
        /// object; other HttpListenerWebSocketContext objects keep their real behavior unless they
        /// are detoured some other way.
        /// </summary>
        public ShimHttpListenerWebSocketContext(HttpListenerWebSocketContext instance) : 
                base(instance) {
        }

        /// <summary>
        /// This is a type-wide switch. With CurrentProxy attached, any HttpListenerWebSocketContext
        /// member without a detour runs its real code, so a test can replace a few members and
        /// leave the rest working.
        /// </summary>
        public static void BehaveAsCurrent() {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// The opposite switch: with NotImplemented attached, a call to any member without a detour
        /// throws, so code paths the test never set up fail loudly instead of running real logic.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Write-only. The behavior is attached to the type rather than to this shim's Instance, so
        /// it governs every object of the type for members without a detour; both Behave methods
        /// above go through here.
        /// </summary>
        public static IShimBehavior Behavior {
            set {
                ShimBehaviors.AttachToType(typeof(HttpListenerWebSocketContext), value);
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="T:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Close" />.
        /// </summary>
        public FakesDelegates.Action Close {
            // The second argument is a BindingFlags value: 36 is Instance (4) plus NonPublic (32),
            // which matches the SetShimNonPublicInstance call below. Public members in this file
            // use 20, which is Instance (4) plus Public (16).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Close", 36)]
            set {
                // The runtime calls a detour with the receiving object as its first argument, so
                // Uncurrify adapts the parameterless Action to accept that receiver. Passing
                // this.Instance limits the detour to the wrapped object. typeof(void) is the
                // return type, and no parameter types follow it, so only the parameterless Close
                // overload matches.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext>(value), typeof(HttpListenerWebSocketContext), this.Instance, "Close", typeof(void));
            }
        }

        /// <summary>
        /// Sets the shim for
        /// <see cref="!:HttpListenerWebSocketContext.Close(HttpStatusCode)" />
        /// .
        /// </summary>
        public FakesDelegates.Action<WebSocketSharp.Net.HttpStatusCode> CloseHttpStatusCode {
            // This uses the same metadata name and the same flags as the parameterless Close
            // detour. Only the parameter type list passed below tells the two overloads apart.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Close", 36)]
            set {
                // The trailing typeof(HttpStatusCode) selects Close(HttpStatusCode). The delegate
                // receives the status code the caller passed, so a test can record it or do
                // nothing in place of the real close.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, WebSocketSharp.Net.HttpStatusCode>(value), typeof(HttpListenerWebSocketContext), this.Instance, "Close", typeof(void), typeof(WebSocketSharp.Net.HttpStatusCode));
            }
        }

        /// <summary>
        /// Sets the shim for HttpListenerWebSocketContext
        /// .
        /// </summary>
        public static FakesDelegates.Action<HttpListenerWebSocketContext, WebSocketSharp.Net.HttpListenerContext, string> ConstructorHttpListenerContextString {
            // Detours the non-public constructor (flags 36) that takes an HttpListenerContext and
            // a string.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set {
                // This is static and uses a null instance, so it replaces construction of every
                // new object of the type. The delegate already receives the object under
                // construction first, followed by the two constructor arguments, so no Uncurrify
                // is needed. The delegate runs in place of the real constructor body, so it must
                // set up any state the test later relies on.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerWebSocketContext), null, ".ctor", typeof(void), typeof(WebSocketSharp.Net.HttpListenerContext), typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.CookieCollection" />.
        /// </summary>
        public FakesDelegates.Func<WebSocketSharp.Net.CookieCollection> CookieCollectionGet {
            // This getter is public (flags 20), so the setter uses SetShimPublicInstance. Property
            // detours target the get_ accessor method by name, not the property itself.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_CookieCollection", 20)]
            set {
                // Whatever CookieCollection the Func returns is what code reading CookieCollection
                // on the wrapped object receives. A Func that returns null passes null straight
                // through to that code.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, WebSocketSharp.Net.CookieCollection>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_CookieCollection", typeof(WebSocketSharp.Net.CookieCollection));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Headers" />.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Specialized.NameValueCollection> HeadersGet {
            // The Headers getter is detoured here. A test can return a prepared
            // NameValueCollection, and code reading Headers on this object sees only the entries
            // in that collection.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Headers", 20)]
            set {
                // The return type passed here, NameValueCollection, has to match the real getter's
                // return type for the runtime to find get_Headers.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Collections.Specialized.NameValueCollection>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_Headers", typeof(System.Collections.Specialized.NameValueCollection));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Host" />.
        /// </summary>
        public FakesDelegates.Func<string> HostGet {
            // The Host getter is a public instance member (flags 20).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Host", 20)]
            set {
                // The string the delegate returns stands in for Host on the wrapped object only.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, string>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_Host", typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsAuthenticated" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsAuthenticatedGet {
            // IsAuthenticated is detoured through its public get_IsAuthenticated accessor.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsAuthenticated", 20)]
            set {
                // A test can return true or false to drive each branch of code that checks
                // IsAuthenticated, without any real authentication taking place.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, bool>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_IsAuthenticated", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsLocal" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsLocalGet {
            // IsLocal is detoured the same way, through its public getter.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsLocal", 20)]
            set {
                // Returning a fixed bool makes the connection look local or remote to the caller,
                // whatever the wrapped object would report.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, bool>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_IsLocal", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsSecureConnection" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsSecureConnectionGet {
            // IsSecureConnection is reached through its public accessor (flags 20).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsSecureConnection", 20)]
            set {
                // A test can force either the secure path or the plain path of code that reads
                // this flag on the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, bool>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_IsSecureConnection", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsWebSocketRequest" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsWebSocketRequestGet {
            // IsWebSocketRequest is public, so it uses flags 20.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsWebSocketRequest", 20)]
            set {
                // Returning false lets a test exercise the code that handles a request that is not
                // a WebSocket request, using the same wrapped context.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, bool>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_IsWebSocketRequest", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Log" />.
        /// </summary>
        public FakesDelegates.Func<WebSocketSharp.Logger> LogGet {
            // Among the property getters on this shim, only Log and Stream are non-public, so only
            // they use flags 36 and SetShimNonPublicInstance.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 36)]
            set {
                // The delegate returns the Logger that internal code on the wrapped object
                // receives, so a test can supply its own logger here.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, WebSocketSharp.Logger>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_Log", typeof(WebSocketSharp.Logger));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Origin" />.
        /// </summary>
        public FakesDelegates.Func<string> OriginGet {
            // Origin is detoured through its public getter.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Origin", 20)]
            set {
                // The returned string stands in for the Origin value, so a test can supply a
                // chosen origin or null for code that checks it.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, string>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_Origin", typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.QueryString" />.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Specialized.NameValueCollection> QueryStringGet {
            // The QueryString getter is public (flags 20).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_QueryString", 20)]
            set {
                // The NameValueCollection returned here is what code reading QueryString on this
                // object sees, in place of one parsed from a real request.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Collections.Specialized.NameValueCollection>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_QueryString", typeof(System.Collections.Specialized.NameValueCollection));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.RequestUri" />.
        /// </summary>
        public FakesDelegates.Func<System.Uri> RequestUriGet {
            // RequestUri is detoured through its public accessor.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RequestUri", 20)]
            set {
                // The Uri the delegate returns replaces the request address for the wrapped object
                // only; other contexts keep their real value.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Uri>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_RequestUri", typeof(System.Uri));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketKey" />.
        /// </summary>
        public FakesDelegates.Func<string> SecWebSocketKeyGet {
            // SecWebSocketKey is public, so it uses flags 20.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketKey", 20)]
            set {
                // A test can return a fixed key string, so that code reading SecWebSocketKey on
                // this object always gets the same value across runs.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, string>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_SecWebSocketKey", typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="!:websocket_sharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketProtocols" />.
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.IEnumerable<string>> SecWebSocketProtocolsGet {
            // SecWebSocketProtocols is detoured through get_SecWebSocketProtocols.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketProtocols", 20)]
            set {
                // The delegate returns IEnumerable<string>, so a test can supply an empty sequence
                // or a list of protocol names for code that enumerates them.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Collections.Generic.IEnumerable<string>>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_SecWebSocketProtocols", typeof(System.Collections.Generic.IEnumerable<string>));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketVersion" />.
        /// </summary>
        public FakesDelegates.Func<string> SecWebSocketVersionGet {
            // SecWebSocketVersion is public (flags 20).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketVersion", 20)]
            set {
                // Returning a chosen version string lets a test drive code that compares the
                // version, without building a real handshake.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, string>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_SecWebSocketVersion", typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.ServerEndPoint" />.
        /// </summary>
        public FakesDelegates.Func<System.Net.IPEndPoint> ServerEndPointGet {
            // ServerEndPoint is detoured through its public getter.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ServerEndPoint", 20)]
            set {
                // The IPEndPoint returned here stands in for the server address on the wrapped
                // object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Net.IPEndPoint>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_ServerEndPoint", typeof(System.Net.IPEndPoint));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Stream" />.
        /// </summary>
        public FakesDelegates.Func<System.IO.Stream> StreamGet {
            // Stream is the second non-public getter (flags 36).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Stream", 36)]
            set {
                // Returning a Stream such as a MemoryStream lets a test supply input bytes or
                // capture written bytes for internal code on this object, with no network
                // connection.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.IO.Stream>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_Stream", typeof(System.IO.Stream));
            }
        }

        /// <summary>
        /// Sets the shim for HttpListenerWebSocketContext.ToString().
        /// </summary>
        public FakesDelegates.Func<string> ToString {
            // ToString is a public instance method, so it uses flags 20 and is matched by the name
            // ToString with no parameter types.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", 20)]
            set {
                // The string the delegate returns replaces ToString only on the wrapped object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, string>(value), typeof(HttpListenerWebSocketContext), this.Instance, "ToString", typeof(string));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.UserEndPoint" />.
        /// </summary>
        public FakesDelegates.Func<System.Net.IPEndPoint> UserEndPointGet {
            // UserEndPoint is detoured through its public accessor.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserEndPoint", 20)]
            set {
                // The returned IPEndPoint stands in for the client address, letting a test
                // simulate a chosen remote peer.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Net.IPEndPoint>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_UserEndPoint", typeof(System.Net.IPEndPoint));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.User" />.
        /// </summary>
        public FakesDelegates.Func<System.Security.Principal.IPrincipal> UserGet {
            // User is public (flags 20).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_User", 20)]
            set {
                // A test can return any IPrincipal, for example one with chosen roles, for code on
                // this object that reads User; returning null passes null through.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, System.Security.Principal.IPrincipal>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_User", typeof(System.Security.Principal.IPrincipal));
            }
        }

        /// <summary>
        /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.WebSocket" />.
        /// </summary>
        public FakesDelegates.Func<WebSocketSharp.WebSocket> WebSocketGet {
            // WebSocket is detoured through get_WebSocket.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WebSocket", 20)]
            set {
                // The WebSocket returned here is what callers of WebSocket on the wrapped object
                // receive, in place of the one the context would hold.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerWebSocketContext, WebSocketSharp.WebSocket>(value), typeof(HttpListenerWebSocketContext), this.Instance, "get_WebSocket", typeof(WebSocketSharp.WebSocket));
            }
        }
        
        /// <summary>
        /// Shim type for <see cref="T:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext" />.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// Sets the shim for <see cref="T:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Close" />.
            /// </summary>
            public static FakesDelegates.Action<HttpListenerWebSocketContext> Close {
                // Members of AllInstances are static and pass null as the instance, so a detour
                // set here applies to every HttpListenerWebSocketContext, including objects
                // created after it is assigned, for as long as the ShimsContext stays open.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Close", 36)]
                set {
                    // No Uncurrify is needed, because the Action already takes the receiving
                    // object, so one delegate can tell the objects apart.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "Close", typeof(void));
                }
            }

            /// <summary>
            /// Sets the shim for
            /// <see cref="!:HttpListenerWebSocketContext.Close(HttpStatusCode)" />
            /// .
            /// </summary>
            public static FakesDelegates.Action<HttpListenerWebSocketContext, WebSocketSharp.Net.HttpStatusCode> CloseHttpStatusCode {
                // This detours the Close(HttpStatusCode) overload, using the same name and flags
                // as the parameterless Close detour above.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Close", 36)]
                set {
                    // The HttpStatusCode parameter type selects the overload, and the delegate
                    // receives both the object and the status code.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "Close", typeof(void), typeof(WebSocketSharp.Net.HttpStatusCode));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.CookieCollection" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, WebSocketSharp.Net.CookieCollection> CookieCollectionGet {
                // The CookieCollection getter is detoured for every object of the type.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_CookieCollection", 20)]
                set {
                    // The delegate is called with the object being read, so it can return a
                    // different collection for each context.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_CookieCollection", typeof(WebSocketSharp.Net.CookieCollection));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Headers" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Collections.Specialized.NameValueCollection> HeadersGet {
                // The Headers getter is detoured for all instances.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Headers", 20)]
                set {
                    // The same Func serves every context, and the receiver argument tells it which
                    // object it is serving.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_Headers", typeof(System.Collections.Specialized.NameValueCollection));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Host" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, string> HostGet {
                // Host is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Host", 20)]
                set {
                    // The string the delegate returns becomes the Host of every context that reads
                    // it while the detour is active.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_Host", typeof(string));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsAuthenticated" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, bool> IsAuthenticatedGet {
                // IsAuthenticated is detoured for all objects.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsAuthenticated", 20)]
                set {
                    // The delegate can base its answer on the receiving object, so some contexts
                    // can report authenticated and others not.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_IsAuthenticated", typeof(bool));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsLocal" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, bool> IsLocalGet {
                // IsLocal is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsLocal", 20)]
                set {
                    // This is applied with a null instance, as every setter in this class is.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_IsLocal", typeof(bool));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsSecureConnection" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, bool> IsSecureConnectionGet {
                // IsSecureConnection is detoured for every instance.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsSecureConnection", 20)]
                set {
                    // Same signature pattern as the other getters: the delegate takes the receiver
                    // and returns a bool.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_IsSecureConnection", typeof(bool));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.IsWebSocketRequest" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, bool> IsWebSocketRequestGet {
                // IsWebSocketRequest is detoured for all objects.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsWebSocketRequest", 20)]
                set {
                    // The returned bool reaches every caller of IsWebSocketRequest on any context.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_IsWebSocketRequest", typeof(bool));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Log" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, WebSocketSharp.Logger> LogGet {
                // Log is non-public, so it uses flags 36.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 36)]
                set {
                    // SetShimNonPublicInstance is required here, matching the non-public getter,
                    // as it is for Stream below.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_Log", typeof(WebSocketSharp.Logger));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Origin" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, string> OriginGet {
                // Origin is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Origin", 20)]
                set {
                    // The delegate takes the object and returns its Origin string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_Origin", typeof(string));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.QueryString" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Collections.Specialized.NameValueCollection> QueryStringGet {
                // QueryString is detoured for every object.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_QueryString", 20)]
                set {
                    // The NameValueCollection the delegate returns for each receiver replaces that
                    // object's parsed query.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_QueryString", typeof(System.Collections.Specialized.NameValueCollection));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.RequestUri" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Uri> RequestUriGet {
                // RequestUri is detoured for all instances.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RequestUri", 20)]
                set {
                    // The Uri the delegate returns serves as each context's request address.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_RequestUri", typeof(System.Uri));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketKey" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, string> SecWebSocketKeyGet {
                // SecWebSocketKey is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketKey", 20)]
                set {
                    // The delegate returns the key string that every context reports.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_SecWebSocketKey", typeof(string));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="!:websocket_sharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketProtocols" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Collections.Generic.IEnumerable<string>> SecWebSocketProtocolsGet {
                // SecWebSocketProtocols is detoured for all instances.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketProtocols", 20)]
                set {
                    // The delegate returns an IEnumerable<string> for each receiver.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_SecWebSocketProtocols", typeof(System.Collections.Generic.IEnumerable<string>));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.SecWebSocketVersion" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, string> SecWebSocketVersionGet {
                // SecWebSocketVersion is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SecWebSocketVersion", 20)]
                set {
                    // The version string the delegate returns reaches every caller of the
                    // property.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_SecWebSocketVersion", typeof(string));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.ServerEndPoint" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Net.IPEndPoint> ServerEndPointGet {
                // ServerEndPoint is detoured for every object.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ServerEndPoint", 20)]
                set {
                    // The delegate returns an IPEndPoint for each receiver.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_ServerEndPoint", typeof(System.Net.IPEndPoint));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.Stream" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.IO.Stream> StreamGet {
                // Stream is non-public (flags 36), like Log.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Stream", 36)]
                set {
                    // The delegate can hand each receiving context its own stream.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_Stream", typeof(System.IO.Stream));
                }
            }

            /// <summary>
            /// Sets the shim for HttpListenerWebSocketContext.ToString().
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, string> ToString01 {
                // ToString01 detours the same public ToString method that the per-object ToString
                // property detours.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", 20)]
                set {
                    // The delegate takes the object and returns its text, for every instance of
                    // the type.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "ToString", typeof(string));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.UserEndPoint" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Net.IPEndPoint> UserEndPointGet {
                // UserEndPoint is detoured type-wide.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserEndPoint", 20)]
                set {
                    // The delegate returns each context's client IPEndPoint.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_UserEndPoint", typeof(System.Net.IPEndPoint));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.User" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, System.Security.Principal.IPrincipal> UserGet {
                // User is detoured for every object.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_User", 20)]
                set {
                    // The delegate returns an IPrincipal for each receiver.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_User", typeof(System.Security.Principal.IPrincipal));
                }
            }

            /// <summary>
            /// Sets the shim for <see cref="P:WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext.WebSocket" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerWebSocketContext, WebSocketSharp.WebSocket> WebSocketGet {
                // WebSocket is detoured for all instances.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WebSocket", 20)]
                set {
                    // The WebSocket the delegate returns reaches every caller of WebSocket on any
                    // context.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerWebSocketContext), null, "get_WebSocket", typeof(WebSocketSharp.WebSocket));
                }
            }
        }
    }
}

namespace WebSocketSharp.Net.WebSockets.Fakes {
    
    
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.WebSockets.WebSocketContext" />.
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(WebSocketContext))]
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of WebSocketContext")]
    public class ShimWebSocketContext : ShimBase<WebSocketContext> {
        
        /// <summary>
        /// This is the only constructor on this shim, so it can only wrap an existing
        /// WebSocketContext. Unlike ShimHttpListenerWebSocketContext, it has no parameterless form.
        /// </summary>
        public ShimWebSocketContext(WebSocketContext instance) : 
                base(instance) {
        }

        /// <summary>
        /// With CurrentProxy attached, WebSocketContext members without a detour run their real
        /// code.
        /// </summary>
        public static void BehaveAsCurrent() {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// With NotImplemented attached, any WebSocketContext member without a detour throws when
        /// it is called.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Write-only, and attached to the WebSocketContext type, so it affects every object of
        /// that type; both Behave methods set it.
        /// </summary>
        public static IShimBehavior Behavior {
            set {
                ShimBehaviors.AttachToType(typeof(WebSocketContext), value);
            }
        }

        /// <summary>
        /// Sets the shim for the WebSocketContext constructor.
        /// </summary>
        public static FakesDelegates.Action<WebSocketContext> Constructor {
            // Targets a non-public constructor (flags 36, Instance plus NonPublic).
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set {
                // This is static with a null instance, so it applies to every construction.
                // Because no parameter types follow typeof(void), it matches only the
                // parameterless constructor, and the delegate receives the object being built.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketContext), null, ".ctor", typeof(void));
            }
        }
    }
}
