/*
 * WCF response listing the container ids that were busy and not deleted; the list starts empty
 * rather than null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class DeleteAllContainersResponse:WcfCommonResponse
    {
        [DataMember]
        public ICollection<uint> BusyAndNotDeletedContainerIds { get; set; } = new List<uint>();
    }
}
