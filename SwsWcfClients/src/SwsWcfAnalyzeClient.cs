/*
 * Wraps the analyze WCF service: reading and writing its registry key setting and asking it to
 * open a file for analysis. Each call opens and closes its own proxy and returns the response
 * without changes.
 */
using SwsWcfClients.SwsAnalyzeServiceReference;

namespace SwsWcfClients;

public class SwsWcfAnalyzeClient
{
    public SetAnalyzeServiceRegistryKeyResponse SetAnalyzeServiceRegistryKey(
        SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest)
    {
        using var client = new SwsAnalyzeServiceClient();
        var response = client.SetAnalyzeServiceRegistryKey(setAnalyzeServiceRegistryKeyRequest);
        return response;
    }

    public GetAnalyzeServiceRegistryKeyResponse GetAnalyzeServiceRegistryKey(
        GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest)
    {
        using var client = new SwsAnalyzeServiceClient();
        var response = client.GetAnalyzeServiceRegistryKey(getAnalyzeServiceRegistryKeyRequest);
        return response;
    }

    /// <summary>
    /// Only the request travels; any file opening is done by the service.
    /// </summary>
    public OpenFileForAnalyzeResponse OpenFileForAnalyze(OpenFileForAnalyzeRequest openFileForAnalyzeRequest)
    {
        using var client = new SwsAnalyzeServiceClient();
        var response = client.OpenFileForAnalyze(openFileForAnalyzeRequest);
        return response;
    }
}
