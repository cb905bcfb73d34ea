/*
 * Empty request body, because updating the rules in the driver takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class UpdateRulesInDriverRequest
    {
    }
}
