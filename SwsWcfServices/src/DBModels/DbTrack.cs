/*
 * Entity row for the Tracks table: an id, an optional begin time, and the events and sessions that
 * point at the track.
 */
using System.Collections.Generic;

namespace SwsWcfServices.DBModels
{
    public class DbTrack
    {
        public const string TableName = "Tracks";

        public long Id { get; set; }
        public long? DateTimeBeginUTC { get; set; }

        public virtual ICollection<DbEvent> DbEventsInTrack { get; set; }
        public virtual ICollection<DbSession> DbSessionsInTrack { get; set; }
    }
}
