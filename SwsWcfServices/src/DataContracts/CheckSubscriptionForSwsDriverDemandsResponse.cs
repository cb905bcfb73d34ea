/*
 * WCF response that reports a single liveness flag, IsAlive, beside the common response fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;
using SwsCommon.Models;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class CheckSubscriptionForSwsDriverDemandsResponse : WcfCommonResponse
    {
        [DataMember]
        public bool IsAlive { get; set; }
    }
}
