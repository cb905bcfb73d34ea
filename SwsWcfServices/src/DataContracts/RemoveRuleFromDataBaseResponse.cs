/*
 * Response reporting how many rule rows were deleted, plus the common response members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveRuleFromDataBaseResponse : WcfCommonResponse
    {
        [DataMember] public int DeletedRowsCount { get; set; }
    }
}
