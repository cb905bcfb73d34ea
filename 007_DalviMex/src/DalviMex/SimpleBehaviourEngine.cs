using System.Linq;
using DalviMex.Interfaces;
using AltalixCommon.DataContracts;

namespace DalviMex
{
    public class SimpleBehaviourEngine : IDalviMex
    {
        public void AnalyzeNewEvents(BehaviourStateBase behaviourState, AltalixEventOfSession[] newEvents)
        {
            // Only events whose Id matches SessionId count; none leaves the weight unchanged.
            behaviourState.CurrentWeight += (ulong)newEvents.Where(e => e.Id == (long)behaviourState.SessionId).Sum(e => (long)e.Weight);
        }
    }
}
