using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    /// <summary>
    /// Reply to a container delete; success data is inherited from the common response.
    /// </summary>
    [DataContract]
    public class DeleteContainerResponse : WcfCommonResponse
    {
        [DataMember] public bool IsBusyAndNotDeleted { get; set; } // if true - the container was busy and can be deleted later
    }
}
