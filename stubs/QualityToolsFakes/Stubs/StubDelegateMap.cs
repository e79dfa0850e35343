// Stands in for Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap: the hooks of a generic stub
// method, one delegate per set of type arguments. A struct, so that a field nothing was registered in is
// an empty map. Concat returns a new map; a later delegate of the same type replaces the earlier one.
using System;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public struct StubDelegateMap
    {
        private readonly Delegate[] m_delegates;

        private StubDelegateMap(Delegate[] delegates)
        {
            m_delegates = delegates;
        }

        public static StubDelegateMap Concat(StubDelegateMap map, Delegate stub)
        {
            if (stub == null)
            {
                throw new ArgumentNullException("stub");
            }
            Delegate[] old = map.m_delegates ?? new Delegate[0];
            Delegate[] delegates = Array.FindAll(old, d => d.GetType() != stub.GetType());
            Array.Resize(ref delegates, delegates.Length + 1);
            delegates[delegates.Length - 1] = stub;
            return new StubDelegateMap(delegates);
        }

        public bool TryGetValue<TDelegate>(out TDelegate stub)
        {
            if (m_delegates != null)
            {
                foreach (Delegate d in m_delegates)
                {
                    if (d is TDelegate)
                    {
                        stub = (TDelegate)(object)d;
                        return true;
                    }
                }
            }
            stub = default(TDelegate);
            return false;
        }
    }
}
