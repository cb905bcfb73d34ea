/*
 * Request that names, as a string, the service to start.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class StartServiceRequest
    {
        [DataMember] public string ServiceName { get; set; }
    }
}
