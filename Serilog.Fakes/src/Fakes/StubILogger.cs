/*
 * Implements Serilog's ILogger as a Microsoft Fakes stub, so a test can give code a logger and
 * replace any of its members with a delegate. Each explicit interface member first reports the
 * call to the stub's instance observer, if one is attached. It then runs a test-supplied delegate
 * when one is present, and otherwise hands the call to the stub's instance behavior. Non-generic
 * members read a public delegate field directly. Generic members keep their delegates in private
 * StubDelegateMap fields, filled through the public registration methods, because one field cannot
 * hold a delegate whose type changes with each call's type arguments.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Serilog.Events;

namespace Serilog.Fakes
{
    /// <summary>Stub type of Serilog.ILogger </summary>
    [StubClass(typeof(ILogger))]
    [DebuggerDisplay("Stub of ILogger")]
    [DebuggerNonUserCode]
    public class StubILogger : StubBase<Serilog.ILogger>, ILogger 
    {
        
        
        
        /// <summary>
        /// Leaves every delegate field and every delegate map at its default value. Until a test
        /// assigns a field or calls a registration method, every ILogger member falls through to
        /// the instance behavior provided by StubBase.
        /// </summary>
        public StubILogger()
        {
        }
        
                
        /// <summary>
        /// Registers the delegate run by Debug&lt;T&gt;(Exception, string, T). The result of Concat
        /// replaces the field because ILogger.Debug&lt;T&gt; searches the stored map; without the
        /// assignment the call would stay unhandled. Example: registering with T = int makes
        /// Debug(ex, "Id {Id}", 7) reach the delegate. Debug(ex, "Id {Id}", "7") infers T = string
        /// and goes to the instance behavior unless a string delegate was registered too.
        /// </summary>
        public void DebugOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___debugOf1ExceptionStringM0s = StubDelegateMap.Concat(___debugOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers the handler for Debug&lt;T&gt;(string, T). It fills a map separate from the
        /// one for the exception form, so a delegate added here never runs for
        /// Debug&lt;T&gt;(Exception, string, T), even when T is the same type.
        /// </summary>
        public void DebugOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___debugOf1StringM0s = StubDelegateMap.Concat(___debugOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Debug&lt;T0, T1&gt;(Exception, string, T0, T1). Both type arguments take
        /// part in the lookup. A delegate for &lt;int, string&gt; serves Debug(ex, "{A}{B}", 1,
        /// "x") but not Debug(ex, "{A}{B}", "x", 1), whose inferred pair is &lt;string, int&gt;.
        /// </summary>
        public void DebugOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___debugOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___debugOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Adds a handler for Debug&lt;T0, T1&gt;(string, T0, T1). The delegate receives the
        /// template and both values in the order the caller passed them. A test can therefore check
        /// the raw template and the typed values without any message rendering.
        /// </summary>
        public void DebugOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___debugOf2StringM0M1s = StubDelegateMap.Concat(___debugOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for the three-value exception form, the widest Debug overload kept in a map.
        /// Debug calls that pass more property values bind to the object[] overload, which is
        /// served by the DebugExceptionStringObjectArray field rather than by any registration
        /// method.
        /// </summary>
        public void DebugOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___debugOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___debugOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Debug&lt;T0, T1, T2&gt;(string, T0, T1, T2). Nothing in the stub inspects
        /// the template, so a delegate with matching types runs however many placeholders the
        /// template holds, including none.
        /// </summary>
        public void DebugOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___debugOf3StringM0M1M2s = StubDelegateMap.Concat(___debugOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Error counterpart of the one-value exception registration. Its map is read only by
        /// ILogger.Error&lt;T&gt;(Exception, string, T), so the level is set by which registration
        /// method the test picks, not by anything the delegate receives.
        /// </summary>
        public void ErrorOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___errorOf1ExceptionStringM0s = StubDelegateMap.Concat(___errorOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers the handler for Error&lt;T&gt;(string, T). Each registration goes through
        /// Concat and is stored back, so a test that expects Error calls with both int and string
        /// values calls this once for each type.
        /// </summary>
        public void ErrorOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___errorOf1StringM0s = StubDelegateMap.Concat(___errorOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Error&lt;T0, T1&gt;(Exception, string, T0, T1). The stub checks no
        /// arguments before invoking the delegate, so the delegate sees the exception exactly as
        /// passed, null included.
        /// </summary>
        public void ErrorOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___errorOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___errorOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Error&lt;T0, T1&gt;(string, T0, T1). Type arguments come from inference at
        /// the call site. Error("{A} of {B}", 2, 5L) infers T0 = int and T1 = long, so only a
        /// delegate registered as ErrorOf2StringM0M1&lt;int, long&gt; handles it.
        /// </summary>
        public void ErrorOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___errorOf2StringM0M1s = StubDelegateMap.Concat(___errorOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Stores the delegate for Error&lt;T0, T1, T2&gt;(Exception, string, T0, T1, T2). Nothing
        /// runs at registration time; the delegate is invoked only when a matching Error call
        /// arrives.
        /// </summary>
        public void ErrorOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___errorOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___errorOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for the three-value Error overload without an exception. Matching uses the
        /// static types the caller's compiler inferred, so a value passed as (object)"x" gives T =
        /// object and needs a registration for object, not string.
        /// </summary>
        public void ErrorOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___errorOf3StringM0M1M2s = StubDelegateMap.Concat(___errorOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Fatal counterpart for one typed value with an exception. The map it extends is read only
        /// by ILogger.Fatal&lt;T&gt;(Exception, string, T).
        /// </summary>
        public void FatalOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___fatalOf1ExceptionStringM0s = StubDelegateMap.Concat(___fatalOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Fatal&lt;T&gt;(string, T). When no entry matches, the call does not fail
        /// in this class. It goes to the instance behavior under the same name that every Fatal
        /// overload uses.
        /// </summary>
        public void FatalOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___fatalOf1StringM0s = StubDelegateMap.Concat(___fatalOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Fatal&lt;T0, T1&gt;(Exception, string, T0, T1). The delegate is called
        /// with the arguments in the interface's order, exception first, then template, then the
        /// two values.
        /// </summary>
        public void FatalOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___fatalOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___fatalOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Fatal&lt;T0, T1&gt;(string, T0, T1). It has no link to
        /// FatalStringObjectArray, so setting that field does not catch calls that bind to this
        /// generic overload.
        /// </summary>
        public void FatalOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___fatalOf2StringM0M1s = StubDelegateMap.Concat(___fatalOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Fatal&lt;T0, T1, T2&gt;(Exception, string, T0, T1, T2), the widest Fatal
        /// form kept in a map.
        /// </summary>
        public void FatalOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___fatalOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___fatalOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Fatal&lt;T0, T1, T2&gt;(string, T0, T1, T2). A delegate that throws
        /// propagates straight out of the Fatal call, because the stub wraps the invocation in no
        /// handler.
        /// </summary>
        public void FatalOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___fatalOf3StringM0M1M2s = StubDelegateMap.Concat(___fatalOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers the factory run by ForContext&lt;TSource&gt;(). The factory takes no
        /// arguments, and its return value is the logger the caller receives. Returning this stub
        /// keeps later logging calls on the same configured delegates, while returning another
        /// ILogger routes them to that logger.
        /// </summary>
        public void ForContextOf1<TSource>(FakesDelegates.Func<Serilog.ILogger> stub) {
            ___forContextOf1s = StubDelegateMap.Concat(___forContextOf1s, stub);
        }
                                
        /// <summary>
        /// Information counterpart for one value with an exception. Its map is read only by
        /// ILogger.Information&lt;T&gt;(Exception, string, T).
        /// </summary>
        public void InformationOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___informationOf1ExceptionStringM0s = StubDelegateMap.Concat(___informationOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Information&lt;T&gt;(string, T). Example: Information("Loaded {Count}",
        /// 12) infers T = int and is handled only after InformationOf1StringM0&lt;int&gt; has been
        /// called.
        /// </summary>
        public void InformationOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___informationOf1StringM0s = StubDelegateMap.Concat(___informationOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Information&lt;T0, T1&gt;(Exception, string, T0, T1). A delegate
        /// registered here works independently of InformationExceptionStringObjectArray, which
        /// serves only the array overload.
        /// </summary>
        public void InformationOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___informationOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___informationOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Information&lt;T0, T1&gt;(string, T0, T1). The delegate's parameter types
        /// are the T0 and T1 chosen here, so a test reads the values without casts, unlike with the
        /// object[] fields.
        /// </summary>
        public void InformationOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___informationOf2StringM0M1s = StubDelegateMap.Concat(___informationOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Information&lt;T0, T1, T2&gt;(Exception, string, T0, T1, T2), the widest
        /// Information form with an exception that uses a map.
        /// </summary>
        public void InformationOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___informationOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___informationOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Information&lt;T0, T1, T2&gt;(string, T0, T1, T2). The delegate returns
        /// void, so it can record or assert but cannot change what the calling code does next.
        /// </summary>
        public void InformationOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___informationOf3StringM0M1M2s = StubDelegateMap.Concat(___informationOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Verbose counterpart for one value with an exception. Its map is read only by
        /// ILogger.Verbose&lt;T&gt;(Exception, string, T).
        /// </summary>
        public void VerboseOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___verboseOf1ExceptionStringM0s = StubDelegateMap.Concat(___verboseOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Verbose&lt;T&gt;(string, T). Level maps are kept apart, so a test that
        /// wants to capture both Verbose and Debug calls registers a delegate through each level's
        /// method.
        /// </summary>
        public void VerboseOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___verboseOf1StringM0s = StubDelegateMap.Concat(___verboseOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Verbose&lt;T0, T1&gt;(Exception, string, T0, T1). The exception comes
        /// first in the delegate's parameters, matching the interface member.
        /// </summary>
        public void VerboseOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___verboseOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___verboseOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Verbose&lt;T0, T1&gt;(string, T0, T1). As with every generic registration
        /// here, a call whose inferred pair differs from the registered one goes to the instance
        /// behavior.
        /// </summary>
        public void VerboseOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___verboseOf2StringM0M1s = StubDelegateMap.Concat(___verboseOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Verbose&lt;T0, T1, T2&gt;(Exception, string, T0, T1, T2). Only
        /// ILogger.Verbose&lt;T0, T1, T2&gt; with an exception reads this map.
        /// </summary>
        public void VerboseOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___verboseOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___verboseOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Verbose&lt;T0, T1, T2&gt;(string, T0, T1, T2), the widest Verbose form
        /// without an exception that uses a map.
        /// </summary>
        public void VerboseOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___verboseOf3StringM0M1M2s = StubDelegateMap.Concat(___verboseOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Warning counterpart for one value with an exception. Its map is read only by
        /// ILogger.Warning&lt;T&gt;(Exception, string, T).
        /// </summary>
        public void WarningOf1ExceptionStringM0<T>(FakesDelegates.Action<System.Exception, string, T> stub) {
            ___warningOf1ExceptionStringM0s = StubDelegateMap.Concat(___warningOf1ExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Warning&lt;T&gt;(string, T). Warning("Retry {N}", 3u) infers T = uint, so
        /// a delegate registered for int does not match and that call goes to the behavior.
        /// </summary>
        public void WarningOf1StringM0<T>(FakesDelegates.Action<string, T> stub) {
            ___warningOf1StringM0s = StubDelegateMap.Concat(___warningOf1StringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Warning&lt;T0, T1&gt;(Exception, string, T0, T1). The stored delegate is
        /// called with the caller's arguments unchanged.
        /// </summary>
        public void WarningOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<System.Exception, string, T0, T1> stub) {
            ___warningOf2ExceptionStringM0M1s = StubDelegateMap.Concat(___warningOf2ExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Warning&lt;T0, T1&gt;(string, T0, T1). It is separate from
        /// WarningStringObjectArray, which serves only calls that bind to the array overload.
        /// </summary>
        public void WarningOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> stub) {
            ___warningOf2StringM0M1s = StubDelegateMap.Concat(___warningOf2StringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Warning&lt;T0, T1, T2&gt;(Exception, string, T0, T1, T2), the widest
        /// Warning form with an exception that uses a map.
        /// </summary>
        public void WarningOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<System.Exception, string, T0, T1, T2> stub) {
            ___warningOf3ExceptionStringM0M1M2s = StubDelegateMap.Concat(___warningOf3ExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Warning&lt;T0, T1, T2&gt;(string, T0, T1, T2). Each of the three type
        /// arguments must match the call's inferred types for this delegate to run.
        /// </summary>
        public void WarningOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> stub) {
            ___warningOf3StringM0M1M2s = StubDelegateMap.Concat(___warningOf3StringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T&gt;(LogEventLevel, Exception, string, T). The level arrives as
        /// the delegate's first argument, so one delegate can record whatever level the caller
        /// passes instead of needing a registration per level.
        /// </summary>
        public void WriteOf1LogEventLevelExceptionStringM0<T>(FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T> stub) {
            ___writeOf1LogEventLevelExceptionStringM0s = StubDelegateMap.Concat(___writeOf1LogEventLevelExceptionStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T&gt;(LogEventLevel, string, T). Calls made through
        /// Debug&lt;T&gt; or Information&lt;T&gt; never reach this map, since those members read
        /// their own maps; only explicit Write calls do.
        /// </summary>
        public void WriteOf1LogEventLevelStringM0<T>(FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T> stub) {
            ___writeOf1LogEventLevelStringM0s = StubDelegateMap.Concat(___writeOf1LogEventLevelStringM0s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T0, T1&gt;(LogEventLevel, Exception, string, T0, T1). The level
        /// is not part of the lookup key's type arguments, only of its fixed first parameter, so
        /// one entry serves every level.
        /// </summary>
        public void WriteOf2LogEventLevelExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1> stub) {
            ___writeOf2LogEventLevelExceptionStringM0M1s = StubDelegateMap.Concat(___writeOf2LogEventLevelExceptionStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T0, T1&gt;(LogEventLevel, string, T0, T1). Example:
        /// Write(LogEventLevel.Error, "{A}{B}", 1, "x") needs
        /// WriteOf2LogEventLevelStringM0M1&lt;int, string&gt;.
        /// </summary>
        public void WriteOf2LogEventLevelStringM0M1<T0, T1>(FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1> stub) {
            ___writeOf2LogEventLevelStringM0M1s = StubDelegateMap.Concat(___writeOf2LogEventLevelStringM0M1s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T0, T1, T2&gt;(LogEventLevel, Exception, string, T0, T1, T2), the
        /// widest generic Write overload in this stub.
        /// </summary>
        public void WriteOf3LogEventLevelExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1, T2> stub) {
            ___writeOf3LogEventLevelExceptionStringM0M1M2s = StubDelegateMap.Concat(___writeOf3LogEventLevelExceptionStringM0M1M2s, stub);
        }
                                
        /// <summary>
        /// Registers for Write&lt;T0, T1, T2&gt;(LogEventLevel, string, T0, T1, T2). Like every
        /// registration method here, it only stores the delegate; nothing is invoked until a
        /// matching Write call arrives.
        /// </summary>
        public void WriteOf3LogEventLevelStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1, T2> stub) {
            ___writeOf3LogEventLevelStringM0M1M2s = StubDelegateMap.Concat(___writeOf3LogEventLevelStringM0M1M2s, stub);
        }

        /// <summary>
        /// Stubs BindMessageTemplate, which returns a bool and two out values. When the hook field
        /// is set, the hook supplies all three. Otherwise the instance behavior supplies each one,
        /// looked up by a string key: the member name for the result, and the member name plus the
        /// parameter name for each out value.
        /// </summary>
        bool ILogger.BindMessageTemplate(string messageTemplate, object[] propertyValues, out Serilog.Events.MessageTemplate parsedTemplate, out System.Collections.Generic.IEnumerable<Serilog.Events.LogEventProperty> boundProperties)
        {
            // Reads the observer once. When none is attached, nothing is recorded and the call
            // goes straight to the hook or the behavior.
            var inst = ((IStubObservable)this).InstanceObserver;
            // Both out slots are passed as null in the recorded arguments because they hold no
            // value on entry. Enter runs before the hook, so the call is recorded even if the hook
            // throws.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.OutOutFunc<string, object[], Serilog.Events.MessageTemplate, System.Collections.Generic.IEnumerable<Serilog.Events.LogEventProperty>, bool>(((ILogger)this).BindMessageTemplate), new object[] { messageTemplate, propertyValues, null, null });
            // Copying the field to a local makes the null check and the invocation use the same
            // delegate, even if a test reassigns the public field between them.
            var hook = BindMessageTemplateStringObjectArrayMessageTemplateOutIEnumerableOfLogEventPropertyOut;
            // A set hook decides the whole outcome. Its return value and both out values go
            // straight to the caller, and the behavior is never consulted.
            if (hook != null)
                return hook(messageTemplate, propertyValues, out parsedTemplate, out boundProperties);
            var behavior = ((IStub)this).InstanceBehavior;
            // C# requires both out parameters to be assigned before the method returns, so both
            // are filled from the behavior before the result is requested. The separate keys let
            // the behavior supply a different value for each.
            behavior.ValueAtReturn(this, "Serilog.ILogger.BindMessageTemplate.parsedTemplate", out parsedTemplate);
            behavior.ValueAtReturn(this, "Serilog.ILogger.BindMessageTemplate.boundProperties", out boundProperties);
            // The bool result is requested under the bare member name, which is distinct from the
            // two out-value keys above.
            return behavior.Result<StubILogger, bool>(this, "Serilog.ILogger.BindMessageTemplate");
        }

        /// <summary>
        /// Follows the same pattern as BindMessageTemplate with a single out parameter. Either the
        /// hook produces both the bool and the LogEventProperty, or the behavior produces the
        /// property first and then the bool.
        /// </summary>
        bool ILogger.BindProperty(string propertyName, object value, bool destructureObjects, out Serilog.Events.LogEventProperty property)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // Only the trailing out slot is null in the recorded array. destructureObjects is
            // boxed alongside the other inputs, so the observer sees the flag the caller passed.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.OutFunc<string, object, bool, Serilog.Events.LogEventProperty, bool>(((ILogger)this).BindProperty), new object[] { propertyName, value, destructureObjects, null });
            // The public field is the only way a test controls the out property directly. Leaving
            // it null hands both the property and the result to the behavior.
            var hook = BindPropertyStringObjectBooleanLogEventPropertyOut;
            if (hook != null)
                return hook(propertyName, value, destructureObjects, out property);
            var behavior = ((IStub)this).InstanceBehavior;
            // Assigning property here satisfies the out-parameter rule on the fallback path. Its
            // key adds the parameter name to the member name, so it stays distinct from the result
            // key that follows.
            behavior.ValueAtReturn(this, "Serilog.ILogger.BindProperty.property", out property);
            return behavior.Result<StubILogger, bool>(this, "Serilog.ILogger.BindProperty");
        }

        /// <summary>
        /// Template-only Debug. A test that captures messageTemplate through DebugString sees the
        /// raw template text, since nothing in this class renders or parses it.
        /// </summary>
        void ILogger.Debug(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // The delegate handed to Enter is built from ((ILogger)this).Debug because explicit
            // implementations can only be reached through the interface. The target delegate type
            // selects this exact overload among the ten Debug members.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Debug), messageTemplate);
            var hook = DebugString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Exception form with no values, served by DebugExceptionString. It does not fall back to
        /// DebugString, so a test that sets only the template field misses these calls.
        /// </summary>
        void ILogger.Debug(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // Arguments go to Enter in the interface's parameter order, exception first, so an
            // observer reading them by position sees the same layout as the member's signature.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Debug), exception, messageTemplate);
            var hook = DebugExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Generic one-value Debug. It has no public field because the delegate type
        /// Action&lt;string, T&gt; depends on this call's T. The hook is taken from the map filled
        /// by DebugOf1StringM0.
        /// </summary>
        void ILogger.Debug<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // The method group Debug<T> is closed over this call's T, so the observer receives the
            // concrete instantiation, for example Debug<int>, not an open generic method.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Debug<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            // The declared type of hook selects the entry. A call with T = Guid finds only a
            // delegate registered through DebugOf1StringM0<Guid>; for any other type the lookup
            // fails and the else branch runs.
            if (___debugOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Array form, served by DebugStringObjectArray. The array reaches the hook exactly as the
        /// caller passed it, so the hook must cope with null or an empty array if callers send
        /// them.
        /// </summary>
        void ILogger.Debug(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Debug), messageTemplate, propertyValues);
            var hook = DebugStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Exception plus array form, served by DebugExceptionStringObjectArray. The values are
        /// neither split nor typed, so the hook gets object elements and must cast them to inspect
        /// them.
        /// </summary>
        void ILogger.Debug(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Debug), exception, messageTemplate, propertyValues);
            var hook = DebugExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// One-value exception Debug, looked up as Action&lt;Exception, string, T&gt; in the map
        /// filled by DebugOf1ExceptionStringM0.
        /// </summary>
        void ILogger.Debug<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Debug<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            // When TryGetValue finds nothing, the else branch gives the behavior the same name
            // every Debug overload uses. The behavior therefore cannot tell from that name alone
            // which overload was called.
            if (___debugOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Two-value Debug. The lookup key combines both type arguments; for example, Debug("{A}
        /// {B}", 1, true) looks for Action&lt;string, int, bool&gt;.
        /// </summary>
        void ILogger.Debug<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Debug<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___debugOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Two-value exception Debug, served from the map filled by DebugOf2ExceptionStringM0M1.
        /// Calls whose type pair has no registration go to the behavior.
        /// </summary>
        void ILogger.Debug<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Debug<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___debugOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Three-value Debug. The hook receives all three values in their declared types, so a test
        /// reads them without casting.
        /// </summary>
        void ILogger.Debug<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Debug<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___debugOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Three-value exception Debug, the widest Debug overload. Its map is filled only through
        /// DebugOf3ExceptionStringM0M1M2.
        /// </summary>
        void ILogger.Debug<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Debug<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___debugOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Debug");
        }

        /// <summary>
        /// Template-only Error, served by ErrorString. The same call made at Debug level would go
        /// to DebugString instead, so each level needs its own field set.
        /// </summary>
        void ILogger.Error(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Error), messageTemplate);
            var hook = ErrorString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Exception-only Error, served by ErrorExceptionString. The exception reaches the hook as
        /// passed, including null.
        /// </summary>
        void ILogger.Error(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // Enter runs before the hook, so the call stays recorded even when the hook throws,
            // for instance a test hook that fails on an unexpected exception type.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Error), exception, messageTemplate);
            var hook = ErrorExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Generic one-value Error, served from the map filled by ErrorOf1StringM0. A call whose T
        /// has no registration falls to the behavior.
        /// </summary>
        void ILogger.Error<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Error<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            if (___errorOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Array-form Error, served by ErrorStringObjectArray. It is reached only by calls that
        /// bind to the object[] overload, not by the generic one-, two- or three-value overloads.
        /// </summary>
        void ILogger.Error(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Error), messageTemplate, propertyValues);
            var hook = ErrorStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Exception plus array Error, served by ErrorExceptionStringObjectArray. The hook receives
        /// the caller's array as passed.
        /// </summary>
        void ILogger.Error(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Error), exception, messageTemplate, propertyValues);
            var hook = ErrorExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// One-value exception Error, looked up as Action&lt;Exception, string, T&gt; in the map
        /// filled by ErrorOf1ExceptionStringM0.
        /// </summary>
        void ILogger.Error<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Error<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            if (___errorOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Two-value Error. For example, Error("{Code} at {Pos}", "E1", 4) looks for
        /// Action&lt;string, string, int&gt;.
        /// </summary>
        void ILogger.Error<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Error<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___errorOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Two-value exception Error, served from the map filled by ErrorOf2ExceptionStringM0M1.
        /// </summary>
        void ILogger.Error<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Error<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___errorOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Three-value Error, served from the map filled by ErrorOf3StringM0M1M2. All three type
        /// arguments must match the registration.
        /// </summary>
        void ILogger.Error<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Error<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___errorOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Three-value exception Error. With no matching entry, VoidResult receives the name shared
        /// by all ten Error overloads.
        /// </summary>
        void ILogger.Error<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Error<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___errorOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Error");
        }

        /// <summary>
        /// Template-only Fatal, served by FatalString. The template string reaches the hook exactly
        /// as passed.
        /// </summary>
        void ILogger.Fatal(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Fatal), messageTemplate);
            var hook = FatalString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Exception-only Fatal, served by FatalExceptionString. Because this is a plain field, a
        /// test can assign null to send later calls back to the behavior.
        /// </summary>
        void ILogger.Fatal(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Fatal), exception, messageTemplate);
            var hook = FatalExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// One-value Fatal, served from the map filled by FatalOf1StringM0.
        /// </summary>
        void ILogger.Fatal<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Fatal<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            if (___fatalOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Array-form Fatal, served by FatalStringObjectArray. The hook's elements are typed as
        /// object regardless of what the caller put in them.
        /// </summary>
        void ILogger.Fatal(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Fatal), messageTemplate, propertyValues);
            var hook = FatalStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// One-value exception Fatal, looked up as Action&lt;Exception, string, T&gt;.
        /// </summary>
        void ILogger.Fatal<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Fatal<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            if (___fatalOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Exception plus array Fatal, served by FatalExceptionStringObjectArray.
        /// </summary>
        void ILogger.Fatal(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Fatal), exception, messageTemplate, propertyValues);
            var hook = FatalExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Two-value Fatal, served from the map filled by FatalOf2StringM0M1. The lookup uses the
        /// call's inferred T0 and T1.
        /// </summary>
        void ILogger.Fatal<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Fatal<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___fatalOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Two-value exception Fatal, served from the map filled by FatalOf2ExceptionStringM0M1.
        /// </summary>
        void ILogger.Fatal<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Fatal<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___fatalOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Three-value Fatal, served from the map filled by FatalOf3StringM0M1M2.
        /// </summary>
        void ILogger.Fatal<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Fatal<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___fatalOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Three-value exception Fatal. When no entry matches, the call goes to VoidResult under
        /// the name every Fatal overload shares.
        /// </summary>
        void ILogger.Fatal<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Fatal<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___fatalOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Fatal");
        }

        /// <summary>
        /// Generic ForContext. It returns the logger built by a registered factory, or else
        /// whatever ILogger the behavior yields. The code under test then logs to that returned
        /// logger.
        /// </summary>
        Serilog.ILogger ILogger.ForContext<TSource>()
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // Enter receives only the delegate, since this overload takes no arguments.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<Serilog.ILogger>(((ILogger)this).ForContext<TSource>));
            FakesDelegates.Func<Serilog.ILogger> hook;
            if (___forContextOf1s.TryGetValue(out hook))
                return hook();
            // Every ForContext overload asks the behavior under the same name, so a behavior keyed
            // by name answers all five alike.
            return ((IStub)this).InstanceBehavior.Result<StubILogger, Serilog.ILogger>(this, "Serilog.ILogger.ForContext");
        }

        /// <summary>
        /// Enricher form, served by ForContextILogEventEnricher. The enricher is handed to the hook
        /// but never applied by this class, so any enrichment has to happen inside the hook.
        /// </summary>
        Serilog.ILogger ILogger.ForContext(Serilog.Core.ILogEventEnricher enricher)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<Serilog.Core.ILogEventEnricher, Serilog.ILogger>(((ILogger)this).ForContext), enricher);
            var hook = ForContextILogEventEnricher;
            if (hook != null)
                return hook(enricher);
            // Reached only when ForContextILogEventEnricher is null. The returned logger comes
            // entirely from the behavior.
            return ((IStub)this).InstanceBehavior.Result<StubILogger, Serilog.ILogger>(this, "Serilog.ILogger.ForContext");
        }

        /// <summary>
        /// Type form, served by ForContextType. The hook receives the Type the caller passed, which
        /// a test can check to confirm which source context was requested.
        /// </summary>
        Serilog.ILogger ILogger.ForContext(System.Type source)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<System.Type, Serilog.ILogger>(((ILogger)this).ForContext), source);
            var hook = ForContextType;
            if (hook != null)
                return hook(source);
            return ((IStub)this).InstanceBehavior.Result<StubILogger, Serilog.ILogger>(this, "Serilog.ILogger.ForContext");
        }

        /// <summary>
        /// Enumerable-of-enrichers form, served by ForContextIEnumerableOfILogEventEnricher. This
        /// method does not enumerate the sequence itself; it passes the same reference to the
        /// observer and the hook.
        /// </summary>
        Serilog.ILogger ILogger.ForContext(System.Collections.Generic.IEnumerable<Serilog.Core.ILogEventEnricher> enrichers)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<System.Collections.Generic.IEnumerable<Serilog.Core.ILogEventEnricher>, Serilog.ILogger>(((ILogger)this).ForContext), enrichers);
            var hook = ForContextIEnumerableOfILogEventEnricher;
            if (hook != null)
                return hook(enrichers);
            return ((IStub)this).InstanceBehavior.Result<StubILogger, Serilog.ILogger>(this, "Serilog.ILogger.ForContext");
        }

        /// <summary>
        /// Property form, served by ForContextStringObjectBoolean. The name, value and destructure
        /// flag reach the hook unchanged and in that order.
        /// </summary>
        Serilog.ILogger ILogger.ForContext(string propertyName, object value, bool destructureObjects)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<string, object, bool, Serilog.ILogger>(((ILogger)this).ForContext), propertyName, value, destructureObjects);
            var hook = ForContextStringObjectBoolean;
            if (hook != null)
                return hook(propertyName, value, destructureObjects);
            return ((IStub)this).InstanceBehavior.Result<StubILogger, Serilog.ILogger>(this, "Serilog.ILogger.ForContext");
        }

        /// <summary>
        /// Template-only Information, served by InformationString. Nothing here checks for a null
        /// or empty template before the hook or behavior runs.
        /// </summary>
        void ILogger.Information(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Information), messageTemplate);
            var hook = InformationString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Exception-only Information, served by InformationExceptionString.
        /// </summary>
        void ILogger.Information(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Information), exception, messageTemplate);
            var hook = InformationExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Array-form Information, served by InformationStringObjectArray. It is separate from the
        /// generic Information overloads, which read their own maps.
        /// </summary>
        void ILogger.Information(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Information), messageTemplate, propertyValues);
            var hook = InformationStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// One-value Information, looked up as Action&lt;string, T&gt;. Information("User {Id}",
        /// 42L) needs a delegate registered with T = long; one registered for int does not match.
        /// </summary>
        void ILogger.Information<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Information<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            if (___informationOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Exception plus array Information, served by InformationExceptionStringObjectArray.
        /// </summary>
        void ILogger.Information(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Information), exception, messageTemplate, propertyValues);
            var hook = InformationExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// One-value exception Information, served from the map filled by
        /// InformationOf1ExceptionStringM0.
        /// </summary>
        void ILogger.Information<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Information<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            if (___informationOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Two-value Information, served from the map filled by InformationOf2StringM0M1.
        /// </summary>
        void ILogger.Information<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Information<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___informationOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Two-value exception Information, served from the map filled by
        /// InformationOf2ExceptionStringM0M1.
        /// </summary>
        void ILogger.Information<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Information<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___informationOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Three-value Information. The hook receives the template and the three typed values in
        /// call order.
        /// </summary>
        void ILogger.Information<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Information<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___informationOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// Three-value exception Information. The behavior fallback uses the name shared by all ten
        /// Information overloads.
        /// </summary>
        void ILogger.Information<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Information<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___informationOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Information");
        }

        /// <summary>
        /// IsEnabled, served by IsEnabledLogEventLevel or else answered by the behavior. Code under
        /// test that checks IsEnabled before logging skips those logging calls when the answer is
        /// false, so their hooks then never run.
        /// </summary>
        bool ILogger.IsEnabled(Serilog.Events.LogEventLevel level)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // The level is recorded with the call, so an observer can see which levels the code
            // under test asked about.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Func<Serilog.Events.LogEventLevel, bool>(((ILogger)this).IsEnabled), level);
            var hook = IsEnabledLogEventLevel;
            if (hook != null)
                return hook(level);
            // With no hook, the bool comes from the behavior under this member's name.
            return ((IStub)this).InstanceBehavior.Result<StubILogger, bool>(this, "Serilog.ILogger.IsEnabled");
        }

        /// <summary>
        /// Template-only Verbose, served by VerboseString. If the code under test guards Verbose
        /// calls with IsEnabled, this member runs only when that check returned true.
        /// </summary>
        void ILogger.Verbose(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Verbose), messageTemplate);
            var hook = VerboseString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Exception-only Verbose, served by VerboseExceptionString.
        /// </summary>
        void ILogger.Verbose(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Verbose), exception, messageTemplate);
            var hook = VerboseExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// One-value Verbose, served from the map filled by VerboseOf1StringM0. The lookup key is
        /// Action&lt;string, T&gt; for this call's T.
        /// </summary>
        void ILogger.Verbose<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Verbose<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            if (___verboseOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Array-form Verbose, served by VerboseStringObjectArray.
        /// </summary>
        void ILogger.Verbose(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Verbose), messageTemplate, propertyValues);
            var hook = VerboseStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Exception plus array Verbose, served by VerboseExceptionStringObjectArray. The array is
        /// passed to the hook as given.
        /// </summary>
        void ILogger.Verbose(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Verbose), exception, messageTemplate, propertyValues);
            var hook = VerboseExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// One-value exception Verbose, looked up as Action&lt;Exception, string, T&gt;.
        /// </summary>
        void ILogger.Verbose<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Verbose<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            if (___verboseOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Two-value Verbose. For example, Verbose("{X},{Y}", 1.0, 2.0) looks for Action&lt;string,
        /// double, double&gt;.
        /// </summary>
        void ILogger.Verbose<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Verbose<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___verboseOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Two-value exception Verbose, served from the map filled by
        /// VerboseOf2ExceptionStringM0M1.
        /// </summary>
        void ILogger.Verbose<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Verbose<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___verboseOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Three-value Verbose, served from the map filled by VerboseOf3StringM0M1M2.
        /// </summary>
        void ILogger.Verbose<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Verbose<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___verboseOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Three-value exception Verbose. When no entry matches, the call goes to VoidResult under
        /// the name shared by the Verbose overloads.
        /// </summary>
        void ILogger.Verbose<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Verbose<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___verboseOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Verbose");
        }

        /// <summary>
        /// Template-only Warning, served by WarningString. The raw template reaches the hook
        /// unchanged.
        /// </summary>
        void ILogger.Warning(string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string>(((ILogger)this).Warning), messageTemplate);
            var hook = WarningString;
            if (hook != null)
                hook(messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Exception-only Warning, served by WarningExceptionString. It is not consulted for any
        /// other Warning overload.
        /// </summary>
        void ILogger.Warning(System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string>(((ILogger)this).Warning), exception, messageTemplate);
            var hook = WarningExceptionString;
            if (hook != null)
                hook(exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Array-form Warning, served by WarningStringObjectArray.
        /// </summary>
        void ILogger.Warning(string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, object[]>(((ILogger)this).Warning), messageTemplate, propertyValues);
            var hook = WarningStringObjectArray;
            if (hook != null)
                hook(messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// One-value Warning, served from the map filled by WarningOf1StringM0.
        /// </summary>
        void ILogger.Warning<T>(string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T>(((ILogger)this).Warning<T>), messageTemplate, propertyValue);
            FakesDelegates.Action<string, T> hook;
            if (___warningOf1StringM0s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Exception plus array Warning, served by WarningExceptionStringObjectArray.
        /// </summary>
        void ILogger.Warning(System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, object[]>(((ILogger)this).Warning), exception, messageTemplate, propertyValues);
            var hook = WarningExceptionStringObjectArray;
            if (hook != null)
                hook(exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// One-value exception Warning, looked up as Action&lt;Exception, string, T&gt;.
        /// </summary>
        void ILogger.Warning<T>(System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T>(((ILogger)this).Warning<T>), exception, messageTemplate, propertyValue);
            FakesDelegates.Action<System.Exception, string, T> hook;
            if (___warningOf1ExceptionStringM0s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Two-value Warning, served from the map filled by WarningOf2StringM0M1. Both type
        /// arguments must match.
        /// </summary>
        void ILogger.Warning<T0, T1>(string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1>(((ILogger)this).Warning<T0, T1>), messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<string, T0, T1> hook;
            if (___warningOf2StringM0M1s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Two-value exception Warning, served from the map filled by
        /// WarningOf2ExceptionStringM0M1.
        /// </summary>
        void ILogger.Warning<T0, T1>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1>(((ILogger)this).Warning<T0, T1>), exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<System.Exception, string, T0, T1> hook;
            if (___warningOf2ExceptionStringM0M1s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Three-value Warning, served from the map filled by WarningOf3StringM0M1M2.
        /// </summary>
        void ILogger.Warning<T0, T1, T2>(string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<string, T0, T1, T2>(((ILogger)this).Warning<T0, T1, T2>), messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<string, T0, T1, T2> hook;
            if (___warningOf3StringM0M1M2s.TryGetValue(out hook))
                hook(messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Three-value exception Warning. With no matching entry, it falls back under the name
        /// shared by all Warning overloads.
        /// </summary>
        void ILogger.Warning<T0, T1, T2>(System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<System.Exception, string, T0, T1, T2>(((ILogger)this).Warning<T0, T1, T2>), exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<System.Exception, string, T0, T1, T2> hook;
            if (___warningOf3ExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Warning");
        }

        /// <summary>
        /// Write(LogEvent), served by WriteLogEvent. The hook receives the caller's event object
        /// itself, so a test can read its level, template and properties directly.
        /// </summary>
        void ILogger.Write(Serilog.Events.LogEvent logEvent)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEvent>(((ILogger)this).Write), logEvent);
            // Copied to a local so the null check and the call see the same delegate.
            var hook = WriteLogEvent;
            if (hook != null)
                hook(logEvent);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Level plus template, served by WriteLogEventLevelString. The level arrives unchanged, so
        /// one hook can handle every level.
        /// </summary>
        void ILogger.Write(Serilog.Events.LogEventLevel level, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, string>(((ILogger)this).Write), level, messageTemplate);
            var hook = WriteLogEventLevelString;
            if (hook != null)
                hook(level, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Level, exception and template, served by WriteLogEventLevelExceptionString.
        /// </summary>
        void ILogger.Write(Serilog.Events.LogEventLevel level, System.Exception exception, string messageTemplate)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string>(((ILogger)this).Write), level, exception, messageTemplate);
            var hook = WriteLogEventLevelExceptionString;
            if (hook != null)
                hook(level, exception, messageTemplate);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// One-value Write. The map key puts LogEventLevel first; for example,
        /// Write(LogEventLevel.Warning, "{X}", 1.5) looks for Action&lt;LogEventLevel, string,
        /// double&gt;.
        /// </summary>
        void ILogger.Write<T>(Serilog.Events.LogEventLevel level, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            // The level is recorded along with the template and the value, so an observer can tell
            // Write calls at different levels apart.
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T>(((ILogger)this).Write<T>), level, messageTemplate, propertyValue);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T> hook;
            if (___writeOf1LogEventLevelStringM0s.TryGetValue(out hook))
                hook(level, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Level plus array, served by WriteLogEventLevelStringObjectArray.
        /// </summary>
        void ILogger.Write(Serilog.Events.LogEventLevel level, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, string, object[]>(((ILogger)this).Write), level, messageTemplate, propertyValues);
            var hook = WriteLogEventLevelStringObjectArray;
            if (hook != null)
                hook(level, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// One-value exception Write, served from the map filled by
        /// WriteOf1LogEventLevelExceptionStringM0.
        /// </summary>
        void ILogger.Write<T>(Serilog.Events.LogEventLevel level, System.Exception exception, string messageTemplate, T propertyValue)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T>(((ILogger)this).Write<T>), level, exception, messageTemplate, propertyValue);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T> hook;
            if (___writeOf1LogEventLevelExceptionStringM0s.TryGetValue(out hook))
                hook(level, exception, messageTemplate, propertyValue);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Level, exception and array, served by WriteLogEventLevelExceptionStringObjectArray.
        /// </summary>
        void ILogger.Write(Serilog.Events.LogEventLevel level, System.Exception exception, string messageTemplate, object[] propertyValues)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, object[]>(((ILogger)this).Write), level, exception, messageTemplate, propertyValues);
            var hook = WriteLogEventLevelExceptionStringObjectArray;
            if (hook != null)
                hook(level, exception, messageTemplate, propertyValues);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Two-value Write, served from the map filled by WriteOf2LogEventLevelStringM0M1.
        /// </summary>
        void ILogger.Write<T0, T1>(Serilog.Events.LogEventLevel level, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1>(((ILogger)this).Write<T0, T1>), level, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1> hook;
            if (___writeOf2LogEventLevelStringM0M1s.TryGetValue(out hook))
                hook(level, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Two-value exception Write, served from the map filled by
        /// WriteOf2LogEventLevelExceptionStringM0M1.
        /// </summary>
        void ILogger.Write<T0, T1>(Serilog.Events.LogEventLevel level, System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1>(((ILogger)this).Write<T0, T1>), level, exception, messageTemplate, propertyValue0, propertyValue1);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1> hook;
            if (___writeOf2LogEventLevelExceptionStringM0M1s.TryGetValue(out hook))
                hook(level, exception, messageTemplate, propertyValue0, propertyValue1);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Three-value Write, served from the map filled by WriteOf3LogEventLevelStringM0M1M2.
        /// </summary>
        void ILogger.Write<T0, T1, T2>(Serilog.Events.LogEventLevel level, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1, T2>(((ILogger)this).Write<T0, T1, T2>), level, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, string, T0, T1, T2> hook;
            if (___writeOf3LogEventLevelStringM0M1M2s.TryGetValue(out hook))
                hook(level, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }

        /// <summary>
        /// Three-value exception Write, served from the map filled by
        /// WriteOf3LogEventLevelExceptionStringM0M1M2. All eleven Write overloads give the behavior
        /// the same name when no hook applies.
        /// </summary>
        void ILogger.Write<T0, T1, T2>(Serilog.Events.LogEventLevel level, System.Exception exception, string messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)
        {
            var inst = ((IStubObservable)this).InstanceObserver;
            if( inst != null ) inst.Enter(typeof(Serilog.ILogger), new FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1, T2>(((ILogger)this).Write<T0, T1, T2>), level, exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, T0, T1, T2> hook;
            if (___writeOf3LogEventLevelExceptionStringM0M1M2s.TryGetValue(out hook))
                hook(level, exception, messageTemplate, propertyValue0, propertyValue1, propertyValue2);
            else  
                ((IStub)this).InstanceBehavior.VoidResult<StubILogger>(this, "Serilog.ILogger.Write");
        }


        /// <summary>Sets the stub of ILogger.BindMessageTemplate(String messageTemplate, Object[] propertyValues, MessageTemplate& parsedTemplate, IEnumerable&lt;LogEventProperty>& boundProperties)</summary>
        public FakesDelegates.OutOutFunc<string, object[], Serilog.Events.MessageTemplate, System.Collections.Generic.IEnumerable<Serilog.Events.LogEventProperty>, bool> BindMessageTemplateStringObjectArrayMessageTemplateOutIEnumerableOfLogEventPropertyOut;

        /// <summary>Sets the stub of ILogger.BindProperty(String propertyName, Object value, Boolean destructureObjects, LogEventProperty& property)</summary>
        public FakesDelegates.OutFunc<string, object, bool, Serilog.Events.LogEventProperty, bool> BindPropertyStringObjectBooleanLogEventPropertyOut;

        /// <summary>Sets the stub of ILogger.Debug(String messageTemplate)</summary>
        public FakesDelegates.Action<string> DebugString;

        /// <summary>Sets the stub of ILogger.Debug(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> DebugExceptionString;

        /// <summary>Sets the stub of ILogger.Debug[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___debugOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Debug(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> DebugStringObjectArray;

        /// <summary>Sets the stub of ILogger.Debug(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> DebugExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Debug[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___debugOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Debug[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___debugOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Debug[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___debugOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Debug[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___debugOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Debug[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___debugOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Error(String messageTemplate)</summary>
        public FakesDelegates.Action<string> ErrorString;

        /// <summary>Sets the stub of ILogger.Error(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> ErrorExceptionString;

        /// <summary>Sets the stub of ILogger.Error[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___errorOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Error(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> ErrorStringObjectArray;

        /// <summary>Sets the stub of ILogger.Error(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> ErrorExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Error[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___errorOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Error[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___errorOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Error[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___errorOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Error[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___errorOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Error[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___errorOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Fatal(String messageTemplate)</summary>
        public FakesDelegates.Action<string> FatalString;

        /// <summary>Sets the stub of ILogger.Fatal(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> FatalExceptionString;

        /// <summary>Sets the stub of ILogger.Fatal[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___fatalOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Fatal(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> FatalStringObjectArray;

        /// <summary>Sets the stub of ILogger.Fatal(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> FatalExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Fatal[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___fatalOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Fatal[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___fatalOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Fatal[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___fatalOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Fatal[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___fatalOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Fatal[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___fatalOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.ForContext[TSource]()</summary>
        private StubDelegateMap ___forContextOf1s;

        /// <summary>Sets the stub of ILogger.ForContext(ILogEventEnricher enricher)</summary>
        public FakesDelegates.Func<Serilog.Core.ILogEventEnricher, Serilog.ILogger> ForContextILogEventEnricher;

        /// <summary>Sets the stub of ILogger.ForContext(Type source)</summary>
        public FakesDelegates.Func<System.Type, Serilog.ILogger> ForContextType;

        /// <summary>Sets the stub of ILogger.ForContext(IEnumerable&lt;ILogEventEnricher> enrichers)</summary>
        public FakesDelegates.Func<System.Collections.Generic.IEnumerable<Serilog.Core.ILogEventEnricher>, Serilog.ILogger> ForContextIEnumerableOfILogEventEnricher;

        /// <summary>Sets the stub of ILogger.ForContext(String propertyName, Object value, Boolean destructureObjects)</summary>
        public FakesDelegates.Func<string, object, bool, Serilog.ILogger> ForContextStringObjectBoolean;

        /// <summary>Sets the stub of ILogger.Information(String messageTemplate)</summary>
        public FakesDelegates.Action<string> InformationString;

        /// <summary>Sets the stub of ILogger.Information(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> InformationExceptionString;

        /// <summary>Sets the stub of ILogger.Information[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___informationOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Information(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> InformationStringObjectArray;

        /// <summary>Sets the stub of ILogger.Information(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> InformationExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Information[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___informationOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Information[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___informationOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Information[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___informationOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Information[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___informationOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Information[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___informationOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.IsEnabled(LogEventLevel level)</summary>
        public FakesDelegates.Func<Serilog.Events.LogEventLevel, bool> IsEnabledLogEventLevel;

        /// <summary>Sets the stub of ILogger.Verbose(String messageTemplate)</summary>
        public FakesDelegates.Action<string> VerboseString;

        /// <summary>Sets the stub of ILogger.Verbose(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> VerboseExceptionString;

        /// <summary>Sets the stub of ILogger.Verbose[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___verboseOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Verbose(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> VerboseStringObjectArray;

        /// <summary>Sets the stub of ILogger.Verbose(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> VerboseExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Verbose[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___verboseOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Verbose[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___verboseOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Verbose[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___verboseOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Verbose[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___verboseOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Verbose[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___verboseOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Warning(String messageTemplate)</summary>
        public FakesDelegates.Action<string> WarningString;

        /// <summary>Sets the stub of ILogger.Warning(Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<System.Exception, string> WarningExceptionString;

        /// <summary>Sets the stub of ILogger.Warning[T](String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___warningOf1StringM0s;

        /// <summary>Sets the stub of ILogger.Warning(String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<string, object[]> WarningStringObjectArray;

        /// <summary>Sets the stub of ILogger.Warning(Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<System.Exception, string, object[]> WarningExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Warning[T](Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___warningOf1ExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Warning[T0, T1](String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___warningOf2StringM0M1s;

        /// <summary>Sets the stub of ILogger.Warning[T0, T1](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___warningOf2ExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Warning[T0, T1, T2](String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___warningOf3StringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Warning[T0, T1, T2](Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___warningOf3ExceptionStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Write(LogEvent logEvent)</summary>
        public FakesDelegates.Action<LogEvent> WriteLogEvent;

        /// <summary>Sets the stub of ILogger.Write(LogEventLevel level, String messageTemplate)</summary>
        public FakesDelegates.Action<Serilog.Events.LogEventLevel, string> WriteLogEventLevelString;

        /// <summary>Sets the stub of ILogger.Write(LogEventLevel level, Exception exception, String messageTemplate)</summary>
        public FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string> WriteLogEventLevelExceptionString;

        /// <summary>Sets the stub of ILogger.Write[T](LogEventLevel level, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___writeOf1LogEventLevelStringM0s;

        /// <summary>Sets the stub of ILogger.Write(LogEventLevel level, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<Serilog.Events.LogEventLevel, string, object[]> WriteLogEventLevelStringObjectArray;

        /// <summary>Sets the stub of ILogger.Write(LogEventLevel level, Exception exception, String messageTemplate, Object[] propertyValues)</summary>
        public FakesDelegates.Action<Serilog.Events.LogEventLevel, System.Exception, string, object[]> WriteLogEventLevelExceptionStringObjectArray;

        /// <summary>Sets the stub of ILogger.Write[T](LogEventLevel level, Exception exception, String messageTemplate, T propertyValue)</summary>
        private StubDelegateMap ___writeOf1LogEventLevelExceptionStringM0s;

        /// <summary>Sets the stub of ILogger.Write[T0, T1](LogEventLevel level, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___writeOf2LogEventLevelStringM0M1s;

        /// <summary>Sets the stub of ILogger.Write[T0, T1](LogEventLevel level, Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1)</summary>
        private StubDelegateMap ___writeOf2LogEventLevelExceptionStringM0M1s;

        /// <summary>Sets the stub of ILogger.Write[T0, T1, T2](LogEventLevel level, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___writeOf3LogEventLevelStringM0M1M2s;

        /// <summary>Sets the stub of ILogger.Write[T0, T1, T2](LogEventLevel level, Exception exception, String messageTemplate, T0 propertyValue0, T1 propertyValue1, T2 propertyValue2)</summary>
        private StubDelegateMap ___writeOf3LogEventLevelExceptionStringM0M1M2s;
    }
}
