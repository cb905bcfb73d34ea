/*
 * Track query criteria holding only an optional track id to match.
 */
namespace SwsWcfServices.DBModels
{
    public class DbTrackFIlter
    {
        public long? FilterId { get; set; }
    }
}
