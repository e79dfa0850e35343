/*
 * Subclasses WebSocket so tests get an instance built from a URL and protocol list that also holds
 * per-instance Fakes settings: a CallBase flag, a behavior and an observer. The only constructor
 * passes both arguments to the WebSocket base constructor and then calls InitializeStub. The
 * behavior and observer getters resolve their stored field through the framework's defaults.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace WebSocketSharp.Fakes
{
    /// <summary>Stub type of WebSocketSharp.WebSocket</summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerDisplayAttribute("Stub of WebSocket")]
    [StubClassAttribute(typeof(WebSocket))]
    public class StubWebSocket : WebSocket, IStub<WebSocket>, IStub, IStubObservable, IPartialStub
    {
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubWebSocket(System.String url, System.String[] protocols)
            : base(url, protocols)
        {
            // Called only after base(url, protocols) returns, so a base constructor that throws on
            // its arguments leaves no stub to initialize.
            this.InitializeStub();
        }

        /// <summary>Gets/sets a value that indicates if the base class implementation should be called, if no behaviors match.</summary>
        public bool CallBase
        {
            get
            {
                return this.___callBase;
            }

            set
            {
                this.___callBase = value;
            }
        }

        private void InitializeStub()
        {
        }

        /// <summary>Gets/sets the instance behavior.</summary>
        public IStubBehavior InstanceBehavior
        {
            get
            {
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }

            set
            {
                this.___instanceBehavior = value;
            }
        }

        /// <summary>Gets/sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            get
            {
                // Assigning null brings back the framework's current observer on the next read.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }

            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
