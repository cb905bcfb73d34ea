/*
 * WCF request that carries a collection of rules, the target group id and an unsigned maximum
 * weight; the group entity keeps MaxWeight as a signed long.
 */
using SwsCommon.DataContracts;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddRulesInGroupInDataBaseRequest
    {
        [DataMember]
        public ICollection<SwsRule> Rules { get; set; }

        [DataMember]
        public int RuleGroupId { get; set; }

        [DataMember]
        public ulong MaxWeight { get; set; }
    }
}
