/*
 * Runs sessions in memory without launching any process, keeping the session bookkeeping and
 * database records up to date. Starting a session creates an event handle and registers the
 * session, keyed by its id, with a background wait task. It then marks the session started in
 * memory and in the database and logs a SessionStarted event. Running in an existing session only
 * checks that the id is registered. Terminating looks up the stored event and sets it. The event
 * map is the only state this class adds to the base class's session collection and its lock.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.ServiceModel;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using DalviMex.Interfaces;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Interfaces;
using SwsCommon.Models;
using ElreRex.InternalInterfaces;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    public class DriverSessionsManagerStub : DriverSessionManagerBase
    {
        /// <summary>
        /// End event of each running session; terminating a session sets it, as the driver would.
        /// </summary>
        private readonly ConcurrentDictionary<uint, nint> _sessionEndEvents = new ConcurrentDictionary<uint, nint>();

        /// <summary>
        /// Every dependency is passed straight to the base constructor; this class keeps none of
        /// them itself.
        /// </summary>
        public DriverSessionsManagerStub(IContainerManager cacheManager, ISwsDbLogs swsDbLogs,
                                         IDalviMex dalviMex,
                                         ISwsAccessListsManager swsAccessListsManager,
                                         ISwsFileHasher swsFileHasher, ILogonCallback logonCallback,
                                         IServiceRegistryManager registryManager)
            : base(
                   cacheManager, swsDbLogs, dalviMex, swsAccessListsManager,
                   swsFileHasher, logonCallback, registryManager)
        {
        }
        /// <summary>
        /// preparedSwsSession must already carry its id, because that id keys the event map, the
        /// session collection and the database update.
        /// </summary>
        protected override RunExecutableInNewSessionResponse RunExecutableInNewSessionDriverLayer(
            SwsSession preparedSwsSession, uint logonSessionId, bool elevated, ILogger loggerforWriteWarnings)
        {
            // The same handle goes into the map and into the wait task, so setting it from
            // TerminateSessionDriverLayer reaches that task.
            nint hEvent = SwsNative.CreateEvent(false, false, null);
            // For an id that is already present, the indexer replaces the stored handle without
            // setting the old one.
            _sessionEndEvents[preparedSwsSession.Id] = hEvent;
            preparedSwsSession.LogonId = logonSessionId;
            var result = new RunExecutableInNewSessionResponse()
            {
                SessionId = preparedSwsSession.Id,
            };
            // ExtendedProperties must be non-null here, or this assignment throws before the
            // session is registered.
            preparedSwsSession.ExtendedProperties.CustomRules = null;

            // Task.Run queues the wait task to the thread pool while the lock is held, so
            // WaitSessionEndTaskMethod can begin before Add has stored the entry.
            lock (SwsSessionsDriverLayerCollectionLocker)
            {
                SwsSessionsDriverLayerCollection.Add(preparedSwsSession.Id,
                                                     new SwsSessionDriverLayer(preparedSwsSession)
                                                     {
                                                         SessionHandles = new SessionHandles
                                                         {
                                                             WaitTerminateSessionTask = Task.Run(
                                                                 () => WaitSessionEndTaskMethod(
                                                                     preparedSwsSession.Id, hEvent,
                                                                     loggerforWriteWarnings))
                                                         }
                                                     });
            }

            //Update session record in db
            DateTimeOffset dateTimeStart;
            // This second lock section reads the entry back by id, so it depends on the Add above
            // having succeeded.
            lock (SwsSessionsDriverLayerCollectionLocker)
            {
                // Reading the clock inside the lock gives the in-memory start time, the database
                // value and the event timestamp one shared instant.
                dateTimeStart = DateTimeOffset.UtcNow;

                var currentSession = SwsSessionsDriverLayerCollection[preparedSwsSession.Id];

                currentSession.SwsSession.State = SwsSessionsStates.Started;
                // DateTimeStartUTC is set before the database call because that call reads it back
                // as Unix milliseconds; a start 2.5 seconds after the epoch would be written as
                // 2500.
                currentSession.SwsSession.DateTimeStartUTC = dateTimeStart;

                //Mark session as started
                _swsDbLogs.SetDbSessionAsStarted((long) preparedSwsSession.Id,
                                                 currentSession.SwsSession.DateTimeStartUTC.Value
                                                               .ToUnixTimeMilliseconds());
            }

            //Create new event
            var swsEvent = new SwsEvent
            {
                TrackId = preparedSwsSession.TrackId,
                DateTimeUTC = dateTimeStart,
                EventType = SwsEventTypes.SessionStarted,
                MessageParameters
                    = JsonConvert.SerializeObject(new MessageTable().GetTable(preparedSwsSession), Formatting.Indented),
            };

            //Add event to db
            var dbEvent = Mappers.WcfToDbModelMapper.Map<SwsWcfServices.DBModels.DbEvent>(swsEvent);
            // The event is saved after both lock sections are released and after the session is
            // marked started, and it carries the same start time.
            _swsDbLogs.AddDbEvent(dbEvent);

            // Only SessionId is set, so ExecutablePath in the response stays null.
            return result;
        }
        /// <summary>
        /// No executable is run: the method only confirms that the session is registered and
        /// returns its id.
        /// </summary>
        protected override RunExecutableInExistingSessionResponse RunExecutableInExistingSessionDriverLayer(
            RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest,
            ILogger loggerforWriteWarnings)
        {
            var drLayerSessionRealId = 0u;
            lock (SwsSessionsDriverLayerCollectionLocker)
            {
                // An unknown id throws a plain Exception whose message includes the id, and no
                // response is built.
                if(!SwsSessionsDriverLayerCollection.ContainsKey(runExecutableInExistingSessionRequest.SessionId))
                    throw new Exception(string.Format("Requested session ID = {0} is not exist", runExecutableInExistingSessionRequest.SessionId));

                // The id copied out is the requested id itself, so a returned response always
                // echoes the request.
                drLayerSessionRealId = runExecutableInExistingSessionRequest.SessionId;
            }

            return new RunExecutableInExistingSessionResponse()
            {
                SessionId = drLayerSessionRealId
            };
        }
        /// <summary>
        /// No process is terminated; setting the end event ends the session's wait task.
        /// </summary>
        protected override TerminateSessionResponse TerminateSessionDriverLayer(uint sessionId)
        {
            // Because of TryRemove, a repeated or unknown id sets nothing, and each stored event
            // is set at most once.
            if (_sessionEndEvents.TryRemove(sessionId, out var hEvent))
            {
                SwsNative.SetEvent(hEvent);
            }

            // The response is built the same way whether or not an event was found.
            return new TerminateSessionResponse
            {
                SessionId = sessionId
            };
        }
    }
}
