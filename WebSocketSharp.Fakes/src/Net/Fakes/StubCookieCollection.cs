using System;

namespace WebSocketSharp.Net.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Net.CookieCollection</summary>
	[System.Diagnostics.DebuggerDisplayAttribute("Stub of CookieCollection")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::WebSocketSharp.Net.CookieCollection))]
	public class StubCookieCollection : global::WebSocketSharp.Net.CookieCollection, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::WebSocketSharp.Net.CookieCollection>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
	{
		/// <summary>
		/// CallBase defaults to false. No members are overridden here, so these fields only back
		/// the properties below.
		/// </summary>
		private System.Boolean ___callBase;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
		/// <summary>Initializes a new instance of the type</summary>
		public StubCookieCollection()
		{
			// Runs after the implicit base constructor; the hook itself is empty.
			this.InitializeStub();
		}
		/// <summary>Gets or sets a value that indicates whether corresponding method on the base type should be called as a fall back when behavior of the stub is undefined.</summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.Boolean CallBase
		{
			get
			{
				return ___callBase;
			}
			set
			{
				___callBase = value;
			}
		}
		private void InitializeStub()
		{
		}
		/// <summary>Gets or sets the instance behavior.</summary>
		public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
		{
			get
			{
				// Assigning null restores the fallback to the current default behavior rather than
				// leaving the stub without one.
				return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
			}
			set
			{
				___instanceBehavior = value;
			}
		}
		/// <summary>Gets or sets the instance observer.</summary>
		public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
		{
			get
			{
				// The observer falls back the same way, though no member of this class reports to
				// it.
				return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
			}
			set
			{
				___instanceObserver = value;
			}
		}
	}
}
