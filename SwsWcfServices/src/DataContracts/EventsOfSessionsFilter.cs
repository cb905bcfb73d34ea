/*
 * Filters session events by session id, system-time interval and object name; each of the three
 * members can be null.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class EventsOfSessionsFilter
    {
        [DataMember] public uint? FilterSessionId { get; set; }

        [DataMember] public SysTimeIntervalFilter SysTimeIntervalFilter { get; set; }

        [DataMember] public string FilterObject { get; set; }
    }
}
