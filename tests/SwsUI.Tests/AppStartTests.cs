using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DesktopNotifications;
using Microsoft.Extensions.Logging.Abstractions;
using SandboxUI.Tools;
using SandboxUI.ViewModels;
using SwsConstantsCLI;
using SwsModelsUI.Models;
using SwsTests;
using SwsWcfClients;
using SwsWcfClients.SwsAnalyzeServiceReference;
using SwsWcfClients.SwsNotificationServiceReference;
using SwsWcfClients.SwsSettingsServiceReference;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The parts of the tray application's start that open no window. They are created off xunit's
    /// synchronization context, as the application creates them on its UI thread's.
    /// </summary>
    [Collection("Service")]
    public class AppStartTests
    {
        public AppStartTests() => ClientContracts.Find();

        [Fact]
        public async Task EachNotificationIsShownForItsTimeoutAndAtLeastTheMinimum()
        {
            var notifier = await Task.Run(() => new SwsSystemNotificationsViewModel());
            var brief = new SwsSystemNotificationModel { NotificationMessage = "brief", TimeoutMs = 100 };
            var longer = new SwsSystemNotificationModel { NotificationMessage = "longer", TimeoutMs = 4500 };

            Assert.Equal(SwsSystemNotificationModel.MinTimeOutExpiredMs, notifier.ShowNotify(brief));
            notifier.ShowNotify(longer);

            await Task.Delay(2000);
            Assert.Equal(new[] { brief, longer }, notifier.Notifications);
            await Task.Delay(1800);
            Assert.Equal(new[] { longer }, notifier.Notifications);
            await Task.Delay(1500);
            Assert.Empty(notifier.Notifications);
        }

        [Fact]
        public async Task TheAutoanalysisStateComesFromTheServiceAndItsSwitchGoesThere()
        {
            TestRegistry.Reset();
            TestRegistry.Create(SwsStrings.SwsAllParamatersHklmKey).Close();
            var analyzeClient = new SwsWcfAnalyzeClient();
            analyzeClient.SetAnalyzeServiceRegistryKey(new SetAnalyzeServiceRegistryKeyRequest { AnalyzeServiceRegistryKeyNewValue = true });
            var analyzeManager = await Task.Run(() => new AnalyzeManager(NullLogger.Instance, analyzeClient));
            Assert.True(SpinWait.SpinUntil(() => analyzeManager.AutoanalyzeComponentState == SwsSettingsItemState.Started, 5000));
            var changes = new BlockingCollection<SwsSettingsItemState>();
            analyzeManager.AutoanalyzeComponentStateChanged += args => changes.Add(args.AutoanalyzeComponentNewState);

            Assert.Equal(0, await Task.Run(() => analyzeManager.StartStopAutoanalyzeAsync()));

            // The change to Started, posted when the manager first read the switch, may come first.
            SwsSettingsItemState state;
            do
                Assert.True(changes.TryTake(out state, 5000));
            while (state == SwsSettingsItemState.Started);
            Assert.Equal((SwsSettingsItemState.Stopped, false), (state, analyzeClient.GetAnalyzeServiceRegistryKey(new GetAnalyzeServiceRegistryKeyRequest()).AnalyzeServiceRegistryKey));
        }

        [Fact]
        public void TheLicenceIsWhatTheSettingsServiceAnswers()
        {
            var settingsClient = new SwsWcfSettingsClient();
            var licenseChecker = new LicenseChecker(NullLogger.Instance, settingsClient);
            Assert.True(licenseChecker.IsActive);
            var changed = new ManualResetEventSlim();
            licenseChecker.PropertyChanged += (sender, e) => changed.Set();

            settingsClient.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Inactive });
            try
            {
                Assert.True(changed.Wait(15000));
                Assert.False(licenseChecker.IsActive);
            }
            finally
            {
                settingsClient.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Active });
            }
        }

        /// <summary>
        /// The service sends a session ended by its weight as MessageBlocked.
        /// </summary>
        [Fact]
        public void ASessionEndedByTheAnalysisIsShownAsAToast()
        {
            DesktopNotificationManagerCompat.RegisterAumidAndComServer<SwsNotificationActivator>("SandboxUI");
            var console = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                new NotificationServiceCallback().ShowAnalysisNotification(new AnalysisMessage
                {
                    Type = AnalysisMessageTypes.MessageBlocked, SessionId = 7, ProcessName = "tool.exe", CurrentWeight = 12, MaximumWeight = 10
                });
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("Process 7 terminated by analysis engine | The process: tool.exe", shown.ToString());
            Assert.Contains("The process weight: 12 is bigger than max weight of rules group: 10", shown.ToString());
        }
    }
}
