/*
 * Entity row for the Sessions table, describing one session inside a required track. It holds an
 * optional container, the executable path and command line, a creation reason, extended properties
 * and behaviour state as text, and three optional timestamps stored as longs. It also carries a
 * hidden flag kept as an integer and the collection of events recorded for the session.
 */
using System.Collections.Generic;

namespace SwsWcfServices.DBModels
{
    public class DbSession
    {
        public const string TableName = "Sessions";

        public long Id { get; set; }
        public long? ContainerID { get; set; }
        public long TrackId { get; set; }
        public virtual DbTrack DbTrack { get; set; }
        public string ExecutablePath { get; set; }
        public string CmdParameters { get; set; }
        public int CreationReason { get; set; }
        public string ExtendedProperties { get; set; }
        public long? DateTimeBeginUTC { get; set; }
        public long? DateTimeStartUTC { get; set; }
        public long? DateTimeEndUTC { get; set; }
        public int IsHidden { get; set; }

        public virtual ICollection<DbEventOfSession> DbEventsInSession { get; set; }
        public string BehaviourState { get; set; }
    }
}
