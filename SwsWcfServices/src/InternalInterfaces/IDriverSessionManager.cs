/*
 * Internal contract behind the sessions service: it mirrors the ISwsSessionsService operations and
 * adds ending all sessions, listing busy containers and processing new session events.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.InternalInterfaces
{
    public interface IDriverSessionManager
    {
        /// <summary>
        /// The logger parameter, here and on the other methods that take one, receives the warnings
        /// written during the call.
        /// </summary>
        RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest,
            ILogger loggerforWriteWarnings);

        RunExecutableInExistingSessionResponse RunExecutableInExistingSession(
            RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest, ILogger loggerforWriteWarnings);

        int TerminateAllSessions(ILogger loggerforWriteWarnings);

        CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest);

        TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest);

        GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest);

        /// <summary>
        /// Containers that sessions of any logon still run in.
        /// </summary>
        uint[] GetBusyContainerIds();

        /// <summary>
        /// Takes an array of SwsEventOfSession, the same type that IDriverLogsManager.ReadNewLogs
        /// returns.
        /// </summary>
        void ProcessNewEventsInSessions(SwsEventOfSession[] newSwsEvents, ILogger loggerforWriteWarnings);
    }
}
