// Stands in for Microsoft.QualityTools.Testing.Fakes.FakesDelegates: the generic delegate types that
// the generated stubs and shims of Serilog.Fakes and WebSocketSharp.Fakes use for their hooks (only the last one or two parameters of
// OutFunc/OutOutFunc are out parameters).
namespace Microsoft.QualityTools.Testing.Fakes
{
    public static class FakesDelegates
    {
        public delegate void Action();
        public delegate void Action<T1>(T1 arg1);
        public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
        public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
        public delegate void Action<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        public delegate void Action<T1, T2, T3, T4, T5>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);
        public delegate void Action<T1, T2, T3, T4, T5, T6>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6);
        public delegate void Action<T1, T2, T3, T4, T5, T6, T7>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, T7 arg7);

        public delegate TResult Func<TResult>();
        public delegate TResult Func<T1, TResult>(T1 arg1);
        public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
        public delegate TResult Func<T1, T2, T3, TResult>(T1 arg1, T2 arg2, T3 arg3);
        public delegate TResult Func<T1, T2, T3, T4, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        public delegate TResult Func<T1, T2, T3, T4, T5, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);

        public delegate TResult OutFunc<TOut, TResult>(out TOut arg1);
        public delegate TResult OutFunc<T1, TOut, TResult>(T1 arg1, out TOut arg2);
        public delegate TResult OutFunc<T1, T2, TOut, TResult>(T1 arg1, T2 arg2, out TOut arg3);
        public delegate TResult OutFunc<T1, T2, T3, TOut, TResult>(T1 arg1, T2 arg2, T3 arg3, out TOut arg4);
        public delegate TResult OutFunc<T1, T2, T3, T4, TOut, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, out TOut arg5);
        public delegate TResult OutFunc<T1, T2, T3, T4, T5, TOut, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, out TOut arg6);

        public delegate TResult OutOutFunc<T1, TOut1, TOut2, TResult>(T1 arg1, out TOut1 arg2, out TOut2 arg3);
        public delegate TResult OutOutFunc<T1, T2, TOut1, TOut2, TResult>(T1 arg1, T2 arg2, out TOut1 arg3, out TOut2 arg4);
    }
}
