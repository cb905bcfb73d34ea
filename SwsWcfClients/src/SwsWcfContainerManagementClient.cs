/*
 * Lists and deletes containers through the container-management WCF service. Every method opens
 * its own proxy, forwards the request and returns the response without changes. Deletion comes in
 * blocking and async forms.
 */
using System;
using System.Threading.Tasks;
using SwsWcfClients.SwsContainerManagementServiceReference;

namespace SwsWcfClients;

public class SwsWcfContainerManagementClient
{
    public GetAllContainersResponse GetAllContainers(GetAllContainersRequest request)
    {
        using var client = new SwsContainerManagementServiceClient();
        var response = client.GetAllContainers(request);
        return response;
    }


    public DeleteContainerResponse DeleteContainer(DeleteContainerRequest request)
    {
        using var client = new SwsContainerManagementServiceClient();
        var response = client.DeleteContainer(request);
        return response;
    }

    /// <summary>
    /// The using declaration keeps the proxy open across the await and closes it only after the
    /// response arrives.
    /// </summary>
    public async Task<DeleteContainerResponse> DeleteContainerAsync(DeleteContainerRequest request)
    {
#pragma warning disable CA1416
        using var client = new SwsContainerManagementServiceClient();
#pragma warning restore CA1416
        var response = await client.DeleteContainerAsync(request);
        return response;
    }

    public DeleteAllContainersResponse DeleteAllContainers(DeleteAllContainersRequest request)
    {
        using var client = new SwsContainerManagementServiceClient();
        var response = client.DeleteAllContainers(request);
        return response;
    }

    public async Task<DeleteAllContainersResponse> DeleteAllContainersAsync(DeleteAllContainersRequest request)
    {
#pragma warning disable CA1416
        using var client = new SwsContainerManagementServiceClient();
#pragma warning restore CA1416
        var response = await client.DeleteAllContainersAsync(request);
        return response;
    }
}
