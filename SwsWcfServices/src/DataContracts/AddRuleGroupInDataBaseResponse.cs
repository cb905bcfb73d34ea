/*
 * WCF response that returns the rule group's name and its integer id alongside the common response
 * fields.
 */
using SwsCommon.DataContracts;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddRuleGroupInDataBaseResponse: WcfCommonResponse
    {
        [DataMember]
        public string RuleGroupName { get; set; }
        [DataMember]
        public int RuleGroupId { get; set; }
    }
}
