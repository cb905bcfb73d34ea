using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SwsCommon.Interfaces;
using SwsCommon.Utils;
using EventSnsWrapper.Abstractions;
using StateNotifierForSns.Models;
using Microsoft.Extensions.Logging;
using EventSnsWrapper.Utils;

namespace StateNotifierForSns
{
    /// <summary>
    /// Periodically checks the system configuration through SandApi.dll and, if an alert about a
    /// failed check is acknowledged, turns the sandbox off.
    /// </summary>
    public class SnsConfigChecker
    {
        private static IServiceRegistryManager _registryManager;

        /// <summary>
        /// The registry manager is stored in a static field, so the last instance constructed sets
        /// it for every static method.
        /// </summary>
        public SnsConfigChecker(IServiceRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        [DllImport("SandApi.dll", EntryPoint = "SandCheckSystem")]
        private static extern uint SandCheckSystem();

        private static uint ERROR_SUCCESS = (0);

        public static bool CheckSnsConfiguration()
        {
            uint status = 0;

            try
            {
                // A missing DLL or entry point throws here; that is treated as a failed check.
                status = SandCheckSystem();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

            return status == ERROR_SUCCESS;
        }

        public static void DisableSandbox(IEventAdapter eventAdapter)
        {
            SandboxConfiguration configuration = null;

            try
            {
                // DisableSandbox replaces whatever registry manager the constructor stored.
                _registryManager = new RegistryManager();
                configuration = new SandboxConfiguration(_registryManager);

                // Turns auto-analysis off first and then the sandbox itself; each setting changes
                // only if its registry write reports success.
                configuration.Apply(false, false);

                eventAdapter.NotifyConfigChanged("SANDBOX_CONFIG_SETTINGS");
                eventAdapter.NotifyStateChanged("ComponentStatus");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Checks every ten seconds and stops looping after the first failed check, whether or not
        /// the alert was acknowledged.
        /// </summary>
        public static async Task DoMonitorSnsConfig(IEventAdapter eventAdapter)
        {
            while (true)
            {
                // The delay comes before the check, so the first check runs ten seconds after
                // start.
                await Task.Delay(10000);

                bool successfulStatus = false;

                try
                {
                    successfulStatus = CheckSnsConfiguration();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    successfulStatus = false;
                }

                if (successfulStatus == false)
                {
                    try
                    {
                        using (var userSidContainer = new UserSidContainer())
                        {
                            // With a null adapter, raiseTask is null and awaiting it throws; the
                            // catch below then logs the exception and the loop ends.
                            var raiseTask = eventAdapter?.RaiseAlert(EventSnsWrapper.Models.SessionIdType.SystemContext, userSidContainer.UserSid, new EventSnsWrapper.Models.SnsEvents.InvalidSnsConfiguration());
                            await raiseTask;

                            // The sandbox is disabled only when the alert task returns true.
                            if (raiseTask.Result)
                                DisableSandbox(eventAdapter);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    break;
                }
            }
        }
    }
}
