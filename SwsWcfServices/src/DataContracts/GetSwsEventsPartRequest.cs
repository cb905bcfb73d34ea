/*
 * WCF request for one part of the event list: a start index, a count, and an optional event
 * filter.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetSwsEventsPartRequest
    {
        [DataMember]
        public int StartIndex { get; set; }

        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public SwsEventFilter SwsEventFilter { get; set; }
    }
}
