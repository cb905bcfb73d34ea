/*
 * Request for stored rules that match a filter whose type comes from the database model namespace.
 */
using System.Runtime.Serialization;
using SwsWcfServices.DBModels;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetRulesByFilterFromDataBaseRequest
    {
        [DataMember] public RuleDbFilter RuleFilter { get; set; }
    }
}
