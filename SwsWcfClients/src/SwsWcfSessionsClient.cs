/*
 * Starts executables in new or existing sessions, lists and checks active sessions and terminates
 * sessions through the sessions WCF service. Most operations come in blocking and async forms,
 * while running in an existing session is offered only as async. Each call opens its own proxy and
 * returns the response without changes. Sessions, extended properties and hashes in the responses
 * are proxy types that Mappers.WcfToModelMapper converts, and ModelToWcfMapper builds the proxy
 * SwsSession, SwsRule and SwsHash needed for requests.
 */
using System;
using System.Threading.Tasks;
using SwsWcfClients.SwsSessionsServiceReference;

namespace SwsWcfClients;

public class SwsWcfSessionsClient
{
    /// <summary>
    /// Blocks the calling thread until the service has answered.
    /// </summary>
    public RunExecutableInNewSessionResponse RunExecutableInNewSession(
        RunExecutableInNewSessionRequest runExecutableInNewSessionRequest)
    {
        using var client = new SwsSessionsServiceClient();
        var response = client.RunExecutableInNewSession(runExecutableInNewSessionRequest);
        return response;
    }
    
    /// <summary>
    /// The proxy stays open across the await and closes only after the response has arrived.
    /// </summary>
    public async Task<RunExecutableInNewSessionResponse> RunExecutableInNewSessionAsync(
        RunExecutableInNewSessionRequest runExecutableInNewSessionRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSessionsServiceClient();
#pragma warning restore CA1416
        var response = await client.RunExecutableInNewSessionAsync(runExecutableInNewSessionRequest);
        return response;
    }
    
    /// <summary>
    /// No blocking form of this call exists here, so callers must await it.
    /// </summary>
    public async Task<RunExecutableInExistingSessionResponse> RunExecutableInExistingSessionAsync(
        RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSessionsServiceClient();
#pragma warning restore CA1416
        var response = await client.RunExecutableInExistingSessionAsync(runExecutableInExistingSessionRequest);
        return response;
    }


    /// <summary>
    /// Returns the list as the service sends it; no filtering or caching happens here.
    /// </summary>
    public GetActiveSessionsListResponse GetActiveSessionsList(
        GetActiveSessionsListRequest getActiveSessionsListRequest)
    {
        using var client = new SwsSessionsServiceClient();
        var response = client.GetActiveSessionsList(getActiveSessionsListRequest);
        return response;
    }

    public async Task<GetActiveSessionsListResponse> GetActiveSessionsListAsync(
        GetActiveSessionsListRequest getActiveSessionsListRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSessionsServiceClient();
#pragma warning restore CA1416
        var response = await client.GetActiveSessionsListAsync(getActiveSessionsListRequest);
        return response;
    }

    /// <summary>
    /// Only forwards the query; each answer comes from the service.
    /// </summary>
    public CheckSessionsExistenceResponse CheckSessionsExistence(
        CheckSessionsExistenceRequest checkSessionsExistenceRequest)
    {
        using var client = new SwsSessionsServiceClient();
        var response = client.CheckSessionsExistence(checkSessionsExistenceRequest);
        return response;
    }
    
    public TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest)
    {
        using var client = new SwsSessionsServiceClient();
        var response = client.TerminateSession(terminateSessionRequest);
        return response;
    }

    /// <summary>
    /// Async form of TerminateSession with the same request and response types.
    /// </summary>
    public async Task<TerminateSessionResponse> TerminateSessionAsync(TerminateSessionRequest terminateSessionRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSessionsServiceClient();
#pragma warning restore CA1416
        var response = await client.TerminateSessionAsync(terminateSessionRequest);
        return response;
    }
}
