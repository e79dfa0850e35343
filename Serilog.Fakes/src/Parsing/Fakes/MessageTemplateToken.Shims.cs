/*
 * Lets tests replace members of Serilog's MessageTemplateToken through the Microsoft Fakes shim
 * runtime: its non-public int constructor and its StartIndex getter. A shim object wraps one
 * existing token, and its StartIndexGet detours only that token. ConstructorInt32 and
 * AllInstances.StartIndexGet register with a null instance and so affect every token. Behavior and
 * its two helper methods set a type-wide behaviour for members that have no delegate set.
 */
namespace Serilog.Parsing.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Events;
    using Serilog.Parsing;
    using System;
    using Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    /// ShimClassAttribute(typeof(MessageTemplateToken))
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Serilog.Parsing.MessageTemplateToken))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of MessageTemplateToken")]
    public class ShimMessageTemplateToken : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Serilog.Parsing.MessageTemplateToken>
    {
        /// <summary>
        /// This is the only constructor, so a shim here always wraps a token the test already has;
        /// every instance-level delegate is bound to that token.
        /// </summary>
        public ShimMessageTemplateToken(global::Serilog.Parsing.MessageTemplateToken instance) : 
                base(instance)
        {
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" /> for all shims of type <see cref="T:Serilog.Parsing.MessageTemplateToken" />.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Sets the CurrentProxy behaviour for every MessageTemplateToken, not for one shim
            // object.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" /> for all shims of type <see cref="T:Serilog.Parsing.MessageTemplateToken" />.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Sets the NotImplemented behaviour for every MessageTemplateToken.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// The <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior" /> instance that determines the default behavior of shims of type <see cref="T:Serilog.Parsing.MessageTemplateToken" />.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only, because the behaviour lives in the Fakes runtime, keyed by type.
            set
            {
                // Keyed by typeof(MessageTemplateToken), so the behaviour covers every token.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Parsing.MessageTemplateToken), value);
            }
        }
        /// <summary>
        /// ShimMethodAttribute(".ctor")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.MessageTemplateToken, int> ConstructorInt32
        {
            // NonPublic, unlike the getter below, because the shimmed constructor is not public.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic)]
            set
            {
                // The Action gets the token under construction and the int argument; typeof(void)
                // plus typeof(int) select the single-int constructor, and the null instance
                // applies the detour to every construction.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Parsing.MessageTemplateToken), null, ".ctor", typeof(void), typeof(int));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_StartIndex")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> StartIndexGet
        {
            // The shimmed member is the compiler-named getter get_StartIndex, so the delegate
            // replaces reads of the StartIndex property.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_StartIndex", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Uncurrify turns the Func<int> into one that also accepts the token, the form the
                // runtime invokes. this.Instance confines the detour to the wrapped token.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.MessageTemplateToken, int>(value), typeof(global::Serilog.Parsing.MessageTemplateToken), this.Instance, "get_StartIndex", typeof(int));
            }
        }
        /// <summary>
        /// AllInstances of <see cref="T:Serilog.Parsing.MessageTemplateToken" />.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// ShimMethodAttribute("get_StartIndex")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.MessageTemplateToken, int> StartIndexGet
            {
                // Attribute for the type-wide getter detour below.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_StartIndex", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Takes the token as its first argument already, so it is registered without
                    // Uncurrify, with null for the instance.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.MessageTemplateToken), null, "get_StartIndex", typeof(int));
                }
            }
        }
    }
}
