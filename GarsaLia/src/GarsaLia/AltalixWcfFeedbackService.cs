/*
 * Exposes a WCF operation that hands each incoming request of driver demands to a receiver object
 * and wraps its result in a response. One service instance serves every call and calls may run
 * concurrently, so the receiver set by InitReceiverAltalixDriverDemands is shared by all of them;
 * until it is set, each call answers with error code -1.
 */
using System;
using System.Linq;
using GarsaLia.DataContract;
using System.ServiceModel;
namespace GarsaLia
{
    /// <summary>
    /// Implements IAltalixWcfFeedbackService<para/>
    /// Can be client for AltalixDriver
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AltalixWcfFeedbackService : IAltalixWcfFeedbackService
    {
        /// <summary>
        /// Null until InitReceiverAltalixDriverDemands runs; a later call replaces it for all
        /// following requests.
        /// </summary>
        IReceiverAltalixDriverDemands _receiverAltalixDriverDemands;
        
        public void InitReceiverAltalixDriverDemands(IReceiverAltalixDriverDemands receiverAltalixDriverDemands)
        {
            _receiverAltalixDriverDemands = receiverAltalixDriverDemands;
        }
        
        public SendAltalixDriverDemandsResponse SendAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest)
        {
            SendAltalixDriverDemandsResponse sendAltalixDriverDemandsResponse = new SendAltalixDriverDemandsResponse();

            if (_receiverAltalixDriverDemands == null)
            {
                // The receiver has not been initialized yet
                sendAltalixDriverDemandsResponse.ErrorCode        = -1;
                sendAltalixDriverDemandsResponse.ErrorDescription = "It is cups";
                return sendAltalixDriverDemandsResponse;
            }

            // The receiver's int result is the error code; an exception from it is reported as -1.
            try
            {
              sendAltalixDriverDemandsResponse.ErrorCode = _receiverAltalixDriverDemands.OnRecieveAltalixDriverDemands(sendAltalixDriverDemandsRequest);
            }

            catch (Exception ex)
            {
                sendAltalixDriverDemandsResponse.ErrorCode        = -1;
                sendAltalixDriverDemandsResponse.ErrorDescription = ex.Message;
            }
          
            // ErrorDescription is set here only on the two -1 paths; otherwise the receiver's code
            // is returned as it is.
            return sendAltalixDriverDemandsResponse;
        }
    }
}
