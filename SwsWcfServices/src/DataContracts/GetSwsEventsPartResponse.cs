/*
 * WCF response with the array of events in the requested part and a total count.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetSwsEventsPartResponse : WcfCommonResponse
    {
        [DataMember]
        public SwsEvent[] SwsEvents { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
