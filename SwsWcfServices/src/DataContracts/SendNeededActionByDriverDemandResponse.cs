using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    /// <summary>
    /// Reply that repeats the demand id and the decision, so the caller can match it to its
    /// request.
    /// </summary>
    [DataContract]
    public class SendNeededActionByDriverDemandResponse : WcfCommonResponse
    {
        /// <summary>
        /// Unique driver demand id
        /// </summary>
        [DataMember] public uint DriverDemandId { get; set; }

        /// <summary>
        /// Action by user decigion (trusted or not)
        /// </summary>
        [DataMember] public byte ActionByUserDecigion { get; set; }
    }
}
