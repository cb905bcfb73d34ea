/*
 * Declares a WCF contract for running an executable in a new or an existing session, checking
 * which sessions exist, ending one session and listing active sessions. Its message types come
 * from both SwsCommon.DataContracts and SwsWcfServices.DataContracts.
 */
using SwsCommon.DataContracts;
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract]
    public interface ISwsSessionsService
    {
        [OperationContract]
        RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest);

        [OperationContract]
        RunExecutableInExistingSessionResponse RunExecutableInExistingSession(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest);

        [OperationContract]
        CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest);

        [OperationContract]
        TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest);

        [OperationContract]
        GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest);
    }
}
