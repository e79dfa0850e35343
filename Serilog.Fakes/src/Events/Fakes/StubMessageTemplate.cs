/*
 * Test double for MessageTemplate that keeps the real token-based constructors and lets a test
 * replace only ToString. Both constructors forward their arguments to MessageTemplate before the
 * empty InitializeStub runs, so the template's text and tokens are those of a real instance.
 * ToString reports to the observer first. It then prefers the ToString01 delegate, then the base
 * implementation if CallBase is set, and otherwise the instance behavior's result.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog;
using Serilog.Events;
using Serilog.Parsing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.MessageTemplate</summary>
    [StubClass(typeof (MessageTemplate))]
    [DebuggerDisplay("Stub of MessageTemplate")]
    [DebuggerNonUserCode]
    public class StubMessageTemplate : MessageTemplate, IStub<MessageTemplate>, IStub, IStubObservable,
        IPartialStub
    {
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String> ToString01;
        /// <summary>
        /// Defaults to false, so until a test sets it, a ToString with no delegate is answered by
        /// the instance behavior, not by MessageTemplate.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubMessageTemplate(IEnumerable<MessageTemplateToken> tokens)
            : base(tokens)
        {
            InitializeStub();
        }

        /// <summary>Initializes a new instance</summary>
        public StubMessageTemplate(string text, IEnumerable<MessageTemplateToken> tokens)
            : base(text, tokens)
        {
            InitializeStub();
        }

        /// <summary>Gets or sets a value that indicates if the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            get { return ___callBase; }
            set { ___callBase = value; }
        }

        private void InitializeStub()
        {
        }

        /// <summary>Gets or sets the instance behavior.</summary>
        public IStubBehavior InstanceBehavior
        {
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            // Falls back to the current default observer when none was assigned; a null result
            // skips the Enter call in ToString.
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }

        /// <summary>Sets the stub of Object.ToString()</summary>
        public override string ToString()
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String>(ToString);
                // Reports under typeof(MessageTemplate), so an observer can tell which stubbed
                // type the call came from.
                observer.Enter(typeof (MessageTemplate), delegate_this);
            }
            var inst = ToString01;
            if ((inst != null))
            {
                return inst();
            }
            if (___callBase)
            {
                return base.ToString();
            }
            else
            {
                // Reached when neither a delegate nor CallBase applies; the behavior is asked for
                // a string result for the member named ToString.
                return
                    ((IStub) this).InstanceBehavior.Result<StubMessageTemplate, String>(this, "ToString");
            }
        }
    }
}
