/*
 * Starts and stops Windows services by running sc.exe with the runas verb and reads a service's
 * status through ServiceController. Start and stop block until sc.exe exits and return true
 * whatever its outcome; both are virtual so a subclass can route them elsewhere.
 */
using System.Diagnostics;
using System.ServiceProcess;

namespace SandboxUI.Tools
{
    public class ServiceManager
    {
        private const string FileName = "sc.exe";

        private void CreateSCAsAdmin(string argument)
        {
            var startProcessInfo = new ProcessStartInfo
            {
                FileName = FileName,
                Arguments = argument,
                Verb = "runas",
                CreateNoWindow = true,
            };

            using (var proc = new Process())
            {
                proc.StartInfo = startProcessInfo;
                proc.Start();
                // Blocks the caller until sc.exe finishes; its exit code is not read.
                proc.WaitForExit();
            }
        }

        private static string QuoteArgument(string value)
        {
            // Quotes are stripped and the value is wrapped, so my"svc becomes "mysvc" and null
            // becomes "", keeping the name a single sc.exe argument.
            return "\"" + (value ?? string.Empty).Replace("\"", string.Empty) + "\"";
        }

        public ServiceControllerStatus GetStatus(string serviceName)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                // ServiceController queries the service when Status is read, which throws
                // InvalidOperationException for an unknown service name.
                return service.Status;
            }
        }

        public virtual bool StartService(string serviceName)
        {
            CreateSCAsAdmin("start " + QuoteArgument(serviceName));
            return true;
        }

        public virtual bool StopService(string serviceName)
        {
            CreateSCAsAdmin("stop " + QuoteArgument(serviceName));
            return true;
        }
    }
}
