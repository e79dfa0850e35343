// Stands in for Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime. It keeps every shim delegate it is
// given in a table keyed by (type, member, instance), where the member is its name, binding, generic type
// arguments, parameter types and return type, and a null instance stands for all instances. A null
// delegate removes the entry. It detours nothing: redirecting the calls is the work of the Fakes host
// process, which is not rebuilt here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    public static class ShimRuntime
    {
        #region Fields
        private static readonly Dictionary<ShimKey, Delegate> s_shims = new Dictionary<ShimKey, Delegate>();
        #endregion

        #region Set
        public static void SetShimPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, instance, BindingFlags.Public | BindingFlags.Instance, name, Type.EmptyTypes, returnType, parameterTypes);
        }

        public static void SetShimNonPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, instance, BindingFlags.NonPublic | BindingFlags.Instance, name, Type.EmptyTypes, returnType, parameterTypes);
        }

        public static void SetShimPublicStatic(Delegate shim, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, null, BindingFlags.Public | BindingFlags.Static, name, Type.EmptyTypes, returnType, parameterTypes);
        }

        public static void SetShimNonPublicStatic(Delegate shim, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, null, BindingFlags.NonPublic | BindingFlags.Static, name, Type.EmptyTypes, returnType, parameterTypes);
        }

        public static void SetGenericShimPublicStatic(Delegate shim, Type type, string name, Type[] typeArguments, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, null, BindingFlags.Public | BindingFlags.Static, name, typeArguments, returnType, parameterTypes);
        }

        public static void SetGenericShimNonPublicStatic(Delegate shim, Type type, string name, Type[] typeArguments, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, null, BindingFlags.NonPublic | BindingFlags.Static, name, typeArguments, returnType, parameterTypes);
        }

        public static void SetGenericShimPublicInstance(Delegate shim, Type type, object instance, string name, Type[] typeArguments, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, instance, BindingFlags.Public | BindingFlags.Instance, name, typeArguments, returnType, parameterTypes);
        }

        public static void SetGenericShimNonPublicInstance(Delegate shim, Type type, object instance, string name, Type[] typeArguments, Type returnType, params Type[] parameterTypes)
        {
            Set(shim, type, instance, BindingFlags.NonPublic | BindingFlags.Instance, name, typeArguments, returnType, parameterTypes);
        }
        #endregion

        #region Bind
        /// <summary>
        /// Shims every method of TInterface on the shim's instance with a delegate that calls the same
        /// method on target instead.
        /// </summary>
        public static void Bind<TTarget, TShim, TInterface>(TShim shim, TInterface target)
            where TShim : ShimBase<TTarget>
        {
            if (shim == null)
            {
                throw new ArgumentNullException("shim");
            }
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            InterfaceMapping map = typeof(TTarget).GetInterfaceMap(typeof(TInterface));
            for (int i = 0; i < map.InterfaceMethods.Length; i++)
            {
                MethodInfo method = map.InterfaceMethods[i];
                if (method.IsGenericMethodDefinition)
                {
                    continue;
                }
                ParameterExpression self = Expression.Parameter(typeof(TTarget), "instance");
                ParameterExpression[] args = method.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                Expression call = Expression.Call(Expression.Constant(target, typeof(TInterface)), method, args);
                Delegate redirect = Expression.Lambda(call, new[] { self }.Concat(args)).Compile();
                MethodInfo implementation = map.TargetMethods[i];
                Set(redirect, typeof(TTarget), shim.Instance, BindingFlags.Instance | (implementation.IsPublic ? BindingFlags.Public : BindingFlags.NonPublic),
                    implementation.Name, Type.EmptyTypes, method.ReturnType, method.GetParameters().Select(p => p.ParameterType).ToArray());
            }
        }
        #endregion

        #region Table
        /// <summary>
        /// Unlike Microsoft Fakes, where registering a shim outside a ShimsContext throws and
        /// disposing that context drops every shim, this stub accepts a delegate at any time and
        /// keeps it in the process-wide table until a null delegate for the same key removes it.
        /// </summary>
        private static void Set(Delegate shim, Type type, object instance, BindingFlags binding, string name, Type[] typeArguments, Type returnType, Type[] parameterTypes)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            string member = string.Format("{0} {1}{2}({3}) {4}", binding, name,
                typeArguments != null && typeArguments.Length > 0 ? "<" + string.Join(",", typeArguments.Select(t => t.FullName)) + ">" : "",
                string.Join(",", (parameterTypes ?? Type.EmptyTypes).Select(t => t.FullName)), returnType);
            ShimKey key = new ShimKey(type, member, instance);
            lock (s_shims)
            {
                if (shim == null)
                {
                    s_shims.Remove(key);
                }
                else
                {
                    s_shims[key] = shim;
                }
            }
        }

        private struct ShimKey : IEquatable<ShimKey>
        {
            private readonly Type m_type;
            private readonly string m_member;
            private readonly object m_instance;

            public ShimKey(Type type, string member, object instance)
            {
                m_type = type;
                m_member = member;
                m_instance = instance;
            }

            public bool Equals(ShimKey other)
            {
                return m_type == other.m_type && m_member == other.m_member && ReferenceEquals(m_instance, other.m_instance);
            }

            public override bool Equals(object obj)
            {
                return obj is ShimKey && Equals((ShimKey)obj);
            }

            public override int GetHashCode()
            {
                return (m_type.GetHashCode() * 31 + m_member.GetHashCode()) * 31 + (m_instance == null ? 0 : RuntimeHelpers.GetHashCode(m_instance));
            }
        }
        #endregion
    }
}
