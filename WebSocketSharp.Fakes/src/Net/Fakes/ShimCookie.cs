#pragma warning disable 1591

namespace WebSocketSharp.Net.Fakes
{
    using System;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>Shim type for <see cref="WebSocketSharp.Net.Cookie" />.</summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Net.Cookie))]
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerDisplay("Shim of Cookie")]
    public class ShimCookie : ShimBase<Cookie>
    {
        
        /// <summary>Initializes a new instance of the <see cref="ShimCookie" /> class.</summary>
        public ShimCookie()
        {
        }
        
        /// <summary>Initializes a new instance of the <see cref="ShimCookie" /> class.</summary>
        public ShimCookie(Cookie instance)
            : 
                base(instance)
        {
        }
        
        /// <summary>Sets the behavior for current instances of <see cref="WebSocketSharp.Net.Cookie" />.</summary>
        public static void BehaveAsCurrent()
        {
            // With CurrentProxy, members that have no shim run their real code, so a test only
            // replaces what it assigns.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Sets the behavior for current instances of <see cref="WebSocketSharp.Net.Cookie" />.</summary>
        public static void BehaveAsNotImplemented()
        {
            // With NotImplemented, any member that has no shim throws. This exposes every call the
            // test did not expect to make.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Gets or sets the behavior for current instances of <see cref="WebSocketSharp.Net.Cookie" />.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // AttachToType sets what happens on calls that have no shim assigned, for the
                // whole Cookie type and not only for the instance this shim wraps. The property
                // has no getter, so the current behaviour cannot be read back through it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Net.Cookie), value);
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Comment</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> CommentGet
        {
            // The name and binding flags in ShimMethodAttribute must match the call in the body,
            // since both describe the same Cookie member.
            [ShimMethodAttribute("get_Comment", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify turns the per-instance delegate, which has no Cookie parameter, into
                // one that takes the Cookie first, the shape in which the runtime calls instance
                // members. Passing Instance limits the detour to that single object, so other
                // cookies are not affected by this assignment.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Comment", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Comment</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> CommentSetString
        {
            [ShimMethodAttribute("set_Comment", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // A setter returns nothing, so typeof(void) comes first, then the value type. Once
                // this is replaced, assignments to this instance no longer reach the real setter,
                // so the real getter still sees the old value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Comment", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get CommentUri</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Uri> CommentUriGet
        {
            [ShimMethodAttribute("get_CommentUri", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // For a getter, the list holds only the return type, here System.Uri, because it
                // takes no parameters.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.Uri>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_CommentUri", typeof(global::System.Uri));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set CommentUri</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Uri> CommentUriSetUri
        {
            [ShimMethodAttribute("set_CommentUri", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The setter list is void, then System.Uri. The same Uri type also appears as the
                // Uncurrify argument.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.Uri>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_CommentUri", typeof(void), typeof(global::System.Uri));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>.ctor</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie> Constructor
        {
            // When a delegate replaces a constructor, the real constructor body does not run. Any
            // fields it would have set keep their defaults unless the delegate sets them.
            [ShimMethodAttribute(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Constructor shims are static and target null because no instance exists until
                // construction. The delegate receives the object being built as its first
                // argument. The name ".ctor", a void return and no further types select the
                // parameterless overload.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>.ctor</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string, string> ConstructorStringString
        {
            [ShimMethodAttribute(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The two string types after void pick the two-string constructor. Their order
                // must follow the real parameter order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, ".ctor", typeof(void), typeof(string), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>.ctor</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string, string, string> ConstructorStringStringString
        {
            [ShimMethodAttribute(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Three string parameters after void select the three-string constructor. The
                // delegate gets the new Cookie first, then the three strings in call order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, ".ctor", typeof(void), typeof(string), typeof(string), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>.ctor</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string, string, string, string> ConstructorStringStringStringString
        {
            [ShimMethodAttribute(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Four string parameters after void select the four-string constructor. Only that
                // overload is detoured; the others keep their own shim or real body.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, ".ctor", typeof(void), typeof(string), typeof(string), typeof(string), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Discard</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> DiscardGet
        {
            [ShimMethodAttribute("get_Discard", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // This is a getter with a bool return and no parameters.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Discard", typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Discard</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> DiscardSetBoolean
        {
            [ShimMethodAttribute("set_Discard", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // This is a setter with a void return and a single bool parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Discard", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Domain</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> DomainGet
        {
            [ShimMethodAttribute("get_Domain", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Domain", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Domain</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> DomainSetString
        {
            [ShimMethodAttribute("set_Domain", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Domain", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>Equals(System.Object)</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject
        {
            [ShimMethodAttribute("Equals", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // If Equals is replaced, GetHashCode has to agree with it. Two cookies that
                // compare equal must return the same hash, or dictionaries and hash sets will miss
                // matches.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, object, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "Equals", typeof(bool), typeof(object));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get ExactDomain</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> ExactDomainGet
        {
            // The binding flags here must match the real accessor's visibility, which is
            // non-public.
            [ShimMethodAttribute("get_ExactDomain", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // ExactDomain is not public, so the non-public overload and BindingFlags.NonPublic
                // are used. A public lookup would not find this accessor.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_ExactDomain", typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set ExactDomain</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> ExactDomainSetBoolean
        {
            [ShimMethodAttribute("set_ExactDomain", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // This is a non-public setter, so typeof(void) comes first, then bool for the
                // assigned value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_ExactDomain", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Expired</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> ExpiredGet
        {
            [ShimMethodAttribute("get_Expired", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The Expired getter is shimmed separately from the Expires getter. Replacing one
                // does not change what the other returns.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Expired", typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Expired</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> ExpiredSetBoolean
        {
            [ShimMethodAttribute("set_Expired", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Only the Expired setter is detoured here; the Expires setter and both getters
                // are unchanged.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Expired", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Expires</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.DateTime> ExpiresGet
        {
            [ShimMethodAttribute("get_Expires", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // DateTime is a value type. The delegate's return is passed back as the getter's
                // result.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.DateTime>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Expires", typeof(global::System.DateTime));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Expires</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.DateTime> ExpiresSetDateTime
        {
            [ShimMethodAttribute("set_Expires", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The setter list is void, then DateTime, matching the single value parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.DateTime>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Expires", typeof(void), typeof(global::System.DateTime));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>GetHashCode()</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode
        {
            [ShimMethodAttribute("GetHashCode", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The hash must stay consistent with Equals. Cookies that compare equal need equal
                // hashes, whichever of the two is shimmed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, int>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "GetHashCode", typeof(int));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get HttpOnly</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> HttpOnlyGet
        {
            [ShimMethodAttribute("get_HttpOnly", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_HttpOnly", typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set HttpOnly</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> HttpOnlySetBoolean
        {
            [ShimMethodAttribute("set_HttpOnly", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_HttpOnly", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get MaxAge</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> MaxAgeGet
        {
            [ShimMethodAttribute("get_MaxAge", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // MaxAge is shimmed here only through its non-public getter. There is no setter
                // shim in this class, so only reads can be replaced.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, int>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_MaxAge", typeof(int));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Name</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> NameGet
        {
            [ShimMethodAttribute("get_Name", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // This replaces reads of Name on this instance only. Reads through other cookies
                // still go to their own shim or the real getter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Name", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Name</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> NameSetString
        {
            [ShimMethodAttribute("set_Name", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Replacing the setter skips the real setter body entirely for this instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Name", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Path</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> PathGet
        {
            [ShimMethodAttribute("get_Path", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Path", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Path</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> PathSetString
        {
            [ShimMethodAttribute("set_Path", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Path", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Port</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> PortGet
        {
            [ShimMethodAttribute("get_Port", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Port is a string property. Its getter list is string alone.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Port", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Port</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> PortSetString
        {
            [ShimMethodAttribute("set_Port", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The Port setter list is void, then string.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Port", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Ports</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int[]> PortsGet
        {
            [ShimMethodAttribute("get_Ports", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Ports is a non-public getter returning int[]. The return type in the list is
                // typeof(int[]), the same as int made into an array type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, int[]>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Ports", typeof(int[]));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Secure</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> SecureGet
        {
            [ShimMethodAttribute("get_Secure", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Secure", typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Secure</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> SecureSetBoolean
        {
            [ShimMethodAttribute("set_Secure", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, bool>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Secure", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>.cctor</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor
        {
            // A type initializer is always private and static, hence BindingFlags.Static |
            // BindingFlags.NonPublic.
            [ShimMethodAttribute(".cctor", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // A type initializer runs at most once per application domain. This shim only has
                // an effect if it is assigned before anything first touches Cookie; once the real
                // initializer has run, replacing it changes nothing. If it does replace the
                // initializer, static fields keep their default values unless the delegate sets
                // them.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::WebSocketSharp.Net.Cookie), ".cctor", typeof(void));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get TimeStamp</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.DateTime> TimeStampGet
        {
            [ShimMethodAttribute("get_TimeStamp", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // TimeStamp has only a getter shim in this class, so reads can be replaced but not
                // writes.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.DateTime>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_TimeStamp", typeof(global::System.DateTime));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>ToRequestString(System.Uri)</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Uri, string> ToRequestStringUri
        {
            // ToRequestString is non-public, so BindingFlags.NonPublic is required to match it.
            [ShimMethodAttribute("ToRequestString", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Two orders differ here. The generic arguments to Uncurrify put the Cookie first
                // and the return type last (Cookie, Uri, string). The type list puts the return
                // type first and the parameter after it (string, then Uri).
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, global::System.Uri, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "ToRequestString", typeof(string), typeof(global::System.Uri));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>ToResponseString()</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToResponseString
        {
            [ShimMethodAttribute("ToResponseString", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // ToResponseString is non-public. Shimming it does not also detour
                // toResponseStringVersion0 or toResponseStringVersion1; each has its own shim.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "ToResponseString", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>ToString()</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString
        {
            [ShimMethodAttribute("ToString", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // This detours Cookie's own ToString for this instance, so string conversions of
                // this cookie return the delegate's result.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "ToString", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Value</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ValueGet
        {
            [ShimMethodAttribute("get_Value", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Value", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Value</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> ValueSetString
        {
            [ShimMethodAttribute("set_Value", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Value", typeof(void), typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>get Version</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> VersionGet
        {
            [ShimMethodAttribute("get_Version", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The Version getter returns int, so the list holds typeof(int) alone.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, int>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "get_Version", typeof(int));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>set Version</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> VersionSetInt32
        {
            [ShimMethodAttribute("set_Version", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The Version setter list is void, then int.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, int>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "set_Version", typeof(void), typeof(int));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>canSetName(System.String, System.String&amp;)</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<string, string, bool> canSetNameStringStringOut
        {
            // This is static and non-public with no instance target, so the replacement applies to
            // every caller of canSetName, not to one cookie.
            [ShimMethodAttribute("canSetName", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // The out string is passed as string& through MakeByRefType, so the lookup matches
                // the real signature: bool return, then string, then string&. Without the by-ref
                // type the name and parameter count still match, but the signature does not.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::WebSocketSharp.Net.Cookie), "canSetName", typeof(bool), typeof(string), typeof(string).MakeByRefType());
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>canSetValue(System.String, System.String&amp;)</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<string, string, bool> canSetValueStringStringOut
        {
            [ShimMethodAttribute("canSetValue", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // This follows the same shape as canSetName: bool return, then string, then an out
                // string given as string&.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::WebSocketSharp.Net.Cookie), "canSetValue", typeof(bool), typeof(string), typeof(string).MakeByRefType());
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>hash(System.Int32, System.Int32, System.Int32, System.Int32, System.Int32)</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int, int, int, int, int, int> hashInt32Int32Int32Int32Int32
        {
            // hash is static and non-public, so no instance is involved and every call to it is
            // detoured.
            [ShimMethodAttribute("hash", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // There are six typeof(int) entries. The first is the return type and the other
                // five are the parameters in order. A list with one entry too many or too few
                // matches no method.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::WebSocketSharp.Net.Cookie), "hash", typeof(int), typeof(int), typeof(int), typeof(int), typeof(int), typeof(int));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>toResponseStringVersion0()</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> toResponseStringVersion0
        {
            [ShimMethodAttribute("toResponseStringVersion0", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // This is a non-public instance method with no parameters, so the list holds only
                // the string return type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "toResponseStringVersion0", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>toResponseStringVersion1()</c>.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> toResponseStringVersion1
        {
            [ShimMethodAttribute("toResponseStringVersion1", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // This has the same shape as toResponseStringVersion0 but is a separate member,
                // and each must be shimmed on its own.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::WebSocketSharp.Net.Cookie, string>(), typeof(global::WebSocketSharp.Net.Cookie), Instance, "toResponseStringVersion1", typeof(string));
            }
        }
        
        /// <summary>Gets or sets the shims to use for calls to <c>tryCreatePorts(System.String, System.Int32[]&amp;, System.String&amp;)</c>.</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutOutFunc<string, int[], string, bool> tryCreatePortsStringInt32ArrayOutStringOut
        {
            // OutOutFunc is used because a plain Func cannot declare out parameters. The
            // delegate's second and third parameters map to the two out arguments, and C# requires
            // the delegate to assign both before it returns.
            [ShimMethodAttribute("tryCreatePorts", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // Out parameters must be described as by-ref types, or no method matches even
                // though the name and parameter count do. For the array, MakeArrayType is applied
                // before MakeByRefType, which gives int[]&, the type of an out int[] parameter.
                // The reverse order asks for an array of by-ref elements, which is not a valid
                // type and throws. The full list is: return bool, then string, int[]& and string&.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::WebSocketSharp.Net.Cookie), "tryCreatePorts", typeof(bool), typeof(string), typeof(int).MakeArrayType().MakeByRefType(), typeof(string).MakeByRefType());
            }
        }
        
        /// <summary>Provides access to static and instance members of <see cref="ShimCookie" />.</summary>
        public static class AllInstances
        {
            /// <summary>Gets or sets the shims to use for calls to <c>get Comment</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> CommentGet
            {
                [ShimMethodAttribute("get_Comment", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The target is null and the delegate already takes the Cookie as its first
                    // parameter. No Uncurrify is needed, and the detour applies to every Cookie
                    // instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Comment", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Comment</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> CommentSetString
            {
                [ShimMethodAttribute("set_Comment", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Applies to every cookie. The delegate gets the Cookie first, then the
                    // assigned string.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Comment", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get CommentUri</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, System.Uri> CommentUriGet
            {
                [ShimMethodAttribute("get_CommentUri", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_CommentUri", typeof(global::System.Uri));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set CommentUri</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, System.Uri> CommentUriSetUri
            {
                [ShimMethodAttribute("set_CommentUri", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The setter for every cookie takes the Cookie, then the Uri. The list is
                    // void, then Uri.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_CommentUri", typeof(void), typeof(global::System.Uri));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Discard</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, bool> DiscardGet
            {
                [ShimMethodAttribute("get_Discard", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // This getter for all instances returns bool, and the Cookie is the delegate's
                    // first argument.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Discard", typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Discard</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, bool> DiscardSetBoolean
            {
                [ShimMethodAttribute("set_Discard", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Discard", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Domain</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> DomainGet
            {
                [ShimMethodAttribute("get_Domain", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Domain", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Domain</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> DomainSetString
            {
                [ShimMethodAttribute("set_Domain", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Once this is replaced, no cookie's real Domain setter runs, so the real
                    // getter keeps returning whatever was set before.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Domain", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>Equals(System.Object)</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, object, bool> EqualsObject
            {
                [ShimMethodAttribute("Equals", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Replacing Equals for all cookies without a matching GetHashCode01 breaks
                    // lookups in hashed collections of cookies.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "Equals", typeof(bool), typeof(object));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get ExactDomain</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, bool> ExactDomainGet
            {
                [ShimMethodAttribute("get_ExactDomain", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // ExactDomain is non-public, so even for all instances the non-public overload
                    // is required.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_ExactDomain", typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set ExactDomain</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, bool> ExactDomainSetBoolean
            {
                [ShimMethodAttribute("set_ExactDomain", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_ExactDomain", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Expired</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, bool> ExpiredGet
            {
                [ShimMethodAttribute("get_Expired", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Expired", typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Expired</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, bool> ExpiredSetBoolean
            {
                [ShimMethodAttribute("set_Expired", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Expired", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Expires</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, System.DateTime> ExpiresGet
            {
                [ShimMethodAttribute("get_Expires", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // DateTime getter for every cookie. The list holds only its return type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Expires", typeof(global::System.DateTime));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Expires</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, System.DateTime> ExpiresSetDateTime
            {
                [ShimMethodAttribute("set_Expires", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Expires", typeof(void), typeof(global::System.DateTime));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>GetHashCode()</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, int> GetHashCode01
            {
                [ShimMethodAttribute("GetHashCode", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // This is kept in step with EqualsObject for the same reason: equal cookies
                    // must hash alike.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "GetHashCode", typeof(int));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get HttpOnly</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, bool> HttpOnlyGet
            {
                [ShimMethodAttribute("get_HttpOnly", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_HttpOnly", typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set HttpOnly</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, bool> HttpOnlySetBoolean
            {
                [ShimMethodAttribute("set_HttpOnly", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_HttpOnly", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get MaxAge</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, int> MaxAgeGet
            {
                [ShimMethodAttribute("get_MaxAge", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This is the non-public MaxAge getter for every cookie. There is no
                    // all-instances setter shim for it.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_MaxAge", typeof(int));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Name</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> NameGet
            {
                [ShimMethodAttribute("get_Name", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Name", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Name</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> NameSetString
            {
                [ShimMethodAttribute("set_Name", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // This replaces assignments to Name on every cookie, including cookies created
                    // after it is set.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Name", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Path</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> PathGet
            {
                [ShimMethodAttribute("get_Path", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Path", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Path</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> PathSetString
            {
                [ShimMethodAttribute("set_Path", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Path", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Port</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> PortGet
            {
                [ShimMethodAttribute("get_Port", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Port", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Port</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> PortSetString
            {
                [ShimMethodAttribute("set_Port", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Port", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Ports</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, int[]> PortsGet
            {
                [ShimMethodAttribute("get_Ports", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This is the non-public Ports getter for every cookie. Its return type must
                    // be given as int[].
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Ports", typeof(int[]));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Secure</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, bool> SecureGet
            {
                [ShimMethodAttribute("get_Secure", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Secure", typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Secure</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, bool> SecureSetBoolean
            {
                [ShimMethodAttribute("set_Secure", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Secure", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get TimeStamp</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, System.DateTime> TimeStampGet
            {
                [ShimMethodAttribute("get_TimeStamp", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_TimeStamp", typeof(global::System.DateTime));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>ToRequestString(System.Uri)</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, System.Uri, string> ToRequestStringUri
            {
                [ShimMethodAttribute("ToRequestString", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The delegate type lists Cookie, Uri, string. The runtime list lists string,
                    // then Uri, with the return type first.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "ToRequestString", typeof(string), typeof(global::System.Uri));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>ToResponseString()</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> ToResponseString
            {
                [ShimMethodAttribute("ToResponseString", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Replacing this for all instances does not touch the two versioned
                    // response-string methods, which have their own shims below.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "ToResponseString", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>ToString()</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> ToString01
            {
                [ShimMethodAttribute("ToString", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // This detours ToString on every Cookie, which also changes the text any code
                    // gets when it formats a cookie as a string.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "ToString", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Value</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> ValueGet
            {
                [ShimMethodAttribute("get_Value", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Value", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Value</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, string> ValueSetString
            {
                [ShimMethodAttribute("set_Value", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Value", typeof(void), typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>get Version</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, int> VersionGet
            {
                [ShimMethodAttribute("get_Version", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Version getter for every cookie, with int as the only type in the list.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "get_Version", typeof(int));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>set Version</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.Cookie, int> VersionSetInt32
            {
                [ShimMethodAttribute("set_Version", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Version setter for every cookie. The list is void, then int.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "set_Version", typeof(void), typeof(int));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>toResponseStringVersion0()</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> toResponseStringVersion0
            {
                [ShimMethodAttribute("toResponseStringVersion0", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This is a non-public instance method for every cookie. The list holds only
                    // the string return type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "toResponseStringVersion0", typeof(string));
                }
            }
            
            /// <summary>Gets or sets the shims to use for calls to <c>toResponseStringVersion1()</c>.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.Cookie, string> toResponseStringVersion1
            {
                [ShimMethodAttribute("toResponseStringVersion1", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This is separate from toResponseStringVersion0, so replacing one leaves the
                    // other's real code running.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Net.Cookie), null, "toResponseStringVersion1", typeof(string));
                }
            }
        }
    }
}

#pragma warning restore 1591
