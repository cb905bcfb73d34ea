/*
 * Request body that names the single container to delete by its unsigned identifier.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class DeleteContainerRequest
    {
        [DataMember] public uint ContainerId { get; set; }
    }
}
