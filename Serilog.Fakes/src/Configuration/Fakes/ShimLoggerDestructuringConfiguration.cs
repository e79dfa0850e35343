/*
 * Lets tests detour the members of LoggerDestructuringConfiguration, namely its non-public
 * constructor and the AsScalar, ByTransforming, ByTransformingWhere, ToMaximumDepth and With
 * overloads, through the Microsoft Fakes shim runtime. Every member passes ShimRuntime a delegate
 * plus the declaring type, member name, return type and parameter types, and generic targets also
 * pass their type arguments, so exactly one closed method is detoured. Per-instance members are
 * bound to base.Instance after Uncurrify adapts the caller's delegate to take the instance as its
 * first argument. AllInstances and the constructor setter pass null and so reach every instance.
 * Behavior governs members that have no detour of their own.
 */
namespace Serilog.Configuration.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Core;

    /// <summary>Shim for type <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration" />.</summary>
    [ShimClass(typeof(LoggerDestructuringConfiguration))]
    [DebuggerNonUserCode, DebuggerDisplay("Shim of LoggerDestructuringConfiguration")]
    public class ShimLoggerDestructuringConfiguration : ShimBase<LoggerDestructuringConfiguration>
    {
        /// <summary>Initializes a new instance of the <see cref="ShimLoggerDestructuringConfiguration" /> class.</summary>
        public ShimLoggerDestructuringConfiguration()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimLoggerDestructuringConfiguration" /> class.</summary>
        /// <param name="instance">The actual instance that is encapsulated by the shim.</param>
        public ShimLoggerDestructuringConfiguration(global::Serilog.Configuration.LoggerDestructuringConfiguration instance) : 
            base(instance)
        {
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.AsScalar{TScalar}()" />.</summary>
        [ShimMethod("AsScalar", BindingFlags.Instance | BindingFlags.Public)]
        public void AsScalarOf1<TScalar>(FakesDelegates.Func<LoggerConfiguration> shim)
        {
            // The empty parameter-type array selects the parameterless generic AsScalar<TScalar>()
            // rather than AsScalar(Type); new[] { typeof(TScalar) } limits the detour to that one
            // closed form, so AsScalar<A> and AsScalar<B> need separate calls. Uncurrify adds the
            // instance as the delegate's first parameter, and base.Instance restricts the detour
            // to the wrapped object.
            ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, LoggerConfiguration>(shim), typeof(LoggerDestructuringConfiguration), base.Instance, "AsScalar", new[] { typeof(TScalar) }, typeof(LoggerConfiguration), new Type[0]);
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.AsScalar(global::System.Type)" />.</summary>
        public FakesDelegates.Func<Type, LoggerConfiguration> AsScalarType
        {
            [ShimMethod("AsScalar", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Non-generic AsScalar taking the Type as an argument; the { typeof(Type) } array
                // keeps it apart from the generic parameterless overload above, so shimming one
                // does not affect the other.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, Type, LoggerConfiguration>(value), typeof(LoggerDestructuringConfiguration), base.Instance, "AsScalar", typeof(LoggerConfiguration), new Type[] { typeof(Type) });
            }
        }

        /// <summary>Attaches the current-proxy behavior to this type.</summary>
        public static void BehaveAsCurrent()
        {
            // Routed through the Behavior setter, so the CurrentProxy behavior is attached to the
            // type as a whole, not to base.Instance.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Attaches the not-implemented behavior to this type.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Same type-wide attachment as BehaveAsCurrent, with the NotImplemented behavior
            // instead.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Sets the behavior attached to this type.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // Keyed only by typeof(LoggerDestructuringConfiguration), so it does not depend on
                // which object this shim wraps; the property is set-only and cannot be read back.
                ShimBehaviors.AttachToType(typeof(LoggerDestructuringConfiguration), value);
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ByTransforming{TValue}(global::System.Func{TValue,object})" />.</summary>
        [ShimMethod("ByTransforming", BindingFlags.Instance | BindingFlags.Public)]
        public void ByTransformingOf1FuncOfM0Object<TValue>(FakesDelegates.Func<Func<TValue, object>, LoggerConfiguration> shim)
        {
            // TValue appears twice: as the method's type argument and inside the parameter type
            // Func<TValue, object>. Both arrays must use the same TValue for the lookup to match
            // the closed method, e.g. TValue = string gives type arguments { string } and
            // parameters { Func<string, object> }.
            ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, Func<TValue, object>, LoggerConfiguration>(shim), typeof(LoggerDestructuringConfiguration), base.Instance, "ByTransforming", new[] { typeof(TValue) }, typeof(LoggerConfiguration), new Type[] { typeof(Func<TValue, object>) });
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ByTransformingWhere{TValue}(global::System.Func{global::System.Type,bool},global::System.Func{TValue,object})" />.</summary>
        [ShimMethod("ByTransformingWhere", BindingFlags.Instance | BindingFlags.Public)]
        public void ByTransformingWhereOf1FuncOfTypeBooleanFuncOfM0Object<TValue>(FakesDelegates.Func<Func<Type, bool>, Func<TValue, object>, LoggerConfiguration> shim)
        {
            // Two parameters, the Func<Type, bool> filter first and then the Func<TValue, object>
            // transform; the parameter-type array must keep that order, since it has to match
            // ByTransformingWhere's signature exactly.
            ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, Func<Type, bool>, Func<TValue, object>, LoggerConfiguration>(shim), typeof(LoggerDestructuringConfiguration), base.Instance, "ByTransformingWhere", new[] { typeof(TValue) }, typeof(LoggerConfiguration), new Type[] { typeof(Func<Type, bool>), typeof(Func<TValue, object>) });
        }

        /// <summary>Sets the type-shim constructor <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.LoggerDestructuringConfiguration(global::Serilog.LoggerConfiguration, global::System.Action{global::System.Type},global::System.Action{global::Serilog.Core.IDestructuringPolicy},global::System.Action{int})" />.</summary>
        public static FakesDelegates.Action<LoggerDestructuringConfiguration, LoggerConfiguration, Action<Type>, Action<IDestructuringPolicy>, Action<int>> ConstructorLoggerConfigurationActionOfTypeActionOfIDestructuringPolicyActionOfInt32
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Static because no instance exists before a constructor runs; null is passed as
                // the instance, and the delegate receives the object under construction first,
                // then the LoggerConfiguration and the three callbacks in declaration order.
                // BindingFlags.NonPublic on the attribute and SetShimNonPublicInstance both
                // reflect that the constructor is not public.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(LoggerDestructuringConfiguration), null, ".ctor", typeof(void), new Type[] { typeof(LoggerConfiguration), typeof(Action<Type>), typeof(Action<IDestructuringPolicy>), typeof(Action<int>) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ToMaximumDepth(int)" />.</summary>
        public FakesDelegates.Func<int, LoggerConfiguration> ToMaximumDepthInt32
        {
            [ShimMethod("ToMaximumDepth", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Detours ToMaximumDepth(int) for the wrapped object only; the shim receives the
                // requested depth unchanged and its returned LoggerConfiguration is what the
                // caller gets back.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, int, LoggerConfiguration>(value), typeof(LoggerDestructuringConfiguration), base.Instance, "ToMaximumDepth", typeof(LoggerConfiguration), new Type[] { typeof(int) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.With(global::Serilog.Core.IDestructuringPolicy[])" />.</summary>
        public FakesDelegates.Func<IDestructuringPolicy[], LoggerConfiguration> WithIDestructuringPolicyArray
        {
            [ShimMethod("With", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The parameter type is the array type IDestructuringPolicy[], which is how the
                // With(params ...) overload is declared; the detour therefore sees all policies as
                // one array, and the generic parameterless With<T>() remains a separate target.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, IDestructuringPolicy[], LoggerConfiguration>(value), typeof(LoggerDestructuringConfiguration), base.Instance, "With", typeof(LoggerConfiguration), new Type[] { typeof(IDestructuringPolicy[]) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.With{TDestructuringPolicy}()" />.</summary>
        [ShimMethod("With", BindingFlags.Instance | BindingFlags.Public)]
        public void WithOf1<TDestructuringPolicy>(FakesDelegates.Func<LoggerConfiguration> shim) where TDestructuringPolicy : global::Serilog.Core.IDestructuringPolicy, new()
        {
            // The empty parameter array selects With<TDestructuringPolicy>() over
            // With(IDestructuringPolicy[]); the type-argument array limits the detour to the
            // single policy type given, so each policy type shimmed needs its own call.
            ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<LoggerDestructuringConfiguration, LoggerConfiguration>(shim), typeof(LoggerDestructuringConfiguration), base.Instance, "With", new[] { typeof(TDestructuringPolicy) }, typeof(LoggerConfiguration), new Type[0]);
        }

        /// <summary>Type-shim attached to all allocated instances of parent type.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.AsScalar{TScalar}()" />.</summary>
            [ShimMethod("AsScalar", BindingFlags.Instance | BindingFlags.Public)]
            public static void AsScalarOf1<TScalar>(FakesDelegates.Func<LoggerDestructuringConfiguration, LoggerConfiguration> shim)
            {
                // No Uncurrify because the delegate already takes LoggerDestructuringConfiguration
                // first; null as the instance spreads the detour to every object, while
                // typeof(TScalar) still limits it to one closed AsScalar.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerDestructuringConfiguration), null, "AsScalar", new[] { typeof(TScalar) }, typeof(LoggerConfiguration), new Type[0]);
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.AsScalar(global::System.Type)" />.</summary>
            public static FakesDelegates.Func<LoggerDestructuringConfiguration, Type, LoggerConfiguration> AsScalarType
            {
                [ShimMethod("AsScalar", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All-instances form of the AsScalar(Type) shim; the instance reaches the
                    // delegate as its first argument instead of being fixed by base.Instance.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerDestructuringConfiguration), null, "AsScalar", typeof(LoggerConfiguration), new Type[] { typeof(Type) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ByTransforming{TValue}(global::System.Func{TValue,object})" />.</summary>
            [ShimMethod("ByTransforming", BindingFlags.Instance | BindingFlags.Public)]
            public static void ByTransformingOf1FuncOfM0Object<TValue>(FakesDelegates.Func<LoggerDestructuringConfiguration, Func<TValue, object>, LoggerConfiguration> shim)
            {
                // Applies to every instance but only to ByTransforming closed over this TValue;
                // the parameter array repeats TValue inside Func<TValue, object> so the signature
                // lookup matches.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerDestructuringConfiguration), null, "ByTransforming", new[] { typeof(TValue) }, typeof(LoggerConfiguration), new Type[] { typeof(Func<TValue, object>) });
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ByTransformingWhere{TValue}(global::System.Func{global::System.Type,bool},global::System.Func{TValue,object})" />.</summary>
            [ShimMethod("ByTransformingWhere", BindingFlags.Instance | BindingFlags.Public)]
            public static void ByTransformingWhereOf1FuncOfTypeBooleanFuncOfM0Object<TValue>(FakesDelegates.Func<LoggerDestructuringConfiguration, Func<Type, bool>, Func<TValue, object>, LoggerConfiguration> shim)
            {
                // All-instances form of ByTransformingWhere; the filter and transform parameter
                // types keep the method's declared order behind the leading instance argument.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerDestructuringConfiguration), null, "ByTransformingWhere", new[] { typeof(TValue) }, typeof(LoggerConfiguration), new Type[] { typeof(Func<Type, bool>), typeof(Func<TValue, object>) });
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.ToMaximumDepth(int)" />.</summary>
            public static FakesDelegates.Func<LoggerDestructuringConfiguration, int, LoggerConfiguration> ToMaximumDepthInt32
            {
                [ShimMethod("ToMaximumDepth", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Every instance's ToMaximumDepth(int) is detoured; the shim receives the
                    // instance and then the requested depth.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerDestructuringConfiguration), null, "ToMaximumDepth", typeof(LoggerConfiguration), new Type[] { typeof(int) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.With(global::Serilog.Core.IDestructuringPolicy[])" />.</summary>
            public static FakesDelegates.Func<LoggerDestructuringConfiguration, IDestructuringPolicy[], LoggerConfiguration> WithIDestructuringPolicyArray
            {
                [ShimMethod("With", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All-instances form of With(IDestructuringPolicy[]); the policies still
                    // arrive as one array argument after the instance.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerDestructuringConfiguration), null, "With", typeof(LoggerConfiguration), new Type[] { typeof(IDestructuringPolicy[]) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerDestructuringConfiguration.With{TDestructuringPolicy}()" />.</summary>
            [ShimMethod("With", BindingFlags.Instance | BindingFlags.Public)]
            public static void WithOf1<TDestructuringPolicy>(FakesDelegates.Func<LoggerDestructuringConfiguration, LoggerConfiguration> shim) where TDestructuringPolicy : global::Serilog.Core.IDestructuringPolicy, new()
            {
                // Detours With<TDestructuringPolicy>() on every instance, but only for the policy
                // type given as the type argument; other closed forms of With keep their usual
                // behavior.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerDestructuringConfiguration), null, "With", new[] { typeof(TDestructuringPolicy) }, typeof(LoggerConfiguration), new Type[0]);
            }
        }
    }
}
