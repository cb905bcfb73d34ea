/*
 * Wraps the logs WCF service: reading events and session events in parts, removing session events,
 * adding a test session event and clearing the logs. Each method opens a new proxy, sends one
 * request and returns the response without changes. Events in the responses are proxy types;
 * Mappers.WcfToModelMapper converts SwsEvent and SwsEventOfSession to the model types.
 */
using System.ServiceModel;
using SwsWcfClients.SwsLogsServiceReference;

namespace SwsWcfClients;

public class SwsWcfLogsClient
{
    public GetSwsEventsPartResponse GetSwsEventsPart(GetSwsEventsPartRequest getSwsEventsPartRequest)
    {
        using var client = new SwsLogsServiceClient();
        var response = client.GetSwsEventsPart(getSwsEventsPartRequest);
        return response;
    }

    public GetEventsOfSessionsPartResponse GetEventsOfSessionsPart(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest)
    {
        using var client = new SwsLogsServiceClient();
        var response = client.GetEventsOfSessionsPart(getEventsOfSessionsPartRequest);
        return response;
    }

    /// <summary>
    /// Which events are removed depends on the filter in the request; this method only forwards it.
    /// </summary>
    public RemoveEventsOfSessionsByFilterFromDataBaseResponse RemoveEventsOfSessionsByFilterFromDataBase(
        RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest)
    {
        using var client = new SwsLogsServiceClient();
        var response =
            client.RemoveEventsOfSessionsByFilterFromDataBase(removeEventsOfSessionsByFilterFromDataBaseRequest);
        return response;
    }

    public RemoveEventOfSessionFromDataBaseResponse RemoveEventOfSessionFromDataBase(
        RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest)
    {
        using var client = new SwsLogsServiceClient();
        var response = client.RemoveEventOfSessionFromDataBase(removeEventOfSessionFromDataBaseRequest);
        return response;
    }

    public AddEventOfSessionTestResponse AddEventOfSessionTest(
        AddEventOfSessionTestRequest addEventOfSessionTestRequest)
    {
        using var client = new SwsLogsServiceClient();
        var response = client.AddEventOfSessionTest(addEventOfSessionTestRequest);
        return response;
    }

    /// <summary>
    /// Takes no arguments and sends an empty request built here, so no filter or option can be
    /// passed to the service.
    /// </summary>
    public ClearEventLogsResponse ClearLogs()
    {
        using var client = new SwsLogsServiceClient();
        // The service operation still needs a request object, even though nothing in it is set.
        var clearLogsRequest = new ClearEventLogsRequest();
        var response = client.ClearLogs(clearLogsRequest);
        return response;
    }
}
