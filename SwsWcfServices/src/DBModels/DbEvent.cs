/*
 * Entity row for the Events table: an optional link to a track, an integer event type, message
 * parameter text and an optional timestamp stored as a long.
 */
namespace SwsWcfServices.DBModels
{
    public class DbEvent
    {
        public const string TableName = "Events";

        public long Id { get; set; }
        public long? TrackId { get; set; }
        public virtual DbTrack DbTrack { get; set; }
        public int EventType { get; set; }
        public string MessageParameters { get; set; }
        public long? DateTimeUTC { get; set; }
    }
}
