/*
 * Stores and reads session events, tracks, events and sessions through a SwsDatabaseContext opened
 * by the configured connection name, creating a fresh context for every call. Most methods hold an
 * instance-wide lock, so their database work on one wrapper runs one call at a time. Read methods
 * build a filtered query, count it into totalCount and then return one ordered page chosen by
 * startIndex and count. When an event adapter is supplied, each added event is also forwarded to
 * it without waiting, and event reads are narrowed to a single event type. Session rows change
 * through start, stop and hide updates that each write one column.
 */
using System;
using System.Linq;
using EventSnsWrapper.Abstractions;
using EventSnsWrapper.Models;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Tools;
using EventSnsWrapper.Utils;

namespace SwsWcfServices
{
    public class SwsDbLogsWrapper : ISwsDbLogs
    {
        /// <summary>
        /// Имя подключения к СУБД в конфигурационном файле
        /// </summary>
        private const string SwsDbLogsConnectionNameOfConnectionString = "SwsDbLogsConnection";
        /// <summary>
        /// Created only when an event adapter is supplied; turns one DbEvent into the events sent
        /// to the adapter plus a state value used when writing them.
        /// </summary>
        private readonly EventTypeToSnsMapper _eventTypeToSnsMapper;
        /// <summary>
        /// True only when the constructor received a non-null adapter; it both enables forwarding
        /// in AddDbEvent and restricts GetDbEventsRange to one event type.
        /// </summary>
        private readonly bool _isUseSns;

        private IEventAdapter EventAdapter { get; }

        /// <summary>
        /// Being an instance field, this lock serializes calls on one wrapper only; separate
        /// wrapper instances can still reach the database concurrently.
        /// </summary>
        private readonly object _swsDatabaseContextLocker = new object();

        /// <summary>
        /// With a null adapter this leaves the wrapper in the same state as the parameterless
        /// constructor, with no mapper and forwarding off. A call with no arguments binds to the
        /// parameterless overload, so this one runs only when an argument is written out.
        /// </summary>
        public SwsDbLogsWrapper(IEventAdapter eventAdapter = null)
        {
            if (eventAdapter != null)
            {
                EventAdapter = eventAdapter;

                _eventTypeToSnsMapper = new EventTypeToSnsMapper();
                _isUseSns = true;
            }
        }

        public SwsDbLogsWrapper()
        {
        }

        #region IDbLogs implementation

