using System.Linq;
using DalviMex.Interfaces;
using SwsCommon.DataContracts;

namespace DalviMex
{
    public class SimpleBehaviourEngine : IDalviMex
    {
        public void AnalyzeNewEvents(BehaviourStateBase behaviourState, SwsEventOfSession[] newEvents)
        {
            // Only events of this session count; none leaves the weight unchanged.
            behaviourState.CurrentWeight += (ulong)newEvents.Where(e => e.dwSessionId == behaviourState.SessionId).Sum(e => (long)e.Weight);
        }
    }
}
