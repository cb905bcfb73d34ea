/*
 * Request for one part of the session events: StartIndex and Count select the slice, and the
 * filter narrows which events count.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetEventsOfSessionsPartRequest
    {
        [DataMember] public int StartIndex { get; set; }

        [DataMember] public int Count { get; set; }

        [DataMember] public EventsOfSessionsFilter EventsOfSessionsFilter { get; set; }
    }
}
