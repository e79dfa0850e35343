using System;

namespace IS.Foundation
{
    /// <summary>
    /// A state machine that tells its observers each state it enters.
    /// </summary>
    public class ObservableStateMachine<TSelf> : StateMachine<TSelf>, IObservable<StateMachine<TSelf>.State>
        where TSelf : ObservableStateMachine<TSelf>
    {
        #region Fields

        private readonly Observable<State> m_Observable = new Observable<State>();

        #endregion

        #region Constructor

        public ObservableStateMachine(State initial)
            : base(initial)
        {
        }

        #endregion

        #region Methods

        public IDisposable Subscribe(IObserver<State> observer)
        {
            return m_Observable.Subscribe(observer);
        }

        protected override void OnStateChanged(State previous, State current)
        {
            m_Observable.SendMessage(current);
            base.OnStateChanged(previous, current);
        }

        #endregion
    }
}
