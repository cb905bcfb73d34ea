/*
 * Routes service start and stop requests through the settings WCF service instead of launching
 * sc.exe, and adds awaitable forms of both. Each call creates a fresh SwsWcfSettingsClient, sends
 * the service name and maps ErrorCode 0 to true and any other code to false. GetStatus is
 * inherited unchanged, so status is still read locally through ServiceController.
 */
using SwsWcfClients;
using SwsWcfClients.SwsSettingsServiceReference;
using System.Threading.Tasks;

namespace SandboxUI.Tools
{
    public class ServiceManagerOverWcf : ServiceManager
    {
        public override bool StartService(string serviceName)
        {
            var client = new SwsWcfSettingsClient();

            var response = client.StartService(new StartServiceRequest() { ServiceName = serviceName });
            // Only zero counts as success; every nonzero code becomes false without further
            // detail.
            if (response.ErrorCode == 0)
            {
                return true;
            }

            return false;
        }

        public async Task<bool> StartServiceAsync(string serviceName)
        {
            var client = new SwsWcfSettingsClient();

            // Same request as StartService, awaited so the caller's thread is not blocked during
            // the call.
            var response = await client.StartServiceAsync(new StartServiceRequest() { ServiceName = serviceName });
            if (response.ErrorCode == 0)
            {
                return true;
            }

            return false;
        }

        public override bool StopService(string serviceName)
        {
            var client = new SwsWcfSettingsClient();

            // Mirrors StartService, with a stop request and the same zero-means-success rule.
            var response = client.StopService(new StopServiceRequest() { ServiceName = serviceName });
            if (response.ErrorCode == 0)
            {
                return true;
            }

            return false;
        }

        public async Task<bool> StopServiceAsync(string serviceName)
        {
            var client = new SwsWcfSettingsClient();

            // Awaited counterpart of StopService with the identical result mapping.
            var response = await client.StopServiceAsync(new StopServiceRequest() { ServiceName = serviceName });
            if (response.ErrorCode == 0)
            {
                return true;
            }

            return false;
        }
    }
}
