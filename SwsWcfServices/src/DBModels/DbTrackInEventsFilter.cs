/*
 * Optional track id used to narrow event queries to one track.
 */
namespace SwsWcfServices.DBModels
{
    public class DbTrackInEventsFilter
    {
        public long? FilterTrackId { get; set; }
    }
}
