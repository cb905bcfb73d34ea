using System;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Programs started in sandbox sessions, through the driver's session manager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsSessionsService : SwsServiceBase, ISwsSessionsService, IDisposable
    {
        private readonly IDriverSessionManager _driverSessionManager;

        public SwsSessionsService(IDriverSessionManager driverSessionManager, ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _driverSessionManager = driverSessionManager;
        }

        public RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(
                () => _driverSessionManager.RunExecutableInNewSession(runExecutableInNewSessionRequest, Logger), Logger);
        }

        public RunExecutableInExistingSessionResponse RunExecutableInExistingSession(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(
                () => _driverSessionManager.RunExecutableInExistingSession(runExecutableInExistingSessionRequest, Logger), Logger);
        }

        public CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(
                () => _driverSessionManager.CheckSessionsExistence(checkSessionsExistenceRequest), Logger);
        }

        public TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(
                () => _driverSessionManager.TerminateSession(terminateSessionRequest), Logger);
        }

        public GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(
                () => _driverSessionManager.GetActiveSessionsList(getActiveSessionsListRequest ?? throw new SwsInvalidArgumentException(nameof(getActiveSessionsListRequest))), Logger);
        }

        /// <summary>
        /// The sessions end with the service.
        /// </summary>
        public void Dispose()
        {
            Logger.LogInformation($"Terminated {_driverSessionManager.TerminateAllSessions(Logger)} sessions");
        }
    }
}
