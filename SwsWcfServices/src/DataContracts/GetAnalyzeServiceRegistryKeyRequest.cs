/*
 * Empty request body, because reading the static analyze registry flag takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAnalyzeServiceRegistryKeyRequest
    {
    }
}
