using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System.Net;
using WebSocketSharp;
using WebSocketSharp.Net;
using WebSocketSharp.Server;


namespace WebSocketSharp.Server.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Server.WebSocketServer</summary>
	[StubClass(typeof(WebSocketServer))]
	[DebuggerDisplay("Stub of WebSocketServer")]
	[DebuggerNonUserCode]
	public class StubWebSocketServer : WebSocketServer, IStub<WebSocketServer>, IStub, IStubObservable, IPartialStub
	{
		/// <summary>
		/// Backing field for CallBase. It is false until a test sets it, so the base class is not
		/// called by default.
		/// </summary>
		private bool ___callBase;
		/// <summary>Gets or sets a value indicating whether the base class should be called for virtual methods of the stub type StubWebSocketServer</summary>
		public bool CallBase { get { return ___callBase; } set { ___callBase = value; } }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer() { InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer(int port)
			: base(port)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer(string url)
			: base(url)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer(int port, bool secure)
			: base(port, secure)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer(IPAddress address, int port)
			: base(address, port)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubWebSocketServer type</summary>
		public StubWebSocketServer(IPAddress address, int port, bool secure)
			: base(address, port, secure)
		{ InitializeStub(); }
		/// <summary>
		/// Every constructor calls this after the base WebSocketServer constructor has finished, so
		/// anything added here sees a fully built server.
		/// </summary>
		private void InitializeStub() {
		}
		private IStubBehavior ___instanceBehavior;
		/// <summary>
		/// When the field is null, GetValueOrCurrent returns the current shared behaviour, so
		/// assigning null restores that default.
		/// </summary>
		public IStubBehavior InstanceBehavior { get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); } set { ___instanceBehavior = value; } }
		private IStubObserver ___instanceObserver;
		/// <summary>
		/// When no observer is set here, the current shared observer is used instead.
		/// </summary>
		public IStubObserver InstanceObserver { get { return StubObservers.GetValueOrCurrent(___instanceObserver); } set { ___instanceObserver = value; } }
	}
}
