namespace WebSocketSharp.Net.Fakes
{
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of WebSocketSharp.Net.HttpVersion</summary>
    [StubClass(typeof(HttpVersion))]
    [DebuggerDisplay("Stub of HttpVersion")]
    [DebuggerNonUserCode]
    public class StubHttpVersion : HttpVersion, IStub<HttpVersion>, IStubObservable, IPartialStub
    {
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// This stub overrides no member, so CallBase and the behavior never take part in a call.
        /// The stub only adds observer and behavior slots to HttpVersion.
        /// </summary>
        private bool ___callBase;

        /// <summary>Initializes a new instance of the <see cref="StubHttpVersion" /> class.</summary>
        public StubHttpVersion()
        {
            // Has no effect; the stub has nothing to set up.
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
