/*
 * Starts and stops the service and reads and sets its license state through the settings WCF
 * service. Start and stop come in blocking and async forms, and the license calls are blocking
 * only. Each method opens a new proxy for one call and returns the response without changes.
 */
using System;
using System.Threading.Tasks;
using SwsWcfClients.SwsSettingsServiceReference;

namespace SwsWcfClients;

public class SwsWcfSettingsClient
{
    public StartServiceResponse StartService(StartServiceRequest startServiceRequest)
    {
        using var client = new SwsSettingsServiceClient();
        var response = client.StartService(startServiceRequest);
        return response;
    }

    /// <summary>
    /// The proxy stays open across the await and is closed after the response arrives.
    /// </summary>
    public async Task<StartServiceResponse> StartServiceAsync(StartServiceRequest startServiceRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSettingsServiceClient();
#pragma warning restore CA1416
        var response = await client.StartServiceAsync(startServiceRequest);
        return response;
    }

    public StopServiceResponse StopService(StopServiceRequest stopServiceRequest)
    {
        using var client = new SwsSettingsServiceClient();
        var response = client.StopService(stopServiceRequest);
        return response;
    }

    public async Task<StopServiceResponse> StopServiceAsync(StopServiceRequest stopServiceRequest)
    {
#pragma warning disable CA1416
        using var client = new SwsSettingsServiceClient();
#pragma warning restore CA1416
        var response = await client.StopServiceAsync(stopServiceRequest);
        return response;
    }

    /// <summary>
    /// The new state travels in the request; this method neither checks it nor stores it locally.
    /// </summary>
    public SetLicenseStateResponse SetLicenseState(SetLicenseStateRequest setLicenseStateRequest)
    {
        using var client = new SwsSettingsServiceClient();
        var response = client.SetLicenseState(setLicenseStateRequest);

        return response;
    }

    public GetLicenseStateResponse GetLicenseState(GetLicenseStateRequest getLicenseStateRequest)
    {
        using var client = new SwsSettingsServiceClient();
        var response = client.GetLicenseState(getLicenseStateRequest);

        return response;
    }
}
