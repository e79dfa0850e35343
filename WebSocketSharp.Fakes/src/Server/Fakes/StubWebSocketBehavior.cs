/*
 * Subclasses WebSocketBehavior so tests can replace its four event hooks, OnOpen, OnMessage,
 * OnError and OnClose, with delegates held in public fields. Each override runs the same chain. It
 * notifies the observer if one is attached, then runs the assigned delegate and stops. If no
 * delegate is assigned and CallBase is true, it runs the real WebSocketBehavior method; otherwise
 * it hands the call to InstanceBehavior.VoidResult. CallBase, the behavior and the observer are
 * per-instance state shared by all four overrides.
 */
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using WebSocketSharp;
using WebSocketSharp.Server;


namespace WebSocketSharp.Server.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Server.WebSocketBehavior</summary>
	[StubClass(typeof(WebSocketBehavior))]
	[DebuggerDisplay("Stub of WebSocketBehavior")]
	[DebuggerNonUserCode]
	public class StubWebSocketBehavior : WebSocketBehavior, IStub<WebSocketBehavior>, IStub, IStubObservable, IPartialStub
	{
		/// <summary>
		/// Every override checks this only after its delegate field, so an assigned delegate wins
		/// even when this is true.
		/// </summary>
		private bool ___callBase;
		/// <summary>Gets or sets a value indicating whether the base class should be called for virtual methods of the stub type StubWebSocketBehavior</summary>
		public bool CallBase { get { return ___callBase; } set { ___callBase = value; } }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketBehavior type</summary>
		public StubWebSocketBehavior() { InitializeStub(); }
		private void InitializeStub() {
		}
		private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
		/// <summary>
		/// When no behavior was assigned to this instance, GetValueOrCurrent returns the shared
		/// current one, so assigning null restores that default.
		/// </summary>
		public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior { get { return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior); } set { ___instanceBehavior = value; } }
		private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
		/// <summary>
		/// A non-null value here is what makes each override report its calls before doing anything
		/// else.
		/// </summary>
		public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver { get { return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver); } set { ___instanceObserver = value; } }

		/// <summary>Sets the stub of WebSocketBehavior.OnClose(CloseEventArgs e)</summary>
		public FakesDelegates.Action<WebSocketSharp.CloseEventArgs> OnCloseCloseEventArgs;
		/// <summary>Sets the stub of WebSocketBehavior.OnError(ErrorEventArgs e)</summary>
		public FakesDelegates.Action<WebSocketSharp.ErrorEventArgs> OnErrorErrorEventArgs;
		/// <summary>Sets the stub of WebSocketBehavior.OnMessage(MessageEventArgs e)</summary>
		public FakesDelegates.Action<WebSocketSharp.MessageEventArgs> OnMessageMessageEventArgs;
		/// <summary>Sets the stub of WebSocketBehavior.OnOpen()</summary>
		public FakesDelegates.Action OnOpen01;
		/// <summary>Sets the stub of WebSocketBehavior.OnClose(CloseEventArgs e)</summary>
		protected override void OnClose(WebSocketSharp.CloseEventArgs e)
		{
			// The observer is read once per call; a null observer skips the reporting step
			// entirely.
			var ___inst = (IStubObservable)this;
			var ___observer = ___inst.InstanceObserver;
			if (___observer != null)
			{
				// The method group is cast to a typed Action so the observer gets a delegate for
				// this very override, and e is passed along so the call's argument is recorded
				// with it.
				var ___callbackBeginDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.CloseEventArgs>)OnClose;
				___observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketBehavior), ___callbackBeginDelegate, e);
			}
			var ___callback = OnCloseCloseEventArgs;
			if (___callback != null)
			{
				___callback(e);
				// Returning here means a configured delegate fully replaces both the base logic
				// and the behavior fallback.
				return;
			}
			// Example: with CallBase true and OnCloseCloseEventArgs null, the real
			// WebSocketBehavior.OnClose handles e; with CallBase false, the call goes to
			// VoidResult with the name "OnClose".
			if (___callBase)
			{
				base.OnClose(e);
				return;
			}
			((IStub)this).InstanceBehavior.VoidResult<StubWebSocketBehavior>(this, "OnClose");
		}
		/// <summary>Sets the stub of WebSocketBehavior.OnError(ErrorEventArgs e)</summary>
		protected override void OnError(WebSocketSharp.ErrorEventArgs e)
		{
			var ___inst = (IStubObservable)this;
			var ___observer = ___inst.InstanceObserver;
			if (___observer != null)
			{
				var ___callbackBeginDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.ErrorEventArgs>)OnError;
				___observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketBehavior), ___callbackBeginDelegate, e);
			}
			// The delegate field is copied to a local so it is checked and invoked as one value.
			var ___callback = OnErrorErrorEventArgs;
			if (___callback != null)
			{
				___callback(e);
				return;
			}
			if (___callBase)
			{
				base.OnError(e);
				return;
			}
			((IStub)this).InstanceBehavior.VoidResult<StubWebSocketBehavior>(this, "OnError");
		}
		/// <summary>Sets the stub of WebSocketBehavior.OnMessage(MessageEventArgs e)</summary>
		protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
		{
			var ___inst = (IStubObservable)this;
			var ___observer = ___inst.InstanceObserver;
			if (___observer != null)
			{
				var ___callbackBeginDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.MessageEventArgs>)OnMessage;
				___observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketBehavior), ___callbackBeginDelegate, e);
			}
			// Example: with both CallBase true and OnMessageMessageEventArgs set, only the
			// delegate runs and base.OnMessage is skipped.
			var ___callback = OnMessageMessageEventArgs;
			if (___callback != null)
			{
				___callback(e);
				return;
			}
			if (___callBase)
			{
				base.OnMessage(e);
				return;
			}
			((IStub)this).InstanceBehavior.VoidResult<StubWebSocketBehavior>(this, "OnMessage");
		}
		/// <summary>Sets the stub of WebSocketBehavior.OnOpen()</summary>
		protected override void OnOpen()
		{
			var ___inst = (IStubObservable)this;
			var ___observer = ___inst.InstanceObserver;
			if (___observer != null)
			{
				// OnOpen takes no arguments, so the observer is given only the declaring type and
				// the delegate.
				var ___callbackBeginDelegate = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action)OnOpen;
				___observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketBehavior), ___callbackBeginDelegate);
			}
			var ___callback = OnOpen01;
			if (___callback != null)
			{
				___callback();
				return;
			}
			// Without OnOpen01, CallBase decides between the real OnOpen and the behavior's
			// VoidResult for "OnOpen".
			if (___callBase)
			{
				base.OnOpen();
				return;
			}
			((IStub)this).InstanceBehavior.VoidResult<StubWebSocketBehavior>(this, "OnOpen");
		}
	}
}
