using System.ServiceModel;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.Contracts
{
    /// <summary>
    /// Service contract for treatment driver demand
    /// </summary>
    [ServiceContract]
    public interface ISwsActionByDriverDemandService
    {
        #region Public methods

        /// <summary>
        /// Send our behaviour for driver demand
        /// </summary>
        /// <param name="sendNeededActionByDriverDemandRequest"> Request to send our route</param>
        /// <returns>Information about success</returns>
        [OperationContract]
        SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest);

        /// <summary>
        /// Subscribes to driver demands
        /// </summary>
        /// <param name="subscribeForSwsDriverDemandsRequest"> Driver demand </param>
        /// <returns>Information about success</returns>
        [OperationContract]
        SubscribeForSwsDriverDemandsResponse SubscribeForSwsDriverDemands(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest);

        /// <summary>
        /// Check the subscription for SWS driver demands.
        /// </summary>
        /// <param name="checkSubscriptionForSwsDriverDemandsRequest"> Request for cheking subscription for driver demands.</param>
        /// <returns>Information about success</returns>
        [OperationContract]
        CheckSubscriptionForSwsDriverDemandsResponse CheckSubscriptionForSwsDriverDemands(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest);

        /// <summary>
        /// Unsubscribe for driver demands
        /// </summary>
        /// <param name="unSubscribeForSwsDriverDemandsRequest"> Unsubscribe request </param>
        /// <returns>Information about success</returns>
        [OperationContract]
        UnSubscribeForSwsDriverDemandsResponse UnSubscribeForSwsDriverDemands(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest);

        #endregion
    }
}
