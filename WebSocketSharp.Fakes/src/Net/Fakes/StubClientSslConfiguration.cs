using System;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace WebSocketSharp.Net.Fakes
{
	/// <summary>Stub type of WebSocketSharp.Net.ClientSslConfiguration</summary>
	[System.Diagnostics.DebuggerDisplayAttribute("Stub of ClientSslConfiguration")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::WebSocketSharp.Net.ClientSslConfiguration))]
	public class StubClientSslConfiguration : global::WebSocketSharp.Net.ClientSslConfiguration, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::WebSocketSharp.Net.ClientSslConfiguration>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
	{
		/// <summary>
		/// CallBase starts false. This stub overrides no members, so nothing in this class reads
		/// these three fields except their own properties.
		/// </summary>
		private System.Boolean ___callBase;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
		private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
		/// <summary>Initializes a new instance of the type</summary>
		/// <param name="targetHost">Type: System.String</param>
		public StubClientSslConfiguration(System.String targetHost)
			: base(targetHost)
		{
			// The base constructor runs with targetHost before the stub hook; the four-argument
			// constructor keeps the same order.
			this.InitializeStub();
		}
		/// <summary>Initializes a new instance of the type</summary>
		/// <param name="targetHost">Type: System.String</param>
		/// <param name="clientCertificates">Type: System.Security.Cryptography.X509Certificates.X509CertificateCollection</param>
		/// <param name="enabledSslProtocols">Type: System.Security.Authentication.SslProtocols</param>
		/// <param name="checkCertificateRevocation">Type: System.Boolean</param>
		public StubClientSslConfiguration(System.String targetHost, System.Security.Cryptography.X509Certificates.X509CertificateCollection clientCertificates, System.Security.Authentication.SslProtocols enabledSslProtocols, System.Boolean checkCertificateRevocation)
			: base(targetHost, clientCertificates, enabledSslProtocols, checkCertificateRevocation)
		{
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
		/// <summary>
		/// Empty, but both constructors call it, so setup placed here runs after the base type is
		/// built.
		/// </summary>
		private void InitializeStub()
		{
		}
		/// <summary>Gets or sets the instance behavior.</summary>
		public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
		{
			get
			{
				// A null field means no behavior of its own; the getter then returns the current
				// default from StubBehaviors. The observer getter follows the same rule.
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
	}
}
