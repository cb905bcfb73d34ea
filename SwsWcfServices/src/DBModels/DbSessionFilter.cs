/*
 * Session query criteria: flags to include hidden, prepared and stopped sessions, and an optional
 * track id.
 */
namespace SwsWcfServices.DBModels
{
    public class DbSessionFilter
    {
        public bool IsIncludeHiddenRecords { get; set; }
        public bool IsIncludePrepared { get; set; }
        public bool IsIncludeStopped { get; set; }
        public long? FilterTrackId { get; set; }
    }
}
