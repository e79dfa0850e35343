/*
 * Lets tests replace the behavior of Serilog's LoggerConfiguration members with delegates through
 * the Microsoft Fakes shim runtime. Each setter-only property registers its delegate with
 * ShimRuntime under the target member's name, visibility, return type and parameter types.
 * Properties on a ShimLoggerConfiguration object pass the wrapped Instance, so the replacement
 * affects only that one configuration. The static properties in AllInstances pass null instead and
 * affect every LoggerConfiguration. The static Behavior property and its two helpers decide, for
 * the whole type, what members without a delegate do. Detours only take effect inside an active
 * ShimsContext, so tests install them after creating one.
 */
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;

namespace Serilog.Fakes
{
    /// <summary>
    /// ShimClass ties this class to LoggerConfiguration, which is how the Fakes runtime knows which
    /// type its detours target. DebuggerNonUserCode makes the debugger treat these members as
    /// non-user code, and DebuggerDisplay sets the fixed text shown for an object of this class in
    /// debugger windows.
    /// </summary>
    [DebuggerNonUserCode]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(global::Serilog.LoggerConfiguration))]
    [DebuggerDisplay("Shim of LoggerConfiguration")]
    public class ShimLoggerConfiguration : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Serilog.LoggerConfiguration>
    {
        /// <summary>
        /// Leaves it to ShimBase to supply the LoggerConfiguration that Instance refers to. The
        /// instance-scoped setters below register their delegates against that object.
        /// </summary>
        public ShimLoggerConfiguration() : base() { }
        /// <summary>
        /// Wraps an existing LoggerConfiguration. Every instance-scoped detour set through this
        /// object then applies to that configuration and to no other.
        /// </summary>
        public ShimLoggerConfiguration(global::Serilog.LoggerConfiguration instance)
            : base(instance)
        {
        }
        /// <summary>
        /// Works type-wide: it affects all LoggerConfiguration members that have no delegate
        /// installed, not only those reached through this wrapper. Both this helper and
        /// BehaveAsNotImplemented go through the same Behavior setter.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Selects the library's NotImplemented behavior. Calls to LoggerConfiguration members that
        /// have no delegate then fail instead of running the real code, which exposes any member a
        /// test forgot to detour.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// The property is write-only, so code cannot read back which behavior is attached. The
        /// setter passes the value to AttachToType keyed on typeof(LoggerConfiguration), so it
        /// always applies to the type and never to a single instance.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.LoggerConfiguration), value);
            }
        }
        /// <summary>
        /// This property is static because it detours the public constructor for every object, so
        /// there is no single target. The null instance, the name .ctor and the lone typeof(void)
        /// with no parameter types select the parameterless constructor. The delegate receives the
        /// object under construction, so a test can set it up in place of the real constructor
        /// body. It is registered without Uncurrify because Action&lt;LoggerConfiguration&gt;
        /// already takes the receiver as its argument.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration> Constructor
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, ".ctor", typeof(void));
            }
        }
        /// <summary>
        /// Replaces CreateLogger on the wrapped object only. The test supplies a Func&lt;Logger&gt;
        /// that does not take the receiver. Uncurrify&lt;LoggerConfiguration, Logger&gt; turns it
        /// into a Func&lt;LoggerConfiguration, Logger&gt; with the receiver first, the same shape
        /// that AllInstances.CreateLogger passes directly.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Core.Logger> CreateLogger
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("CreateLogger", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                // The arguments after the member name are the return type and then the parameter
                // types. Here that is just typeof(Logger) with no parameter types, so only a
                // CreateLogger that takes no arguments and returns Logger matches.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.Logger>(), typeof(global::Serilog.LoggerConfiguration), Instance, "CreateLogger", typeof(global::Serilog.Core.Logger));
            }
        }
        /// <summary>
        /// The target is non-public, so both the BindingFlags in the ShimMethod attribute and the
        /// registration call use the NonPublic form. The two must agree, because each identifies
        /// the same member.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration> ApplyInheritedConfigurationLoggerConfiguration
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("ApplyInheritedConfiguration", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Traced signature: return type typeof(void), one parameter
                // typeof(LoggerConfiguration), so the detour matches a void
                // ApplyInheritedConfiguration(LoggerConfiguration). After Uncurrify the delegate
                // is Action<LoggerConfiguration, LoggerConfiguration>: the receiver first, then
                // the method's own argument.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.LoggerConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "ApplyInheritedConfiguration", typeof(void), typeof(global::Serilog.LoggerConfiguration));
            }
        }
        /// <summary>
        /// A property getter is detoured through its accessor method, get_WriteTo, with the Public
        /// flags matching the ShimMethod attribute. Whatever LoggerSinkConfiguration the delegate
        /// returns is what reading WriteTo on the wrapped object yields.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerSinkConfiguration> WriteToGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WriteTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerSinkConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_WriteTo", typeof(global::Serilog.Configuration.LoggerSinkConfiguration));
            }
        }
        /// <summary>
        /// Detours the non-public void member &lt;get_WriteTo&gt;b__13_0, which takes one
        /// ILogEventSink, on this instance only. The name string is passed exactly as it stands,
        /// angle brackets included, together with the signature types.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Core.ILogEventSink> _get_WriteTob__13_0ILogEventSink
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_WriteTo>b__13_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventSink>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_WriteTo>b__13_0", typeof(void), typeof(global::Serilog.Core.ILogEventSink));
            }
        }
        /// <summary>
        /// Follows the same pattern as WriteToGet, applied to the get_AuditTo accessor, which
        /// returns LoggerAuditSinkConfiguration. The WriteTo and AuditTo detours are registered
        /// separately, so setting one leaves the other member untouched.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerAuditSinkConfiguration> AuditToGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_AuditTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerAuditSinkConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_AuditTo", typeof(global::Serilog.Configuration.LoggerAuditSinkConfiguration));
            }
        }
        /// <summary>
        /// Detours &lt;get_AuditTo&gt;b__15_0 on this instance. Its signature, void with one
        /// ILogEventSink, is the same as that of &lt;get_WriteTo&gt;b__13_0, so the member name
        /// string is the only argument here that tells the two apart.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Core.ILogEventSink> _get_AuditTob__15_0ILogEventSink
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_AuditTo>b__15_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventSink>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_AuditTo>b__15_0", typeof(void), typeof(global::Serilog.Core.ILogEventSink));
            }
        }
        /// <summary>
        /// Replaces the get_MinimumLevel accessor for this instance. Callers reading MinimumLevel
        /// on the wrapped object receive the LoggerMinimumLevelConfiguration that the delegate
        /// returns.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerMinimumLevelConfiguration> MinimumLevelGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_MinimumLevel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerMinimumLevelConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_MinimumLevel", typeof(global::Serilog.Configuration.LoggerMinimumLevelConfiguration));
            }
        }
        /// <summary>
        /// The three &lt;get_MinimumLevel&gt; members below differ by name and by parameter types:
        /// LogEventLevel; LoggingLevelSwitch; and string with LoggingLevelSwitch. This one takes a
        /// single LogEventLevel. LogEventLevel is an enum, so the delegate receives the value
        /// itself.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.LogEventLevel> _get_MinimumLevelb__17_0LogEventLevel
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Events.LogEventLevel>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_MinimumLevel>b__17_0", typeof(void), typeof(global::Serilog.Events.LogEventLevel));
            }
        }
        /// <summary>
        /// Same registration as the previous member, but the single parameter type is
        /// LoggingLevelSwitch. That class instance reaches the delegate as passed by the caller.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Core.LoggingLevelSwitch> _get_MinimumLevelb__17_1LoggingLevelSwitch
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.LoggingLevelSwitch>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_MinimumLevel>b__17_1", typeof(void), typeof(global::Serilog.Core.LoggingLevelSwitch));
            }
        }
        /// <summary>
        /// Traced two-parameter case: typeof(void), typeof(string) and typeof(LoggingLevelSwitch)
        /// select a void member taking (string, LoggingLevelSwitch). Uncurrify with three type
        /// arguments turns the Action&lt;string, LoggingLevelSwitch&gt; into
        /// Action&lt;LoggerConfiguration, string, LoggingLevelSwitch&gt;, the shape the
        /// AllInstances counterpart accepts.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, global::Serilog.Core.LoggingLevelSwitch> _get_MinimumLevelb__17_2StringLoggingLevelSwitch
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, string, global::Serilog.Core.LoggingLevelSwitch>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_MinimumLevel>b__17_2", typeof(void), typeof(string), typeof(global::Serilog.Core.LoggingLevelSwitch));
            }
        }
        /// <summary>
        /// Replaces the get_Enrich accessor on this instance only. The delegate returns the
        /// LoggerEnrichmentConfiguration that callers of Enrich receive.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerEnrichmentConfiguration> EnrichGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Enrich", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerEnrichmentConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_Enrich", typeof(global::Serilog.Configuration.LoggerEnrichmentConfiguration));
            }
        }
        /// <summary>
        /// A void member taking one ILogEventEnricher. Choosing SetShimNonPublicInstance over
        /// SetShimPublicInstance follows the NonPublic flag in the ShimMethod attribute just above
        /// it.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Core.ILogEventEnricher> _get_Enrichb__19_0ILogEventEnricher
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Enrich>b__19_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventEnricher>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_Enrich>b__19_0", typeof(void), typeof(global::Serilog.Core.ILogEventEnricher));
            }
        }
        /// <summary>
        /// Instance-scoped replacement for the get_Filter accessor. The delegate returns a
        /// LoggerFilterConfiguration.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerFilterConfiguration> FilterGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Filter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerFilterConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_Filter", typeof(global::Serilog.Configuration.LoggerFilterConfiguration));
            }
        }
        /// <summary>
        /// Detours the void member &lt;get_Filter&gt;b__21_0, which takes one ILogEventFilter.
        /// After Uncurrify the delegate becomes Action&lt;LoggerConfiguration, ILogEventFilter&gt;.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Core.ILogEventFilter> _get_Filterb__21_0ILogEventFilter
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Filter>b__21_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventFilter>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_Filter>b__21_0", typeof(void), typeof(global::Serilog.Core.ILogEventFilter));
            }
        }
        /// <summary>
        /// Instance-scoped replacement for the get_Destructure accessor. The delegate returns a
        /// LoggerDestructuringConfiguration.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerDestructuringConfiguration> DestructureGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Destructure", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerDestructuringConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_Destructure", typeof(global::Serilog.Configuration.LoggerDestructuringConfiguration));
            }
        }
        /// <summary>
        /// The single parameter type is typeof(int), and Uncurrify&lt;LoggerConfiguration, int&gt;
        /// yields Action&lt;LoggerConfiguration, int&gt;. The int reaches the delegate by value.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<int> _get_Destructureb__23_0Int32
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Destructure>b__23_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, int>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<get_Destructure>b__23_0", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// Instance-scoped replacement for the get_ReadFrom accessor. A test can return its own
        /// LoggerSettingsConfiguration here instead of the real one.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Configuration.LoggerSettingsConfiguration> ReadFromGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_ReadFrom", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerSettingsConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "get_ReadFrom", typeof(global::Serilog.Configuration.LoggerSettingsConfiguration));
            }
        }
        /// <summary>
        /// A parameterless void member: the signature list is just typeof(void). Uncurrify with the
        /// single type argument LoggerConfiguration turns the plain Action into
        /// Action&lt;LoggerConfiguration&gt;.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action _CreateLoggerb__26_0
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<CreateLogger>b__26_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
            set
            {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.LoggerConfiguration>(), typeof(global::Serilog.LoggerConfiguration), Instance, "<CreateLogger>b__26_0", typeof(void));
            }
        }
        /// <summary>
        /// Holds the type-wide counterparts of every instance-scoped property above; Constructor is
        /// already type-wide. Each setter passes null as the instance, so the detour covers every
        /// LoggerConfiguration. Each delegate type already lists LoggerConfiguration as its first
        /// parameter, so the value is registered as given, with no Uncurrify step.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Covers configurations created by the code under test, where no wrapper object
            /// exists. The delegate receives whichever LoggerConfiguration CreateLogger was called
            /// on and returns the Logger that call yields.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Core.Logger> CreateLogger
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("CreateLogger", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "CreateLogger", typeof(global::Serilog.Core.Logger));
                }
            }
            /// <summary>
            /// The delegate receives the target configuration first and the method's own
            /// LoggerConfiguration argument second. That matches the typeof(void),
            /// typeof(LoggerConfiguration) signature list.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.LoggerConfiguration> ApplyInheritedConfigurationLoggerConfiguration
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("ApplyInheritedConfiguration", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "ApplyInheritedConfiguration", typeof(void), typeof(global::Serilog.LoggerConfiguration));
                }
            }
            /// <summary>
            /// Detours get_WriteTo for all instances. The first delegate argument is the
            /// configuration whose WriteTo is being read.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerSinkConfiguration> WriteToGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WriteTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_WriteTo", typeof(global::Serilog.Configuration.LoggerSinkConfiguration));
                }
            }
            /// <summary>
            /// Type-wide detour of &lt;get_WriteTo&gt;b__13_0. The delegate takes the receiver and
            /// then the ILogEventSink.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventSink> _get_WriteTob__13_0ILogEventSink
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_WriteTo>b__13_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_WriteTo>b__13_0", typeof(void), typeof(global::Serilog.Core.ILogEventSink));
                }
            }
            /// <summary>
            /// Detours get_AuditTo for every LoggerConfiguration. The delegate returns the
            /// LoggerAuditSinkConfiguration that callers receive.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerAuditSinkConfiguration> AuditToGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_AuditTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_AuditTo", typeof(global::Serilog.Configuration.LoggerAuditSinkConfiguration));
                }
            }
            /// <summary>
            /// Type-wide detour of &lt;get_AuditTo&gt;b__15_0. It has the same signature as the
            /// WriteTo member above, so only the name string separates the two registrations.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventSink> _get_AuditTob__15_0ILogEventSink
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_AuditTo>b__15_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_AuditTo>b__15_0", typeof(void), typeof(global::Serilog.Core.ILogEventSink));
                }
            }
            /// <summary>
            /// Replaces get_MinimumLevel for all instances. The delegate receives the configuration
            /// being read.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerMinimumLevelConfiguration> MinimumLevelGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_MinimumLevel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_MinimumLevel", typeof(global::Serilog.Configuration.LoggerMinimumLevelConfiguration));
                }
            }
            /// <summary>
            /// In a type-wide detour, the delegate's first argument is the only way to tell which
            /// configuration made the call. Here it is followed by the LogEventLevel argument.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Events.LogEventLevel> _get_MinimumLevelb__17_0LogEventLevel
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_MinimumLevel>b__17_0", typeof(void), typeof(global::Serilog.Events.LogEventLevel));
                }
            }
            /// <summary>
            /// Type-wide detour of &lt;get_MinimumLevel&gt;b__17_1. The delegate takes the
            /// receiver, then the LoggingLevelSwitch.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Core.LoggingLevelSwitch> _get_MinimumLevelb__17_1LoggingLevelSwitch
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_MinimumLevel>b__17_1", typeof(void), typeof(global::Serilog.Core.LoggingLevelSwitch));
                }
            }
            /// <summary>
            /// A three-argument Action: the receiver, then the string, then the LoggingLevelSwitch,
            /// in the order of the typeof list after the member name.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, string, global::Serilog.Core.LoggingLevelSwitch> _get_MinimumLevelb__17_2StringLoggingLevelSwitch
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_MinimumLevel>b__17_2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_MinimumLevel>b__17_2", typeof(void), typeof(string), typeof(global::Serilog.Core.LoggingLevelSwitch));
                }
            }
            /// <summary>
            /// Replaces get_Enrich for every instance. The delegate returns a
            /// LoggerEnrichmentConfiguration.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerEnrichmentConfiguration> EnrichGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Enrich", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_Enrich", typeof(global::Serilog.Configuration.LoggerEnrichmentConfiguration));
                }
            }
            /// <summary>
            /// Type-wide detour of &lt;get_Enrich&gt;b__19_0. The delegate takes the receiver and
            /// the ILogEventEnricher.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventEnricher> _get_Enrichb__19_0ILogEventEnricher
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Enrich>b__19_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_Enrich>b__19_0", typeof(void), typeof(global::Serilog.Core.ILogEventEnricher));
                }
            }
            /// <summary>
            /// Replaces get_Filter for every instance. The delegate returns a
            /// LoggerFilterConfiguration.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerFilterConfiguration> FilterGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Filter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_Filter", typeof(global::Serilog.Configuration.LoggerFilterConfiguration));
                }
            }
            /// <summary>
            /// Type-wide detour of &lt;get_Filter&gt;b__21_0. The delegate takes the receiver and
            /// the ILogEventFilter.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, global::Serilog.Core.ILogEventFilter> _get_Filterb__21_0ILogEventFilter
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Filter>b__21_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_Filter>b__21_0", typeof(void), typeof(global::Serilog.Core.ILogEventFilter));
                }
            }
            /// <summary>
            /// Replaces get_Destructure for every instance. The delegate returns a
            /// LoggerDestructuringConfiguration.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerDestructuringConfiguration> DestructureGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Destructure", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_Destructure", typeof(global::Serilog.Configuration.LoggerDestructuringConfiguration));
                }
            }
            /// <summary>
            /// The receiver comes first, then the int, matching the single typeof(int) parameter
            /// entry.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration, int> _get_Destructureb__23_0Int32
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<get_Destructure>b__23_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<get_Destructure>b__23_0", typeof(void), typeof(int));
                }
            }
            /// <summary>
            /// Replaces get_ReadFrom on every LoggerConfiguration. The delegate returns a
            /// LoggerSettingsConfiguration.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.LoggerConfiguration, global::Serilog.Configuration.LoggerSettingsConfiguration> ReadFromGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_ReadFrom", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "get_ReadFrom", typeof(global::Serilog.Configuration.LoggerSettingsConfiguration));
                }
            }
            /// <summary>
            /// The last type-wide detour. The member takes no parameters, so the only argument the
            /// delegate gets is the LoggerConfiguration it runs on.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration> _CreateLoggerb__26_0
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<CreateLogger>b__26_0", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.LoggerConfiguration), null, "<CreateLogger>b__26_0", typeof(void));
                }
            }
        }
    }
}
