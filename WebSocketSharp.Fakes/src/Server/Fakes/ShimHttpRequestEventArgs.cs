/*
 * Lets tests replace what HttpRequestEventArgs does at run time by handing delegates to the
 * Microsoft Fakes shim runtime. Static members act on the type as a whole: Behavior sets the
 * fallback for members left without a shim, ConstructorHttpListenerContext detours the
 * constructor, and AllInstances detours the Request and Response getters on every object. The
 * instance setters RequestGet and ResponseGet detour the same getters only on the object this shim
 * wraps. Each setter identifies its target by member name, return type and parameter types, which
 * ShimRuntime uses to find the member to redirect.
 */
#pragma warning disable 1591

namespace WebSocketSharp.Server.Fakes
{
	using System;
	using WebSocketSharp.Net;
	
	
	/// <summary>Shim type for <see cref="WebSocketSharp.Server.HttpRequestEventArgs" /></summary>
	[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Server.HttpRequestEventArgs))]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Diagnostics.DebuggerDisplayAttribute("Shim of HttpRequestEventArgs")]
	public class ShimHttpRequestEventArgs : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::WebSocketSharp.Server.HttpRequestEventArgs>
	{
		/// <summary>Initializes a runtime instance of the <see cref="WebSocketSharp.Server.HttpRequestEventArgs" /> shim type.</summary>
		public ShimHttpRequestEventArgs()
		{
		}
		
		/// <summary>Initializes a new shim for the given <see cref="global::WebSocketSharp.Server.HttpRequestEventArgs" /> instance.</summary>
		public ShimHttpRequestEventArgs(global::WebSocketSharp.Server.HttpRequestEventArgs instance) : 
				base(instance)
		{
		}
		
		/// <summary>Assigns the 'Current' behavior for all methods of the shimmed type.</summary>
		public static void BehaveAsCurrent()
		{
			// Goes through the Behavior setter, so the fallback is attached to the whole type
			// rather than to one wrapped instance.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
		}
		
		/// <summary>Assigns the 'NotImplemented' behavior for all methods of the shimmed type.</summary>
		public static void BehaveAsNotImplemented()
		{
			// Members of the type left without a shim then throw when called, which shows a test
			// reaching a path it did not set up.
			Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
		}
		
		/// <summary>Assigns the behavior for all methods of the shimmed type.</summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
		{
			// The property has no getter, so a behavior once assigned cannot be read back from
			// here.
			set
			{
				// Attaching by type makes the behavior hold for every HttpRequestEventArgs, not
				// only the wrapped one.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), value);
			}
		}
		
		/// <summary>Sets the stub of <see cref="HttpRequestEventArgs.HttpRequestEventArgs(HttpListenerContext)" /></summary>
		public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpRequestEventArgs, global::WebSocketSharp.Net.HttpListenerContext> ConstructorHttpListenerContext
		{
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
			set
			{
				// Passing null as the instance makes the detour apply to every construction, and
				// the single-entry type array picks the overload taking an HttpListenerContext.
				// The delegate receives the object under construction followed by the context
				// argument.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), null, ".ctor", typeof(void), new global::System.Type[] {
						typeof(global::WebSocketSharp.Net.HttpListenerContext)});
			}
		}
		
		/// <summary>Sets the stub of <see cref="HttpRequestEventArgs.Request" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerRequest> RequestGet
		{
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Request", 20)]
			set
			{
				// Uncurrify turns the parameterless delegate into one that also takes the
				// instance, matching the shape the runtime calls; base.Instance limits the detour
				// to the wrapped object. The empty type array matches a getter that takes no
				// parameters.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.Server.HttpRequestEventArgs, global::WebSocketSharp.Net.HttpListenerRequest>(value), typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), base.Instance, "get_Request", typeof(global::WebSocketSharp.Net.HttpListenerRequest), new global::System.Type[0]);
			}
		}
		
		/// <summary>Sets the stub of <see cref="HttpRequestEventArgs.Response" /></summary>
		public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.HttpListenerResponse> ResponseGet
		{
			[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Response", 20)]
			set
			{
				// Works like RequestGet, limited to the wrapped object, but redirects get_Response
				// and declares HttpListenerResponse as its return type.
				global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.Server.HttpRequestEventArgs, global::WebSocketSharp.Net.HttpListenerResponse>(value), typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), base.Instance, "get_Response", typeof(global::WebSocketSharp.Net.HttpListenerResponse), new global::System.Type[0]);
			}
		}
		
		/// <summary>Defines shims for all instance members of <see cref="WebSocketSharp.Server.HttpRequestEventArgs" />.</summary>
		public static class AllInstances
		{
			/// <summary>Sets the stub of <see cref="HttpRequestEventArgs.Request" /></summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpRequestEventArgs, global::WebSocketSharp.Net.HttpListenerRequest> RequestGet
			{
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Request", 20)]
				set
				{
					// The delegate already takes the instance as its first argument, so it is
					// passed without Uncurrify; the null instance makes it cover every object of
					// the type.
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), null, "get_Request", typeof(global::WebSocketSharp.Net.HttpListenerRequest), new global::System.Type[0]);
				}
			}
			
			/// <summary>Sets the stub of <see cref="HttpRequestEventArgs.Response" /></summary>
			public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpRequestEventArgs, global::WebSocketSharp.Net.HttpListenerResponse> ResponseGet
			{
				[global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Response", 20)]
				set
				{
					// Mirrors the Request case for get_Response: the null instance applies it to
					// every object, and the return type must be HttpListenerResponse.
					global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::WebSocketSharp.Server.HttpRequestEventArgs), null, "get_Response", typeof(global::WebSocketSharp.Net.HttpListenerResponse), new global::System.Type[0]);
				}
			}
		}
	}
}
