/*
 * WCF filter for event queries that wraps an optional track filter.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SwsEventFilter
    {
        [DataMember]
        public SwsTrackInEventsFilter SwsTrackInEventsFilter { get; set; }
    }
}
