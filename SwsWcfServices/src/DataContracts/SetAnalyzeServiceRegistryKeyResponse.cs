/*
 * Response carrying a boolean registry flag value under the same name as the request's field.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SetAnalyzeServiceRegistryKeyResponse : WcfCommonResponse
    {
        [DataMember] public bool AnalyzeServiceRegistryKeyNewValue { get; set; }
    }
}
