/*
 * Lets Microsoft Fakes tests replace what WebSocketSharp's HttpListenerResponse members do, either
 * on one response object or on every response of that type. A ShimHttpListenerResponse wraps one
 * instance, and each of its delegate-typed properties is write-only. Setting a property hands the
 * delegate to ShimRuntime along with the target type, the wrapped Instance, the member's name, its
 * return type and its parameter types. Together these pick out one member, including overloads,
 * accessors, constructors and non-public members. The nested AllInstances class registers the same
 * members with a null instance, so its detours are type-wide and its delegates receive the
 * response as their first argument. The static Behavior members set, for the whole type, what
 * members without a registered delegate do.
 */
namespace WebSocketSharp.Net.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;

    /// <summary>
    /// Type-safe wrapper around <see cref="IShim"/> for type <see cref="HttpListenerResponse"/>.
    /// </summary>
    [ShimClass(typeof(HttpListenerResponse))]
    [DebuggerDisplay("Shim of HttpListenerResponse")]
    [DebuggerNonUserCode]
    public class ShimHttpListenerResponse : ShimBase<HttpListenerResponse>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerResponse" /> class.
        /// </summary>
        public ShimHttpListenerResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerResponse" /> class
        /// for the given instance.
        /// </summary>
        /// <param name="instance">The instance whose members are shimmed.</param>
        public ShimHttpListenerResponse(HttpListenerResponse instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the shim behavior for all instances of type HttpListenerResponse.
        /// </summary>
        public static IShimBehavior Behavior 
        {
            // Attaching to typeof(HttpListenerResponse) rather than to Instance makes this a
            // type-level setting shared by every wrapper and every response object. The property
            // has no getter, so the behavior in force cannot be read back through this class.
            set { ShimBehaviors.AttachToType(typeof(HttpListenerResponse), value); } 
        }

        /// <summary>
        /// Sets the behavior of all instances to the current proxy behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter instead of calling ShimBehaviors directly, so this
            // helper and BehaveAsNotImplemented share the single AttachToType registration path.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the behavior of all instances to the not implemented behavior.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Fills the same type-wide slot that BehaveAsCurrent uses, but with
            // ShimBehaviors.NotImplemented instead of the current proxy behavior.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Binds the members of the given interface to this shim.
        /// </summary>
        /// <param name="target">The object whose interface members are bound.</param>
        public ShimHttpListenerResponse Bind(IDisposable target)
        {
            // A null target is rejected here, with the parameter name, before anything is passed
            // to ShimRuntime.Bind.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // The type arguments name the shimmed type, this shim class and the interface whose
            // members are bound. This overload is typed to IDisposable only; the type's explicit
            // Dispose can also be detoured on its own through SystemIDisposableDispose.
            ShimRuntime.Bind<HttpListenerResponse, ShimHttpListenerResponse, IDisposable>(this, target);
            // Returning this lets a test use the result of Bind directly, for example in the same
            // expression that creates the shim.
            return this;
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Abort()
        /// </summary>
        public FakesDelegates.Action Abort
        {
            // The name and the Instance|Public flags in ShimMethod must agree with the name string
            // and with the choice of SetShimPublicInstance in the body, or the attribute and the
            // registration would describe different members.
            [ShimMethod("Abort", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify<HttpListenerResponse> turns the instance-less Action into a delegate
                // that takes the response first, the form the AllInstances setters receive
                // unchanged. typeof(void) followed by no parameter types selects the parameterless
                // Abort.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "Abort", typeof(void));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.AddHeader(String name, String value)
        /// </summary>
        public FakesDelegates.Action<string, string> AddHeaderStringString
        {
            [ShimMethod("AddHeader", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: assigning (name, value) => seen.Add(name) registers a detour for
                // AddHeader(string, string) returning void. Only calls made on Instance reach it;
                // other responses are not tied to this registration.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string, string>(), typeof(HttpListenerResponse), Instance, "AddHeader", typeof(void), typeof(string), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.AppendCookie(Cookie cookie)
        /// </summary>
        public FakesDelegates.Action<Cookie> AppendCookieCookie
        {
            [ShimMethod("AppendCookie", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The single typeof(Cookie) after typeof(void) is the parameter list that
                // identifies AppendCookie(Cookie). After Uncurrify the delegate becomes
                // Action<HttpListenerResponse, Cookie>.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, Cookie>(), typeof(HttpListenerResponse), Instance, "AppendCookie", typeof(void), typeof(Cookie));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.AppendHeader(String name, String value)
        /// </summary>
        public FakesDelegates.Action<string, string> AppendHeaderStringString
        {
            // AppendHeader has the same (string, string) signature and void return as AddHeader,
            // so only the name string tells the two registrations apart. Swapping the names would
            // detour the other method with no error.
            [ShimMethod("AppendHeader", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string, string>(), typeof(HttpListenerResponse), Instance, "AppendHeader", typeof(void), typeof(string), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Close()
        /// </summary>
        public FakesDelegates.Action Close
        {
            [ShimMethod("Close", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // With nothing after typeof(void), this entry matches only the parameterless Close
                // and leaves Close(byte[], bool) untouched, so a test that needs both overloads
                // detoured must set both properties.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "Close", typeof(void));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Close(Byte[] responseEntity, Boolean willBlock)
        /// </summary>
        public FakesDelegates.Action<byte[], bool> CloseByteArrayBoolean
        {
            // Both Close overloads carry the same ShimMethod name. The property names differ, but
            // only the parameter type list passed below separates the two at registration.
            [ShimMethod("Close", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: assigning (bytes, block) => captured = bytes saves the entity passed to
                // Close(byte[] responseEntity, bool willBlock). A call to Close() on the same
                // instance is not affected by this registration.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, byte[], bool>(), typeof(HttpListenerResponse), Instance, "Close", typeof(void), typeof(byte[]), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.CloseConnection.get()
        /// </summary>
        public FakesDelegates.Func<bool> CloseConnectionGet
        {
            // The NonPublic flag here pairs with SetShimNonPublicInstance in the body.
            // CloseConnection's accessors are registered through the non-public call, unlike the
            // public members around them.
            [ShimMethod("get_CloseConnection", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // A getter is addressed by its accessor name, get_CloseConnection, with return
                // type bool and no parameter types. After Uncurrify the Func<bool> becomes
                // Func<HttpListenerResponse, bool>.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "get_CloseConnection", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.CloseConnection.set(Boolean value)
        /// </summary>
        public FakesDelegates.Action<bool> CloseConnectionSetBoolean
        {
            [ShimMethod("set_CloseConnection", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // set_CloseConnection returns void and takes one bool, so the type list is void
                // then bool. Getter and setter are separate registrations, so shimming one leaves
                // the other alone.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "set_CloseConnection", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.HttpListenerResponse(HttpListenerContext context)
        /// </summary>
        public static FakesDelegates.Action<global::WebSocketSharp.Net.HttpListenerResponse, global::WebSocketSharp.Net.HttpListenerContext> ConstructorHttpListenerContext
        {
            // The constructor is named ".ctor" with Instance flags because reflection treats
            // constructors as instance members, even though this shim property is static.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The value is passed without Uncurrify because its first parameter is already the
                // HttpListenerResponse being built. The instance argument is null because the
                // registration cannot be tied to an object before it is constructed, so it covers
                // every construction through HttpListenerResponse(HttpListenerContext).
                ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, ".ctor", typeof(void), typeof(HttpListenerContext));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentEncoding.get()
        /// </summary>
        public FakesDelegates.Func<System.Text.Encoding> ContentEncodingGet
        {
            [ShimMethod("get_ContentEncoding", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: assigning () => Encoding.UTF8 makes ContentEncoding on this instance
                // return UTF8. The entry is get_ContentEncoding with return type Encoding and no
                // parameters.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, System.Text.Encoding>(), typeof(HttpListenerResponse), Instance, "get_ContentEncoding", typeof(System.Text.Encoding));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentEncoding.set(Encoding value)
        /// </summary>
        public FakesDelegates.Action<System.Text.Encoding> ContentEncodingSetEncoding
        {
            [ShimMethod("set_ContentEncoding", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate receives the Encoding the caller assigns. While the detour is in
                // place the real setter's body does not run for this instance, so anything it does
                // is skipped unless the delegate does it too.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, System.Text.Encoding>(), typeof(HttpListenerResponse), Instance, "set_ContentEncoding", typeof(void), typeof(System.Text.Encoding));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentLength64.get()
        /// </summary>
        public FakesDelegates.Func<long> ContentLength64Get
        {
            [ShimMethod("get_ContentLength64", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // ContentLength64 is a long, so both the Func's type argument and the registered
                // return type are long. Registering int instead would not describe the real
                // getter.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, long>(), typeof(HttpListenerResponse), Instance, "get_ContentLength64", typeof(long));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentLength64.set(Int64 value)
        /// </summary>
        public FakesDelegates.Action<long> ContentLength64SetInt64
        {
            [ShimMethod("set_ContentLength64", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate sees the raw long the caller assigns. For example, a test can
                // capture the value written by the code under test and assert on it afterwards.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, long>(), typeof(HttpListenerResponse), Instance, "set_ContentLength64", typeof(void), typeof(long));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentType.get()
        /// </summary>
        public FakesDelegates.Func<string> ContentTypeGet
        {
            [ShimMethod("get_ContentType", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: () => "text/plain" makes ContentType return that string for Instance
                // only.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "get_ContentType", typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ContentType.set(String value)
        /// </summary>
        public FakesDelegates.Action<string> ContentTypeSetString
        {
            [ShimMethod("set_ContentType", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Paired with ContentTypeGet, a test can store the assigned string in a local
                // variable and return it from the getter detour. This gives the property working
                // storage without the real implementation.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "set_ContentType", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Cookies.get()
        /// </summary>
        public FakesDelegates.Func<CookieCollection> CookiesGet
        {
            [ShimMethod("get_Cookies", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The delegate decides which CookieCollection callers get. Returning a new
                // collection on each call means changes made through one result are not visible
                // through the next, while returning one captured collection keeps them.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, CookieCollection>(), typeof(HttpListenerResponse), Instance, "get_Cookies", typeof(CookieCollection));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Cookies.set(CookieCollection value)
        /// </summary>
        public FakesDelegates.Action<CookieCollection> CookiesSetCookieCollection
        {
            [ShimMethod("set_Cookies", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as set_Cookies with void and CookieCollection. Detouring the setter
                // alone does not change what the getter returns unless CookiesGet is also set.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, CookieCollection>(), typeof(HttpListenerResponse), Instance, "set_Cookies", typeof(void), typeof(CookieCollection));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.CopyFrom(HttpListenerResponse templateResponse)
        /// </summary>
        public FakesDelegates.Action<HttpListenerResponse> CopyFromHttpListenerResponse
        {
            [ShimMethod("CopyFrom", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // After Uncurrify the delegate is Action<HttpListenerResponse,
                // HttpListenerResponse>. The first argument is the shimmed target and the second
                // the templateResponse passed by the caller, the same order the AllInstances
                // version takes.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "CopyFrom", typeof(void), typeof(HttpListenerResponse));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Headers.get()
        /// </summary>
        public FakesDelegates.Func<WebHeaderCollection> HeadersGet
        {
            [ShimMethod("get_Headers", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered under get_Headers returning WebHeaderCollection. A test can return a
                // collection it has filled in advance to control which headers the response
                // appears to hold.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, WebHeaderCollection>(), typeof(HttpListenerResponse), Instance, "get_Headers", typeof(WebHeaderCollection));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.HeadersSent.get()
        /// </summary>
        public FakesDelegates.Func<bool> HeadersSentGet
        {
            // The HeadersSent accessors are flagged NonPublic and go through the non-public
            // registration call, unlike the public Headers accessors next to them.
            [ShimMethod("get_HeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Example: () => true makes HeadersSent read as true on this instance, whatever
                // the response has or has not done.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "get_HeadersSent", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.HeadersSent.set(Boolean value)
        /// </summary>
        public FakesDelegates.Action<bool> HeadersSentSetBoolean
        {
            [ShimMethod("set_HeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // set_HeadersSent takes one bool. A detour here receives each value the type's own
                // code assigns, which lets a test observe when that flag is changed.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "set_HeadersSent", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Headers.set(WebHeaderCollection value)
        /// </summary>
        public FakesDelegates.Action<WebHeaderCollection> HeadersSetWebHeaderCollection
        {
            [ShimMethod("set_Headers", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as set_Headers with void and WebHeaderCollection. It is independent
                // of HeadersGet, which must be set separately for reads to reflect what was
                // assigned.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, WebHeaderCollection>(), typeof(HttpListenerResponse), Instance, "set_Headers", typeof(void), typeof(WebHeaderCollection));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.KeepAlive.get()
        /// </summary>
        public FakesDelegates.Func<bool> KeepAliveGet
        {
            [ShimMethod("get_KeepAlive", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as get_KeepAlive returning bool with no parameters, for this instance
                // only.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "get_KeepAlive", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.KeepAlive.set(Boolean value)
        /// </summary>
        public FakesDelegates.Action<bool> KeepAliveSetBoolean
        {
            [ShimMethod("set_KeepAlive", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_KeepAlive returns void and takes one bool; the delegate receives the
                // assigned flag.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "set_KeepAlive", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.OutputStream.get()
        /// </summary>
        public FakesDelegates.Func<System.IO.Stream> OutputStreamGet
        {
            [ShimMethod("get_OutputStream", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // OutputStream has only a getter shim in this class. Returning a MemoryStream from
                // the delegate lets a test read back the bytes the code under test writes.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, System.IO.Stream>(), typeof(HttpListenerResponse), Instance, "get_OutputStream", typeof(System.IO.Stream));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ProtocolVersion.get()
        /// </summary>
        public FakesDelegates.Func<System.Version> ProtocolVersionGet
        {
            [ShimMethod("get_ProtocolVersion", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The return type is System.Version, matching the Func's type argument. For
                // example, returning new Version(1, 0) makes ProtocolVersion report 1.0 on this
                // instance.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, System.Version>(), typeof(HttpListenerResponse), Instance, "get_ProtocolVersion", typeof(System.Version));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.ProtocolVersion.set(Version value)
        /// </summary>
        public FakesDelegates.Action<System.Version> ProtocolVersionSetVersion
        {
            [ShimMethod("set_ProtocolVersion", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_ProtocolVersion is registered with void and System.Version; the delegate
                // receives the Version object the caller passes.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, System.Version>(), typeof(HttpListenerResponse), Instance, "set_ProtocolVersion", typeof(void), typeof(System.Version));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.RedirectLocation.get()
        /// </summary>
        public FakesDelegates.Func<string> RedirectLocationGet
        {
            [ShimMethod("get_RedirectLocation", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as get_RedirectLocation returning string, for this instance only.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "get_RedirectLocation", typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.RedirectLocation.set(String value)
        /// </summary>
        public FakesDelegates.Action<string> RedirectLocationSetString
        {
            [ShimMethod("set_RedirectLocation", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_RedirectLocation takes a string and returns void, the same shape as
                // Redirect(string) below, so the accessor name is what keeps them apart.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "set_RedirectLocation", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.Redirect(String url)
        /// </summary>
        public FakesDelegates.Action<string> RedirectString
        {
            [ShimMethod("Redirect", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Detours the method Redirect(string url), not the RedirectLocation property.
                // Setting this alone leaves both RedirectLocation accessors to their own
                // registrations.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "Redirect", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.SendChunked.get()
        /// </summary>
        public FakesDelegates.Func<bool> SendChunkedGet
        {
            [ShimMethod("get_SendChunked", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as get_SendChunked returning bool with no parameters.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "get_SendChunked", typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.SendChunked.set(Boolean value)
        /// </summary>
        public FakesDelegates.Action<bool> SendChunkedSetBoolean
        {
            [ShimMethod("set_SendChunked", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_SendChunked returns void and takes one bool; the delegate receives the
                // assigned flag.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "set_SendChunked", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.SetCookie(Cookie cookie)
        /// </summary>
        public FakesDelegates.Action<Cookie> SetCookieCookie
        {
            [ShimMethod("SetCookie", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // SetCookie has the same void (Cookie) shape as AppendCookie, so only the name
                // string separates the two entries.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, Cookie>(), typeof(HttpListenerResponse), Instance, "SetCookie", typeof(void), typeof(Cookie));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.StatusCode.get()
        /// </summary>
        public FakesDelegates.Func<int> StatusCodeGet
        {
            [ShimMethod("get_StatusCode", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Example: () => 404 is uncurried to (response) => 404 and registered for
                // get_StatusCode returning int, so StatusCode reads as 404 on Instance only.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, int>(), typeof(HttpListenerResponse), Instance, "get_StatusCode", typeof(int));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.StatusCode.set(Int32 value)
        /// </summary>
        public FakesDelegates.Action<int> StatusCodeSetInt32
        {
            [ShimMethod("set_StatusCode", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_StatusCode takes one int; the delegate sees the exact int assigned, for
                // example 500, before any code of the real setter would run.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, int>(), typeof(HttpListenerResponse), Instance, "set_StatusCode", typeof(void), typeof(int));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.StatusDescription.get()
        /// </summary>
        public FakesDelegates.Func<string> StatusDescriptionGet
        {
            [ShimMethod("get_StatusDescription", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registered as get_StatusDescription returning string.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "get_StatusDescription", typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.StatusDescription.set(String value)
        /// </summary>
        public FakesDelegates.Action<string> StatusDescriptionSetString
        {
            [ShimMethod("set_StatusDescription", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // set_StatusDescription takes one string. Pairing it with StatusDescriptionGet and
                // a local variable gives the property working storage in a test.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<HttpListenerResponse, string>(), typeof(HttpListenerResponse), Instance, "set_StatusDescription", typeof(void), typeof(string));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.System.@IDisposable.Dispose()
        /// </summary>
        public FakesDelegates.Action SystemIDisposableDispose
        {
            // Dispose is an explicit interface implementation, which C# compiles as a private
            // method named after the interface. That is why the name is
            // "System.IDisposable.Dispose" and the flags say NonPublic.
            [ShimMethod("System.IDisposable.Dispose", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The full interface-qualified name must be passed as written; a plain "Dispose"
                // would not identify the explicit implementation.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "System.IDisposable.Dispose", typeof(void));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.WriteHeadersTo(MemoryStream destination)
        /// </summary>
        public FakesDelegates.Func<System.IO.MemoryStream, WebHeaderCollection> WriteHeadersToMemoryStream
        {
            [ShimMethod("WriteHeadersTo", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The return type WebHeaderCollection comes before the parameter type MemoryStream
                // in the registration list, although in the Func type the MemoryStream parameter
                // comes first and the result last.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, System.IO.MemoryStream, WebHeaderCollection>(), typeof(HttpListenerResponse), Instance, "WriteHeadersTo", typeof(WebHeaderCollection), typeof(System.IO.MemoryStream));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.canAddOrUpdate(Cookie cookie)
        /// </summary>
        public FakesDelegates.Func<Cookie, bool> canAddOrUpdateCookie
        {
            [ShimMethod("canAddOrUpdate", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // canAddOrUpdate returns bool and takes a Cookie. In the registration list bool is
                // given first, then typeof(Cookie) as the only parameter.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, Cookie, bool>(), typeof(HttpListenerResponse), Instance, "canAddOrUpdate", typeof(bool), typeof(Cookie));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.checkDisposed()
        /// </summary>
        public FakesDelegates.Action checkDisposed
        {
            [ShimMethod("checkDisposed", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // An empty delegate, () => { }, makes calls to checkDisposed on this instance
                // return without running its body.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "checkDisposed", typeof(void));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.checkDisposedOrHeadersSent()
        /// </summary>
        public FakesDelegates.Action checkDisposedOrHeadersSent
        {
            [ShimMethod("checkDisposedOrHeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Same registration shape as checkDisposed: non-public, void, no parameters. Only
                // the name string differs between the two.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse>(), typeof(HttpListenerResponse), Instance, "checkDisposedOrHeadersSent", typeof(void));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.close(Boolean force)
        /// </summary>
        public FakesDelegates.Action<bool> closeBoolean
        {
            [ShimMethod("close", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The name "close" differs from the public "Close" only by case. Member names are
                // matched case-sensitively, so this entry detours the non-public close(bool) and
                // neither public Close overload.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, bool>(), typeof(HttpListenerResponse), Instance, "close", typeof(void), typeof(bool));
            }
        }

        /// <summary>
        /// Sets the stub of HttpListenerResponse.findCookie(Cookie cookie)
        /// </summary>
        public FakesDelegates.Func<Cookie, System.Collections.Generic.IEnumerable<Cookie>> findCookieCookie
        {
            [ShimMethod("findCookie", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The delegate's IEnumerable<Cookie> is handed back to callers as is. A lazily
                // evaluated sequence such as one built with yield is evaluated each time a caller
                // enumerates it.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<HttpListenerResponse, Cookie, System.Collections.Generic.IEnumerable<Cookie>>(), typeof(HttpListenerResponse), Instance, "findCookie", typeof(System.Collections.Generic.IEnumerable<Cookie>), typeof(Cookie));
            }
        }

        /// <summary>
        /// Defines shims for the instance members of all instances of type HttpListenerResponse.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the stub of HttpListenerResponse.Abort()
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse> Abort
            {
                // AllInstances members are static and use the same ShimMethod metadata as the
                // instance-level ones, so each describes the same target member.
                [ShimMethod("Abort", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Passing null instead of an instance makes the detour type-wide. The delegate
                    // takes the response explicitly, so a single delegate can tell which object
                    // Abort was called on.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "Abort", typeof(void));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.AddHeader(String name, String value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string, string> AddHeaderStringString
            {
                [ShimMethod("AddHeader", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The value is passed without Uncurrify because Action<HttpListenerResponse,
                    // string, string> already takes the response first. Example: (r, n, v) => { if
                    // (r == target) seen.Add(n); } records headers from one object while still
                    // intercepting all of them.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "AddHeader", typeof(void), typeof(string), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.AppendCookie(Cookie cookie)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, Cookie> AppendCookieCookie
            {
                [ShimMethod("AppendCookie", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Registered type-wide for AppendCookie(Cookie); the delegate's second
                    // argument is the cookie being appended.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "AppendCookie", typeof(void), typeof(Cookie));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.AppendHeader(String name, String value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string, string> AppendHeaderStringString
            {
                [ShimMethod("AppendHeader", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // As on the instance side, AppendHeader and AddHeader share a signature here,
                    // and only the name string separates the two type-wide entries.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "AppendHeader", typeof(void), typeof(string), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Close()
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse> Close
            {
                [ShimMethod("Close", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide detour of the parameterless Close only; Close(byte[], bool) has
                    // its own entry below.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "Close", typeof(void));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Close(Byte[] responseEntity, Boolean willBlock)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, byte[], bool> CloseByteArrayBoolean
            {
                [ShimMethod("Close", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Covers Close(byte[], bool) on every response. The byte[] and bool types
                    // after typeof(void) select this overload.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "Close", typeof(void), typeof(byte[]), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.CloseConnection.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, bool> CloseConnectionGet
            {
                [ShimMethod("get_CloseConnection", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Non-public getter registered for every response. A delegate such as r =>
                    // false makes CloseConnection read as false on every response.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "get_CloseConnection", typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.CloseConnection.set(Boolean value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, bool> CloseConnectionSetBoolean
            {
                [ShimMethod("set_CloseConnection", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide detour of the non-public CloseConnection setter; the delegate
                    // receives the response and the assigned bool.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "set_CloseConnection", typeof(void), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentEncoding.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, System.Text.Encoding> ContentEncodingGet
            {
                [ShimMethod("get_ContentEncoding", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: r => Encoding.ASCII makes ContentEncoding return ASCII on every
                    // HttpListenerResponse, including ones created inside the code under test.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_ContentEncoding", typeof(System.Text.Encoding));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentEncoding.set(Encoding value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, System.Text.Encoding> ContentEncodingSetEncoding
            {
                [ShimMethod("set_ContentEncoding", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The delegate receives the response and the Encoding being assigned.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_ContentEncoding", typeof(void), typeof(System.Text.Encoding));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentLength64.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, long> ContentLength64Get
            {
                [ShimMethod("get_ContentLength64", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide getter returning long. A delegate can compute a different length
                    // per object from its first argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_ContentLength64", typeof(long));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentLength64.set(Int64 value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, long> ContentLength64SetInt64
            {
                [ShimMethod("set_ContentLength64", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide setter taking long; the response argument tells which object the
                    // length was assigned on.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_ContentLength64", typeof(void), typeof(long));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentType.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, string> ContentTypeGet
            {
                [ShimMethod("get_ContentType", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Registered for every response as get_ContentType returning string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_ContentType", typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ContentType.set(String value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string> ContentTypeSetString
            {
                [ShimMethod("set_ContentType", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_ContentType; a dictionary keyed by the response argument can
                    // store one value per object.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_ContentType", typeof(void), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Cookies.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, CookieCollection> CookiesGet
            {
                [ShimMethod("get_Cookies", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Every response's Cookies getter returns what this delegate yields for that
                    // response.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_Cookies", typeof(CookieCollection));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Cookies.set(CookieCollection value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, CookieCollection> CookiesSetCookieCollection
            {
                [ShimMethod("set_Cookies", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_Cookies with the assigned CookieCollection as second argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_Cookies", typeof(void), typeof(CookieCollection));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.CopyFrom(HttpListenerResponse templateResponse)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, HttpListenerResponse> CopyFromHttpListenerResponse
            {
                [ShimMethod("CopyFrom", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The delegate gets the target response first and the template second,
                    // matching CopyFrom(HttpListenerResponse templateResponse).
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "CopyFrom", typeof(void), typeof(HttpListenerResponse));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Headers.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, WebHeaderCollection> HeadersGet
            {
                [ShimMethod("get_Headers", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide get_Headers returning WebHeaderCollection.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_Headers", typeof(WebHeaderCollection));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.HeadersSent.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, bool> HeadersSentGet
            {
                [ShimMethod("get_HeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Non-public HeadersSent getter registered for every response, through the
                    // non-public call.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "get_HeadersSent", typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.HeadersSent.set(Boolean value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, bool> HeadersSentSetBoolean
            {
                [ShimMethod("set_HeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide non-public setter; the delegate sees each assignment of
                    // HeadersSent on any response.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "set_HeadersSent", typeof(void), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Headers.set(WebHeaderCollection value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, WebHeaderCollection> HeadersSetWebHeaderCollection
            {
                [ShimMethod("set_Headers", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_Headers taking WebHeaderCollection.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_Headers", typeof(void), typeof(WebHeaderCollection));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.KeepAlive.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, bool> KeepAliveGet
            {
                [ShimMethod("get_KeepAlive", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Registered for every response as get_KeepAlive returning bool.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_KeepAlive", typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.KeepAlive.set(Boolean value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, bool> KeepAliveSetBoolean
            {
                [ShimMethod("set_KeepAlive", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_KeepAlive; the delegate receives the response and the bool.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_KeepAlive", typeof(void), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.OutputStream.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, System.IO.Stream> OutputStreamGet
            {
                [ShimMethod("get_OutputStream", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide OutputStream getter. Returning one shared stream for all responses
                    // mixes their output, so a per-response map keyed on the first argument keeps
                    // them apart.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_OutputStream", typeof(System.IO.Stream));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ProtocolVersion.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, System.Version> ProtocolVersionGet
            {
                [ShimMethod("get_ProtocolVersion", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide get_ProtocolVersion returning System.Version.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_ProtocolVersion", typeof(System.Version));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.ProtocolVersion.set(Version value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, System.Version> ProtocolVersionSetVersion
            {
                [ShimMethod("set_ProtocolVersion", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_ProtocolVersion taking System.Version.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_ProtocolVersion", typeof(void), typeof(System.Version));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.RedirectLocation.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, string> RedirectLocationGet
            {
                [ShimMethod("get_RedirectLocation", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide get_RedirectLocation returning string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_RedirectLocation", typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.RedirectLocation.set(String value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string> RedirectLocationSetString
            {
                [ShimMethod("set_RedirectLocation", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_RedirectLocation; its shape matches Redirect(string) below,
                    // and the name string separates them.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_RedirectLocation", typeof(void), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.Redirect(String url)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string> RedirectString
            {
                [ShimMethod("Redirect", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide Redirect(string url); the delegate receives the response and the
                    // url.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "Redirect", typeof(void), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.SendChunked.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, bool> SendChunkedGet
            {
                [ShimMethod("get_SendChunked", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide get_SendChunked returning bool.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_SendChunked", typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.SendChunked.set(Boolean value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, bool> SendChunkedSetBoolean
            {
                [ShimMethod("set_SendChunked", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_SendChunked taking bool.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_SendChunked", typeof(void), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.SetCookie(Cookie cookie)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, Cookie> SetCookieCookie
            {
                [ShimMethod("SetCookie", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide SetCookie(Cookie), kept apart from AppendCookie only by name.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "SetCookie", typeof(void), typeof(Cookie));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.StatusCode.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, int> StatusCodeGet
            {
                [ShimMethod("get_StatusCode", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Example: r => 200 makes StatusCode read as 200 on every response.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_StatusCode", typeof(int));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.StatusCode.set(Int32 value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, int> StatusCodeSetInt32
            {
                [ShimMethod("set_StatusCode", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_StatusCode; the delegate sees the response and the int
                    // assigned, such as 301.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_StatusCode", typeof(void), typeof(int));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.StatusDescription.get()
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, string> StatusDescriptionGet
            {
                [ShimMethod("get_StatusDescription", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide get_StatusDescription returning string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "get_StatusDescription", typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.StatusDescription.set(String value)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, string> StatusDescriptionSetString
            {
                [ShimMethod("set_StatusDescription", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide set_StatusDescription taking string.
                    ShimRuntime.SetShimPublicInstance(value, typeof(HttpListenerResponse), null, "set_StatusDescription", typeof(void), typeof(string));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.System.@IDisposable.Dispose()
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse> SystemIDisposableDispose
            {
                [ShimMethod("System.IDisposable.Dispose", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The explicit IDisposable.Dispose implementation is detoured for every
                    // response, using its interface-qualified private name and the non-public
                    // call.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "System.IDisposable.Dispose", typeof(void));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.WriteHeadersTo(MemoryStream destination)
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, System.IO.MemoryStream, WebHeaderCollection> WriteHeadersToMemoryStream
            {
                [ShimMethod("WriteHeadersTo", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide WriteHeadersTo. The delegate takes the response and the
                    // destination MemoryStream and must return the WebHeaderCollection the caller
                    // receives.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "WriteHeadersTo", typeof(WebHeaderCollection), typeof(System.IO.MemoryStream));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.canAddOrUpdate(Cookie cookie)
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, Cookie, bool> canAddOrUpdateCookie
            {
                [ShimMethod("canAddOrUpdate", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide canAddOrUpdate. Returning true or false from r, c => ... decides
                    // the answer for every cookie passed on any response.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "canAddOrUpdate", typeof(bool), typeof(Cookie));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.checkDisposed()
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse> checkDisposed
            {
                [ShimMethod("checkDisposed", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide checkDisposed; r => { } makes the check return without running its
                    // body on every response.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "checkDisposed", typeof(void));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.checkDisposedOrHeadersSent()
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse> checkDisposedOrHeadersSent
            {
                [ShimMethod("checkDisposedOrHeadersSent", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide checkDisposedOrHeadersSent, registered like checkDisposed with
                    // void and no parameters.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "checkDisposedOrHeadersSent", typeof(void));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.close(Boolean force)
            /// </summary>
            public static FakesDelegates.Action<HttpListenerResponse, bool> closeBoolean
            {
                [ShimMethod("close", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide lowercase close(bool), distinct from the public Close overloads
                    // because the name match is case-sensitive.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "close", typeof(void), typeof(bool));
                }
            }


            /// <summary>
            /// Sets the stub of HttpListenerResponse.findCookie(Cookie cookie)
            /// </summary>
            public static FakesDelegates.Func<HttpListenerResponse, Cookie, System.Collections.Generic.IEnumerable<Cookie>> findCookieCookie
            {
                [ShimMethod("findCookie", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Type-wide findCookie. The delegate receives the response and the cookie
                    // searched for and returns the sequence the caller enumerates.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListenerResponse), null, "findCookie", typeof(System.Collections.Generic.IEnumerable<Cookie>), typeof(Cookie));
                }
            }
        }
    }
}
