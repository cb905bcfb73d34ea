/*
 * Request that names one stored session event to delete by its 64-bit record identifier.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveEventOfSessionFromDataBaseRequest
    {
        [DataMember] public long RecordId { get; set; }
    }
}
