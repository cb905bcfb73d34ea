using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventSnsWrapper.Models;
using EventSnsWrapper.Models.SnsEvents;
using EventSnsWrapper.Utils;
using StateNotifierForSns;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsConstantsCLI;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    /// <summary>
    /// The service in SNS mode (UseSns = 1 under the sandbox key), beside the SNS stand-ins: what it
    /// sends to SNS is read back from the stand-in's log (SNS_EVENT_LOG), and the SNS configuration
    /// check answers SNS_CHECK_SYSTEM (0 is valid).
    /// </summary>
    public sealed class SnsFixture : ServiceFixture
    {
        public static readonly string Log = Path.Combine(Path.GetTempPath(), "sws-sns-" + Guid.NewGuid().ToString("N") + ".log");

        public SnsFixture() : base(() =>
        {
            Environment.SetEnvironmentVariable("SNS_EVENT_LOG", Log);
            Environment.SetEnvironmentVariable("SNS_CHECK_SYSTEM", "0");
            using (var key = TestRegistry.Create(SwsStrings.SwsSnsAllParamatersHklmKey))
                key.SetValue("UseSns", 1);
        })
        {
        }

        public static int Count => Records().Length;

        /// <summary>
        /// Waits up to five seconds for a record, after the first <paramref name="skip"/>, that has all the parts.
        /// </summary>
        public static string Record(int skip, params string[] parts)
        {
            for (var wait = 0; wait < 50; wait++, Thread.Sleep(100))
            {
                var record = Records().Skip(skip).FirstOrDefault(line => parts.All(line.Contains));
                if (record != null)
                    return record;
            }
            return null;
        }

        private static string[] Records() => File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
    }

    public class SnsModeTests : IClassFixture<SnsFixture>
    {
        private readonly SnsFixture _service;

        public SnsModeTests(SnsFixture service) => _service = service;

        [Fact]
        public void TheHostsOpenBesideSnsAndTheServiceRegistersItsEventSource()
        {
            Assert.NotNull(SnsFixture.Record(0, "RegisterEventSource", "source=\"SAND\"/\"Sandbox\""));
        }

        [Fact]
        public void TheLicenceStateReadsRefusedAsSnsRefusesIt()
        {
            Assert.NotNull(SnsFixture.Record(0, "QueryLicenseState"));
            Assert.Equal(LicenseState.Rejected, ServiceFixture.Client<ISwsSettingsService>().GetLicenseState(new GetLicenseStateRequest()).State);
        }

        [Fact]
        public void AConfigurationChangeInTheRegistryIsAnnouncedToSns()
        {
            var count = SnsFixture.Count;
            using (var key = TestRegistry.Create(SwsStrings.SwsSnsAllParamatersHklmKey))
                key.SetValue(SwsStrings.SwsAutoTrustCheckEnabledValue, 1);

            Assert.NotNull(SnsFixture.Record(count, "NotifyConfigChanged", "\"SANDBOX_CONFIG_SETTINGS\""));
        }

        /// <summary>
        /// The event that the access lists store goes on to SNS as the program's addition to the trusted list.
        /// </summary>
        [SkippableFact]
        public void AProgramAddedToTheWhiteListIsAnnouncedToSns()
        {
            TestDatabase.Create();
            var path = Path.GetTempFileName();
            var count = SnsFixture.Count;

            ServiceFixture.Client<ISwsAccessListsService>().AddProgramInWhiteList(new AddProgramInWhiteListRequest
            {
                ExecutablePath = path,
                ExecutableHash = new SwsCommon.SwsFileHasherSHA256().CalculateHashForFile(path)
            });

            Assert.NotNull(SnsFixture.Record(count, "WriteEvent", "id=0x4000006B"));
        }

        /// <summary>
        /// A deregistered source is not used again: the next event registers the default source anew.
        /// </summary>
        [Fact]
        public async Task AnEventAfterTheSourceIsDeregisteredGoesToSns()
        {
            var adapter = _service.Hoster.GetEventAdapter();
            Assert.True(adapter.DeregisterEventSource());

            Assert.True(await adapter.WriteEvent(EventState.InExecution, IntPtr.Zero, new DetectionStartApp("tool.exe", "hash")));
        }

        [Fact]
        public void TheUserSidDisposedTwiceIsFreedOnce()
        {
            using (var userSid = new UserSidContainer())
                userSid.Dispose();
        }

        [Fact]
        public void ANewSessionIsRefusedWhileTheSnsConfigurationIsInvalid()
        {
            var sessions = ServiceFixture.Client<ISwsSessionsService>();
            var emptyPath = new RunExecutableInNewSessionRequest { ExecutablePath = "" };
            // A valid configuration lets the request on, to its empty path.
            Assert.Equal(-400, sessions.RunExecutableInNewSession(emptyPath).ErrorCode);

            Environment.SetEnvironmentVariable("SNS_CHECK_SYSTEM", "1");
            try
            {
                Assert.Equal(-500, sessions.RunExecutableInNewSession(emptyPath).ErrorCode);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SNS_CHECK_SYSTEM", "0");
            }
        }

        /// <summary>
        /// The watch that the service starts in SNS mode: its first check comes after ten seconds.
        /// An alert that SNS takes turns the sandbox off.
        /// </summary>
        [Fact]
        public async Task AnInvalidSnsConfigurationMakesTheWatchRaiseItsAlertAndTurnTheSandboxOff()
        {
            using (var key = TestRegistry.Create(SwsStrings.SwsSnsAllParamatersHklmKey))
                key.SetValue(SwsStrings.SwsAutoTrustCheckEnabledValue, 1);
            var count = SnsFixture.Count;

            Environment.SetEnvironmentVariable("SNS_CHECK_SYSTEM", "1");
            try
            {
                await SnsConfigChecker.DoMonitorSnsConfig(_service.Hoster.GetEventAdapter());
            }
            finally
            {
                Environment.SetEnvironmentVariable("SNS_CHECK_SYSTEM", "0");
            }

            Assert.NotNull(SnsFixture.Record(count, "RaiseAlert", "id=0x41000074"));
            using (var key = TestRegistry.Create(SwsStrings.SwsSnsAllParamatersHklmKey))
                Assert.Equal(0, key.GetValue(SwsStrings.SwsAutoTrustCheckEnabledValue));
        }
    }
}
