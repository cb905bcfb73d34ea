/*
 * Pair of optional system-time bounds, named begin and after-end, for interval filtering.
 */
namespace SwsWcfServices.DBModels
{
    public class SysTimeDbIntervalFilter
    {
        public long? SysTimeBegin { get; set; }
        public long? SysTimeAfterEnd { get; set; }
    }
}
