namespace WebSocketSharp.Net.Fakes
{
    using System.Diagnostics;
    using System.Net.Security;
    using System.Security.Authentication;
    using System.Security.Authentication.ExtendedProtection;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of WebSocketSharp.Net.SslConfiguration</summary>
    [StubClass(typeof(SslConfiguration))]
    [DebuggerDisplay("Stub of SslConfiguration")]
    [DebuggerNonUserCode]
    public class StubSslConfiguration : SslConfiguration, IStub<SslConfiguration>, IStubObservable, IPartialStub
    {
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// This stub overrides no member, so CallBase changes nothing. SslConfiguration members
        /// always run their real implementation.
        /// </summary>
        private bool ___callBase;

        /// <summary>Initializes a new instance of the <see cref="StubSslConfiguration" /> class.</summary>
        /// <param name="enabledSslProtocols">The <paramref name="enabledSslProtocols" /> parameter.</param>
        /// <param name="checkCertificateRevocation">The <paramref name="checkCertificateRevocation" /> parameter.</param>
        public StubSslConfiguration(System.Security.Authentication.SslProtocols enabledSslProtocols, bool checkCertificateRevocation)
            : base(enabledSslProtocols, checkCertificateRevocation)
        {
            // Protocol flags and the revocation switch reach SslConfiguration unchanged. Any
            // combination, including none set, is handled by the base.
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
