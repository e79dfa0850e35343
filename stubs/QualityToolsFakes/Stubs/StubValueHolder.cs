// Stands in for Microsoft.QualityTools.Testing.Fakes.Stubs.StubValueHolder<T>: the backing field that a
// stub's property getter and setter share once the behaviour supplies a starting value.
namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public sealed class StubValueHolder<T>
    {
        private T m_value;

        public StubValueHolder(T value)
        {
            m_value = value;
        }

        public FakesDelegates.Func<T> GetGetter()
        {
            return () => m_value;
        }

        public FakesDelegates.Action<T> GetSetter()
        {
            return value => m_value = value;
        }
    }
}
