/*
 * Internal contract for reading a driver demand and sending the needed action for it, using
 * request and response types from a feedback client reference.
 */
using SwsWcfFeedbackClients.GarsaLiaReference;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.InternalInterfaces
{
    public interface IDriverGetDemandManager
    {
        SwsDriverDemand GetSwsDriverDemand();

        SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(
            SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest);
    }
}
