/*
 * Lets tests replace the behaviour of Serilog's MessageTemplateParser by handing delegates to the
 * Microsoft Fakes shim runtime, for its public constructor, its public Parse method and the
 * non-public static helpers it declares. Each property is write-only. Its setter passes the
 * delegate to ShimRuntime together with the member's name, return type and parameter types, and
 * the runtime uses these to find the single member to detour. Setters on the shim object pass
 * this.Instance and so affect only the wrapped parser, while the static setters and those in
 * AllInstances pass null and affect every parser. As with any Fakes shim, the registrations only
 * take effect inside an active ShimsContext.
 */
namespace Serilog.Parsing.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Events;
    using Serilog.Parsing;
    using System;
    using System.Collections.Generic;
    using Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    /// ShimClassAttribute(typeof(MessageTemplateParser))
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Serilog.Parsing.MessageTemplateParser))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of MessageTemplateParser")]
    public class ShimMessageTemplateParser : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Serilog.Parsing.MessageTemplateParser>
    {
        /// <summary>
        /// Chains to ShimBase's parameterless constructor instead of wrapping an existing parser;
        /// any instance-level delegate set afterwards is bound to whatever this.Instance then
        /// holds.
        /// </summary>
        public ShimMessageTemplateParser()
        {
        }
        /// <summary>
        /// Wraps an existing parser, so instance-level setters such as ParseString detour calls on
        /// this one object only, and other parsers keep their real Parse.
        /// </summary>
        public ShimMessageTemplateParser(global::Serilog.Parsing.MessageTemplateParser instance) : 
                base(instance)
        {
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" /> for all shims of type <see cref="T:Serilog.Parsing.MessageTemplateParser" />.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter, so it has the same type-wide effect as assigning
            // ShimBehaviors.CurrentProxy there directly.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" /> for all shims of type <see cref="T:Serilog.Parsing.MessageTemplateParser" />.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Sets the NotImplemented behaviour for the whole MessageTemplateParser type, not for
            // one shim object.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// The <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior" /> instance that determines the default behavior of shims of type <see cref="T:Serilog.Parsing.MessageTemplateParser" />.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only: the behaviour is stored by the Fakes runtime against the type, so no
            // shim object holds it and it cannot be read back here.
            set
            {
                // Keyed by typeof(MessageTemplateParser), so the behaviour covers every parser
                // instance, including ones the test never wraps.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Parsing.MessageTemplateParser), value);
            }
        }
        /// <summary>
        /// ShimMethodAttribute(".ctor")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.MessageTemplateParser> Constructor
        {
            // The ".ctor" name and the Instance | Public flags here must describe the same member
            // that the setter below looks up.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Passes null as the instance, so the delegate runs for every parser constructed
                // while the shim is active. The Action receives the new parser, and typeof(void)
                // with no parameter types selects the parameterless constructor.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.MessageTemplateParser), null, ".ctor", typeof(void));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("IsValidInAlignment")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<char, bool> IsValidInAlignmentChar
        {
            // Static | NonPublic matches the private static helper. The property name adds the
            // parameter type Char to the method name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsValidInAlignment", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // The runtime finds the method by the string name, the bool return type and the
                // single char parameter, so all three must keep matching the parser's private
                // helper.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "IsValidInAlignment", typeof(bool), typeof(char));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("IsValidInDestructuringHint")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<char, bool> IsValidInDestructuringHintChar
        {
            // Attribute and setter pair for the static helper IsValidInDestructuringHint, declared
            // the same way as the other char predicates.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsValidInDestructuringHint", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Same char-to-bool lookup as the other predicates; only the method name string
                // differs.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "IsValidInDestructuringHint", typeof(bool), typeof(char));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("IsValidInFormat")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<char, bool> IsValidInFormatChar
        {
            // Attribute for the IsValidInFormat helper, with the same Static | NonPublic flags as
            // the other predicates.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsValidInFormat", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Registers the delegate against the char-to-bool helper named IsValidInFormat.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "IsValidInFormat", typeof(bool), typeof(char));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("IsValidInPropertyName")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<char, bool> IsValidInPropertyNameChar
        {
            // Attribute for the IsValidInPropertyName helper.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsValidInPropertyName", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Registers the delegate against the char-to-bool helper named
                // IsValidInPropertyName.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "IsValidInPropertyName", typeof(bool), typeof(char));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("IsValidInPropertyTag")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<char, bool> IsValidInPropertyTagChar
        {
            // Attribute for the IsValidInPropertyTag helper.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("IsValidInPropertyTag", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Registers the delegate against the char-to-bool helper named
                // IsValidInPropertyTag.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "IsValidInPropertyTag", typeof(bool), typeof(char));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("ParsePropertyToken")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<int, string, int, global::Serilog.Parsing.MessageTemplateToken> ParsePropertyTokenInt32StringInt32Out
        {
            // The OutFunc type arguments are read as int and string in, an out int, then the
            // MessageTemplateToken result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParsePropertyToken", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // typeof(int).MakeByRefType() marks the third parameter as by-ref, which matches
                // the out int in the OutFunc. Without it the lookup would describe a different
                // signature, (int, string, int).
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "ParsePropertyToken", typeof(global::Serilog.Parsing.MessageTemplateToken), typeof(int), typeof(string), typeof(int).MakeByRefType());
            }
        }
        /// <summary>
        /// ShimMethodAttribute("Parse")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, global::Serilog.Events.MessageTemplate> ParseString
        {
            // Instance | Public: unlike the helpers above, Parse is detoured per object on this
            // shim.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Parse", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Uncurrify widens the Func<string, MessageTemplate> into a delegate that also
                // takes the parser as its first argument, which is the form the runtime calls for
                // an instance method. The parser argument is dropped because the test's delegate
                // never receives it.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.MessageTemplateParser, string, global::Serilog.Events.MessageTemplate>(value), typeof(global::Serilog.Parsing.MessageTemplateParser), this.Instance, "Parse", typeof(global::Serilog.Events.MessageTemplate), typeof(string));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("ParseTextToken")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<int, string, int, global::Serilog.Parsing.TextToken> ParseTextTokenInt32StringInt32Out
        {
            // Same OutFunc layout as ParsePropertyToken, but the result type is TextToken.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ParseTextToken", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // The return type given here is TextToken, so the delegate must produce that type
                // and not the wider MessageTemplateToken.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "ParseTextToken", typeof(global::Serilog.Parsing.TextToken), typeof(int), typeof(string), typeof(int).MakeByRefType());
            }
        }
        /// <summary>
        /// ShimMethodAttribute("Tokenize")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>> TokenizeString
        {
            // Attribute for the static Tokenize helper, which takes a string and returns a
            // sequence of tokens.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Tokenize", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // The return type is passed as the closed generic
                // IEnumerable<MessageTemplateToken>, which has to match the declared return type
                // exactly for the lookup to succeed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "Tokenize", typeof(System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>), typeof(string));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("TryGetDestructuringHint")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<char, global::Serilog.Parsing.Destructuring, bool> TryGetDestructuringHintCharDestructuringOut
        {
            // OutFunc<char, Destructuring, bool>: a char in, a Destructuring written through an
            // out parameter, and a bool result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryGetDestructuringHint", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Only the Destructuring parameter is made by-ref; the char stays by value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "TryGetDestructuringHint", typeof(bool), typeof(char), typeof(global::Serilog.Parsing.Destructuring).MakeByRefType());
            }
        }
        /// <summary>
        /// ShimMethodAttribute("TrySplitTagContent")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Out1Out2Out3Func5<string, string, string, string, bool> TrySplitTagContentStringStringOutStringOutStringOut
        {
            // The Out1Out2Out3Func5 delegate takes one string in and writes three strings out, and
            // its fifth type argument, bool, is the result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TrySplitTagContent", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // Each of the three trailing string parameters is made by-ref, giving the
                // signature (string, out string, out string, out string) returning bool.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Parsing.MessageTemplateParser), "TrySplitTagContent", typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType());
            }
        }
        /// <summary>
        /// Holds the type-wide version of ParseString. Its delegate receives the parser as its
        /// first argument and is registered with a null instance, so it answers Parse on every
        /// parser rather than on one wrapped object.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// ShimMethodAttribute("Parse")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.MessageTemplateParser, string, global::Serilog.Events.MessageTemplate> ParseString
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Parse", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Passed straight through without Uncurrify, because this delegate already
                    // takes the parser as its first parameter.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.MessageTemplateParser), null, "Parse", typeof(global::Serilog.Events.MessageTemplate), typeof(string));
                }
            }
        }
    }
}
