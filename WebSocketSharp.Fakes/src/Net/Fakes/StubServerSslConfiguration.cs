namespace WebSocketSharp.Net.Fakes
{
    using System.Diagnostics;
    using System.Net.Security;
    using System.Security.Authentication;
    using System.Security.Authentication.ExtendedProtection;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of WebSocketSharp.Net.ServerSslConfiguration</summary>
    [StubClass(typeof(ServerSslConfiguration))]
    [DebuggerDisplay("Stub of ServerSslConfiguration")]
    [DebuggerNonUserCode]
    public class StubServerSslConfiguration : ServerSslConfiguration, IStub<ServerSslConfiguration>, IStubObservable, IPartialStub
    {
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// This stub overrides no member, so CallBase changes nothing. ServerSslConfiguration
        /// members always run their real implementation.
        /// </summary>
        private bool ___callBase;

        /// <summary>Initializes a new instance of the <see cref="StubServerSslConfiguration" /> class.</summary>
        /// <param name="serverCertificate">The <paramref name="serverCertificate" /> parameter.</param>
        public StubServerSslConfiguration(System.Security.Cryptography.X509Certificates.X509Certificate2 serverCertificate)
            : base(serverCertificate)
        {
            // The certificate goes straight to the base. Handling of a null certificate is left
            // entirely to ServerSslConfiguration.
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of the <see cref="StubServerSslConfiguration" /> class.</summary>
        /// <param name="serverCertificate">The <paramref name="serverCertificate" /> parameter.</param>
        /// <param name="clientCertificateRequired">The <paramref name="clientCertificateRequired" /> parameter.</param>
        /// <param name="enabledSslProtocols">The <paramref name="enabledSslProtocols" /> parameter.</param>
        /// <param name="checkCertificateRevocation">The <paramref name="checkCertificateRevocation" /> parameter.</param>
        public StubServerSslConfiguration(System.Security.Cryptography.X509Certificates.X509Certificate2 serverCertificate, bool clientCertificateRequired, System.Security.Authentication.SslProtocols enabledSslProtocols, bool checkCertificateRevocation)
            : base(serverCertificate, clientCertificateRequired, enabledSslProtocols, checkCertificateRevocation)
        {
            // SslProtocols is a flags enum, so a combination of protocols passes through exactly
            // as given. The two booleans reach the base unchanged.
            this.InitializeStub();
        }
        /// <summary>Gets or sets a value indicating whether the stub should call the base class implementation when the virtual method does not have a delegate assigned.</summary>
        /// <returns>true if the base class implementation should be called; otherwise, false.</returns>
        public bool CallBase { get { return ___callBase;} set { ___callBase = value;} }
        
        /// <summary>Initializes the stub.</summary>
        private void InitializeStub()
        {
        }
        /// <summary>
        /// A null field falls back to the behavior and observer current at call time.
        /// </summary>
        public IStubBehavior InstanceBehavior { get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); } set { ___instanceBehavior = value; } }
        public IStubObserver InstanceObserver { get { return StubObservers.GetValueOrCurrent(___instanceObserver); } set { ___instanceObserver = value; } }
    }
}
