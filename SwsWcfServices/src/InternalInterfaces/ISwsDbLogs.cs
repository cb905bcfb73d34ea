using SwsWcfServices.DBModels;

namespace SwsWcfServices.InternalInterfaces {
    /// <summary>
    /// Interface for implementing Database About any Logs
    /// </summary>
    public interface ISwsDbLogs {
        /// <summary>
        /// Adds one session event and returns its long record id.
        /// </summary>
        long AddDbEventOfSession(DbEventOfSession dbEventOfSession);

        /// <summary>
        /// Add events in list to DataBase
        /// </summary>
        /// <param name="dbEventsOfSessions"></param>
        int AddDbEventsOfSessions(DbEventOfSession[] dbEventsOfSessions);

        /// <summary>
        /// Delete events of session from DataBase by filter
        /// </summary>
        /// <param name="dbEventsOfSessionsFilterForDelete"></param>
        /// <returns></returns>
        int DeleteDbEventsOfSessions(DbEventsOfSessionsFilter dbEventsOfSessionsFilterForDelete);

        /// <summary>
        /// Delete event of session from DataBase by id
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        int DeleteDbEventOfSession(long recordId);

        /// <summary>
        /// Return requested part of event logs
        /// </summary>
        DbEventOfSession[] GetDbEventsOfSessionsRange(out int totalCount, DbEventsOfSessionsFilter dbEventsOfSessionsFilter,
            int startIndex = 0, int count = 10);

        /// <summary>
        /// The add methods below each return the new record id; the range methods return one page
        /// through startIndex and count, 10 records by default, with the full filtered total in
        /// totalCount.
        /// </summary>
        long AddDbTrack(DbTrack dbTrack);

        DbTrack[] GetDbTracksRange(out int totalCount, DbTrackFIlter dbTrackFilter, int startIndex = 0,
            int count = 10);

        long AddDbEvent(DbEvent dbEvent);

        DbEvent[] GetDbEventsRange(out int totalCount, DbEventFilter dbEventFilter, int startIndex = 0,
            int count = 10);

        long AddDbSession(DbSession dbSession);

        DbSession[] GetDbSessionsRange(out int totalCount, DbSessionFilter dbSessionFilter, int startIndex = 0,
            int count = 10);

        DbSession GetDbSessionDetails(long sessionId);

        /// <summary>
        /// Marks a session as started; the time is given in Unix milliseconds, UTC.
        /// </summary>
        DbSession SetDbSessionAsStarted(long sessionId, long unixDateTimeStartUtcMs);

        /// <summary>
        /// Marks a session as stopped; the end time is given in Unix milliseconds, UTC.
        /// </summary>
        DbSession SetDbSessionAsStopped(long sessionId, long unixDateTimeEndUtcMs);

        /// <summary>
        /// Clears the stored logs and reports success as a bool.
        /// </summary>
        bool ClearLogs();
    }
}
