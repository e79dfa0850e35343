using System;
using System.Text;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using WebSocketSharp.Net;

namespace WebSocketSharp.Net.Fakes {
    /// <summary>
    /// Shims type <see cref="WebSocketSharp.Net.HttpListenerRequest" />.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of HttpListenerRequest")]
    [ShimClass(typeof(WebSocketSharp.Net.HttpListenerRequest))]
    public class ShimHttpListenerRequest : ShimBase<WebSocketSharp.Net.HttpListenerRequest> {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerRequest" /> class.
        /// </summary>
        public ShimHttpListenerRequest() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerRequest" /> class.
        /// </summary>
        /// <param name="instance">The value for the shim which will be associated with the instance.</param>
        public ShimHttpListenerRequest(WebSocketSharp.Net.HttpListenerRequest instance) : base(instance) {
        }

        /// <summary>
        /// Sets the behavior of all instances of the shimmed type <see cref="WebSocketSharp.Net.HttpListenerRequest" />, which will delegate its calls to its <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase`1.CurrentBehavior" />.
        /// </summary>
        public static void BehaveAsCurrent() {
          // After this, members that have no shim are forwarded to the current behaviour. A test
          // can then shim only the getters it needs and leave the rest to it, for every instance
          // of the type.
          Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the behavior of all instances of the shimmed type <see cref="WebSocketSharp.Net.HttpListenerRequest" />, which will have all its method calls raise <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" />.
        /// </summary>
        public static void BehaveAsNotImplemented() {
          // After this, any member without a shim throws on any instance. A test then fails at
          // once if server code reads a property the test did not set up.
          Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the behavior of all instances of the shimmed type <see cref="WebSocketSharp.Net.HttpListenerRequest" />.
        /// </summary>
        public static IShimBehavior Behavior {
          // This property is set-only, so the previous behaviour cannot be read back and restored
          // from here. Shims take effect only while a ShimsContext is open; outside one the real
          // members run.
          set {
            // The behaviour is attached to the type, not to Instance. It therefore affects every
            // HttpListenerRequest in the test, including ones created by the code under test.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(WebSocketSharp.Net.HttpListenerRequest), value);
          }
        }

        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.AcceptTypes" />.
        /// </summary>
        public FakesDelegates.Func<string[]> AcceptTypesGet {
            [ShimMethod("get_AcceptTypes", 20)]
            set {
                // Uncurrify binds the test's argument-less delegate to Instance, so the shim fires
                // only for this one request. Other requests keep the real getter or the type-wide
                // behaviour. The lookup uses the name, the return type and an empty parameter
                // list, so a rename or type change on the real getter must be copied here.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string[]>(value), typeof(HttpListenerRequest), Instance, "get_AcceptTypes", typeof(string[]), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.AddHeader(System.String)" />.
        /// </summary>
        public FakesDelegates.Action<string> AddHeaderString {
            // AddHeader is non-public, so it is paired with SetShimNonPublicInstance below. In
            // this file, 36 goes with every non-public instance member, 20 with every public
            // instance member and 40 with every non-public static member. Keep the attribute value
            // and the ShimRuntime call matched when editing.
            [ShimMethod("AddHeader", 36)]
            set {
                // The parameter array must list the real parameter types in declaration order.
                // Here it is exactly typeof(string), which is what selects AddHeader(string).
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "AddHeader", typeof(void), new Type[] {typeof(string)});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`3" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.BeginGetClientCertificate(System.AsyncCallback,System.Object)" />.
        /// </summary>
        public FakesDelegates.Func<AsyncCallback, object, IAsyncResult> BeginGetClientCertificateAsyncCallbackObject {
            // Begin and End are shimmed separately. If only one is replaced, the IAsyncResult
            // passed between them is produced by one implementation and consumed by the other.
            // Tests that drive the async path normally replace both.
            [ShimMethod("BeginGetClientCertificate", 20)]
            set {
                // The Uncurrify type arguments are the request, the two call arguments and the
                // IAsyncResult result. The request itself is supplied from Instance, so the test's
                // delegate never receives it.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, AsyncCallback, object, IAsyncResult>(value), typeof(HttpListenerRequest), Instance, "BeginGetClientCertificate", typeof(IAsyncResult), new Type[] {typeof(AsyncCallback), typeof(object)});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ClientCertificateError" />.
        /// </summary>
        public FakesDelegates.Func<int> ClientCertificateErrorGet {
            [ShimMethod("get_ClientCertificateError", 20)]
            set {
                // This is shimmed apart from the certificate getters, so the two can be made to
                // disagree. Set both when server code reads both.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, int>(value), typeof(HttpListenerRequest), Instance, "get_ClientCertificateError", typeof(int), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value for the following constructor of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.#ctor(WebSocketSharp.Net.HttpListenerContext)" />.
        /// </summary>
        public static FakesDelegates.Action<HttpListenerRequest, HttpListenerContext> ConstructorHttpListenerContext {
            // This is static because the object is still being built and no per-instance shim can
            // exist for it yet. The delegate receives the new request as its first argument and
            // the context as its second.
            [ShimMethod(".ctor", 36)]
            set {
                // The instance is null, so this replaces the constructor for every request created
                // while the shim is active. The real constructor body no longer runs, so anything
                // it would initialise keeps its default value unless the delegate sets it.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerRequest), null, ".ctor", typeof(void), new Type[] {typeof(HttpListenerContext)});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentEncoding" />.
        /// </summary>
        public FakesDelegates.Func<Encoding> ContentEncodingGet {
            [ShimMethod("get_ContentEncoding", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, Encoding>(value), typeof(HttpListenerRequest), Instance, "get_ContentEncoding", typeof(Encoding), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentLength64" />.
        /// </summary>
        public FakesDelegates.Func<long> ContentLength64Get {
            [ShimMethod("get_ContentLength64", 20)]
            set {
                // This is shimmed independently of HasEntityBody and InputStream. A test that sets
                // a length should make the other two agree, for example a length of 5 with a
                // five-byte stream and HasEntityBody true.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, long>(value), typeof(HttpListenerRequest), Instance, "get_ContentLength64", typeof(long), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentType" />.
        /// </summary>
        public FakesDelegates.Func<string> ContentTypeGet {
            [ShimMethod("get_ContentType", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_ContentType", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Cookies" />.
        /// </summary>
        public FakesDelegates.Func<CookieCollection> CookiesGet {
            [ShimMethod("get_Cookies", 20)]
            set {
                // CookieCollection here resolves to WebSocketSharp.Net.CookieCollection, because
                // this file sits inside WebSocketSharp.Net and does not import System.Net.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, CookieCollection>(value), typeof(HttpListenerRequest), Instance, "get_Cookies", typeof(CookieCollection), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.EndGetClientCertificate(System.IAsyncResult)" />.
        /// </summary>
        public FakesDelegates.Func<IAsyncResult, X509Certificate2> EndGetClientCertificateIAsyncResult {
            [ShimMethod("EndGetClientCertificate", 20)]
            set {
                // This receives whatever IAsyncResult the caller passes. That is the one made by
                // the Begin shim only when that shim is set as well.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, IAsyncResult, X509Certificate2>(value), typeof(HttpListenerRequest), Instance, "EndGetClientCertificate", typeof(X509Certificate2), new Type[] {typeof(IAsyncResult)});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.FinishInitialization" />.
        /// </summary>
        public FakesDelegates.Action FinishInitialization {
            [ShimMethod("FinishInitialization", 36)]
            set {
                // With only the request type as an argument, Uncurrify binds an argument-less
                // Action to Instance. The real FinishInitialization body no longer runs for this
                // instance.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest>(value), typeof(HttpListenerRequest), Instance, "FinishInitialization", typeof(void), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.FlushInput" />.
        /// </summary>
        public FakesDelegates.Func<bool> FlushInput {
            [ShimMethod("FlushInput", 36)]
            set {
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "FlushInput", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.GetClientCertificate" />.
        /// </summary>
        public FakesDelegates.Func<X509Certificate2> GetClientCertificate {
            [ShimMethod("GetClientCertificate", 20)]
            set {
                // This synchronous getter is a separate member from the Begin/End pair. Code under
                // test that uses the async pair will not reach this shim.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, X509Certificate2>(value), typeof(HttpListenerRequest), Instance, "GetClientCertificate", typeof(X509Certificate2), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.HasEntityBody" />.
        /// </summary>
        public FakesDelegates.Func<bool> HasEntityBodyGet {
            [ShimMethod("get_HasEntityBody", 20)]
            set {
                // Replacing only this getter does not change ContentLength64 or InputStream. Keep
                // all three consistent when server code checks more than one.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_HasEntityBody", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Headers" />.
        /// </summary>
        public FakesDelegates.Func<NameValueCollection> HeadersGet {
            [ShimMethod("get_Headers", 20)]
            set {
                // This runs on every read of Headers. If one shared NameValueCollection is
                // returned, changes made by the code under test persist into later reads. Return a
                // new collection per call if each read should see the original set.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, NameValueCollection>(value), typeof(HttpListenerRequest), Instance, "get_Headers", typeof(NameValueCollection), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.HttpMethod" />.
        /// </summary>
        public FakesDelegates.Func<string> HttpMethodGet {
            [ShimMethod("get_HttpMethod", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_HttpMethod", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.InputStream" />.
        /// </summary>
        public FakesDelegates.Func<Stream> InputStreamGet {
            [ShimMethod("get_InputStream", 20)]
            set {
                // The delegate is called on every read of InputStream. If it returns the same
                // Stream each time, the stream's position carries over between reads. For example,
                // after a reader takes 5 of 8 bytes, the next reader sees only 3. Return a new
                // stream per call if every read must start from the beginning.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, Stream>(value), typeof(HttpListenerRequest), Instance, "get_InputStream", typeof(Stream), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsAuthenticated" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsAuthenticatedGet {
            [ShimMethod("get_IsAuthenticated", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_IsAuthenticated", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsLocal" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsLocalGet {
            [ShimMethod("get_IsLocal", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_IsLocal", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsSecureConnection" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsSecureConnectionGet {
            [ShimMethod("get_IsSecureConnection", 20)]
            set {
                // This is separate from UrlGet. When a test marks the connection secure, it should
                // also give Url a matching scheme, for example https rather than http, if the code
                // under test looks at both.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_IsSecureConnection", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsWebSocketRequest" />.
        /// </summary>
        public FakesDelegates.Func<bool> IsWebSocketRequestGet {
            [ShimMethod("get_IsWebSocketRequest", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_IsWebSocketRequest", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.KeepAlive" />.
        /// </summary>
        public FakesDelegates.Func<bool> KeepAliveGet {
            [ShimMethod("get_KeepAlive", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, bool>(value), typeof(HttpListenerRequest), Instance, "get_KeepAlive", typeof(bool), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.LocalEndPoint" />.
        /// </summary>
        public FakesDelegates.Func<System.Net.IPEndPoint> LocalEndPointGet {
            [ShimMethod("get_LocalEndPoint", 20)]
            set {
                // The type is written as System.Net.IPEndPoint in full because System.Net is not
                // imported in this file.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, System.Net.IPEndPoint>(value), typeof(HttpListenerRequest), Instance, "get_LocalEndPoint", typeof(System.Net.IPEndPoint), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ProtocolVersion" />.
        /// </summary>
        public FakesDelegates.Func<System.Version> ProtocolVersionGet {
            [ShimMethod("get_ProtocolVersion", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, System.Version>(value), typeof(HttpListenerRequest), Instance, "get_ProtocolVersion", typeof(System.Version), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.QueryString" />.
        /// </summary>
        public FakesDelegates.Func<NameValueCollection> QueryStringGet {
            [ShimMethod("get_QueryString", 20)]
            set {
                // A shared NameValueCollection returned on every read carries any changes into
                // later reads. Return a new one per call to avoid that.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, NameValueCollection>(value), typeof(HttpListenerRequest), Instance, "get_QueryString", typeof(NameValueCollection), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RawUrl" />.
        /// </summary>
        public FakesDelegates.Func<string> RawUrlGet {
            [ShimMethod("get_RawUrl", 20)]
            set {
                // This is separate from UrlGet and QueryStringGet. A test that sets "/chat?id=1"
                // here should give Url the same path and query and QueryString a collection
                // holding id=1, or the three will disagree.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_RawUrl", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RemoteEndPoint" />.
        /// </summary>
        public FakesDelegates.Func<System.Net.IPEndPoint> RemoteEndPointGet {
            [ShimMethod("get_RemoteEndPoint", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, System.Net.IPEndPoint>(value), typeof(HttpListenerRequest), Instance, "get_RemoteEndPoint", typeof(System.Net.IPEndPoint), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RequestTraceIdentifier" />.
        /// </summary>
        public FakesDelegates.Func<Guid> RequestTraceIdentifierGet {
            [ShimMethod("get_RequestTraceIdentifier", 20)]
            set {
                // The delegate runs on every read. Returning Guid.NewGuid() gives a different
                // value each time, while a fixed Guid lets a test assert on the identifier.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, Guid>(value), typeof(HttpListenerRequest), Instance, "get_RequestTraceIdentifier", typeof(Guid), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.SetRequestLine(System.String)" />.
        /// </summary>
        public FakesDelegates.Action<string> SetRequestLineString {
            [ShimMethod("SetRequestLine", 36)]
            set {
                // Once this is set, the real SetRequestLine body no longer runs for this instance.
                // The delegate receives the raw line and is responsible for anything later getters
                // would otherwise rely on.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "SetRequestLine", typeof(void), new Type[] {typeof(string)});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.#cctor" />.
        /// </summary>
        public static FakesDelegates.Action StaticConstructor {
            // A static constructor runs at most once per AppDomain. Set this before
            // HttpListenerRequest is first touched, or the real one will already have run and the
            // shim is never called.
            [ShimMethod(".cctor", 40)]
            set {
                // No instance is passed because a static member belongs to the type, so there is
                // nothing to bind.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(HttpListenerRequest), ".cctor", typeof(void), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.ToString" />.
        /// </summary>
        public FakesDelegates.Func<string> ToString {
            [ShimMethod("ToString", 20)]
            set {
                // This shims the request's ToString, not this shim object's own, and only for the
                // bound instance.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "ToString", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Url" />.
        /// </summary>
        public FakesDelegates.Func<System.Uri> UrlGet {
            [ShimMethod("get_Url", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, System.Uri>(value), typeof(HttpListenerRequest), Instance, "get_Url", typeof(System.Uri), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UrlReferrer" />.
        /// </summary>
        public FakesDelegates.Func<System.Uri> UrlReferrerGet {
            [ShimMethod("get_UrlReferrer", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, System.Uri>(value), typeof(HttpListenerRequest), Instance, "get_UrlReferrer", typeof(System.Uri), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserAgent" />.
        /// </summary>
        public FakesDelegates.Func<string> UserAgentGet {
            [ShimMethod("get_UserAgent", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_UserAgent", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserHostAddress" />.
        /// </summary>
        public FakesDelegates.Func<string> UserHostAddressGet {
            [ShimMethod("get_UserHostAddress", 20)]
            set {
                // This is separate from LocalEndPointGet and UrlGet. Keep the address consistent
                // with them when the code under test compares them.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_UserHostAddress", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserHostName" />.
        /// </summary>
        public FakesDelegates.Func<string> UserHostNameGet {
            [ShimMethod("get_UserHostName", 20)]
            set {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string>(value), typeof(HttpListenerRequest), Instance, "get_UserHostName", typeof(string), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserLanguages" />.
        /// </summary>
        public FakesDelegates.Func<string[]> UserLanguagesGet {
            [ShimMethod("get_UserLanguages", 20)]
            set {
                // An array returned from a shared field is the same array on every read, so any
                // element changes made by the code under test stay. The same holds for
                // AcceptTypesGet.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<HttpListenerRequest, string[]>(value), typeof(HttpListenerRequest), Instance, "get_UserLanguages", typeof(string[]), new Type[] {});
            }
        }
        /// <summary>
        /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc`3" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.tryCreateVersion(System.String,System.Version@)" />.
        /// </summary>
        public static FakesDelegates.OutFunc<string, System.Version, bool> tryCreateVersionStringVersionOut {
            // The delegate's second parameter is an out Version. By C# rules it must assign that
            // parameter on every return path, including when it returns false.
            [ShimMethod("tryCreateVersion", 40)]
            set {
                // MakeByRefType is needed because the real parameter is declared out. Plain
                // typeof(System.Version) would describe a different signature, the lookup would
                // not match, and tryCreateVersion would not be shimmed.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(HttpListenerRequest), "tryCreateVersion", typeof(bool), new Type[] {typeof(string), typeof(System.Version).MakeByRefType()});
            }
        }

        /// <summary>
        /// Provides the shims for all instances of the type <see cref="WebSocketSharp.Net.HttpListenerRequest" />.
        /// </summary>
        public static class AllInstances {
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.AcceptTypes" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string[]> AcceptTypesGet {
                [ShimMethod("get_AcceptTypes", 20)]
                set {
                    // Passing a null instance applies the shim to every request. The delegate
                    // receives the request as its first argument, so one delegate can answer
                    // differently per instance.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_AcceptTypes", typeof(string[]), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.AddHeader(System.String)" />.
            /// </summary>
            public static FakesDelegates.Action<HttpListenerRequest, string> AddHeaderString {
                [ShimMethod("AddHeader", 36)]
                set {
                    // This replaces the non-public AddHeader for every request, including those
                    // built by listener code during the test.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerRequest), null, "AddHeader", typeof(void), new Type[] {typeof(string)});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`3" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.BeginGetClientCertificate(System.AsyncCallback,System.Object)" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, AsyncCallback, object, IAsyncResult> BeginGetClientCertificateAsyncCallbackObject {
                [ShimMethod("BeginGetClientCertificate", 20)]
                set {
                    // The delegate receives the request, the callback and the state, in that
                    // order.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "BeginGetClientCertificate", typeof(IAsyncResult), new Type[] {typeof(AsyncCallback), typeof(object)});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ClientCertificateError" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, int> ClientCertificateErrorGet {
                [ShimMethod("get_ClientCertificateError", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_ClientCertificateError", typeof(int), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentEncoding" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, Encoding> ContentEncodingGet {
                [ShimMethod("get_ContentEncoding", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_ContentEncoding", typeof(Encoding), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentLength64" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, long> ContentLength64Get {
                [ShimMethod("get_ContentLength64", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_ContentLength64", typeof(long), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ContentType" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> ContentTypeGet {
                [ShimMethod("get_ContentType", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_ContentType", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Cookies" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, CookieCollection> CookiesGet {
                [ShimMethod("get_Cookies", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_Cookies", typeof(CookieCollection), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.EndGetClientCertificate(System.IAsyncResult)" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, IAsyncResult, X509Certificate2> EndGetClientCertificateIAsyncResult {
                [ShimMethod("EndGetClientCertificate", 20)]
                set {
                    // This receives the IAsyncResult returned by whichever
                    // BeginGetClientCertificate ran, shimmed or real.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "EndGetClientCertificate", typeof(X509Certificate2), new Type[] {typeof(IAsyncResult)});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.FinishInitialization" />.
            /// </summary>
            public static FakesDelegates.Action<HttpListenerRequest> FinishInitialization {
                [ShimMethod("FinishInitialization", 36)]
                set {
                    // This applies to every request created while the context is open, not only
                    // ones the test builds.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerRequest), null, "FinishInitialization", typeof(void), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.FlushInput" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> FlushInput {
                [ShimMethod("FlushInput", 36)]
                set {
                    // FlushInput is replaced for every request. The delegate's bool is returned to
                    // callers as given.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerRequest), null, "FlushInput", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.GetClientCertificate" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, X509Certificate2> GetClientCertificate {
                [ShimMethod("GetClientCertificate", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "GetClientCertificate", typeof(X509Certificate2), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.HasEntityBody" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> HasEntityBodyGet {
                [ShimMethod("get_HasEntityBody", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_HasEntityBody", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Headers" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, NameValueCollection> HeadersGet {
                [ShimMethod("get_Headers", 20)]
                set {
                    // Returning one collection for every request makes all requests share the same
                    // headers and see each other's changes.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_Headers", typeof(NameValueCollection), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.HttpMethod" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> HttpMethodGet {
                [ShimMethod("get_HttpMethod", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_HttpMethod", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.InputStream" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, Stream> InputStreamGet {
                [ShimMethod("get_InputStream", 20)]
                set {
                    // If one Stream is returned for every request, the requests read it in turn,
                    // and each sees only what the previous ones left.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_InputStream", typeof(Stream), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsAuthenticated" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> IsAuthenticatedGet {
                [ShimMethod("get_IsAuthenticated", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_IsAuthenticated", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsLocal" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> IsLocalGet {
                [ShimMethod("get_IsLocal", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_IsLocal", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsSecureConnection" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> IsSecureConnectionGet {
                [ShimMethod("get_IsSecureConnection", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_IsSecureConnection", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.IsWebSocketRequest" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> IsWebSocketRequestGet {
                [ShimMethod("get_IsWebSocketRequest", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_IsWebSocketRequest", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.KeepAlive" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, bool> KeepAliveGet {
                [ShimMethod("get_KeepAlive", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_KeepAlive", typeof(bool), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.LocalEndPoint" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, System.Net.IPEndPoint> LocalEndPointGet {
                [ShimMethod("get_LocalEndPoint", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_LocalEndPoint", typeof(System.Net.IPEndPoint), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.ProtocolVersion" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, System.Version> ProtocolVersionGet {
                [ShimMethod("get_ProtocolVersion", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_ProtocolVersion", typeof(System.Version), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.QueryString" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, NameValueCollection> QueryStringGet {
                [ShimMethod("get_QueryString", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_QueryString", typeof(NameValueCollection), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RawUrl" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> RawUrlGet {
                [ShimMethod("get_RawUrl", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_RawUrl", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RemoteEndPoint" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, System.Net.IPEndPoint> RemoteEndPointGet {
                [ShimMethod("get_RemoteEndPoint", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_RemoteEndPoint", typeof(System.Net.IPEndPoint), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.RequestTraceIdentifier" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, Guid> RequestTraceIdentifierGet {
                [ShimMethod("get_RequestTraceIdentifier", 20)]
                set {
                    // The same delegate serves all requests. Use its request argument to return a
                    // distinct Guid per request if the test tells them apart.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_RequestTraceIdentifier", typeof(Guid), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action`1" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.SetRequestLine(System.String)" />.
            /// </summary>
            public static FakesDelegates.Action<HttpListenerRequest, string> SetRequestLineString {
                [ShimMethod("SetRequestLine", 36)]
                set {
                    // Every request's SetRequestLine is replaced, so no request runs the real body
                    // while this is set.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerRequest), null, "SetRequestLine", typeof(void), new Type[] {typeof(string)});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following method of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`2" />: <see cref="M:WebSocketSharp.Net.HttpListenerRequest.ToString" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> ToString01 {
                [ShimMethod("ToString", 20)]
                set {
                    // This affects every request's ToString, including implicit calls from string
                    // formatting or logging in the code under test.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "ToString", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.Url" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, System.Uri> UrlGet {
                [ShimMethod("get_Url", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_Url", typeof(System.Uri), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UrlReferrer" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, System.Uri> UrlReferrerGet {
                [ShimMethod("get_UrlReferrer", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_UrlReferrer", typeof(System.Uri), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserAgent" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> UserAgentGet {
                [ShimMethod("get_UserAgent", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_UserAgent", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserHostAddress" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> UserHostAddressGet {
                [ShimMethod("get_UserHostAddress", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_UserHostAddress", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserHostName" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string> UserHostNameGet {
                [ShimMethod("get_UserHostName", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_UserHostName", typeof(string), new Type[] {});
                }
            }
            /// <summary>
            /// Sets the indirect value that corresponds to the following property of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func`1" />: <see cref="P:WebSocketSharp.Net.HttpListenerRequest.UserLanguages" />.
            /// </summary>
            public static FakesDelegates.Func<HttpListenerRequest, string[]> UserLanguagesGet {
                [ShimMethod("get_UserLanguages", 20)]
                set {
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerRequest), null, "get_UserLanguages", typeof(string[]), new Type[] {});
                }
            }
        }
    }
}
