/*
 * Stands in for an IWebSocketSession in tests: each of the five read-only properties is answered
 * by a public delegate field that a test assigns, such as IDGet for ID. Every getter follows the
 * same three steps. It reports the access to an observer if one is attached, returns the
 * delegate's value if the field is set, and otherwise asks the instance behavior for a result
 * keyed by the getter's full name. The properties are implemented explicitly, so callers reach
 * them only through an IWebSocketSession reference.
 */
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;


namespace WebSocketSharp.Server.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Server.IWebSocketSession</summary>
	[StubClass(typeof(IWebSocketSession))]
	[DebuggerDisplay("Stub of IWebSocketSession")]
	[DebuggerNonUserCode]
	public class StubIWebSocketSession : StubBase<WebSocketSharp.Server.IWebSocketSession>, IWebSocketSession
	{
		/// <summary>Sets the stub of IWebSocketSession.ContextGet</summary>
		public FakesDelegates.Func<WebSocketSharp.Net.WebSockets.WebSocketContext> ContextGet;
		/// <summary>Sets the stub of IWebSocketSession.IDGet</summary>
		public FakesDelegates.Func<string> IDGet;
		/// <summary>Sets the stub of IWebSocketSession.ProtocolGet</summary>
		public FakesDelegates.Func<string> ProtocolGet;
		/// <summary>Sets the stub of IWebSocketSession.StartTimeGet</summary>
		public FakesDelegates.Func<System.DateTime> StartTimeGet;
		/// <summary>Sets the stub of IWebSocketSession.StateGet</summary>
		public FakesDelegates.Func<WebSocketSharp.WebSocketState> StateGet;
		/// <summary>
		/// Explicit implementation: code holding a StubIWebSocketSession must cast it to
		/// IWebSocketSession before it can read Context.
		/// </summary>
		WebSocketSharp.Net.WebSockets.WebSocketContext WebSocketSharp.Server.IWebSocketSession.Context
		{
			get
			{
				// The observer is fetched through IStubObservable and read once, so the null check
				// and the Enter call see the same instance.
				var ___inst = (IStubObservable)this;
				var ___observer = ___inst.InstanceObserver;
				if (___observer != null)
				{
					// BindProperty builds a Func bound to this getter, so the observer receives a
					// callable record of which member was entered; the cast through object turns
					// the runtime-built delegate into the typed Func.
					var ___callbackDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.WebSockets.WebSocketContext>)(object)StubRuntime.BindProperty(
								typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Net.WebSockets.WebSocketContext>), this, typeof(global::WebSocketSharp.Server.IWebSocketSession), "Context", true, typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext));
					___observer.Enter(typeof(global::WebSocketSharp.Server.IWebSocketSession), ___callbackDelegate);
				}
				// Copying the field to a local means a test that clears ContextGet between the
				// null check and the call cannot cause a null invocation.
				var ___callback = ContextGet;
				if (___callback != null)
					return ___callback();
				// Reached only when ContextGet is null; the behavior chooses the value, and the
				// string names the getter so the behavior can tell which member went unconfigured.
				return ((IStub)this).InstanceBehavior.Result<StubIWebSocketSession, WebSocketSharp.Net.WebSockets.WebSocketContext>(this, "WebSocketSharp.Server.IWebSocketSession.get_Context");
			}
		}
		string WebSocketSharp.Server.IWebSocketSession.ID
		{
			get
			{
				var ___inst = (IStubObservable)this;
				var ___observer = ___inst.InstanceObserver;
				if (___observer != null)
				{
					var ___callbackDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)StubRuntime.BindProperty(
								typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::WebSocketSharp.Server.IWebSocketSession), "ID", true, typeof(string));
					___observer.Enter(typeof(global::WebSocketSharp.Server.IWebSocketSession), ___callbackDelegate);
				}
				// Example: with IDGet = () => "abc", ID returns "abc" and the behavior is never
				// consulted; with IDGet null, the call goes to Result with
				// "WebSocketSharp.Server.IWebSocketSession.get_ID".
				var ___callback = IDGet;
				if (___callback != null)
					return ___callback();
				return ((IStub)this).InstanceBehavior.Result<StubIWebSocketSession, string>(this, "WebSocketSharp.Server.IWebSocketSession.get_ID");
			}
		}
		string WebSocketSharp.Server.IWebSocketSession.Protocol
		{
			get
			{
				var ___inst = (IStubObservable)this;
				var ___observer = ___inst.InstanceObserver;
				if (___observer != null)
				{
					var ___callbackDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)StubRuntime.BindProperty(
								typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::WebSocketSharp.Server.IWebSocketSession), "Protocol", true, typeof(string));
					___observer.Enter(typeof(global::WebSocketSharp.Server.IWebSocketSession), ___callbackDelegate);
				}
				var ___callback = ProtocolGet;
				if (___callback != null)
					return ___callback();
				return ((IStub)this).InstanceBehavior.Result<StubIWebSocketSession, string>(this, "WebSocketSharp.Server.IWebSocketSession.get_Protocol");
			}
		}
		/// <summary>
		/// There is no CallBase path here because an interface has no base implementation, so an
		/// unset StartTimeGet always defers to the behavior.
		/// </summary>
		System.DateTime WebSocketSharp.Server.IWebSocketSession.StartTime
		{
			get
			{
				var ___inst = (IStubObservable)this;
				var ___observer = ___inst.InstanceObserver;
				if (___observer != null)
				{
					var ___callbackDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.DateTime>)(object)StubRuntime.BindProperty(
								typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.DateTime>), this, typeof(global::WebSocketSharp.Server.IWebSocketSession), "StartTime", true, typeof(global::System.DateTime));
					___observer.Enter(typeof(global::WebSocketSharp.Server.IWebSocketSession), ___callbackDelegate);
				}
				var ___callback = StartTimeGet;
				if (___callback != null)
					return ___callback();
				return ((IStub)this).InstanceBehavior.Result<StubIWebSocketSession, System.DateTime>(this, "WebSocketSharp.Server.IWebSocketSession.get_StartTime");
			}
		}
		/// <summary>
		/// State follows the same order as the other getters: the observer first, then StateGet,
		/// then the behavior.
		/// </summary>
		WebSocketSharp.WebSocketState WebSocketSharp.Server.IWebSocketSession.State
		{
			get
			{
				var ___inst = (IStubObservable)this;
				var ___observer = ___inst.InstanceObserver;
				if (___observer != null)
				{
					var ___callbackDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.WebSocketState>)(object)StubRuntime.BindProperty(
								typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.WebSocketState>), this, typeof(global::WebSocketSharp.Server.IWebSocketSession), "State", true, typeof(global::WebSocketSharp.WebSocketState));
					___observer.Enter(typeof(global::WebSocketSharp.Server.IWebSocketSession), ___callbackDelegate);
				}
				var ___callback = StateGet;
				if (___callback != null)
					return ___callback();
				return ((IStub)this).InstanceBehavior.Result<StubIWebSocketSession, WebSocketSharp.WebSocketState>(this, "WebSocketSharp.Server.IWebSocketSession.get_State");
			}
		}
	}
}
