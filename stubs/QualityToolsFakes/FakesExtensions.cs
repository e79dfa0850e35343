// Stands in for Microsoft.QualityTools.Testing.Fakes.FakesExtensions: Uncurrify turns the delegate of an
// instance shim, written without the instance, into one that takes the instance first and ignores it.
// The first type argument is the shimmed type; the others name the delegate's own parameters and result,
// which are read from the delegate itself.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.QualityTools.Testing.Fakes
{
    public static class FakesExtensions
    {
        public static Delegate Uncurrify<TThis>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1, T2>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1, T2, T3>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1, T2, T3, T4>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1, T2, T3, T4, T5>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        public static Delegate Uncurrify<TThis, T1, T2, T3, T4, T5, T6>(this Delegate shim)
        {
            return Uncurrify(typeof(TThis), shim);
        }

        private static Delegate Uncurrify(Type thisType, Delegate shim)
        {
            if (shim == null)
            {
                return null;
            }
            MethodInfo invoke = shim.GetType().GetMethod("Invoke");
            ParameterExpression self = Expression.Parameter(thisType, "instance");
            ParameterExpression[] args = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Type[] signature = new[] { thisType }
                .Concat(args.Select(a => a.IsByRef ? a.Type.MakeByRefType() : a.Type))
                .Concat(new[] { invoke.ReturnType }).ToArray();
            Expression call = Expression.Call(Expression.Constant(shim), invoke, args);
            return Expression.Lambda(Expression.GetDelegateType(signature), call, new[] { self }.Concat(args)).Compile();
        }
    }
}
