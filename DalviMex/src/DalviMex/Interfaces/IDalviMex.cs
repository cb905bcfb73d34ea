/*
 * Declares the contract by which an engine updates a behaviour state from a batch of newly arrived
 * session events.
 */
using SwsCommon.DataContracts;

namespace DalviMex.Interfaces
{
    public interface IDalviMex
    {
        void AnalyzeNewEvents(BehaviourStateBase behaviourState, SwsEventOfSession[] newEvents);
    }
}
