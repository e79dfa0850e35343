/*
 * Subclasses Logger so tests can build a logger through each of the three constructor signatures
 * mirrored here, while it carries per-instance Fakes settings: a CallBase flag, a behavior and an
 * observer. Each constructor passes its arguments unchanged to the Logger base constructor and
 * then calls InitializeStub. The settings live in plain fields, and the behavior and observer
 * getters resolve their field through the framework's defaults.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace WebSocketSharp.Fakes
{
    /// <summary>Stub type of WebSocketSharp.Logger</summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerDisplayAttribute("Stub of Logger")]
    [StubClassAttribute(typeof(Logger))]
    public class StubLogger : Logger, IStub<Logger>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>
        /// Backs CallBase and starts false, the bool default, until a test assigns it.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Stays null until InstanceBehavior is assigned, and the getter resolves it through
        /// StubBehaviors rather than returning it directly.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubLogger()
        {
            // Runs after the base Logger constructor has finished, so stub setup sees a fully
            // built logger.
            this.InitializeStub();
        }

        /// <summary>Initializes a new instance</summary>
        public StubLogger(WebSocketSharp.LogLevel level)
            : base(level)
        {
            this.InitializeStub();
        }

        /// <summary>Initializes a new instance</summary>
        public StubLogger(WebSocketSharp.LogLevel level, System.String file, System.Action<WebSocketSharp.LogData, System.String> output)
            : base(level, file, output)
        {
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
                // An unset field yields the framework's current behavior, so assigning null
                // restores that default.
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
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }

            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
