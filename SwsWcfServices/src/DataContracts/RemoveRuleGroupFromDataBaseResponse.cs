/*
 * Response reporting how many rows the rule group delete removed, plus the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveRuleGroupFromDataBaseResponse : WcfCommonResponse
    {
        [DataMember] public int DeletedRowsCount { get; set; }
    }
}
