/*
 * WCF request that carries only the name of the rule group to add.
 */
using SwsCommon.DataContracts;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddRuleGroupInDataBaseRequest
    {
        [DataMember]
        public string RuleGroupName { get; set; }
    }
}
