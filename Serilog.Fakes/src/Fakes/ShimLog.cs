/*
 * Lets tests replace the static members of Serilog's Log class with their own delegates through
 * Microsoft Fakes shims. Apart from BehaveAsCurrent, BehaveAsNotImplemented and the Behavior
 * setter, every member registers one delegate for exactly one Log overload. It does this by
 * passing the delegate, typeof(Log), the member's name, its return type and its parameter types to
 * ShimRuntime. The class keeps no state of its own: registrations and fallback behaviors are held
 * by ShimRuntime and ShimBehaviors against the Log type. Members may be set in any order, and a
 * test sets only the overloads the code under test actually calls.
 */
namespace Serilog.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog;
    using Serilog.Core;
    using Serilog.Events;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// ShimClass ties this shim to Log so the Fakes runtime can match the two. DebuggerNonUserCode
    /// lets the debugger step over these setters rather than into them.
    /// </summary>
    [ShimClass(typeof(Log))]
    [DebuggerDisplay("Shim of Log")]
    [DebuggerNonUserCode]
    public sealed class ShimLog : ShimBase
    {
        /// <summary>
        /// Private, so callers cannot create instances and use the class only through its static
        /// members. The base constructor is still given typeof(Log) so the ShimBase state names the
        /// same type that every setter below targets.
        /// </summary>
        private ShimLog() : base(typeof(Log))
        {
        }

        /// <summary>
        /// Sets the fallback for Log members that have no delegate registered. It does this by
        /// routing them to ShimBehaviors.CurrentProxy instead of naming a fixed behavior here.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Switches the fallback for unshimmed Log members to ShimBehaviors.NotImplemented. A test
        /// can use this to stop logging calls it did not expect from quietly reaching the real
        /// logger.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Has no getter: the value goes straight to ShimBehaviors under typeof(Log), so it covers
        /// the whole type rather than one overload and cannot be read back from this class.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(Log), value);
            }
        }

        /// <summary>
        /// Shims BindMessageTemplate(string, object[], out MessageTemplate, out
        /// IEnumerable&lt;LogEventProperty&gt;), which returns bool. OutOutFunc is needed because
        /// the two trailing parameters are out parameters. A C# lambda for it must assign both outs
        /// before it returns, even when it returns false.
        /// </summary>
        public static FakesDelegates.OutOutFunc<string, object[], MessageTemplate, IEnumerable<LogEventProperty>, bool> BindMessageTemplateStringObjectArrayMessageTemplateOutIEnumerableOfLogEventPropertyOut
        {
            [ShimMethod("BindMessageTemplate", 24)]
            set
            {
                // The two out parameters are described with MakeByRefType and the values array
                // with MakeArrayType. If any entry or its position differs from Log's declaration,
                // no overload matches this signature.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "BindMessageTemplate", typeof(bool), new Type[] { typeof(string), typeof(object).MakeArrayType(), typeof(MessageTemplate).MakeByRefType(), typeof(IEnumerable<LogEventProperty>).MakeByRefType() });
            }
        }

        /// <summary>
        /// Type[0] selects the parameterless CloseAndFlush. The void return type is part of the
        /// match as well.
        /// </summary>
        public static FakesDelegates.Action CloseAndFlush
        {
            [ShimMethod("CloseAndFlush", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "CloseAndFlush", typeof(void), new Type[0]);
            }
        }

        /// <summary>
        /// Log declares several Debug overloads, and each is shimmed separately. This one only
        /// catches calls shaped Debug(exception, template); a shim on DebugString does not see
        /// those calls.
        /// </summary>
        public static FakesDelegates.Action<Exception, string> DebugExceptionString
        {
            [ShimMethod("Debug", 24)]
            set
            {
                // Exception comes first and the template second, mirroring the delegate's type
                // arguments. Swapping them would describe an overload Log does not have.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Debug", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        /// <summary>
        /// Targets the params object[] overload. The generic overloads below cover one to three
        /// property values, so by C# overload resolution a call with four or more values, or one
        /// passing an explicit array, lands here instead.
        /// </summary>
        public static FakesDelegates.Action<Exception, string, object[]> DebugExceptionStringObjectArray
        {
            [ShimMethod("Debug", 24)]
            set
            {
                // typeof(object).MakeArrayType() yields typeof(object[]). This is the runtime type
                // of the params parameter, so it is what must appear in the signature.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Debug", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// A method rather than a property because the target is a generic method and C# properties
        /// cannot take type parameters. Calling it with T = int shims Debug&lt;int&gt;(Exception,
        /// string, int) only; other choices of T stay as they were.
        /// </summary>
        [ShimMethod("Debug", 24)]
        public static void DebugOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            // The type arguments close Log's generic Debug definition. For T = int the array is {
            // typeof(int) }, and the parameter list becomes { Exception, string, int }.
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        /// <summary>
        /// Same pattern without the exception. With T = string the registered signature is {
        /// string, string }, which is Debug&lt;string&gt;(template, value). It is a different
        /// registration from DebugOf1ExceptionStringM0&lt;string&gt;.
        /// </summary>
        [ShimMethod("Debug", 24)]
        public static void DebugOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        /// <summary>
        /// Two property values: T0 and T1 are listed in the same order in typeArguments and in the
        /// parameter list. With T0 = int and T1 = bool this shims Debug&lt;int, bool&gt;(Exception,
        /// string, int, bool).
        /// </summary>
        [ShimMethod("Debug", 24)]
        public static void DebugOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// A call such as Log.Debug("{A} {B}", 1, "x") binds to Debug&lt;int, string&gt;. Catching
        /// it needs DebugOf2StringM0M1&lt;int, string&gt;, with the type arguments in the same
        /// order as the values.
        /// </summary>
        [ShimMethod("Debug", 24)]
        public static void DebugOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// Three property values is the largest generic arity shimmed here. Calls with more values
        /// fall to the object[] overload and are covered by DebugExceptionStringObjectArray
        /// instead.
        /// </summary>
        [ShimMethod("Debug", 24)]
        public static void DebugOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        [ShimMethod("Debug", 24)]
        public static void DebugOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            // The generic parameter slots come after the template in Log's signature, so
            // typeof(T0..T2) follow typeof(string) here.
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Debug", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Plain template with no values. A call like Log.Debug("started") binds here rather than
        /// to the object[] overload, so shimming only DebugStringObjectArray would miss it.
        /// </summary>
        public static FakesDelegates.Action<string> DebugString
        {
            [ShimMethod("Debug", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Debug", typeof(void), new Type[] { typeof(string) });
            }
        }

        public static FakesDelegates.Action<string, object[]> DebugStringObjectArray
        {
            [ShimMethod("Debug", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Debug", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// The Error members repeat the Debug layout: two non-generic exception overloads, three
        /// generic arities with and without an exception, a plain template and an object[] form.
        /// Each level name is matched as a separate method on Log.
        /// </summary>
        public static FakesDelegates.Action<Exception, string> ErrorExceptionString
        {
            [ShimMethod("Error", 24)]
            set
            {
                // Only the name string differs from the Debug version. A misspelt name here would
                // describe no overload on Log.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Error", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        public static FakesDelegates.Action<Exception, string, object[]> ErrorExceptionStringObjectArray
        {
            [ShimMethod("Error", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Error", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// With T = Guid the registered signature is { Exception, string, Guid }, which is
        /// Error&lt;Guid&gt;(exception, template, value).
        /// </summary>
        [ShimMethod("Error", 24)]
        public static void ErrorOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Error", 24)]
        public static void ErrorOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        /// <summary>
        /// Each distinct pair of type arguments is a separate instantiation of Error. A test that
        /// logs both (int, int) and (int, string) needs two calls with different T0 and T1.
        /// </summary>
        [ShimMethod("Error", 24)]
        public static void ErrorOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Error", 24)]
        public static void ErrorOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// Three-value Error overload with an exception. The five-entry parameter array puts
        /// Exception first, then the template, then T0, T1 and T2.
        /// </summary>
        [ShimMethod("Error", 24)]
        public static void ErrorOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        [ShimMethod("Error", 24)]
        public static void ErrorOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Error", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Error with a template only, for calls that pass neither an exception nor property
        /// values.
        /// </summary>
        public static FakesDelegates.Action<string> ErrorString
        {
            [ShimMethod("Error", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Error", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Error's params array overload, reached by calls with four or more values or with an
        /// explicit object[].
        /// </summary>
        public static FakesDelegates.Action<string, object[]> ErrorStringObjectArray
        {
            [ShimMethod("Error", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Error", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Fatal follows the same overload set as Debug and Error, so a test that intercepts every
        /// Fatal call has to set each of these members it expects to be hit.
        /// </summary>
        public static FakesDelegates.Action<Exception, string> FatalExceptionString
        {
            [ShimMethod("Fatal", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Fatal", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        public static FakesDelegates.Action<Exception, string, object[]> FatalExceptionStringObjectArray
        {
            [ShimMethod("Fatal", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Fatal", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// For T = int this registers Fatal&lt;int&gt;(Exception, string, int) and leaves every
        /// other Fatal overload untouched.
        /// </summary>
        [ShimMethod("Fatal", 24)]
        public static void FatalOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Fatal", 24)]
        public static void FatalOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        [ShimMethod("Fatal", 24)]
        public static void FatalOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            // Four parameters: the exception, the template and two generic values, in that order.
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Fatal", 24)]
        public static void FatalOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Fatal", 24)]
        public static void FatalOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Three generic values without an exception. The parameter array has four entries, and the
        /// type arguments occupy the last three.
        /// </summary>
        [ShimMethod("Fatal", 24)]
        public static void FatalOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Fatal", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        public static FakesDelegates.Action<string> FatalString
        {
            [ShimMethod("Fatal", 24)]
            set
            {
                // Fatal(string) with no property values.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Fatal", typeof(void), new Type[] { typeof(string) });
            }
        }

        public static FakesDelegates.Action<string, object[]> FatalStringObjectArray
        {
            [ShimMethod("Fatal", 24)]
            set
            {
                // Fatal's params object[] overload.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Fatal", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Unlike the level methods, ForContext returns ILogger. The delegate's result is what the
        /// shimmed call hands back, so a test can supply its own logger to code that enriches
        /// before logging.
        /// </summary>
        public static FakesDelegates.Func<ILogEventEnricher, ILogger> ForContextILogEventEnricher
        {
            [ShimMethod("ForContext", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "ForContext", typeof(ILogger), new Type[] { typeof(ILogEventEnricher) });
            }
        }

        /// <summary>
        /// The ILogEventEnricher[] overload is a different method from the single-enricher one
        /// above. MakeArrayType gives typeof(ILogEventEnricher[]), which keeps the two
        /// registrations apart.
        /// </summary>
        public static FakesDelegates.Func<ILogEventEnricher[], ILogger> ForContextILogEventEnricherArray
        {
            [ShimMethod("ForContext", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "ForContext", typeof(ILogger), new Type[] { typeof(ILogEventEnricher).MakeArrayType() });
            }
        }

        /// <summary>
        /// ForContext&lt;TSource&gt;() takes no arguments, so the delegate is a bare
        /// Func&lt;ILogger&gt;. Only TSource selects which instantiation is shimmed, for example
        /// ForContextOf1&lt;MyService&gt; covers ForContext&lt;MyService&gt;() alone.
        /// </summary>
        [ShimMethod("ForContext", 24)]
        public static void ForContextOf1<TSource>(FakesDelegates.Func<ILogger> shim)
        {
            Type[] typeArguments = new Type[] { typeof(TSource) };
            // The parameter list is Type[0] because the generic overload has no parameters. The
            // type argument array is therefore the only thing separating one TSource from another.
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "ForContext", typeArguments, typeof(ILogger), new Type[0]);
        }

        /// <summary>
        /// Shims ForContext(string, object, bool). The delegate receives all three arguments in
        /// that order and returns the logger the caller will use.
        /// </summary>
        public static FakesDelegates.Func<string, object, bool, ILogger> ForContextStringObjectBoolean
        {
            [ShimMethod("ForContext", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "ForContext", typeof(ILogger), new Type[] { typeof(string), typeof(object), typeof(bool) });
            }
        }

        /// <summary>
        /// Shims ForContext(Type). It is distinct from ForContext&lt;TSource&gt;(): a shim on one
        /// does not cover calls made through the other.
        /// </summary>
        public static FakesDelegates.Func<Type, ILogger> ForContextType
        {
            [ShimMethod("ForContext", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "ForContext", typeof(ILogger), new Type[] { typeof(Type) });
            }
        }

        /// <summary>
        /// Information repeats the per-level overload layout; this member covers calls that pass an
        /// exception and a template but no values.
        /// </summary>
        public static FakesDelegates.Action<Exception, string> InformationExceptionString
        {
            [ShimMethod("Information", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Information", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        public static FakesDelegates.Action<Exception, string, object[]> InformationExceptionStringObjectArray
        {
            [ShimMethod("Information", 24)]
            set
            {
                // Exception, template and the params array, in Log's declared order.
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Information", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Single-value Information with an exception. T becomes both the type argument and the
        /// third parameter type.
        /// </summary>
        [ShimMethod("Information", 24)]
        public static void InformationOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Information", 24)]
        public static void InformationOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        [ShimMethod("Information", 24)]
        public static void InformationOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// Two values without an exception. With T0 = string and T1 = int the registered signature
        /// is { string, string, int }.
        /// </summary>
        [ShimMethod("Information", 24)]
        public static void InformationOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Information", 24)]
        public static void InformationOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Information with three generic values and no exception, the largest non-exception arity
        /// for this level.
        /// </summary>
        [ShimMethod("Information", 24)]
        public static void InformationOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Information", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Information(string) for templates with no values.
        /// </summary>
        public static FakesDelegates.Action<string> InformationString
        {
            [ShimMethod("Information", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Information", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Information's object[] overload, reached by calls passing four or more values.
        /// </summary>
        public static FakesDelegates.Action<string, object[]> InformationStringObjectArray
        {
            [ShimMethod("Information", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Information", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// IsEnabled(LogEventLevel) returns bool. A test can return a fixed answer to push code
        /// under test down the branch it takes when a level is enabled or disabled, without
        /// configuring a real logger.
        /// </summary>
        public static FakesDelegates.Func<LogEventLevel, bool> IsEnabledLogEventLevel
        {
            [ShimMethod("IsEnabled", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "IsEnabled", typeof(bool), new Type[] { typeof(LogEventLevel) });
            }
        }

        /// <summary>
        /// Logger is a static property on Log, so its getter is matched as the method get_Logger
        /// with no parameters and an ILogger return type.
        /// </summary>
        public static FakesDelegates.Func<ILogger> LoggerGet
        {
            [ShimMethod("get_Logger", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "get_Logger", typeof(ILogger), new Type[0]);
            }
        }

        /// <summary>
        /// The setter is matched separately as set_Logger(ILogger) returning void. Shimming only
        /// the getter leaves assignments to Log.Logger going to the original setter logic.
        /// </summary>
        public static FakesDelegates.Action<ILogger> LoggerSetILogger
        {
            [ShimMethod("set_Logger", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "set_Logger", typeof(void), new Type[] { typeof(ILogger) });
            }
        }

        /// <summary>
        /// Targets Log's static constructor. It is the one member here registered through
        /// SetShimNonPublicStatic, and it carries a different second argument in its ShimMethod
        /// attribute.
        /// </summary>
        public static FakesDelegates.Action StaticConstructor
        {
            [ShimMethod(".cctor", 40)]
            set
            {
                // The name ".cctor" with an empty parameter list and void return identifies the
                // type initializer. It is not public, so it is registered through the non-public
                // path.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(Log), ".cctor", typeof(void), new Type[0]);
            }
        }

        /// <summary>
        /// Verbose mirrors the other levels; this member handles Verbose(exception, template).
        /// </summary>
        public static FakesDelegates.Action<Exception, string> VerboseExceptionString
        {
            [ShimMethod("Verbose", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Verbose", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        public static FakesDelegates.Action<Exception, string, object[]> VerboseExceptionStringObjectArray
        {
            [ShimMethod("Verbose", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Verbose", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// For T = int this registers Verbose&lt;int&gt;(Exception, string, int).
        /// </summary>
        [ShimMethod("Verbose", 24)]
        public static void VerboseOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Verbose", 24)]
        public static void VerboseOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        /// <summary>
        /// Verbose with an exception and two values: typeArguments lists T0 and T1 in the same
        /// order as the last two parameter types.
        /// </summary>
        [ShimMethod("Verbose", 24)]
        public static void VerboseOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Verbose", 24)]
        public static void VerboseOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// Verbose with an exception and three generic values, giving a five-entry parameter array.
        /// </summary>
        [ShimMethod("Verbose", 24)]
        public static void VerboseOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        [ShimMethod("Verbose", 24)]
        public static void VerboseOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Verbose", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Verbose(string) with no values.
        /// </summary>
        public static FakesDelegates.Action<string> VerboseString
        {
            [ShimMethod("Verbose", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Verbose", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Verbose's params object[] overload.
        /// </summary>
        public static FakesDelegates.Action<string, object[]> VerboseStringObjectArray
        {
            [ShimMethod("Verbose", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Verbose", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Warning mirrors the other levels; this member handles Warning(exception, template).
        /// </summary>
        public static FakesDelegates.Action<Exception, string> WarningExceptionString
        {
            [ShimMethod("Warning", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Warning", typeof(void), new Type[] { typeof(Exception), typeof(string) });
            }
        }

        public static FakesDelegates.Action<Exception, string, object[]> WarningExceptionStringObjectArray
        {
            [ShimMethod("Warning", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Warning", typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Warning with one generic value and an exception, keyed by the single type argument T.
        /// </summary>
        [ShimMethod("Warning", 24)]
        public static void WarningOf1ExceptionStringM0<T>(FakesDelegates.Action<Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Warning", 24)]
        public static void WarningOf1StringM0<T>(FakesDelegates.Action<string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T) });
        }

        /// <summary>
        /// Warning with an exception and two generic values.
        /// </summary>
        [ShimMethod("Warning", 24)]
        public static void WarningOf2ExceptionStringM0M1<T0, T1>(FakesDelegates.Action<Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Warning", 24)]
        public static void WarningOf2StringM0M1<T0, T1>(FakesDelegates.Action<string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// Warning with an exception and three generic values.
        /// </summary>
        [ShimMethod("Warning", 24)]
        public static void WarningOf3ExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        [ShimMethod("Warning", 24)]
        public static void WarningOf3StringM0M1M2<T0, T1, T2>(FakesDelegates.Action<string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Warning", typeArguments, typeof(void), new Type[] { typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Warning(string) with no values.
        /// </summary>
        public static FakesDelegates.Action<string> WarningString
        {
            [ShimMethod("Warning", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Warning", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Warning's params object[] overload.
        /// </summary>
        public static FakesDelegates.Action<string, object[]> WarningStringObjectArray
        {
            [ShimMethod("Warning", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Warning", typeof(void), new Type[] { typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Write(LogEvent) receives an event that is already built, so the delegate sees its level,
        /// template and properties together rather than separate arguments.
        /// </summary>
        public static FakesDelegates.Action<LogEvent> WriteLogEvent
        {
            [ShimMethod("Write", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Write", typeof(void), new Type[] { typeof(LogEvent) });
            }
        }

        /// <summary>
        /// The Write overloads take the level as their first argument instead of encoding it in the
        /// method name. A single Write shim can therefore observe calls of any level that go
        /// through this signature.
        /// </summary>
        public static FakesDelegates.Action<LogEventLevel, Exception, string> WriteLogEventLevelExceptionString
        {
            [ShimMethod("Write", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Write", typeof(void), new Type[] { typeof(LogEventLevel), typeof(Exception), typeof(string) });
            }
        }

        /// <summary>
        /// Level, exception, template and params array: four entries, with object[] last.
        /// </summary>
        public static FakesDelegates.Action<LogEventLevel, Exception, string, object[]> WriteLogEventLevelExceptionStringObjectArray
        {
            [ShimMethod("Write", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Write", typeof(void), new Type[] { typeof(LogEventLevel), typeof(Exception), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// Write(level, template) with no values or exception.
        /// </summary>
        public static FakesDelegates.Action<LogEventLevel, string> WriteLogEventLevelString
        {
            [ShimMethod("Write", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Write", typeof(void), new Type[] { typeof(LogEventLevel), typeof(string) });
            }
        }

        /// <summary>
        /// Write(level, template, params object[]) for calls passing four or more values.
        /// </summary>
        public static FakesDelegates.Action<LogEventLevel, string, object[]> WriteLogEventLevelStringObjectArray
        {
            [ShimMethod("Write", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(Log), "Write", typeof(void), new Type[] { typeof(LogEventLevel), typeof(string), typeof(object).MakeArrayType() });
            }
        }

        /// <summary>
        /// LogEventLevel is a fixed parameter rather than a generic one, so typeArguments holds
        /// only T. For T = int the signature is { LogEventLevel, Exception, string, int }.
        /// </summary>
        [ShimMethod("Write", 24)]
        public static void WriteOf1LogEventLevelExceptionStringM0<T>(FakesDelegates.Action<LogEventLevel, Exception, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(Exception), typeof(string), typeof(T) });
        }

        [ShimMethod("Write", 24)]
        public static void WriteOf1LogEventLevelStringM0<T>(FakesDelegates.Action<LogEventLevel, string, T> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(string), typeof(T) });
        }

        /// <summary>
        /// Two generic values after the level, exception and template: a five-entry parameter
        /// array, closed by T0 and T1 in order.
        /// </summary>
        [ShimMethod("Write", 24)]
        public static void WriteOf2LogEventLevelExceptionStringM0M1<T0, T1>(FakesDelegates.Action<LogEventLevel, Exception, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(Exception), typeof(string), typeof(T0), typeof(T1) });
        }

        [ShimMethod("Write", 24)]
        public static void WriteOf2LogEventLevelStringM0M1<T0, T1>(FakesDelegates.Action<LogEventLevel, string, T0, T1> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(string), typeof(T0), typeof(T1) });
        }

        /// <summary>
        /// The widest signature here: level, exception, template and three generic values, six
        /// parameter types in all.
        /// </summary>
        [ShimMethod("Write", 24)]
        public static void WriteOf3LogEventLevelExceptionStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<LogEventLevel, Exception, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(Exception), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }

        /// <summary>
        /// Write with a level and three generic values but no exception. It pairs with the method
        /// above, and each must be set separately to cover both forms of call.
        /// </summary>
        [ShimMethod("Write", 24)]
        public static void WriteOf3LogEventLevelStringM0M1M2<T0, T1, T2>(FakesDelegates.Action<LogEventLevel, string, T0, T1, T2> shim)
        {
            Type[] typeArguments = new Type[] { typeof(T0), typeof(T1), typeof(T2) };
            ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Log), "Write", typeArguments, typeof(void), new Type[] { typeof(LogEventLevel), typeof(string), typeof(T0), typeof(T1), typeof(T2) });
        }
    }
}
