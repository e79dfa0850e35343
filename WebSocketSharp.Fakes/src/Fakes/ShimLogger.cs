/*
 * Redirects calls on WebSocketSharp.Logger to test-supplied delegates through the Microsoft Fakes
 * shim runtime. Each setter-only property passes ShimRuntime a delegate plus the target method's
 * name, return type and parameter types, so overloads that share a name, such as the three
 * constructors, are told apart only by their Type arrays. Instance-level properties are bound to
 * this shim's Instance after Uncurrify reshapes the delegate to take the Logger receiver first.
 * AllInstances and the static properties pass a null instance or none at all, so they reach every
 * Logger. Shims are meant to be set while a ShimsContext is open.
 */
using System;
using System.Diagnostics;
using System.Dynamic;
using System.Security.Permissions;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using WebSocketSharp;
namespace WebSocketSharp.Fakes
{
    /// <summary>Shim type for WebSocketSharp.Logger</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of Logger")]
    [ShimClass(typeof(Logger))]
    public class ShimLogger : ShimBase<Logger>
    {
        /// <summary>Initializes a new instance of the <see cref="T:WebSocketSharp.Fakes.ShimLogger" /> class for specified instance.</summary>
        /// <param name="instance">The instance to be redirected to this shim or null to make all instances redirected to this shim.</param>
        /// <remarks>If <paramref name="instance" /> is null then all instances of type <see cref="T:WebSocketSharp.Logger" />
        /// will be redirected to this shim except those which are individually redirected 
        /// to their own shim instances.</remarks>
        public ShimLogger(Logger instance)
            : base(instance) {}
        /// <summary>Initializes a new instance of the <see cref="T:WebSocketSharp.Fakes.ShimLogger" /> class.</summary>
        public ShimLogger()
            : base() {}

