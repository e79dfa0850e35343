using System;
using System.Collections.Generic;

namespace IS.Foundation
{
    /// <summary>
    /// A finite state machine over states and events declared by the derived class TSelf. Each
    /// state holds its own transitions (When); an event the current state has no transition for
    /// is ignored. A transition runs the exit action of the state left, then the entry action of
    /// the state entered (also when a state is entered again); the event's args reach both.
    /// </summary>
    public class StateMachine<TSelf> where TSelf : StateMachine<TSelf>
    {
        #region Fields

        private readonly object m_SyncObject = new object();
        private State m_CurrentState;
        private State m_PreviousState;

        #endregion

        #region Properties

        public State CurrentState
        {
            get { return m_CurrentState; }
        }

        public State PreviousState
        {
            get { return m_PreviousState; }
        }

        #endregion

        #region Constructor

        public StateMachine(State initial)
        {
            m_CurrentState = initial;
        }

        #endregion

        #region Methods

        public void EventHappens(Event e, object args = null)
        {
            lock (m_SyncObject)
            {
                State current = m_CurrentState;
                Func<TSelf, State, Event, State> transition;
                if (current == null || !current.TryGetTransition(e, out transition))
                {
                    return;
                }
                State next = transition((TSelf)this, current, e);
                if (next == null)
                {
                    return;
                }
                current.Exit((TSelf)this, next, e, args);
                m_PreviousState = current;
                m_CurrentState = next;
                next.Enter((TSelf)this, e, current, args);
            }
        }

        #endregion

        #region Support Classes

        public class Event
        {
            private readonly string m_Name;

            public Event(string name)
            {
                m_Name = name;
            }

            public override string ToString()
            {
                return m_Name;
            }
        }

        /// <summary>
        /// onEnter gets (machine, event, state left, args), onExit gets (machine, state entered,
        /// event, args).
        /// </summary>
        public class State
        {
            private readonly string m_Name;
            private readonly Action<TSelf, Event, State, object> m_OnEnter;
            private readonly Action<TSelf, State, Event, object> m_OnExit;
            private readonly Dictionary<Event, Func<TSelf, State, Event, State>> m_Transitions = new Dictionary<Event, Func<TSelf, State, Event, State>>();

            public State(string name)
                : this(name, null, null)
            {
            }

            public State(string name, Action<TSelf, Event, State, object> onEnter, Action<TSelf, State, Event, object> onExit = null)
            {
                m_Name = name;
                m_OnEnter = onEnter;
                m_OnExit = onExit;
            }

            /// <summary>
            /// Sets what event e leads to from this state (a later call for the same event
            /// replaces it); transition returns the next state, or null to stay.
            /// </summary>
            public State When(Event e, Func<TSelf, State, Event, State> transition)
            {
                lock (m_Transitions)
                {
                    m_Transitions[e] = transition;
                }
                return this;
            }

            internal bool TryGetTransition(Event e, out Func<TSelf, State, Event, State> transition)
            {
                lock (m_Transitions)
                {
                    return m_Transitions.TryGetValue(e, out transition);
                }
            }

            internal void Enter(TSelf machine, Event e, State from, object args)
            {
                m_OnEnter?.Invoke(machine, e, from, args);
            }

            internal void Exit(TSelf machine, State to, Event e, object args)
            {
                m_OnExit?.Invoke(machine, to, e, args);
            }

            public override string ToString()
            {
                return m_Name;
            }
        }

        #endregion
    }
}
