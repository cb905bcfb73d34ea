using SwsWcfFeedbackClients.GarsaLiaReference;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Demand manager without a driver: the driver never asks for a decision, and an answer is only
    /// echoed back.
    /// </summary>
    public class DriverGetDemandManagerStub : IDriverGetDemandManager
    {
        public SwsDriverDemand GetSwsDriverDemand()
        {
            return null;
        }

        public SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(
            SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest)
        {
            return new SendNeededActionByDriverDemandResponse
            {
                DriverDemandId = sendNeededActionByDriverDemandRequest.DriverDemandId,
                ActionByUserDecigion = sendNeededActionByDriverDemandRequest.ActionByUserDecigion
            };
        }
    }
}
