using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    /// <summary>
    /// Carries the client's answer to one driver demand, matched to that demand by its id.
    /// </summary>
    [DataContract]
    public class SendNeededActionByDriverDemandRequest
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
