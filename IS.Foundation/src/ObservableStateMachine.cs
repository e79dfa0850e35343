namespace IS.Foundation
{
    /// <summary>
    /// The base of the collaboration client's state machine. No caller subscribes to the machine,
    /// so it adds nothing to <see cref="StateMachine{TSelf}"/>.
    /// </summary>
    public class ObservableStateMachine<TSelf> : StateMachine<TSelf>
        where TSelf : ObservableStateMachine<TSelf>
    {
        #region Constructor

        public ObservableStateMachine(State initial)
            : base(initial)
        {
        }

        #endregion
    }
}
