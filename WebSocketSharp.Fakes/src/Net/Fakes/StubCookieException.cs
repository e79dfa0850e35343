using System;
using WebSocketSharp.Net;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System.Collections;
using System.Runtime.Serialization;

namespace WebSocketSharp.Net.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Net.CookieException</summary>
	[System.Diagnostics.DebuggerDisplayAttribute("Stub of CookieException")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::WebSocketSharp.Net.CookieException))]
	public class StubCookieException : global::WebSocketSharp.Net.CookieException, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::WebSocketSharp.Net.CookieException>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
	{
		/// <summary>Sets the stub of Exception.Data.get()</summary>
		public FakesDelegates.Func<global::System.Collections.IDictionary> DataGet;
		/// <summary>Sets the stub of Exception.GetBaseException()</summary>
		public FakesDelegates.Func<global::System.Exception> GetBaseException01;
		/// <summary>Sets the stub of Exception.GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)</summary>
		public FakesDelegates.Action<global::System.Runtime.Serialization.SerializationInfo, global::System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext;
		/// <summary>Sets the stub of Exception.HelpLink.get()</summary>
		public FakesDelegates.Func<string> HelpLinkGet;
		/// <summary>Sets the stub of Exception.HelpLink.set(String value)</summary>
		public FakesDelegates.Action<string> HelpLinkSetString;
		/// <summary>Sets the stub of Exception.Message.get()</summary>
		public FakesDelegates.Func<string> MessageGet;
		/// <summary>Sets the stub of Exception.Source.get()</summary>
		public FakesDelegates.Func<string> SourceGet;
		/// <summary>Sets the stub of Exception.Source.set(String value)</summary>
		public FakesDelegates.Action<string> SourceSetString;
		/// <summary>Sets the stub of Exception.StackTrace.get()</summary>
		public FakesDelegates.Func<string> StackTraceGet;
		/// <summary>Sets the stub of Object.ToString()</summary>
		public FakesDelegates.Func<string> ToString01;
		/// <summary>
		/// CallBase starts false, so any member without a delegate goes to InstanceBehavior until a
		/// test turns it on.
		/// </summary>
		private System.Boolean ___callBase;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
		/// <summary>Initializes a new instance of the type</summary>
		public StubCookieException()
		{
			this.InitializeStub();
		}
		/// <summary>Initializes a new instance of the type</summary>
		/// <param name="serializationInfo">Type: System.Runtime.Serialization.SerializationInfo</param>
		/// <param name="streamingContext">Type: System.Runtime.Serialization.StreamingContext</param>
		public StubCookieException(global::System.Runtime.Serialization.SerializationInfo serializationInfo, global::System.Runtime.Serialization.StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
			// The base constructor restores state from serializationInfo before the stub hook
			// runs.
			this.InitializeStub();
		}
		/// <summary>Attaches delegates to emulate CookieException.HelpLink as automatic property with backing field.</summary>
		public void AttachBackingFieldToHelpLink()
		{
			// Read through IStub so that a null instance field resolves to the current default
			// behavior.
			var hostValue = ((IStub)this).InstanceBehavior;
			string value;
			// Attaches only when the test set neither HelpLink delegate, CallBase is off and the
			// behavior supplies a starting value. Once attached, both delegates are non-null, so
			// later calls skip this block and written values persist. If only one delegate was
			// set, nothing is attached and the other accessor falls through to base or behavior.
			if (HelpLinkGet == null && HelpLinkSetString == null && (!this.___callBase && hostValue.TryGetValue(this, out value)))
			{
				// Getter and setter share this holder, so a value written by the setter is what
				// the next get returns.
				var valueHolder = new global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string>(value);
				HelpLinkGet = valueHolder.GetGetter();
				HelpLinkSetString = valueHolder.GetSetter();
			}
		}
		/// <summary>Attaches delegates to emulate CookieException.Source as automatic property with backing field.</summary>
		public void AttachBackingFieldToSource()
		{
			var hostValue = ((IStub)this).InstanceBehavior;
			string value;
			// Same rule as for HelpLink, applied to the Source delegates.
			if (SourceGet == null && SourceSetString == null && (!this.___callBase && hostValue.TryGetValue(this, out value)))
			{
				var valueHolder = new global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string>(value);
				SourceGet = valueHolder.GetGetter();
				SourceSetString = valueHolder.GetSetter();
			}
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
				// Turning CallBase on after a backing field is attached does not affect HelpLink
				// or Source, because their delegates are then set and take precedence.
				___callBase = value;
			}
		}
		/// <summary>Gets a collection of key/value pairs that provide additional user-defined information about the exception.</summary>
		/// <returns>An object that implements the System.Collections.IDictionary interface and contains a collection of user-defined key/value pairs. The default is an empty collection.</returns>
		public override System.Collections.IDictionary Data
		{
			get
			{
				// Every override notifies the observer before any delegate, base call or behavior,
				// so the call is recorded whichever path answers it.
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					// The true flag binds the getter; the setters pass false.
					var boundMethodInfo = (FakesDelegates.Func<System.Collections.IDictionary>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.Collections.IDictionary>), this, typeof(Exception), "Data", true, typeof(System.Collections.IDictionary));
					observer.Enter(typeof(Exception), boundMethodInfo);
				}
				// Copied to a local so that a delegate cleared between the check and the call is
				// never invoked as null.
				var dataGetter = DataGet;
				if (dataGetter != null)
				{
					return dataGetter();
				}
				// Resolution order is delegate, then the base type when CallBase is on, then
				// InstanceBehavior. A delegate wins even when CallBase is on.
				if (___callBase)
				{
					return base.Data;
				}
				// The member name identifies the call to the behavior, which decides the result.
				return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.Collections.IDictionary>(this, "get_Data");
			}
		}
		/// <summary>Returns the System.Exception that is the root cause of one or more subsequent exceptions.</summary>
		/// <returns>The first exception that is thrown in a chain of exceptions. If the System.Exception.InnerException property of the current exception is a null reference (Nothing in Visual Basic), this property returns the current exception.</returns>
		public override System.Exception GetBaseException()
		{
			var observer = ((IStubObservable)this).InstanceObserver;
			if (observer != null)
			{
				// The observer gets a delegate to this override, so invoking it re-enters the stub
				// and notifies the observer again.
				var policy = new Func<Exception>(this.GetBaseException);
				observer.Enter(typeof(Exception), policy);
			}
			var callback = GetBaseException01;
			if (callback != null)
			{
				return callback();
			}
			if (___callBase)
			{
				return base.GetBaseException();
			}
			return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.Exception>(this, "GetBaseException");
		}
		/// <summary>When overridden in a derived class, sets the System.Runtime.Serialization.SerializationInfo with information about the exception.</summary>
		/// <param name="serializationInfo">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="streamingContext">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo serializationInfo, global::System.Runtime.Serialization.StreamingContext streamingContext)
		{
			var observer = ((IStubObservable)this).InstanceObserver;
			if (observer != null)
			{
				var policy = new FakesDelegates.Action<global::System.Runtime.Serialization.SerializationInfo, global::System.Runtime.Serialization.StreamingContext>(this.GetObjectData);
				observer.Enter(typeof(CookieException), policy, serializationInfo, streamingContext);
			}
			var callback = GetObjectDataSerializationInfoStreamingContext;
			if (callback != null)
			{
				callback(serializationInfo, streamingContext);
				// Returning here keeps the base method and the behavior from also running after
				// the delegate.
				return;
			}
			if (___callBase)
			{
				base.GetObjectData(serializationInfo, streamingContext);
				return;
			}
			((IStub)this).InstanceBehavior.VoidResult<StubCookieException>(this, "GetObjectData");
		}
		/// <summary>Gets or sets a link to the help file associated with this exception.</summary>
		/// <returns>The Uniform Resource Name (URN) or Uniform Resource Locator (URL) to the help file associated with this exception, or null if there is no help file associated with this exception. The default is null.</returns>
		public override string HelpLink
		{
			get
			{
				// Attaching before reading HelpLinkGet means the first access already uses the
				// backing field when one is attached.
				AttachBackingFieldToHelpLink();
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Func<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.String>), this, typeof(Exception), "HelpLink", true, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo);
				}
				var getter = HelpLinkGet;
				if (getter != null)
				{
					return getter();
				}
				if (___callBase)
				{
					return base.HelpLink;
				}
				return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.String>(this, "get_HelpLink");
			}
			set
			{
				// The setter attaches too, so a write can be the first access and still land in
				// the backing field.
				AttachBackingFieldToHelpLink();
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Action<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Action<System.String>), this, typeof(Exception), "HelpLink", false, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo, value);
				}
				var setter = HelpLinkSetString;
				if (setter != null)
				{
					// Exactly one of delegate, base setter or behavior handles the write.
					setter(value);
				}
				else if (___callBase)
				{
					base.HelpLink = value;
				}
				else
				{
					((IStub)this).InstanceBehavior.VoidResult<StubCookieException>(this, "set_HelpLink");
				}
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
				return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
			}
			set
			{
				___instanceObserver = value;
			}
		}
		/// <summary>Gets a message that describes the current exception.</summary>
		/// <returns>The error message that explains the reason for the exception, or an empty string("").</returns>
		public override string Message
		{
			get
			{
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Func<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.String>), this, typeof(Exception), "Message", true, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo);
				}
				// Read-only members get no backing field. Without MessageGet or CallBase, the
				// value comes from the behavior.
				var getter = MessageGet;
				if (getter != null)
				{
					return getter();
				}
				if (___callBase)
				{
					return base.Message;
				}
				return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.String>(this, "get_Message");
			}
		}
		/// <summary>Gets or sets the name of the application or the object that causes the error.</summary>
		/// <returns>The name of the application or the object that causes the error.</returns>
		public override string Source
		{
			get
			{
				// Same attach-first order as HelpLink.
				AttachBackingFieldToSource();
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Func<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.String>), this, typeof(Exception), "Source", true, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo);
				}
				var getter = SourceGet;
				if (getter != null)
				{
					return getter();
				}
				if (___callBase)
				{
					return base.Source;
				}
				return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.String>(this, "get_Source");
			}
			set
			{
				AttachBackingFieldToSource();
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Action<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Action<System.String>), this, typeof(Exception), "Source", false, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo, value);
				}
				var setter = SourceSetString;
				if (setter != null)
				{
					setter(value);
				}
				else if (___callBase)
				{
					base.Source = value;
				}
				else
				{
					((IStub)this).InstanceBehavior.VoidResult<StubCookieException>(this, "set_Source");
				}
			}
		}
		/// <summary>Gets a string representation of the immediate frames on the call stack.</summary>
		/// <returns>A string that describes the immediate frames of the call stack.</returns>
		public override string StackTrace
		{
			get
			{
				var observer = ((IStubObservable)this).InstanceObserver;
				if (observer != null)
				{
					var boundMethodInfo = (FakesDelegates.Func<System.String>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.String>), this, typeof(Exception), "StackTrace", true, typeof(System.String));
					observer.Enter(typeof(Exception), boundMethodInfo);
				}
				var getter = StackTraceGet;
				if (getter != null)
				{
					return getter();
				}
				if (___callBase)
				{
					return base.StackTrace;
				}
				return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.String>(this, "get_StackTrace");
			}
		}
		/// <summary>Creates and returns a string representation of the current exception.</summary>
		/// <returns>A string representation of the current exception.</returns>
		public override string ToString()
		{
			var observer = ((IStubObservable)this).InstanceObserver;
			if (observer != null)
			{
				var policy = new Func<string>(this.ToString);
				observer.Enter(typeof(Exception), policy);
			}
			var callback = ToString01;
			if (callback != null)
			{
				return callback();
			}
			if (___callBase)
			{
				return base.ToString();
			}
			return ((IStub)this).InstanceBehavior.Result<StubCookieException, System.String>(this, "ToString");
		}
	}
}
