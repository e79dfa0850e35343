namespace WebSocketSharp.Net.Fakes
{
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of WebSocketSharp.Net.NetworkCredential</summary>
    [StubClass(typeof(NetworkCredential))]
    [DebuggerDisplay("Stub of NetworkCredential")]
    [DebuggerNonUserCode]
    public class StubNetworkCredential : NetworkCredential, IStub<NetworkCredential>, IStubObservable, IPartialStub
    {
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// No member is overridden here, so CallBase changes nothing. NetworkCredential members
        /// always run their real implementation.
        /// </summary>
        private bool ___callBase;

        /// <summary>Initializes a new instance of the <see cref="StubNetworkCredential" /> class.</summary>
        /// <param name="userName">The <paramref name="userName" /> parameter.</param>
        /// <param name="password">The <paramref name="password" /> parameter.</param>
        public StubNetworkCredential(string userName, string password)
            : base(userName, password)
        {
            // The user name and password go to NetworkCredential unchanged. The stub adds no
            // checks, so null or empty values behave exactly as the base allows.
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of the <see cref="StubNetworkCredential" /> class.</summary>
        /// <param name="userName">The <paramref name="userName" /> parameter.</param>
        /// <param name="password">The <paramref name="password" /> parameter.</param>
        /// <param name="domain">The <paramref name="domain" /> parameter.</param>
        /// <param name="roles">The <paramref name="roles" /> parameter.</param>
        public StubNetworkCredential(string userName, string password, string domain, string[] roles)
            : base(userName, password, domain, roles)
        {
            // All four arguments pass straight to the base. Domain and roles follow the base's
            // handling of null.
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
