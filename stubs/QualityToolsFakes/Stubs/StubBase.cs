// Stands in for Microsoft.QualityTools.Testing.Fakes.Stubs.StubBase<T> and StubClassAttribute: the base of
// the stubs of interfaces, holding the instance behaviour and observer, and the marker naming the stubbed type.
using System;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public abstract class StubBase<T> : IStub<T>, IStubObservable
    {
        private IStubBehavior m_instanceBehavior;
        private IStubObserver m_instanceObserver;

        protected StubBase()
        {
        }

        /// <summary>The behaviour for members without a delegate; StubBehaviors' current one while unset.</summary>
        public IStubBehavior InstanceBehavior
        {
            get { return StubBehaviors.GetValueOrCurrent(m_instanceBehavior); }
            set { m_instanceBehavior = value; }
        }

        public IStubObserver InstanceObserver
        {
            get { return StubObservers.GetValueOrCurrent(m_instanceObserver); }
            set { m_instanceObserver = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class StubClassAttribute : Attribute
    {
        public StubClassAttribute(Type stubbedType)
        {
            StubbedType = stubbedType;
        }

        public Type StubbedType { get; }
    }
}
