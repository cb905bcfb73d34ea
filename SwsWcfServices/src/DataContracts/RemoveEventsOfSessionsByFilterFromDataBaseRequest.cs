/*
 * Request that deletes the stored session events selected by the same filter type used for paged
 * reads.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveEventsOfSessionsByFilterFromDataBaseRequest
    {
        [DataMember] public EventsOfSessionsFilter EventsOfSessionsFilterForDelete { get; set; }
    }
}
