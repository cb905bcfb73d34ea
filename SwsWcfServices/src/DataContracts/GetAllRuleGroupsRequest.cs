/*
 * Empty request body, because fetching all rule groups takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllRuleGroupsRequest
    {
    }
}
