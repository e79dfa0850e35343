using System;
using System.Collections.Generic;
using Microsoft.QualityTools.Testing.Fakes;
using Serilog.Events;
using Serilog.Parsing;
using System.IO;

namespace Serilog.Parsing.Fakes
{
    /// <summary>
    /// Shim type for <see cref="Serilog.Parsing.TextToken" />
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Serilog.Parsing.TextToken))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.DebuggerDisplay("Shim of TextToken")]
    public class ShimTextToken : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<TextToken>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimTextToken" /> class.
        /// </summary>
        public ShimTextToken()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimTextToken" /> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public ShimTextToken(global::Serilog.Parsing.TextToken instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the current behavior of all members to "CurrentProxy".
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Routes every TextToken member that has no shim delegate of its own to whatever
            // behavior ShimBehaviors currently designates. This applies to all instances, not only
            // the one this shim wraps.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the current behavior of all members to "NotImplemented".
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this, calling a TextToken member that has no shim delegate raises an error
            // instead of running the real code. This exposes members a test reaches without
            // meaning to.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Shim behavior of all members.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // Attaches to the type itself rather than to an instance, so the behavior covers
                // every TextToken while shims are active.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Parsing.TextToken), value);
            }
        }

        /// <summary>
        /// Sets the shim for the constructor defined by ".ctor".
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.TextToken, string, int> ConstructorStringInt32
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set
            {
                // A null instance replaces the constructor for every TextToken built with a string
                // and an int. The delegate receives the object under construction first, then the
                // text and the start index.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, ".ctor", typeof(void), new global::System.Type[] { typeof(string), typeof(int) });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.Equals(Object)" /> defined by "Equals".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Equals", 20)]
            set
            {
                // Uncurrify reshapes the receiver-less delegate into one that takes the TextToken
                // first, the same shape AllInstances.EqualsObject takes directly. Passing
                // this.Instance limits the detour to the one wrapped object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, object, bool>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "Equals", typeof(bool), new global::System.Type[] { typeof(object) });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.GetHashCode()" /> defined by "GetHashCode".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetHashCode", 20)]
            set
            {
                // The empty type array selects the parameterless overload. Only the wrapped
                // instance is affected.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, int>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "GetHashCode", typeof(int), new global::System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.get_Length()" /> defined by "get_Length".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> LengthGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Length", 20)]
            set
            {
                // Only what callers of Length see on this instance changes. Text keeps its real
                // value, so a test can make the two disagree.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, int>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "get_Length", typeof(int), new global::System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.Render(IReadOnlyDictionary&lt;String, LogEventPropertyValue&gt;, TextWriter, IFormatProvider)" /> defined by "Render".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter, IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Render", 20)]
            set
            {
                // The type array must list Render's parameter types in declared order: the
                // properties dictionary, then the writer, then the format provider. Otherwise no
                // matching method is found.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "Render", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IO.TextWriter), typeof(global::System.IFormatProvider) });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.get_Text()" /> defined by "get_Text".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> TextGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Text", 20)]
            set
            {
                // Replaces the Text getter for the wrapped instance only. Length and Render keep
                // their own behavior unless shimmed separately.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, string>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "get_Text", typeof(string), new global::System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the shim for the instance method <see cref="Serilog.Parsing.TextToken.ToString()" /> defined by "ToString".
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", 20)]
            set
            {
                // Affects only explicit or virtual calls to ToString on the wrapped instance,
                // including string formatting that calls it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Parsing.TextToken, string>(), typeof(global::Serilog.Parsing.TextToken), this.Instance, "ToString", typeof(string), new global::System.Type[] {  });
            }
        }

        /// <summary>
        /// Shims all instances of type <see cref="Serilog.Parsing.TextToken" />.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.Equals(Object)" /> defined by "Equals".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TextToken, object, bool> EqualsObject
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Equals", 20)]
                set
                {
                    // A null instance makes this apply to every TextToken. The first delegate
                    // parameter is the receiver, so one delegate can still tell instances apart.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "Equals", typeof(bool), new global::System.Type[] { typeof(object) });
                }
            }
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.GetHashCode()" /> defined by "GetHashCode".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TextToken, int> GetHashCode01
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetHashCode", 20)]
                set
                {
                    // Shim this together with EqualsObject when tests put tokens in sets or
                    // dictionaries, so that equal tokens keep equal hash codes.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "GetHashCode", typeof(int), new global::System.Type[] {  });
                }
            }
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.get_Length()" /> defined by "get_Length".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TextToken, int> LengthGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Length", 20)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "get_Length", typeof(int), new global::System.Type[] {  });
                }
            }
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.Render(IReadOnlyDictionary&lt;String, LogEventPropertyValue&gt;, TextWriter, IFormatProvider)" /> defined by "Render".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextToken, IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter, IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Render", 20)]
                set
                {
                    // Same type order as the per-instance Render shim: dictionary, writer, format
                    // provider.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "Render", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IO.TextWriter), typeof(global::System.IFormatProvider) });
                }
            }
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.get_Text()" /> defined by "get_Text".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TextToken, string> TextGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Text", 20)]
                set
                {
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "get_Text", typeof(string), new global::System.Type[] {  });
                }
            }
            /// <summary>
            /// Sets the instance shim for the instance method <see cref="Serilog.Parsing.TextToken.ToString()" /> defined by "ToString".
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TextToken, string> ToString01
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", 20)]
                set
                {
                    // Applies to every TextToken, so any formatting of tokens anywhere in the test
                    // sees this result.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.TextToken), null, "ToString", typeof(string), new global::System.Type[] {  });
                }
            }
        }
    }
}
