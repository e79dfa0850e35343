// Stands in for the stub interfaces of Microsoft.QualityTools.Testing.Fakes.Stubs: IStubBehavior (what a
// stub member does when no delegate is set), IStubObserver (told of every call), IStub, IStub<T>,
// IStubObservable and IPartialStub (a stub that may call the stubbed class's own members).
using System;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public interface IStubBehavior
    {
        TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub;

        void VoidResult<TStub>(TStub target, string name) where TStub : IStub;

        void ValueAtReturn<TStub, TValue>(TStub target, string name, out TValue value) where TStub : IStub;

        void ValueAtEnterAndReturn<TStub, TValue>(TStub target, string name, ref TValue value) where TStub : IStub;

        /// <summary>Supplies the starting value of a property's backing field, if this behaviour keeps one.</summary>
        bool TryGetValue<TValue>(object name, out TValue value);
    }

    public interface IStubObserver
    {
        void Enter(Type stubbedType, Delegate stubCall, params object[] args);
    }

    public interface IStub
    {
        IStubBehavior InstanceBehavior { get; set; }
    }

    public interface IStub<T> : IStub
    {
    }

    public interface IStubObservable
    {
        IStubObserver InstanceObserver { get; set; }
    }

    public interface IPartialStub
    {
        bool CallBase { get; set; }
    }
}
