/*
 * Provides a LoggingFailedException subclass for use as a test double, in which each overridable
 * Exception member can be replaced by a delegate field and watched by an observer. Every override
 * follows the same order. It first reports the call to InstanceObserver when there is one, then
 * runs the matching delegate field if it is set. Otherwise it calls the base implementation when
 * CallBase is true, and failing that asks InstanceBehavior for a result. The read-write HelpLink
 * and Source properties first try to attach a value holder, so that a value that is set can later
 * be read back.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Serilog.Debugging.Fakes
{
    /// <summary>
    /// Stub type of Serilog.Debugging.LoggingFailedException
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(LoggingFailedException))]
    [DebuggerDisplay("Stub of LoggingFailedException")]
    [DebuggerNonUserCode]
    public class StubLoggingFailedException : LoggingFailedException, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<LoggingFailedException>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub {
        /// <summary>
        /// Initializes a new instance of the StubLoggingFailedException class
        /// </summary>
        /// <param name="message">System.String message</param>
        public StubLoggingFailedException(string message) :
                base(message) {
            // Runs after the base constructor has received the message.
            this.InitializeStub();
        }
        /// <summary>
        /// The body is empty, so construction presets no delegates and no behaviour, and every
        /// delegate field starts null.
        /// </summary>
        private void InitializeStub() {
        }
        /// <summary>
        /// When true, any member without its own delegate runs the Exception implementation instead
        /// of consulting InstanceBehavior. A delegate field that is set still takes precedence over
        /// CallBase.
        /// </summary>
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
        /// <summary>
        /// Defaults to false, so base implementations are reached only after CallBase has been set
        /// to true.
        /// </summary>
        private bool ___callBase;

        /// <summary>
        /// Supplies the result whenever neither a delegate nor CallBase applies. The attach methods
        /// for HelpLink and Source also query it.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get
            {
                // The stored field stays null until assigned and is handed to
                // StubBehaviors.GetValueOrCurrent, so an unassigned stub draws its behaviour from
                // there rather than returning the raw field.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        /// <summary>
        /// Written only by the InstanceBehavior setter.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;

        /// <summary>
        /// Notified through Enter at the start of each override below. For HelpLink and Source this
        /// happens after the attach step, and in every override it happens before any delegate,
        /// base call or behaviour runs.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get
            {
                // An unassigned field is handed to StubObservers.GetValueOrCurrent. The overrides
                // still null-check the result and skip notification when it is null.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
        /// <summary>
        /// Written only by the InstanceObserver setter.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;

        /// <summary>
        /// Sets the stub of Exception.Data{get;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IDictionary> DataGet;
        /// <summary>
        /// Gets the Data value.
        /// </summary>
        public override System.Collections.IDictionary Data
        {
            get
            {
                // The cast to IStubObservable reaches the same public InstanceObserver property
                // defined above.
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                // BindProperty builds a delegate for Exception.Data's accessor so that the
                // observer learns which member was entered. The true flag picks the getter, and
                // the setters below pass false.
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IDictionary>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IDictionary>), this, typeof(System.Exception), "Data", true, typeof(System.Collections.IDictionary))));
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IDictionary> func;
                // The field is copied into a local before the test and the call, so the delegate
                // invoked is the one that was checked even if the field is reassigned in between.
                if ((func = this.DataGet) != null)
                    return func();
                // Reached only when no DataGet is set, so a delegate always overrides CallBase.
                if (this.___callBase)
                    return base.Data;
                // The behaviour is told the stub type and the accessor name get_Data, which
                // identify the call.
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, System.Collections.IDictionary>(this, "get_Data");
            }
        }
        /// <summary>
        /// Sets the stub of Exception.GetBaseException()
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Exception> GetBaseException01;
        /// <summary>
        /// Sets an arbitrary implementation of Exception.GetBaseException() into the current stub context.
        /// </summary>
        /// <returns>System.Exception</returns>
        public override System.Exception GetBaseException() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            // The observer receives a delegate bound to this override itself rather than to
            // Exception's method.
            if (observer != null)
                observer.Enter(typeof(System.Exception), (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Exception>)(this.GetBaseException));
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Exception> func;
            if ((func = this.GetBaseException01) != null)
                return func();
            // Falls back to Exception's own GetBaseException only when CallBase is true.
            if (this.___callBase)
                return base.GetBaseException();
            // With no delegate and CallBase false, the returned exception is whatever the
            // behaviour produces for GetBaseException.
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, System.Exception>(this, "GetBaseException");
        }
        /// <summary>
        /// Sets the stub of Exception.GetObjectData(SerializationInfo info, StreamingContext context)
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext;
        /// <summary>
        /// Sets an arbitrary implementation of Exception.GetObjectData(SerializationInfo info, StreamingContext context) into the current stub context.
        /// </summary>
        /// <param name="info">System.Runtime.Serialization.SerializationInfo info</param>
        /// <param name="context">System.Runtime.Serialization.StreamingContext context</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            // Unlike the getters, this notification also passes the call's arguments, info and
            // context, to the observer.
            if (observer != null)
                observer.Enter(typeof(System.Exception), (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext>)(this.GetObjectData), info, context);
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> action;
            // This is a void member, so a delegate that is set replaces both the base call and the
            // behaviour.
            if ((action = this.GetObjectDataSerializationInfoStreamingContext) != null)
                action(info, context);
            else {
                // With neither a delegate nor CallBase, VoidResult is used instead of Result
                // because there is no value to return.
                if (this.___callBase)
                    base.GetObjectData(info, context);
                else
                    ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubLoggingFailedException>(this, "GetObjectData");
            }
        }
        /// <summary>
        /// Sets the stub of Exception.HelpLink{get;set;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> HelpLinkGet;
        /// <summary>
        /// Sets the stub of Exception.HelpLink{get;set;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> HelpLinkSetString;
        /// <summary>
        /// Attaches a backing field to stub Exception.HelpLink{get;set;}
        /// </summary>
        public void AttachBackingFieldToHelpLink() {
            // Obtained through the InstanceBehavior getter, so an unassigned stub still uses the
            // fallback behaviour.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior instance = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            string currentValue;
            // All four conditions must hold. An assigned getter or setter, or CallBase being true,
            // leaves HelpLink as configured. TryGetValue lets the behaviour decline, in which case
            // nothing is attached and the next access tries again.
            if (this.HelpLinkGet == null && this.HelpLinkSetString == null && this.___callBase == false && instance.TryGetValue<string>((object)this, out currentValue)) {
                // The holder is seeded with the behaviour's value, so a read before any write
                // returns that value.
                Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string> holder = new Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string>(currentValue);
                // Getter and setter come from the same holder, so after HelpLink = "x" a later
                // read returns "x". Once assigned, they make the first condition false, and
                // attaching does not repeat while they stay set.
                this.HelpLinkGet = holder.GetGetter();
                this.HelpLinkSetString = holder.GetSetter();
            }
        }
        /// <summary>
        /// Gets or sets the HelpLink value.
        /// </summary>
        public override string HelpLink
        {
            get
            {
                // Runs before the observer and the delegate check, so even the first read already
                // goes through a holder-backed getter if one could be attached.
                this.AttachBackingFieldToHelpLink();
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(System.Exception), "HelpLink", true, typeof(string))));
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> func;
                if ((func = this.HelpLinkGet) != null)
                    return func();
                if (this.___callBase)
                    return base.HelpLink;
                // Reached only when no holder was attached and CallBase is false.
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, string>(this, "get_HelpLink");
            }
            set
            {
                // The setter also attaches first, so a write on a fresh stub goes into a holder
                // when one can be attached rather than into VoidResult.
                this.AttachBackingFieldToHelpLink();
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                // false selects the set accessor, and the new value is passed to the observer
                // along with the delegate.
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>), this, typeof(System.Exception), "HelpLink", false, typeof(string))), value);
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> action;
                // A HelpLinkSetString that is set, whether it is user-supplied or from the holder,
                // receives the value and bypasses both the base setter and the behaviour.
                if ((action = this.HelpLinkSetString) != null)
                    action(value);
                else {
                    // base.HelpLink is written only when CallBase is true and no setter delegate
                    // exists.
                    if (this.___callBase)
                        base.HelpLink = value;
                    else
                        ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubLoggingFailedException>(this, "set_HelpLink");
                }
            }
        }
        /// <summary>
        /// Sets the stub of Exception.Message{get;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> MessageGet;
        /// <summary>
        /// Gets the Message value.
        /// </summary>
        public override string Message
        {
            get
            {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                // Message is get-only here, so only a getter is bound for the observer.
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(System.Exception), "Message", true, typeof(string))));
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> func;
                // MessageGet takes precedence over the message given to the constructor.
                if ((func = this.MessageGet) != null)
                    return func();
                // base.Message is reached only with CallBase true. Without it and without
                // MessageGet, the value comes from the behaviour's result for get_Message rather
                // than from the constructor argument.
                if (this.___callBase)
                    return base.Message;
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, string>(this, "get_Message");
            }
        }
        /// <summary>
        /// Sets the stub of Exception.Source{get;set;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> SourceGet;
        /// <summary>
        /// Sets the stub of Exception.Source{get;set;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> SourceSetString;
        /// <summary>
        /// Attaches a backing field to stub Exception.Source{get;set;}
        /// </summary>
        public void AttachBackingFieldToSource() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior instance = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            string currentValue;
            // Same rules as the HelpLink attach: there must be no Source delegates, CallBase must
            // be false, and the behaviour must supply a value through TryGetValue.
            if (this.SourceGet == null && this.SourceSetString == null && this.___callBase == false && instance.TryGetValue<string>((object)this, out currentValue)) {
                // Seeded with the behaviour's current value, so the first read of Source returns
                // it.
                Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string> holder = new Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<string>(currentValue);
                // Both delegates share one holder, so a written Source value is the one read back.
                this.SourceGet = holder.GetGetter();
                this.SourceSetString = holder.GetSetter();
            }
        }
        /// <summary>
        /// Gets or sets the Source value.
        /// </summary>
        public override string Source
        {
            get
            {
                // Attaches before the observer and delegate check, in the same order as the
                // HelpLink getter.
                this.AttachBackingFieldToSource();
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(System.Exception), "Source", true, typeof(string))));
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> func;
                if ((func = this.SourceGet) != null)
                    return func();
                if (this.___callBase)
                    return base.Source;
                // Reached only when no holder could be attached and CallBase is false.
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, string>(this, "get_Source");
            }
            set
            {
                // Attaching on write as well means that a first access which is a set still lands
                // in a holder when the behaviour allows one.
                this.AttachBackingFieldToSource();
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>), this, typeof(System.Exception), "Source", false, typeof(string))), value);
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> action;
                // A setter delegate, whether user-supplied or from the holder, consumes the value,
                // and neither the base setter nor the behaviour runs.
                if ((action = this.SourceSetString) != null)
                    action(value);
                else {
                    // With no setter delegate and CallBase false, the write goes to VoidResult
                    // under the name set_Source.
                    if (this.___callBase)
                        base.Source = value;
                    else
                        ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubLoggingFailedException>(this, "set_Source");
                }
            }
        }
        /// <summary>
        /// Sets the stub of Exception.StackTrace{get;}
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> StackTraceGet;
        /// <summary>
        /// Gets the StackTrace value.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                // StackTrace is get-only, so only the getter is bound for the observer.
                if (observer != null)
                    observer.Enter(typeof(System.Exception), ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(object)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(System.Exception), "StackTrace", true, typeof(string))));
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> func;
                // StackTraceGet lets a test supply any trace text without the exception being
                // thrown.
                if ((func = this.StackTraceGet) != null)
                    return func();
                // The base trace is used only when CallBase is true.
                if (this.___callBase)
                    return base.StackTrace;
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, string>(this, "get_StackTrace");
            }
        }
        /// <summary>
        /// Sets the stub of Exception.ToString()
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString01;
        /// <summary>
        /// Sets an arbitrary implementation of Exception.ToString() into the current stub context.
        /// </summary>
        /// <returns>System.String</returns>
        public override string ToString() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            // As with GetBaseException, the observer receives a delegate bound to this override.
            if (observer != null)
                observer.Enter(typeof(System.Exception), (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)(this.ToString));
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> func;
            // ToString01 takes precedence over both the base formatting and the behaviour.
            if ((func = this.ToString01) != null)
                return func();
            // With CallBase true, Exception's own ToString produces the text.
            if (this.___callBase)
                return base.ToString();
            // Otherwise the behaviour decides what ToString returns for this stub.
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubLoggingFailedException, string>(this, "ToString");
        }
    }
}
