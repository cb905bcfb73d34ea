/*
 * Response returning four millisecond timeouts as signed integers: the subscription maximum, the
 * demand minimum, and a minimum and maximum pair for bad feedback.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SubscribeForSwsDriverDemandsResponse : WcfCommonResponse
    {
        [DataMember] public int MaxTimeoutSubscriptionMs { get; set; }
        [DataMember] public int MinDemandTimeoutMs { get; set; }
        [DataMember] public int MinTimeoutBadFeedbackMs { get; set; }
        [DataMember] public int MaxTimeoutBadFeedbackMs { get; set; }
    }
}
