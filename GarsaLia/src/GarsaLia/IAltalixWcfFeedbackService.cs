/*
 * WCF contract with one operation, implemented by AltalixWcfFeedbackService, through which driver
 * demands are sent in.
 */
using System.ServiceModel;
using GarsaLia.DataContract;

namespace GarsaLia
{
    [ServiceContract]
    public interface IAltalixWcfFeedbackService
    {
        [OperationContract]
        SendAltalixDriverDemandsResponse SendAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest);
    }
}
