/*
 * Starts, restores and ends sessions by launching SwsSessionProxy.exe into a logon session and
 * registering the proxy with the device \\.\SwsExchangeBuffer through DeviceIoControl. At
 * construction, sessions stored in the database are reattached by opening their named end events,
 * and those that cannot be reattached are stamped as stopped. A new session is added to the shared
 * collection before anything is launched. It is then registered with the driver and given its
 * custom rules, and its proxy is resumed only after the services starter has been waited on. Every
 * session that reaches Working has a background task waiting on its end event. Native handles
 * opened per call are closed in finally blocks, and failures are written as database events before
 * the exception is rethrown.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Models;
using ElreRex.InternalInterfaces;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static SwsCommon.NativeMethods;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Driver-layer implementation of the base session manager; every read or write of
    /// SwsSessionsDriverLayerCollection in this class happens inside a lock on
    /// SwsSessionsDriverLayerCollectionLocker.
    /// </summary>
    public class DriverSessionsManager : DriverSessionManagerBase
    {
        public DriverSessionsManager(
            IContainerManager cacheManager,
            ISwsDbLogs swsDbLogs,
            DalviMex.Interfaces.IDalviMex dalviMex,
            ILoggerFactory loggerFactory,
            InternalInterfaces.ISwsAccessListsManager swsAccessListsManager,
            SwsCommon.Interfaces.ISwsFileHasher swsFileHasher,
            ILogonCallback logonCallback,
            SwsCommon.Interfaces.IServiceRegistryManager registryManager)
            : base(cacheManager, swsDbLogs, dalviMex, swsAccessListsManager, swsFileHasher, logonCallback, registryManager)
        {
            // The base constructor has already run here, so _swsDbLogs and the inherited session
            // collection are ready; restoration happens once, during construction, before the
            // instance serves any call.
            RestoreSessionsFromDb(_swsDbLogs, loggerFactory.CreateLogger(this.GetType()));
        }

        /// <summary>
        /// Rebuilds the in-memory collection from stored sessions: an entry is added only if its
        /// end event can still be opened and its wait task starts; otherwise the session is marked
        /// stopped in the database.
        /// </summary>
        private void RestoreSessionsFromDb(ISwsDbLogs swsDbLogs, ILogger loggerforWriteWarnings)
        {
            // Reads from offset 0 up to int.MaxValue rows with a default-constructed filter, so
            // the whole stored range is handled in one pass; the total count from the out
            // parameter is discarded.
            DBModels.DbSession[] dbRestoreSessionsList = swsDbLogs.GetDbSessionsRange(out _, new DBModels.DbSessionFilter(), 0, int.MaxValue);
            foreach(DBModels.DbSession dbSwsSession in dbRestoreSessionsList)
            {
                SwsCommon.DataContracts.SwsSession restoredSwsSession = Mappers.DbModelToWcfMapper.Map<SwsCommon.DataContracts.SwsSession>(dbSwsSession);
                SwsSessionDriverLayer restoredSession = new SwsSessionDriverLayer(restoredSwsSession);

                IntPtr hSessionEndEvent = IntPtr.Zero;
                try
                {
                    // The name uses the container id when present, else the session id, the same
                    // rule CreateEvent uses when a session is started; for example, ContainerID
                    // null and Id 7 gives Global\SwsSessionEnded_7.
                    hSessionEndEvent = SwsNative.OpenEvent($"Global\\SwsSessionEnded_{restoredSession.SwsSession.ContainerID ?? restoredSession.SwsSession.Id}");
                }
                catch {
                    // If the event cannot be opened, the session is treated as gone: it is stamped
                    // stopped at the current Unix time in milliseconds and is never added to the
                    // collection.
                    swsDbLogs.SetDbSessionAsStopped((long)restoredSession.SwsSession.Id, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                    continue;
                }

                try
                {
                    // hSessionEndEvent is passed to the wait task and is not closed in this
                    // method.
                    restoredSession.SessionHandles = new SessionHandles()
                    {
                        WaitTerminateSessionTask = Task.Run(() =>
                        {
                            return WaitSessionEndTaskMethod(restoredSession.SwsSession.Id, hSessionEndEvent, loggerforWriteWarnings);
                        })
                    };
                }
                catch
                {
                    try
                    {
                        // If starting the wait task fails, the driver is asked to end the session
                        // before it is marked stopped; a failure here is only logged, so the
                        // database update still runs.
                        TerminateSessionDriverLayer(restoredSession.SwsSession.Id);
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning($"Exception in {nameof(TerminateSessionDriverLayer)}, {ex.Message}");
                    }
                    swsDbLogs.SetDbSessionAsStopped((long)restoredSession.SwsSession.Id, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                    continue;
                }

                // Entries are added only after their wait task exists, so each restored entry has
                // SessionHandles set and is in the Working state.
                lock(SwsSessionsDriverLayerCollectionLocker)
                {
                    restoredSession.SwsSession.State = SwsSessionsStates.Working;
                    SwsSessionsDriverLayerCollection.Add(restoredSession.SwsSession.Id, restoredSession);
                }
            }
        }

        /// <summary>
        /// Creates a new session in the given logon session and returns a response whose SessionId
        /// is set from the start. Any failure terminates the proxy, closes the end event, records
        /// an abnormal close and a stopped stamp, and rethrows.
        /// </summary>
        protected override RunExecutableInNewSessionResponse RunExecutableInNewSessionDriverLayer(SwsCommon.DataContracts.SwsSession preparedSwsSession,
            uint logonSessionId, bool elevated, ILogger loggerforWriteWarnings)
        {
            IntPtr hEvent = IntPtr.Zero,
            hSessionProxyProcess = IntPtr.Zero,
            hSessionProxyThread = IntPtr.Zero,
            hSwsServiceStarter = IntPtr.Zero;
            int pidSwsSessionProxy = 0;

            preparedSwsSession.LogonId = logonSessionId;
            var response = new RunExecutableInNewSessionResponse() { SessionId = preparedSwsSession.Id };
            try
            {
                // The custom rules are read up front and are later sent to the driver one per
                // DeviceIoControl call.
                var customRules = preparedSwsSession.ExtendedProperties.CustomRules;
                var newSession = new SwsSessionDriverLayer(preparedSwsSession)
                {
                    SessionHandles = null
                };
                // The entry is added with SessionHandles null before any process exists; the catch
                // block uses that null to tell a half-started session, which it removes, from one
                // whose wait task already runs.
                lock (SwsSessionsDriverLayerCollectionLocker)
                {
                    SwsSessionsDriverLayerCollection.Add(preparedSwsSession.Id, newSession);
                }

                // The executable path is quoted and preceded by a space, and the arguments are
                // appended after one more space; for example, path C:\app.exe with parameters -x
                // gives  "C:\app.exe" -x.
                string cmdParameters = $" \"{preparedSwsSession.ExecutablePath}\"";
                if (!string.IsNullOrEmpty(preparedSwsSession.CmdParameters))
                {
                    cmdParameters += $" {preparedSwsSession.CmdParameters}";
                }

                // The proxy is started in the target logon session with the executable and its
                // arguments on its command line; its thread is resumed only near the end, after
                // the driver and the services starter are set up.
                int tidSwsSessionProxy;
                (pidSwsSessionProxy, tidSwsSessionProxy) = SwsNative.CreateProcessInSession("SwsSessionProxy.exe", cmdParameters, sessionId: (int)logonSessionId, elevated: elevated, flags: 0x08000404u);
                // Process and thread handles are opened by id, so the catch block can terminate
                // the proxy and the finally block can close both handles.
                hSessionProxyProcess = SwsNative.OpenProcess((uint)pidSwsSessionProxy, nameof(RunExecutableInNewSessionDriverLayer));
                hSessionProxyThread = SwsNative.OpenThread((uint)tidSwsSessionProxy, nameof(RunExecutableInNewSessionDriverLayer));

                // The event name matches the one RestoreSessionsFromDb opens, which lets a later
                // instance reattach to this session; on success the handle is not closed here,
                // because it is passed to the wait task.
                hEvent = SwsNative.CreateEvent(false, false, $"Global\\SwsSessionEnded_{preparedSwsSession.ContainerID ?? preparedSwsSession.Id}");
                using (var driverHandle = SwsNative.OpenDriver(@"\\.\SwsExchangeBuffer", EFileAttributes.Normal, nameof(RunExecutableInNewSessionDriverLayer)))
                {
                    int returnedLength;
                    // Input for the registration call is the proxy pid as 8 bytes and the event
                    // handle value as 8 bytes, followed by the session id and then the container
                    // id (or the session id again), all in machine byte order.
                    byte[] bInputData = BitConverter.GetBytes((ulong)pidSwsSessionProxy).Concat(BitConverter.GetBytes(hEvent.ToInt64())).ToArray();
                    bInputData = bInputData.Concat(BitConverter.GetBytes(preparedSwsSession.Id))
                        .Concat(BitConverter.GetBytes(preparedSwsSession.ContainerID ?? preparedSwsSession.Id)).ToArray();
                    byte[] bOutData = new byte[0];

                    returnedLength = SwsNative.DeviceIoControl(driverHandle, 0x22E000u, bInputData, ref bOutData, nameof(RunExecutableInNewSessionDriverLayer));
                    // The driver is expected to return no output; any returned byte count other
                    // than 0 is treated as failure and sends control to the cleanup in catch.
                    if (returnedLength != 0)
                    {
                        throw new Exception($"Error length (== {returnedLength}) of out byte after call {nameof(SwsNative.DeviceIoControl)}. Must be == {0}");
                    }

                    // Each custom rule is serialized with ToByteArray and sent on its own; with an
                    // empty rule list, nothing is sent.
                    foreach (SwsRule rule in customRules)
                    {
                        bInputData = rule.ToByteArray();
                        bOutData = new byte[0];
                        returnedLength = SwsNative.DeviceIoControl(driverHandle, 0x22E040u, bInputData, ref bOutData, nameof(RunExecutableInNewSessionDriverLayer));
                    }

                    // The services starter receives the container or session id, the logon session
                    // id and the literal rpcss as arguments; the code then waits on
                    // Global\SwsServicesStarted_ followed by the same id.
                    SwsNative.CreateProcess("SwsServicesStarter.exe", $"SwsServicesStarter.exe {preparedSwsSession.ContainerID ?? preparedSwsSession.Id} {logonSessionId} rpcss", null, 0x08000400u, nameof(RunExecutableInNewSessionDriverLayer));

                    // The event may not exist yet right after the starter is launched, so opening
                    // it is tried up to 15 times with a 1-second pause after each failure, about
                    // 15 seconds in all; if every attempt throws, hSwsServiceStarter stays
                    // IntPtr.Zero.
                    for (int i = 0; i < 15; i++)
                    {
                        try
                        {
                            hSwsServiceStarter = SwsNative.OpenEvent($"Global\\SwsServicesStarted_{preparedSwsSession.ContainerID ?? preparedSwsSession.Id}");  // singular ID - ContainerID (!= null) OR SessionID
                            break;
                        }
                        catch
                        {
                            Thread.Sleep(1000);
                        }
                    }

                    try
                    {
                        // Waits at most 100 * 1000 ms, which is 100 seconds; a failed wait does
                        // not stop startup, because the exception is only written to the console.
                        SwsNative.WaitForSingleObject(hSwsServiceStarter, 100 * 1000);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    // The wait task is attached only after driver registration and the services
                    // wait, and it is given hEvent, the same handle value the driver received.
                    lock (SwsSessionsDriverLayerCollectionLocker)
                    {
                        var sessionForRunning = SwsSessionsDriverLayerCollection[preparedSwsSession.Id];
                        sessionForRunning.SessionHandles = new SessionHandles()
                        {
                            WaitTerminateSessionTask = Task.Run(() =>
                            {
                                return WaitSessionEndTaskMethod(preparedSwsSession.Id, hEvent, loggerforWriteWarnings);
                            })
                        };
                    }
                    DateTimeOffset dateTimeStart;
                    // State, start time and the database start stamp are set together under the
                    // lock, and dateTimeStart is reused for the SessionCreated event, so both
                    // records carry the same instant.
                    lock (SwsSessionsDriverLayerCollectionLocker)
                    {
                        dateTimeStart = DateTimeOffset.UtcNow;
                        var sessionForRunning = SwsSessionsDriverLayerCollection[preparedSwsSession.Id];
                        sessionForRunning.SwsSession.State = SwsSessionsStates.Working;
                        sessionForRunning.SwsSession.DateTimeStartUTC = dateTimeStart;
                        _swsDbLogs.SetDbSessionAsStarted((long)preparedSwsSession.Id, sessionForRunning.SwsSession.DateTimeStartUTC.Value.ToUnixTimeMilliseconds());
                    }
                    // The proxy thread is resumed only now, after the driver holds its pid and
                    // rules and the session is recorded as Working.
                    SwsNative.ResumeThread(hSessionProxyThread, nameof(RunExecutableInNewSessionDriverLayer));
                    var swsEvent = new SwsEvent()
                    {
                        TrackId = preparedSwsSession.TrackId,
                        DateTimeUTC = dateTimeStart,
                        EventType = SwsEventTypes.SessionCreated,
                        MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(preparedSwsSession), Formatting.Indented)
                    };
                    var dbSwsEvent = Mappers.WcfToDbModelMapper.Map<DBModels.DbEvent>(swsEvent);
                    _swsDbLogs.AddDbEvent(dbSwsEvent);
                    return response;
                }
            }
            catch (Exception)
            {
                lock (SwsSessionsDriverLayerCollectionLocker)
                {
                    // a session whose wait task runs is ended by that task, which reads its entry
                    if (SwsSessionsDriverLayerCollection.TryGetValue(preparedSwsSession.Id, out var failedSession) && failedSession.SessionHandles == null)
                        SwsSessionsDriverLayerCollection.Remove(preparedSwsSession.Id);
                }
                // The proxy is terminated only if its process handle was opened; a failed
                // termination is logged and the rest of the cleanup continues.
                if (hSessionProxyProcess != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.TerminateProcess(hSessionProxyProcess, 0, nameof(RunExecutableInNewSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of process termination (after incorrect starting process in session). PID=={pidSwsSessionProxy}");
                    }
                }

                // The end event is closed only if it was created; an error is logged so the
                // remaining cleanup still runs.
                if (hEvent != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hEvent, nameof(RunExecutableInNewSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close event-handle (after incorrect starting process in session). PID=={pidSwsSessionProxy}");
                    }
                }
                // The abnormal-close event and the stopped stamp share one timestamp and are both
                // written before the original exception is rethrown.
                var dateTimeEnd = DateTimeOffset.UtcNow;
                var swsEvent = new SwsEvent()
                {
                    TrackId = preparedSwsSession.TrackId,
                    DateTimeUTC = dateTimeEnd,
                    EventType = SwsEventTypes.SessionAbnormallyClosed,
                    MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(preparedSwsSession), Formatting.Indented)
                };
                var dbSwsEvent = Mappers.WcfToDbModelMapper.Map<DBModels.DbEvent>(swsEvent);
                _swsDbLogs.AddDbEvent(dbSwsEvent);
                _swsDbLogs.SetDbSessionAsStopped((long)preparedSwsSession.Id, dateTimeEnd.ToUnixTimeMilliseconds());
                throw;
            }
            finally
            {
                // Runs on both success and failure; hEvent is not in this list, so on success it
                // stays open for the wait task.
                if (hSessionProxyProcess != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hSessionProxyProcess, nameof(RunExecutableInNewSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close process-handle. PID=={pidSwsSessionProxy}");
                    }
                }

                if (hSessionProxyThread != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hSessionProxyThread, nameof(RunExecutableInNewSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close thread-handle. PID=={pidSwsSessionProxy}");
                    }
                }

                // If every open attempt failed, this handle is still IntPtr.Zero and nothing is
                // closed.
                if (hSwsServiceStarter != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hSwsServiceStarter, nameof(RunExecutableInNewSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close event-handle. PID=={pidSwsSessionProxy}");
                    }
                }
            }
        }

        /// <summary>
        /// Runs another executable inside a session already in the collection. It logs a
        /// RunExecInExistSession event, launches a new proxy in the requested logon session, and
        /// registers the proxy's pid with the driver under that session id before resuming it.
        /// </summary>
        protected override RunExecutableInExistingSessionResponse RunExecutableInExistingSessionDriverLayer(
            RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest, ILogger loggerforWriteWarnings)
        {
            uint sessionId = 0;
            IntPtr hSessionProxyProcess = IntPtr.Zero, hSessionProxyThread = IntPtr.Zero;
            int pidSessionProxy = 0;
            // The response starts with SessionId 0 and gets the real id only after the driver
            // accepts the registration.
            RunExecutableInExistingSessionResponse runExecutableInExistingSessionResponse = new RunExecutableInExistingSessionResponse() { SessionId = sessionId };
            long trackId = 0;
            try
            {
                lock (SwsSessionsDriverLayerCollectionLocker)
                {
                    // Only the track id is taken from the stored entry; an unknown id throws
                    // SwsInvalidArgumentException while trackId is still 0, so the catch block
                    // writes no error event for it.
                    if (SwsSessionsDriverLayerCollection.TryGetValue(runExecutableInExistingSessionRequest.SessionId, out var swsSessionDriverLayer))
                    {
                        trackId = swsSessionDriverLayer.SwsSession.TrackId;
                    }
                    else
                    {
                        throw new SwsInvalidArgumentException(nameof(runExecutableInExistingSessionRequest.SessionId));
                    }
                }
                var dateTimeStart = DateTimeOffset.UtcNow;
                var swsEvent = new SwsEvent()
                {
                    TrackId = trackId,
                    DateTimeUTC = dateTimeStart,
                    EventType = SwsEventTypes.RunExecInExistSession,
                    MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(runExecutableInExistingSessionRequest), Formatting.Indented)
                };
                var dbSwsEvent = Mappers.WcfToDbModelMapper.Map<DBModels.DbEvent>(swsEvent);
                // This event is written before the proxy is launched, so it is recorded even when
                // the launch fails later.
                _swsDbLogs.AddDbEvent(dbSwsEvent);

                sessionId = runExecutableInExistingSessionRequest.SessionId;

                string cmdParameters = $" \"{runExecutableInExistingSessionRequest.ExecutablePath}\"";
                if (!string.IsNullOrEmpty(runExecutableInExistingSessionRequest.CmdParameters))
                {
                    cmdParameters += $" {runExecutableInExistingSessionRequest.CmdParameters}";
                }

                // The proxy runs non-elevated in the logon session named by the request, which is
                // a different value from the session id used to look up the entry.
                int tidSessionProxy;
                (pidSessionProxy, tidSessionProxy) = SwsNative.CreateProcessInSession("SwsSessionProxy.exe", cmdParameters, sessionId: runExecutableInExistingSessionRequest.LogonSessionId, elevated: false, flags: 4u);
                hSessionProxyProcess = SwsNative.OpenProcess((uint)pidSessionProxy, nameof(RunExecutableInExistingSessionDriverLayer));
                hSessionProxyThread = SwsNative.OpenThread((uint)tidSessionProxy, nameof(RunExecutableInExistingSessionDriverLayer));

                using (var driverHandle = SwsNative.OpenDriver(@"\\.\SwsExchangeBuffer", EFileAttributes.Normal, nameof(RunExecutableInExistingSessionDriverLayer)))
                {
                    int returnedLength;
                    // Input is the proxy pid as 8 bytes followed by the uint session id as 4
                    // bytes, 12 bytes in all.
                    byte[] bInputData = BitConverter.GetBytes((ulong)pidSessionProxy).Concat(BitConverter.GetBytes(sessionId)).ToArray();
                    byte[] bOutData = new byte[0];

                    returnedLength = SwsNative.DeviceIoControl(driverHandle, 0x22E004u, bInputData, ref bOutData, nameof(RunExecutableInExistingSessionDriverLayer));
                    // As with registering a new session, any returned byte count other than 0
                    // counts as failure.
                    if (returnedLength != 0)
                    {
                        throw new Exception($"Error length (== {returnedLength}) of out byte after call {nameof(SwsNative.DeviceIoControl)}. Must be == {0}");
                    }
                    runExecutableInExistingSessionResponse.SessionId = sessionId;
                }
                // The proxy thread is resumed only after the driver has accepted its pid for this
                // session.
                SwsNative.ResumeThread(hSessionProxyThread, nameof(RunExecutableInExistingSessionDriverLayer));
                return runExecutableInExistingSessionResponse;
            }
            catch (Exception)
            {
                // The error event is written only when trackId is non-zero, that is, only once the
                // session was found in the collection.
                if (trackId != 0)
                {
                    var dateTime = DateTimeOffset.UtcNow;
                    var swsEvent = new SwsEvent()
                    {
                        TrackId = trackId,
                        DateTimeUTC = dateTime,
                        EventType = SwsEventTypes.CreateProcessInExistingSessionError,
                        MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(runExecutableInExistingSessionRequest), Formatting.Indented)
                    };
                    var dbSwsEvent = Mappers.WcfToDbModelMapper.Map<DBModels.DbEvent>(swsEvent);
                    _swsDbLogs.AddDbEvent(dbSwsEvent);
                }
                // The proxy is terminated if its process was opened, so a failed registration
                // leaves no running proxy; termination errors are only logged before the rethrow.
                if (hSessionProxyProcess != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.TerminateProcess(hSessionProxyProcess, 0, nameof(RunExecutableInExistingSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of process termination (after incorrect starting process in session). PID=={pidSessionProxy}");
                    }
                }
                throw;
            }
            finally
            {
                // Process and thread handles are closed on both paths; each close is guarded by
                // its own try, so one failure does not skip the other.
                if (hSessionProxyProcess != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hSessionProxyProcess, nameof(RunExecutableInExistingSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close process-handle. PID=={pidSessionProxy}");
                    }
                }

                if (hSessionProxyThread != IntPtr.Zero)
                {
                    try
                    {
                        SwsNative.CloseHandle(hSessionProxyThread, nameof(RunExecutableInExistingSessionDriverLayer));
                    }
                    catch (Exception ex)
                    {
                        loggerforWriteWarnings.LogWarning(ex, $"Error in time of close thread-handle. PID=={pidSessionProxy}");
                    }
                }
            }
        }

        /// <summary>
        /// Asks the driver to end a session by sending only its id as 4 bytes. Neither the
        /// collection nor the database is touched here, so callers such as RestoreSessionsFromDb
        /// stamp the session as stopped themselves.
        /// </summary>
        protected override DataContracts.TerminateSessionResponse TerminateSessionDriverLayer(uint sessionId)
        {
            using (var driverHandle = SwsNative.OpenDriver(@"\\.\SwsExchangeBuffer", NativeMethods.EFileAttributes.Normal, nameof(TerminateSessionDriverLayer)))
            {
                int returnedLength;

                byte[] bInputData = BitConverter.GetBytes(sessionId);
                byte[] bOutData = new byte[0];

                returnedLength = SwsNative.DeviceIoControl(driverHandle, 0x22E010u, bInputData, ref bOutData, nameof(TerminateSessionDriverLayer));
            }

            // The response echoes the requested id whatever the driver returned.
            return new DataContracts.TerminateSessionResponse()
            {
                SessionId = sessionId
            };
        }
    }
}
