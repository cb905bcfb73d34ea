/*
 * Chooses how the process runs: it exits with 1058 when the registry check fails, runs a waiter
 * service when SNS is enabled but its configuration check fails, and otherwise builds one WCF
 * hoster that either runs inside a Windows service or, interactively, stays open until Enter is
 * pressed.
 */
using StateNotifierForSns;
using SwsCommon;
using SwsCommon.Interfaces;
using System;
using System.Linq;
using System.ServiceProcess;

namespace SwsService
{
    internal static class Program
    {
        // Ключ командной строки, указывающий что будет использоваться версия драйвера без поддержки возможностей работы с реальным драйвером
        private const string UseStubDriverCommandLineParameter = "UseStubDriver";

        /// <summary>
        /// Главная точка входа для приложения
        /// </summary>
        #pragma warning disable
        public static int Main(string[] args)
        {
            IServiceRegistryManager registryManager = new SwsCommon.Utils.RegistryManager();

            if (!registryManager.CheckIfEnabled())
            {
                return 1058; // отсутствуют все необходимые для работы лицензии
            }

            if (registryManager.IsUseSns() && !SnsConfigChecker.CheckSnsConfiguration())
            {
                ServiceBase.Run(new SnsWaiterService());
                return 0;
            }

            // Exact, case-sensitive match against each argument; only then are stub driver classes
            // registered instead of real ones.
            var isUseStubDriver = args.Contains(UseStubDriverCommandLineParameter);
            var wcfAllServicesHoster = new WcfAllServicesHoster(
                isUseStubDriver,
                registryManager);

            var servicesToRun = new ServiceBase[]{ new SwsWinServiceFacade(wcfAllServicesHoster, registryManager) };

            // A console run opens and closes the hosts directly, because ServiceBase.Run needs the
            // service control manager.
            if (!Environment.UserInteractive)
            {
                ServiceBase.Run(servicesToRun);
            }
            else
            {
                wcfAllServicesHoster.OpenAll();
                Console.WriteLine("Press 'Enter' for exit");
                Console.ReadLine();
                wcfAllServicesHoster.CloseAll();
            }

            return 0;
        }
    }
}
