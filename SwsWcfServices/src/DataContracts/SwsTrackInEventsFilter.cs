/*
 * WCF filter holding an optional track id that events must match.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SwsTrackInEventsFilter
    {
        [DataMember]
        public long? FilterTrackId { get; set; }
    }
}
