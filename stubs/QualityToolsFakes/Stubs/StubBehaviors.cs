// Stands in for Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors and StubObservers. The current stub
// behaviour is the default-value one: a member without a delegate returns default(T), leaves ref values as
// they are, and a property with getter and setter keeps its value in a backing field starting at default(T).
// No observer is installed globally, so a stub's own observer (or none) is the current one.
namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public static class StubBehaviors
    {
        private static readonly IStubBehavior s_current = new DefaultValueStubBehavior();

        public static IStubBehavior GetValueOrCurrent(IStubBehavior behavior)
        {
            return behavior ?? s_current;
        }

        private sealed class DefaultValueStubBehavior : IStubBehavior
        {
            public TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub
            {
                return default(TResult);
            }

            public void VoidResult<TStub>(TStub target, string name) where TStub : IStub
            {
            }

            public void ValueAtReturn<TStub, TValue>(TStub target, string name, out TValue value) where TStub : IStub
            {
                value = default(TValue);
            }

            public void ValueAtEnterAndReturn<TStub, TValue>(TStub target, string name, ref TValue value) where TStub : IStub
            {
            }

            public bool TryGetValue<TValue>(object name, out TValue value)
            {
                value = default(TValue);
                return true;
            }
        }
    }

    public static class StubObservers
    {
        public static IStubObserver GetValueOrCurrent(IStubObserver observer)
        {
            return observer;
        }
    }
}
