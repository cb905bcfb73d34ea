/*
 * Entity row for the EventsOfSessions table, holding one recorded event of a session: process id,
 * rule type, access, weight, action byte, status, process and object names, and a system time.
 * SessionId is the required link to its DbSession.
 */
namespace SwsWcfServices.DBModels
{
    public class DbEventOfSession
    {
        public const string TableName = "EventsOfSessions";

        public long Id { get; set; }
        public long SessionId { get; set; }
        public virtual DbSession DbSession { get; set; }
        public long PID { get; set; }
        public long RuleTypeId { get; set; }
        public long Access { get; set; }
        public int Weight { get; set; }
        public byte Action { get; set; }
        public long Status { get; set; }
        public string ProcessName { get; set; }
        public string ObjectName { get; set; }
        public long SysTime { get; set; }
    }
}
