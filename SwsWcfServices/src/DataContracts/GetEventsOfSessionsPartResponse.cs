/*
 * Response with a part of the session events as an array and a separate integer TotalCount, plus
 * the common members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetEventsOfSessionsPartResponse : WcfCommonResponse
    {
        [DataMember] 
        public SwsEventOfSession[] SwsEventsOfSessions { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