        /// <summary>
        /// The returned Id is filled into the tracked entity by SaveChanges, so it is read only
        /// after the save.
        /// </summary>
        public long AddDbEventOfSession(DbEventOfSession dbEventOfSession)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var record = context.EventsOfSessions.Add(dbEventOfSession);
                    context.SaveChanges();
                    return record.Id;
                }
            }
        }

        /// <summary>
        /// Returns how many records were stored; null or empty input returns 0 without opening a
        /// context.
        /// </summary>
        public int AddDbEventsOfSessions(DbEventOfSession[] dbEventsOfSessions)
        {
            if (dbEventsOfSessions == null || dbEventsOfSessions.Length < 1)
                return 0;

            int addedCount;

            lock (_swsDatabaseContextLocker)
            {
                addedCount = 0;

                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    // All records are first saved in one SaveChanges, so they are stored together
                    // or not at all.
                    try
                    {
                        foreach (var dbEventOfSession in dbEventsOfSessions)
                        {
                            context.EventsOfSessions.Add(dbEventOfSession);
                        }

                        context.SaveChanges();
                        addedCount = dbEventsOfSessions.Length;
                    }
                    catch (Exception)
                    {
                        // A failed batch leaves nothing saved, so the count restarts at zero and
                        // the per-record fallback below decides the result.
                        addedCount = 0;
                    }
                }

                if (addedCount < 1)
                {
                    // One transaction failed => Each record must be wrote by separate transaction
                    foreach (var dbEventOfSession in dbEventsOfSessions)
                    {
                        try
                        {
                            // A new context per record keeps a rejected entity from being resent
                            // with later ones; each failure is swallowed and simply not counted.
                            // Example: five records where the database rejects one fail as a
                            // batch, then four succeed one by one and 4 is returned.
                            using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                            {
                                context.EventsOfSessions.Add(dbEventOfSession);
                                context.SaveChanges();
                                addedCount++;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }

            return addedCount;
        }

        /// <summary>
        /// Deletes every row matching the filter and returns how many matched; each null part of
        /// the filter is skipped, so a null filter deletes all session events.
        /// </summary>
        public int DeleteDbEventsOfSessions(DbEventsOfSessionsFilter dbEventsOfSessionsFilterForDelete)
        {
                lock (_swsDatabaseContextLocker)
                {
                    using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                    {
                        var dbEventsOfSessions = context.EventsOfSessions.AsQueryable();

                        if (dbEventsOfSessionsFilterForDelete?.FilterSessionId != null)
                        {
                            var filterSid = dbEventsOfSessionsFilterForDelete?.FilterSessionId;
                            dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SessionId == filterSid);
                        }

                        if (dbEventsOfSessionsFilterForDelete?.FilterObject != null)
                        {
                            var filterObject = dbEventsOfSessionsFilterForDelete?.FilterObject;
                            dbEventsOfSessions = dbEventsOfSessions.Where(x => x.ObjectName == filterObject);
                        }

                        // The interval excludes its start and includes its end: with SysTimeBegin
                        // 100 and SysTimeAfterEnd 200, a row with SysTime 100 is kept and one with
                        // 200 is deleted.
                        if (dbEventsOfSessionsFilterForDelete?.SysTimeDbIntervalFilter?.SysTimeBegin != null)
                        {
                            var filterTimeBegin = dbEventsOfSessionsFilterForDelete?.SysTimeDbIntervalFilter?.SysTimeBegin;
                            dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SysTime > filterTimeBegin);
                        }

                        if (dbEventsOfSessionsFilterForDelete?.SysTimeDbIntervalFilter?.SysTimeAfterEnd != null)
                        {
                            var filterTimeAfterEnd = dbEventsOfSessionsFilterForDelete?.SysTimeDbIntervalFilter?.SysTimeAfterEnd;
                            dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SysTime <= filterTimeAfterEnd);
                        }

                        // Counted before RemoveRange so the returned number is the size of the
                        // matched set rather than something read back after deletion.
                        var totalCount = dbEventsOfSessions.Count();

                        context.EventsOfSessions.RemoveRange(dbEventsOfSessions);
                        context.SaveChanges();

                        return totalCount;
                    }
                }
        }

        /// <summary>
        /// Returns 1 when a row with this Id existed and 0 otherwise; an unknown Id still calls
        /// SaveChanges with nothing to write.
        /// </summary>
        public int DeleteDbEventOfSession(long recordId)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbEventsOfSessions = context.EventsOfSessions.Where(x => x.Id == recordId);

                    var totalCount = dbEventsOfSessions.Count();
                    context.EventsOfSessions.RemoveRange(dbEventsOfSessions);
                    context.SaveChanges();

                    return totalCount;
                }
            }
        }

        /// <summary>
        /// Uses the same filters and the same exclusive-start, inclusive-end interval as
        /// DeleteDbEventsOfSessions, then pages the result ordered by SysTime.
        /// </summary>
        public DbEventOfSession[] GetDbEventsOfSessionsRange(
            out int totalCount, DbEventsOfSessionsFilter dbEventsOfSessionsFilter,
            int startIndex = 0, int count = 10)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbEventsOfSessions = context.EventsOfSessions.AsQueryable();

                    if (dbEventsOfSessionsFilter?.FilterSessionId != null)
                    {
                        var filterSid = dbEventsOfSessionsFilter?.FilterSessionId;
                        dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SessionId == filterSid);
                    }

                    if (dbEventsOfSessionsFilter?.FilterObject != null)
                    {
                        var filterObject = dbEventsOfSessionsFilter?.FilterObject;
                        dbEventsOfSessions = dbEventsOfSessions.Where(x => x.ObjectName == filterObject);
                    }

                    if (dbEventsOfSessionsFilter?.SysTimeDbIntervalFilter?.SysTimeBegin != null)
                    {
                        var filterTimeBegin = dbEventsOfSessionsFilter?.SysTimeDbIntervalFilter?.SysTimeBegin;
                        dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SysTime > filterTimeBegin);
                    }

                    if (dbEventsOfSessionsFilter?.SysTimeDbIntervalFilter?.SysTimeAfterEnd != null)
                    {
                        var filterTimeAfterEnd = dbEventsOfSessionsFilter?.SysTimeDbIntervalFilter?.SysTimeAfterEnd;
                        dbEventsOfSessions = dbEventsOfSessions.Where(x => x.SysTime <= filterTimeAfterEnd);
                    }

                    // totalCount is the full filtered size, independent of startIndex and count,
                    // so callers can compute the number of pages.
                    totalCount = dbEventsOfSessions.Count();

                    // A count below 1 yields an empty array but still reports totalCount, letting
                    // callers ask for the total alone. Example: 25 matches with startIndex 20 and
                    // count 10 give totalCount 25 and 5 records.
                    return count < 1 ? new DbEventOfSession[0] : dbEventsOfSessions.OrderBy(s => s.SysTime)
                        .Skip(startIndex).Take(count).ToArray();
                }
            }
        }
        
        /// <summary>
        /// Inserts one track and returns the Id assigned by the database on save.
        /// </summary>
        public long AddDbTrack(DbTrack dbTrack)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var record = context.Tracks.Add(dbTrack);
                    context.SaveChanges();
                    return record.Id;
                }
            }
        }

        /// <summary>
        /// Only the Id filter is applied, so the result holds either all tracks or at most the one
        /// with that Id; pages are ordered by Id.
        /// </summary>
        public DbTrack[] GetDbTracksRange(out int totalCount, DbTrackFIlter dbTrackFilter,
            int startIndex = 0, int count = 10)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbTracks = context.Tracks.AsQueryable();

                    if (dbTrackFilter?.FilterId != null)
                    {
                        var filterId = dbTrackFilter.FilterId;
                        dbTracks = dbTracks.Where(x => x.Id == filterId);
                    }

                    totalCount = dbTracks.Count();
                    return count < 1 ? new DbTrack[0] : dbTracks.OrderBy(s => s.Id)
                        .Skip(startIndex).Take(count).ToArray();
                }
            }
        }

        public long AddDbEvent(DbEvent dbEvent)
        {
            lock (_swsDatabaseContextLocker)
            {
                // The forwarding call is not awaited: it runs on this thread, inside the lock,
                // only up to its first await that has not yet completed, and the insert below
                // proceeds whether forwarding later succeeds or fails.
                if (_isUseSns)
                    WriteEventToSnsAsync(dbEvent);

                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var addedRecord = context.Events.Add(dbEvent);
                    context.SaveChanges();

                    return addedRecord.Id;
                }
            }
        }

        /// <summary>
        /// Maps the event to adapter events and sends them in order, awaiting each before the next;
        /// any exception, including one from the mapper, is swallowed so none escapes to AddDbEvent
        /// or the caller.
        /// </summary>
        private async void WriteEventToSnsAsync(DbEvent dbEvent)
        {
            try
            {
                var snsEvents = _eventTypeToSnsMapper.GetSnsEvents(dbEvent, out var state);

                // One container supplies the UserSid passed with every event and is disposed only
                // after all of them have been sent.
                using (var userSidContainer = new UserSidContainer())
                {
                    foreach (var snsEvent in snsEvents)
                    {
                        // Two event type codes are raised as alerts with an owned session id type
                        // and one as an alert with a service session id type; every other code is
                        // written as an ordinary event together with the state produced by the
                        // mapper.
                        switch (snsEvent.EventType)
                        {
                            case 0x41000067:
                            case 0x4100006C:
                                await EventAdapter.RaiseAlert(SessionIdType.Owned, userSidContainer.UserSid, snsEvent);
                                break;
                            case 0x41000072:
                                await EventAdapter.RaiseAlert(SessionIdType.Service, userSidContainer.UserSid, snsEvent);
                                break;
                            default:
                                await EventAdapter.WriteEvent(state, userSidContainer.UserSid, snsEvent);
                                break;
                        }
                    }
                }
            }
            catch { }
        }

        public DbEvent[] GetDbEventsRange(out int totalCount, DbEventFilter dbEventFilter,
            int startIndex = 0, int count = 10)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbEvents = context.Events.AsQueryable();

                    // A present track filter with no track id selects events that have no track,
                    // rather than leaving events unfiltered; only a null track filter skips this
                    // step.
                    if (dbEventFilter?.DbTrackInEventsFilter != null)
                    {
                        if (dbEventFilter.DbTrackInEventsFilter.FilterTrackId != null)
                        {
                            var filterTrackId = dbEventFilter.DbTrackInEventsFilter.FilterTrackId.Value;
                            dbEvents = dbEvents.Where(x => x.TrackId == filterTrackId);
                        }
                        else
                        {
                            dbEvents = dbEvents.Where(x => x.TrackId == null);
                        }
                    }

                    if (_isUseSns) // Must be a SWS output
                    {
                        // With forwarding enabled, only spec-limit events are returned here,
                        // whatever the filter contains.
                        dbEvents = dbEvents.Where(x => x.EventType == (int) SwsCommon.SwsEventTypes.SWS_SPEC_LIMIT_EVENT);
                    }

                    totalCount = dbEvents.Count();
                    // Ties on DateTimeUTC are broken by Id so that pages do not overlap or skip
                    // rows between calls.
                    return count < 1 ? new DbEvent[0] : dbEvents.OrderBy(s => s.DateTimeUTC).ThenBy(s => s.Id)
                        .Skip(startIndex).Take(count).ToArray();
                }
            }
        }

        public long AddDbSession(DbSession dbSession)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var record = context.Sessions.Add(dbSession);
                    context.SaveChanges();
                    return record.Id;
                }
            }
        }

        /// <summary>
        /// Unless the filter sets the matching flag to true, sessions that have no start time,
        /// sessions that have an end time and sessions with IsHidden of 1 or more are excluded. A
        /// null filter therefore returns only started, still-running, visible sessions.
        /// </summary>
        public DbSession[] GetDbSessionsRange(out int totalCount, DbSessionFilter dbSessionFilter,
            int startIndex = 0, int count = 10)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbSessions = context.Sessions.AsQueryable();

                    if (dbSessionFilter?.IsIncludePrepared == null || dbSessionFilter.IsIncludePrepared == false)
                        dbSessions = dbSessions.Where(x => x.DateTimeStartUTC != null);

                    if (dbSessionFilter?.IsIncludeStopped == null || dbSessionFilter.IsIncludeStopped == false)
                        dbSessions = dbSessions.Where(x => x.DateTimeEndUTC == null);

                    if (dbSessionFilter?.IsIncludeHiddenRecords == null ||
                        dbSessionFilter.IsIncludeHiddenRecords == false)
                        dbSessions = dbSessions.Where(x => x.IsHidden < 1);

                    // The track filter is applied only when a track id is given.
                    if (dbSessionFilter?.FilterTrackId != null)
                        dbSessions =
                            dbSessions.Where(x =>
                                x.TrackId == dbSessionFilter.FilterTrackId.Value);

                    totalCount = dbSessions.Count();
                    if (count < 1)
                        return new DbSession[0];

                    // The database query selects only the listed columns, and the values are then
                    // copied into new DbSession objects in memory; any other DbSession property
                    // stays at its default value in the result.
                    return dbSessions.OrderBy(s => s.Id)
                        .Skip(startIndex)
                        .Take(count)
                        .Select(y => new
                        {
                            y.Id, y.ContainerID, y.TrackId, y.ExecutablePath, y.CmdParameters, y.CreationReason,
                            y.DateTimeBeginUTC, y.DateTimeStartUTC, y.DateTimeEndUTC, y.IsHidden
                        }).ToArray()
                        .Select(z => new DbSession
                        {
                            Id = z.Id,
                            ContainerID = z.ContainerID,
                            TrackId = z.TrackId,
                            ExecutablePath = z.ExecutablePath,
                            CmdParameters = z.CmdParameters,
                            CreationReason = z.CreationReason,
                            DateTimeBeginUTC = z.DateTimeBeginUTC,
                            DateTimeStartUTC = z.DateTimeStartUTC,
                            DateTimeEndUTC = z.DateTimeEndUTC,
                            IsHidden = z.IsHidden
                        }).ToArray();
                }
            }
        }

        /// <summary>
        /// Returns the full session entity, or null when no session has this Id.
        /// </summary>
        public DbSession GetDbSessionDetails(long sessionId)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    return context.Sessions.FirstOrDefault(x => x.Id == sessionId);
                }
            }
        }

        /// <summary>
        /// Sets the start time only once: an unknown Id returns null, a session that already has a
        /// start time is returned unchanged, and only otherwise is the new value written and saved.
        /// </summary>
        public DbSession SetDbSessionAsStarted(long sessionId, long unixDateTimeStartUtcMs)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbSession = context.Sessions.FirstOrDefault(x => x.Id == sessionId);
                    if (dbSession == null)
                        return null;

                    if (dbSession.DateTimeStartUTC != null)
                        return dbSession;

                    dbSession.DateTimeStartUTC = unixDateTimeStartUtcMs;

                    // Flags the start-time column as modified so that SaveChanges includes it in
                    // the update.
                    context.Entry(dbSession)
                        .Property(x => x.DateTimeStartUTC).IsModified = true;

                    context.SaveChanges();

                    return dbSession;
                }
            }
        }

        /// <summary>
        /// Sets the end time only once, with the same rules as SetDbSessionAsStarted: null for an
        /// unknown Id and no change if an end time already exists. Once set, GetDbSessionsRange
        /// treats the session as stopped.
        /// </summary>
        public DbSession SetDbSessionAsStopped(long sessionId, long unixDateTimeEndUtcMs)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbSession = context.Sessions.FirstOrDefault(x => x.Id == sessionId);
                    if (dbSession == null)
                        return null;

                    if (dbSession.DateTimeEndUTC != null)
                        return dbSession;

                    dbSession.DateTimeEndUTC = unixDateTimeEndUtcMs;

                    // Flags the end-time column as modified so that SaveChanges includes it in the
                    // update.
                    context.Entry(dbSession).Property(x => x.DateTimeEndUTC).IsModified = true;

                    context.SaveChanges();

                    return dbSession;
                }
            }
        }

        /// <summary>
        /// Empties Events and EventsOfSessions in a single SaveChanges and returns false on any
        /// exception instead of throwing; sessions and tracks are left untouched.
        /// </summary>
        public bool ClearLogs()
        {
            using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
            {
                try
                {
                    var dbEvents = context.Events;
                    var dbEventsOfSessions = context.EventsOfSessions;

                    context.Events.RemoveRange(dbEvents);
                    context.EventsOfSessions.RemoveRange(dbEventsOfSessions);

                    context.SaveChanges();

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The default isShowed false hides the session by setting IsHidden to 1, and true shows it
        /// by setting IsHidden to 0. Hidden sessions are the ones GetDbSessionsRange drops unless
        /// IsIncludeHiddenRecords is true. An unknown Id returns null, and the value is written and
        /// saved on every call, even when it is unchanged.
        /// </summary>
        public DbSession SetDbSessionAsHiddenOrShowed(long sessionId, bool isShowed = false)
        {
            lock (_swsDatabaseContextLocker)
            {
                using (var context = new SwsDatabaseContext(SwsDbLogsConnectionNameOfConnectionString))
                {
                    var dbSession = context.Sessions.FirstOrDefault(x => x.Id == sessionId);
                    if (dbSession == null)
                        return null;

                    dbSession.IsHidden = isShowed ? 0 : 1;

                    context.Entry(dbSession).Property(x => x.IsHidden).IsModified = true;

                    context.SaveChanges();

                    return dbSession;
                }
            }
        }
        #endregion
    }
}
