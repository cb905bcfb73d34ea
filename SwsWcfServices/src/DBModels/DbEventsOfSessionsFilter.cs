/*
 * Query criteria for session events: an optional session id, object name text and a system-time
 * interval.
 */
namespace SwsWcfServices.DBModels
{
    public class DbEventsOfSessionsFilter
    {
        public long? FilterSessionId { get; set; }
        public string FilterObject { get; set; }
        public SysTimeDbIntervalFilter SysTimeDbIntervalFilter { get; set; }
    }
}
