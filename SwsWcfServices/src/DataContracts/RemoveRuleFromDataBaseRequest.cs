/*
 * Request that names one stored rule to delete by its integer record identifier.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveRuleFromDataBaseRequest
    {
        [DataMember] public int RecordId { get; set; }
    }
}
