/*
 * Carries a batch of driver demands and a test flag; the service hands the whole request to the
 * receiver unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace GarsaLia.DataContract
{
    [DataContract]
    public class SendAltalixDriverDemandsRequest
    {
        /// <summary>
        /// Test call if IsTestRequest = true
        /// </summary>
        [DataMember]
        public Boolean IsTestRequest { get; set; }

        [DataMember]
        public AltalixDriverDemand[] AltalixDriverDemands { get; set; }
    }
}
