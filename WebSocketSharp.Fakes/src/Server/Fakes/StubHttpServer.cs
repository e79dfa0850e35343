using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System.Net;
using WebSocketSharp.Net;
using WebSocketSharp.Server;


namespace WebSocketSharp.Server.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Server.HttpServer</summary>
	[StubClass(typeof(HttpServer))]
	[DebuggerDisplay("Stub of HttpServer")]
	[DebuggerNonUserCode]
	public class StubHttpServer : HttpServer, IStub<HttpServer>, IStub, IStubObservable, IPartialStub
	{
		/// <summary>
		/// Backing field for CallBase. It is false until a test sets it, so the base class is not
		/// called by default.
		/// </summary>
		private bool ___callBase;
		/// <summary>Gets or sets a value indicating whether the base class should be called for virtual methods of the stub type StubHttpServer</summary>
		public bool CallBase { get { return ___callBase; } set { ___callBase = value; } }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer() { InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer(int port)
			: base(port)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer(string url)
			: base(url)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer(int port, bool secure)
			: base(port, secure)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer(IPAddress address, int port)
			: base(address, port)
		{ InitializeStub(); }
		/// <summary>Initializes a new instance of the WebSocketSharp.Server.Fakes.StubHttpServer type</summary>
		public StubHttpServer(IPAddress address, int port, bool secure)
			: base(address, port, secure)
		{ InitializeStub(); }
		/// <summary>
		/// Every constructor calls this after the base constructor has finished, so anything added
		/// here sees a fully built HttpServer.
		/// </summary>
		private void InitializeStub() {
		}
		private IStubBehavior ___instanceBehavior;
		/// <summary>
		/// A null field is never handed out as null. GetValueOrCurrent falls back to the current
		/// shared behaviour, so setting this to null restores that default.
		/// </summary>
		public IStubBehavior InstanceBehavior { get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); } set { ___instanceBehavior = value; } }
		private IStubObserver ___instanceObserver;
		/// <summary>
		/// This uses the same fallback as InstanceBehavior: if no observer is set here, the current
		/// shared observer is used.
		/// </summary>
		public IStubObserver InstanceObserver { get { return StubObservers.GetValueOrCurrent(___instanceObserver); } set { ___instanceObserver = value; } }
	}
}
