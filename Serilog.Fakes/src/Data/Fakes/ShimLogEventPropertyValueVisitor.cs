using System;

using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;

using Serilog.Events;

namespace Serilog.Data.Fakes
{
    /// <summary>Shim type for <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}" />.</summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(Serilog.Data.LogEventPropertyValueVisitor<,>))]
    [DebuggerDisplay("Shim of LogEventPropertyValueVisitor`2")]
    [DebuggerNonUserCode()]
    public class ShimLogEventPropertyValueVisitor<TState, TResult> : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>>
    {
        
        /// <summary>Initializes a new instance of the <see cref="ShimLogEventPropertyValueVisitor{TState, TResult}" /> class.</summary>
        /// <param name="instance">The instance on which the shim should act.</param>
        /// <remarks>This is a compiler generated constructor for a shim type.</remarks>
        public ShimLogEventPropertyValueVisitor(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult> instance) : 
                base(instance)
        {
        }
        
        /// <summary>Removes all behaviors previously added for the <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}" /> type from other tests, and sets the shim behavior to call real methods until changed with <see cref="ShimBase.InstanceBehavior" />.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static void BehaveAsCurrent()
        {
            // CurrentProxy makes every member without its own delegate run the real code. The
            // behavior is stored per closed generic type, so this resets only the current TState
            // and TResult pair.
            ShimLogEventPropertyValueVisitor<TState, TResult>.Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Removes all behaviors previously added for the <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}" /> type from other tests, and sets the shim behavior to throw any exceptions that occur in the shim infrastructure.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static void BehaveAsNotImplemented()
        {
            // With NotImplemented, a call to a member left without a delegate throws instead of
            // running the real code, which shows calls a test did not plan for.
            ShimLogEventPropertyValueVisitor<TState, TResult>.Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior for all instances of the <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}" /> type. Can be overridden for instances using <see cref="ShimBase.InstanceBehavior" />.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only: the behavior attached to the type cannot be read back through this
            // property.
            set
            {
                // typeof names the closed type, so a behavior set for one pair of type arguments
                // leaves other pairs of the same generic class untouched.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), value);
            }
        }
        
        /// <summary>Sets the shim delegate for method <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.{TState,TResult}()" />. Can be overridden for instances with <see cref="ShimBase.InstanceBehavior" /></summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>> Constructor
        {
            // The name in this attribute and the name passed to the runtime below must stay the
            // same member name.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set
            {
                // A null instance applies the detour to every construction of this closed type;
                // the delegate receives the object being built.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), null, ".ctor", typeof(void));
            }
        }
        
        /// <summary>Sets the shim delegate for method <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.{TResult}Visit(TState, LogEventPropertyValue)" />. Can be overridden for instances with <see cref="ShimBase.InstanceBehavior" /></summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> VisitT0LogEventPropertyValue
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Visit", 36)]
            set
            {
                // Uncurrify turns the delegate without a receiver into one taking the instance
                // first, the form the runtime calls. Passing this.Instance limits the detour to
                // the wrapped object; the type list is the return type, then the parameter types
                // in declaration order.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>, TState, Serilog.Events.LogEventPropertyValue, TResult>(value), typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), this.Instance, "Visit", typeof(TResult), typeof(TState), typeof(Serilog.Events.LogEventPropertyValue));
            }
        }
        
        /// <summary>Sets the shim delegate for method <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.{TResult}VisitUnsupportedValue(TState, LogEventPropertyValue)" />. Can be overridden for instances with <see cref="ShimBase.InstanceBehavior" /></summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> VisitUnsupportedValueT0LogEventPropertyValue
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitUnsupportedValue", 36)]
            set
            {
                // Same form as the Visit setter above: only the wrapped instance is detoured,
                // matched on the return type first, then the two parameter types.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>, TState, Serilog.Events.LogEventPropertyValue, TResult>(value), typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), this.Instance, "VisitUnsupportedValue", typeof(TResult), typeof(TState), typeof(Serilog.Events.LogEventPropertyValue));
            }
        }
        
        /// <summary>Shim helper class for instances of ShimLogEventPropertyValueVisitor.</summary>
        public static class AllInstances
        {
            
            /// <summary>Sets the shim delegate for method <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.{TResult}Visit(TState, LogEventPropertyValue)" />. Can be overridden for an instance using <see cref="ShimBase.InstanceBehavior" />.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>, TState, Serilog.Events.LogEventPropertyValue, TResult> VisitT0LogEventPropertyValue
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Visit", 36)]
                set
                {
                    // The delegate already takes the instance as its first argument, so it is
                    // passed as is; the null instance makes it apply to every object of this
                    // closed type.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), null, "Visit", typeof(TResult), typeof(TState), typeof(Serilog.Events.LogEventPropertyValue));
                }
            }
            
            /// <summary>Sets the shim delegate for method <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}.{TResult}VisitUnsupportedValue(TState, LogEventPropertyValue)" />. Can be overridden for an instance using <see cref="ShimBase.InstanceBehavior" />.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>, TState, Serilog.Events.LogEventPropertyValue, TResult> VisitUnsupportedValueT0LogEventPropertyValue
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitUnsupportedValue", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>), null, "VisitUnsupportedValue", typeof(TResult), typeof(TState), typeof(Serilog.Events.LogEventPropertyValue));
                }
            }
        }
    }
}
