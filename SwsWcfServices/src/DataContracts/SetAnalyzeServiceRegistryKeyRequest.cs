/*
 * Request carrying the new boolean value for the analyze service registry flag.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SetAnalyzeServiceRegistryKeyRequest
    {
        [DataMember] public bool AnalyzeServiceRegistryKeyNewValue { get; set; }
    }
}