        /// <summary>Sets the shim behavior to <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" />.</summary>
        public static void BehaveAsCurrent()
        { 
            // The Behavior setter attaches CurrentProxy to the whole Logger type, so this call
            // reaches every Logger, not just the instance this shim wraps.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the shim behavior to <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" />.</summary>
        public static void BehaveAsNotImplemented()
        { 
            // This uses the same type-wide attachment as BehaveAsCurrent, but with NotImplemented,
            // so that one behavior object now governs every Logger instance.
            Behavior = ShimBehaviors.NotImplemented;
        }
        /// <summary>Sets the shim behavior to a delegate of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehavior" />.
        /// The behavior delegate will be called when any shim method is called on any instance of
        /// <see cref="T:WebSocketSharp.Logger" />.
        /// This delegate will be removed when the current fakes context exits.</summary>
        public static IShimBehavior Behavior
        {
            // The property has no getter, so a test cannot read back which behavior is currently
            // attached.
            set
            { 
                // The key is typeof(Logger), not Instance, so setting Behavior from any
                // ShimLogger, even one made for a single logger, changes the behavior for the
                // whole type.
                ShimBehaviors.AttachToType(typeof(Logger), value);
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.#ctor" />.</summary>
        public static FakesDelegates.Action<Logger> Constructor
        {
            // Every member registered through SetShimPublicInstance in this class carries this
            // same number in ShimMethod. Keep the attribute's number consistent with the
            // registration call when editing a member.
            [ShimMethod(".ctor", 20)]
            set 
            {
                // Although the property is static, it registers through SetShimPublicInstance with
                // a null instance, because a constructor runs on an object that already exists.
                // The delegate's only argument is that new Logger, and the empty Type array
                // selects the parameterless overload.
                ShimRuntime.SetShimPublicInstance(
                    value, 
                    typeof(Logger), 
                    null, 
                    ".ctor", 
                    typeof(void), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.#ctor(WebSocketSharp.LogLevel)" />.</summary>
        public static FakesDelegates.Action<Logger, LogLevel> ConstructorLogLevel
        {
            // All three constructor shims are registered under the name .ctor. Only the Type array
            // in each registration tells the overloads apart.
            [ShimMethod(".ctor", 20)]
            set 
            {
                // The single-entry Type array selects the one-argument overload. The delegate
                // receives the Logger under construction, followed by the LogLevel that was passed
                // to the constructor.
                ShimRuntime.SetShimPublicInstance(
                    value, 
                    typeof(Logger), 
                    null, 
                    ".ctor", 
                    typeof(void), 
                    new Type[] {typeof(LogLevel)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.#ctor(WebSocketSharp.LogLevel,System.String,System.Action{WebSocketSharp.LogData,System.String})" />.</summary>
        public static FakesDelegates.Action<Logger, LogLevel, string, Action<LogData, string>> ConstructorLogLevelStringActionOfLogDataString
        {
            [ShimMethod(".ctor", 20)]
            set 
            {
                // The third entry must be exactly Action<LogData, string>. A different delegate
                // type with the same shape would describe a different signature, and this
                // registration would not bind to the three-argument constructor.
                ShimRuntime.SetShimPublicInstance(
                    value, 
                    typeof(Logger), 
                    null, 
                    ".ctor", 
                    typeof(void), 
                    new Type[] 
                        {typeof(LogLevel), typeof(string), typeof(Action<LogData, string>)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Debug(System.String)" />.</summary>
        public FakesDelegates.Action<string> DebugString
        {
            [ShimMethod("Debug", 20)]
            set 
            {
                // Uncurrify adapts the test's Action<string> into a delegate that takes (Logger,
                // string), the form the runtime invokes with the receiver first. Instance limits
                // the redirect to one logger. For example, shim.DebugString = m => seen.Add(m)
                // collects only that logger's Debug messages.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Debug", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Error(System.String)" />.</summary>
        public FakesDelegates.Action<string> ErrorString
        {
            [ShimMethod("Error", 20)]
            set 
            {
                // This follows the same pattern as DebugString. Debug, Error, Fatal, Info, Trace
                // and Warn are each registered separately, so stubbing one leaves the others
                // unaffected by this delegate.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Error", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Fatal(System.String)" />.</summary>
        public FakesDelegates.Action<string> FatalString
        {
            [ShimMethod("Fatal", 20)]
            set 
            {
                // The return type typeof(void) and the single string parameter must describe
                // Fatal(string) exactly for the runtime to find the method.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Fatal", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.File" />.</summary>
        public FakesDelegates.Func<string> FileGet
        {
            [ShimMethod("get_File", 20)]
            set 
            {
                // In this getter shim, whatever the Func<string> returns becomes the value this
                // instance reports for File. The typeof(string) argument must match get_File's
                // return type.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "get_File", 
                    typeof(string), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.File" />.</summary>
        public FakesDelegates.Action<string> FileSetString
        {
            [ShimMethod("set_File", 20)]
            set 
            {
                // The File getter and setter are separate methods, get_File and set_File, so
                // shimming one leaves the other alone. A test can capture the values assigned to
                // File here while reads are handled independently.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "set_File", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Info(System.String)" />.</summary>
        public FakesDelegates.Action<string> InfoString
        {
            [ShimMethod("Info", 20)]
            set 
            {
                // Info(string) has the same delegate shape and Type array as the other five level
                // methods. The name string is the only thing that makes this registration target
                // Info.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Info", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.Level" />.</summary>
        public FakesDelegates.Func<LogLevel> LevelGet
        {
            [ShimMethod("get_Level", 20)]
            set 
            {
                // Uncurrify's type arguments must match the delegate. Here <Logger, LogLevel>
                // turns a Func<LogLevel> into a function from a Logger to a LogLevel.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, LogLevel>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "get_Level", 
                    typeof(LogLevel), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.Level" />.</summary>
        public FakesDelegates.Action<LogLevel> LevelSetLogLevel
        {
            [ShimMethod("set_Level", 20)]
            set 
            {
                // This uses the same Uncurrify type arguments as get_Level, but it describes a
                // void method with one LogLevel parameter. The return type and the Type array, not
                // the Uncurrify call, separate setter from getter.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, LogLevel>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "set_Level", 
                    typeof(void), 
                    new Type[] {typeof(LogLevel)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.Output" />.</summary>
        public FakesDelegates.Func<Action<LogData, string>> OutputGet
        {
            [ShimMethod("get_Output", 20)]
            set 
            {
                // The declared return type is Action<LogData, string>, so the supplied delegate
                // must return an output callback, not invoke one.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, Action<LogData, string>>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "get_Output", 
                    typeof(Action<LogData, string>), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.Logger.Output" />.</summary>
        public FakesDelegates.Action<Action<LogData, string>> OutputSetActionOfLogDataString
        {
            [ShimMethod("set_Output", 20)]
            set 
            {
                // The delegate receives the callback being assigned to Output and runs in place of
                // the setter's own body. A test can use this to keep a reference to that callback.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, Action<LogData, string>>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "set_Output", 
                    typeof(void), 
                    new Type[] {typeof(Action<LogData, string>)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Trace(System.String)" />.</summary>
        public FakesDelegates.Action<string> TraceString
        {
            [ShimMethod("Trace", 20)]
            set 
            {
                // Because of the Uncurrify wrapper, the supplied Action<string> never learns which
                // Logger it is attached to. Use AllInstances.TraceString when the delegate needs
                // the receiver.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Trace", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.Warn(System.String)" />.</summary>
        public FakesDelegates.Action<string> WarnString
        {
            [ShimMethod("Warn", 20)]
            set 
            {
                // All six level methods use the same one-string Type array. A mistyped name string
                // would therefore bind to no method at all, or to the wrong one.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "Warn", 
                    typeof(void), 
                    new Type[] {typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.defaultOutput(WebSocketSharp.LogData,System.String)" />.</summary>
        public static FakesDelegates.Action<LogData, string> defaultOutputLogDataString
        {
            // The number 40 appears only on the two members registered through
            // SetShimNonPublicStatic. In the same way, 36 goes with SetShimNonPublicInstance and
            // 20 with SetShimPublicInstance.
            [ShimMethod("defaultOutput", 40)]
            set 
            {
                // defaultOutput is static and non-public, so no instance and no Uncurrify are
                // involved. The delegate receives exactly the (LogData, string) arguments from
                // every caller. There is no AllInstances counterpart because there is no receiver
                // to vary.
                ShimRuntime.SetShimNonPublicStatic(
                    value, 
                    typeof(Logger), 
                    "defaultOutput", 
                    typeof(void), 
                    new Type[] {typeof(LogData), typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.output(System.String,WebSocketSharp.LogLevel)" />.</summary>
        public FakesDelegates.Action<string, LogLevel> outputStringLogLevel
        {
            [ShimMethod("output", 36)]
            set 
            {
                // output is non-public but belongs to an instance. Uncurrify<Logger, string,
                // LogLevel> turns the (string, LogLevel) delegate into one that takes the Logger
                // first, and the result is bound to Instance through SetShimNonPublicInstance. The
                // Type array must keep the order string, LogLevel.
                ShimRuntime.SetShimNonPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <Logger, string, LogLevel>(
                        value
                        ), 
                    typeof(Logger),
                    Instance, 
                    "output", 
                    typeof(void), 
                    new Type[] {typeof(string), typeof(LogLevel)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.Logger.writeToFile(System.String,System.String)" />.</summary>
        public static FakesDelegates.Action<string, string> writeToFileStringString
        {
            [ShimMethod("writeToFile", 40)]
            set 
            {
                // writeToFile is static, so the delegate receives both strings exactly as passed,
                // with no Logger. It runs in place of the method's own body, which lets a test
                // capture both arguments.
                ShimRuntime.SetShimNonPublicStatic(
                    value, 
                    typeof(Logger), 
                    "writeToFile", 
                    typeof(void), 
                    new Type[] {typeof(string), typeof(string)}
                    );
            }
        }
        /// <summary>Provides access to shim implementations for static or instance members invoked on any instance of type <see cref="T:WebSocketSharp.Logger" />.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Debug(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> DebugString
            {
                [ShimMethod("Debug", 20)]
                set 
                {
                    // Delegates in AllInstances already take the Logger as their first parameter.
                    // They are registered as given, with a null instance, so one delegate covers
                    // every logger and can still tell them apart.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Debug", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Error(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> ErrorString
            {
                [ShimMethod("Error", 20)]
                set 
                {
                    // This matches the instance-level ErrorString except for the null instance.
                    // The delegate can inspect its Logger argument to decide, logger by logger,
                    // what to do.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Error", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Fatal(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> FatalString
            {
                [ShimMethod("Fatal", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Fatal", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.File" />.</summary>
            public static FakesDelegates.Func<Logger, string> FileGet
            {
                [ShimMethod("get_File", 20)]
                set 
                {
                    // Because the receiver is passed in, a delegate such as l => l == target ? "x"
                    // : null can report a different File for one logger while still covering every
                    // instance.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "get_File", 
                        typeof(string), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.File" />.</summary>
            public static FakesDelegates.Action<Logger, string> FileSetString
            {
                [ShimMethod("set_File", 20)]
                set 
                {
                    // This covers set_File for every logger. The delegate receives both the logger
                    // and the value assigned to File.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "set_File", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Info(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> InfoString
            {
                [ShimMethod("Info", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Info", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.Level" />.</summary>
            public static FakesDelegates.Func<Logger, LogLevel> LevelGet
            {
                [ShimMethod("get_Level", 20)]
                set 
                {
                    // A delegate that returns a fixed LogLevel makes the Level getter report that
                    // value on every Logger it covers.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "get_Level", 
                        typeof(LogLevel), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.Level" />.</summary>
            public static FakesDelegates.Action<Logger, LogLevel> LevelSetLogLevel
            {
                [ShimMethod("set_Level", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "set_Level", 
                        typeof(void), 
                        new Type[] {typeof(LogLevel)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.Output" />.</summary>
            public static FakesDelegates.Func<Logger, Action<LogData, string>> OutputGet
            {
                [ShimMethod("get_Output", 20)]
                set 
                {
                    // typeof(Action<LogData, string>) must match get_Output's declared return type
                    // for this registration to bind.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "get_Output", 
                        typeof(Action<LogData, string>), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.Logger.Output" />.</summary>
            public static FakesDelegates.Action<Logger, Action<LogData, string>> OutputSetActionOfLogDataString
            {
                [ShimMethod("set_Output", 20)]
                set 
                {
                    // The delegate receives the logger and the callback being assigned, so a test
                    // can record which logger was given which output callback.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "set_Output", 
                        typeof(void), 
                        new Type[] {typeof(Action<LogData, string>)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Trace(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> TraceString
            {
                [ShimMethod("Trace", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Trace", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.Warn(System.String)" />.</summary>
            public static FakesDelegates.Action<Logger, string> WarnString
            {
                [ShimMethod("Warn", 20)]
                set 
                {
                    // This has the same shape as DebugString and the other level methods in this
                    // class, and differs only in the name string "Warn".
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "Warn", 
                        typeof(void), 
                        new Type[] {typeof(string)}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.Logger.output(System.String,WebSocketSharp.LogLevel)" />.</summary>
            public static FakesDelegates.Action<Logger, string, LogLevel> outputStringLogLevel
            {
                [ShimMethod("output", 36)]
                set 
                {
                    // output is the only non-public instance method shimmed here, which is why it
                    // is the only non-public member with an AllInstances form. It uses
                    // SetShimNonPublicInstance like the instance-level version, but with a null
                    // instance and the delegate taken as given.
                    ShimRuntime.SetShimNonPublicInstance(
                        value, 
                        typeof(Logger), 
                        null, 
                        "output", 
                        typeof(void), 
                        new Type[] {typeof(string), typeof(LogLevel)}
                        );
                }
            }
        }
    }
}
