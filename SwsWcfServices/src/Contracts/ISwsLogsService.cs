/*
 * Declares a WCF service contract for reading stored session events in parts, deleting them by
 * filter or singly, adding a test event and clearing logs. Each operation takes one request object
 * and returns one response object, so a call carries all of its input and output in those two
 * messages.
 */
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract]
    public interface ISwsLogsService
    {
        [OperationContract]
        GetSwsEventsPartResponse GetSwsEventsPart(GetSwsEventsPartRequest getSwsEventsPartRequest);

        [OperationContract]
        GetEventsOfSessionsPartResponse GetEventsOfSessionsPart(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest);

        [OperationContract]
        RemoveEventsOfSessionsByFilterFromDataBaseResponse RemoveEventsOfSessionsByFilterFromDataBase(RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest);

        [OperationContract]
        RemoveEventOfSessionFromDataBaseResponse RemoveEventOfSessionFromDataBase(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest);

        [OperationContract]
        AddEventOfSessionTestResponse AddEventOfSessionTest(AddEventOfSessionTestRequest addEventOfSessionTestRequest);

        [OperationContract]
        ClearEventLogsResponse ClearLogs(ClearEventLogsRequest clearEventLogsRequest);
    }
}
