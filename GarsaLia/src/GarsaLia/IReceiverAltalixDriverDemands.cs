using GarsaLia.DataContract;

namespace GarsaLia
{
    /// <summary>
    /// Has to be inherited by upper class that supports IReceiverAltalixDriverDemands
    /// </summary>
    public interface IReceiverAltalixDriverDemands
    {
        /// <summary>
        /// Called by AltalixWcfFeedbackService when the service receives message
        /// </summary>
        /// <param name="sendAltalixDriverDemandsRequest">Received request with the driver demands</param>
        /// <returns>Result of processing the demands</returns>
        int OnRecieveAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest);
    }
}
