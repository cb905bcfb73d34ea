/*
 * Request that names one rule group to delete by its integer identifier.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveRuleGroupFromDataBaseRequest
    {
        [DataMember]
        public int RuleGroupId { get; set; }
    }
}
