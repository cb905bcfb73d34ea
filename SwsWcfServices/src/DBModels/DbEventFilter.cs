/*
 * Database-side event filter that wraps an optional track filter.
 */
namespace SwsWcfServices.DBModels
{
    public class DbEventFilter
    {
        public DbTrackInEventsFilter DbTrackInEventsFilter { get; set; }
    }
}
