/*
 * Lets tests replace the constructor and the five Visit methods of
 * LogEventPropertyValueRewriter<TState> with delegates through the Microsoft Fakes shim runtime.
 * Each member is a write-only property, and assigning it calls
 * ShimRuntime.SetShimNonPublicInstance with the target type, a method name, a return type and a
 * parameter-type array, which together pick the method to detour. The instance properties bind the
 * detour to the rewriter given to the constructor. The static AllInstances properties and
 * Constructor pass null in place of an instance. The static Behavior setter and its two shortcuts
 * attach a behaviour object to the closed generic type as a whole.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Serilog.Data.Fakes
{
    /// <summary>
    /// Shim type for Serilog.Data.LogEventPropertyValueRewriter`1
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LogEventPropertyValueRewriter`1")]
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(LogEventPropertyValueRewriter<>))]
    public class ShimLogEventPropertyValueRewriter<TState> : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<LogEventPropertyValueRewriter<TState>> {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLogEventPropertyValueRewriter&lt;TState&gt;" /> class
        /// </summary>
        /// <param name="instance">The instance.</param>
        public ShimLogEventPropertyValueRewriter(LogEventPropertyValueRewriter<TState> instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Sets the Instance Behavior.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // There is no getter, so a behaviour attached to the type cannot be read back through
            // this class.
            set {
                // The key is the closed generic type for this TState. Setting Behavior on
                // ShimLogEventPropertyValueRewriter<int> targets
                // typeof(LogEventPropertyValueRewriter<int>), which is a different Type object
                // from the string version.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(LogEventPropertyValueRewriter<TState>), value);
            }
        }
        
        /// <summary>
        /// Sets the shim Instance behavior to CurrentBehavior.
        /// </summary>
        public static void BehaveAsCurrent() {
            // Goes through the Behavior setter rather than calling AttachToType itself, so both
            // shortcuts share one path. The value attached here is ShimBehaviors.CurrentProxy.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets the shim Instance behavior to NotImplemented.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // Same path as BehaveAsCurrent, but attaches ShimBehaviors.NotImplemented to the
            // closed type.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the shim of Serilog.Data.LogEventPropertyValueRewriter`1.LogEventPropertyValueRewriter()
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEventPropertyValueRewriter<TState>> Constructor {
            // The attribute names the instance constructor by its metadata name, ".ctor", which is
            // the same string the setter passes to the runtime.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set {
                // The delegate receives only the object under construction. The empty type array
                // and void return select the parameterless constructor. default(...) is null
                // because the target is a class, so no particular instance is bound.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), ".ctor", typeof(void), new Type[] {});
            }
        }
        
        /// <summary>
        /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitDictionaryValue(TState, Serilog.Events.DictionaryValue) into the shim.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.DictionaryValue, Serilog.Events.LogEventPropertyValue> VisitDictionaryValueT0DictionaryValue {
            // In this per-instance form the delegate leaves out the rewriter itself and takes only
            // the state and the dictionary value.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitDictionaryValue", 36)]
            set {
                // Uncurrify adapts the two-argument delegate into one that also takes the rewriter
                // as its first argument, which is the shape the runtime registers. Instance, from
                // ShimBase, is the rewriter passed to the constructor, so the detour applies to
                // that object. The name, the return type and the (TState, DictionaryValue) array
                // together select the overload.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.DictionaryValue, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventPropertyValueRewriter<TState>), Instance, "VisitDictionaryValue", typeof(Serilog.Events.LogEventPropertyValue), 
                        new Type[] {
                            typeof(TState), 
                            typeof(Serilog.Events.DictionaryValue)});
            }
        }
        
        /// <summary>
        /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitScalarValue(TState, Serilog.Events.ScalarValue) into the shim.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue> VisitScalarValueT0ScalarValue {
            // Per-instance shim taking the state and a ScalarValue.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitScalarValue", 36)]
            set {
                // Same registration as VisitDictionaryValue. The type array must list TState, then
                // ScalarValue, in the target's declared order.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventPropertyValueRewriter<TState>), Instance, "VisitScalarValue", typeof(Serilog.Events.LogEventPropertyValue), 
                        new Type[] {
                            typeof(TState), 
                            typeof(Serilog.Events.ScalarValue)});
            }
        }
        
        /// <summary>
        /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitSequenceValue(TState, Serilog.Events.SequenceValue) into the shim.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.SequenceValue, Serilog.Events.LogEventPropertyValue> VisitSequenceValueT0SequenceValue {
            // Per-instance shim taking the state and a SequenceValue.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitSequenceValue", 36)]
            set {
                // Uncurrify supplies the leading rewriter parameter. Instance ties the detour to
                // the wrapped object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.SequenceValue, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventPropertyValueRewriter<TState>), Instance, "VisitSequenceValue", typeof(Serilog.Events.LogEventPropertyValue), 
                        new Type[] {
                            typeof(TState), 
                            typeof(Serilog.Events.SequenceValue)});
            }
        }
        
        /// <summary>
        /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitStructureValue(TState, Serilog.Events.StructureValue) into the shim.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.StructureValue, Serilog.Events.LogEventPropertyValue> VisitStructureValueT0StructureValue {
            // Per-instance shim taking the state and a StructureValue.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitStructureValue", 36)]
            set {
                // Selected by name together with the (TState, StructureValue) parameter list and
                // the LogEventPropertyValue return type.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.StructureValue, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventPropertyValueRewriter<TState>), Instance, "VisitStructureValue", typeof(Serilog.Events.LogEventPropertyValue), 
                        new Type[] {
                            typeof(TState), 
                            typeof(Serilog.Events.StructureValue)});
            }
        }
        
        /// <summary>
        /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitUnsupportedValue(TState, Serilog.Events.LogEventPropertyValue) into the shim.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, Serilog.Events.LogEventPropertyValue> VisitUnsupportedValueT0LogEventPropertyValue {
            // Here the second delegate argument is the base LogEventPropertyValue type rather than
            // one of the concrete value classes.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitUnsupportedValue", 36)]
            set {
                // Both the second parameter type and the return type are LogEventPropertyValue, so
                // the array reads (TState, LogEventPropertyValue).
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.LogEventPropertyValue, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventPropertyValueRewriter<TState>), Instance, "VisitUnsupportedValue", typeof(Serilog.Events.LogEventPropertyValue), 
                        new Type[] {
                            typeof(TState), 
                            typeof(Serilog.Events.LogEventPropertyValue)});
            }
        }
        
        /// <summary>
        /// Provides access to all instances shims.
        /// </summary>
        public static class AllInstances {
            /// <summary>
            /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitDictionaryValue(TState, Serilog.Events.DictionaryValue) into the shim.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.DictionaryValue, Serilog.Events.LogEventPropertyValue> VisitDictionaryValueT0DictionaryValue {
                // Unlike the instance property, this delegate takes the rewriter as its first
                // argument, so one delegate can handle any rewriter and tell them apart.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitDictionaryValue", 36)]
                set {
                    // The delegate already has the instance parameter, so it is passed without
                    // Uncurrify. default(...) supplies null where the instance properties pass
                    // Instance.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), "VisitDictionaryValue", typeof(Serilog.Events.LogEventPropertyValue), 
                            new Type[] {
                                typeof(TState), 
                                typeof(Serilog.Events.DictionaryValue)});
                }
            }
            
            /// <summary>
            /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitScalarValue(TState, Serilog.Events.ScalarValue) into the shim.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue> VisitScalarValueT0ScalarValue {
                // Static counterpart of the per-instance ScalarValue shim, receiving the rewriter
                // first.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitScalarValue", 36)]
                set {
                    // Passed directly, with null as the instance and (TState, ScalarValue)
                    // selecting the overload.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), "VisitScalarValue", typeof(Serilog.Events.LogEventPropertyValue), 
                            new Type[] {
                                typeof(TState), 
                                typeof(Serilog.Events.ScalarValue)});
                }
            }
            
            /// <summary>
            /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitSequenceValue(TState, Serilog.Events.SequenceValue) into the shim.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.SequenceValue, Serilog.Events.LogEventPropertyValue> VisitSequenceValueT0SequenceValue {
                // Static counterpart of the per-instance SequenceValue shim.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitSequenceValue", 36)]
                set {
                    // No Uncurrify step, because the rewriter is already the delegate's first
                    // parameter.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), "VisitSequenceValue", typeof(Serilog.Events.LogEventPropertyValue), 
                            new Type[] {
                                typeof(TState), 
                                typeof(Serilog.Events.SequenceValue)});
                }
            }
            
            /// <summary>
            /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitStructureValue(TState, Serilog.Events.StructureValue) into the shim.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.StructureValue, Serilog.Events.LogEventPropertyValue> VisitStructureValueT0StructureValue {
                // Static counterpart of the per-instance StructureValue shim.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitStructureValue", 36)]
                set {
                    // Null instance, and the (TState, StructureValue) parameter list selects the
                    // overload.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), "VisitStructureValue", typeof(Serilog.Events.LogEventPropertyValue), 
                            new Type[] {
                                typeof(TState), 
                                typeof(Serilog.Events.StructureValue)});
                }
            }
            
            /// <summary>
            /// Sets an arbitrary implementation of Serilog.Data.LogEventPropertyValueRewriter`1.VisitUnsupportedValue(TState, Serilog.Events.LogEventPropertyValue) into the shim.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValueRewriter<TState>, TState, Serilog.Events.LogEventPropertyValue, Serilog.Events.LogEventPropertyValue> VisitUnsupportedValueT0LogEventPropertyValue {
                // Static counterpart of VisitUnsupportedValue; the rewriter comes first, then the
                // state and the value.
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("VisitUnsupportedValue", 36)]
                set {
                    // The LogEventPropertyValue return type and parameter type select this
                    // overload, as in the instance form.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValueRewriter<TState>), default(LogEventPropertyValueRewriter<TState>), "VisitUnsupportedValue", typeof(Serilog.Events.LogEventPropertyValue), 
                            new Type[] {
                                typeof(TState), 
                                typeof(Serilog.Events.LogEventPropertyValue)});
                }
            }
        }
    }
}
