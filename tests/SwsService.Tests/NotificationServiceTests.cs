using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using SwsCommon.DataContracts;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class NotificationServiceTests
    {
        private const uint LogonId = 11;

        /// <summary>
        /// What the user of the logon is shown.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        internal class ShownNotifications : INotificationCallback
        {
            public readonly BlockingCollection<string> Texts = new BlockingCollection<string>();
            public readonly ManualResetEventSlim Disconnection = new ManualResetEventSlim();
            public void ShowAlertNotification(AlertMessage alertMessage) { }
            public void ShowTextNotification(string message) => Texts.Add(message);
            public void ShowAnalysisNotification(AnalysisMessage analysisMessage) { }
            public void Disconnected() => Disconnection.Set();
        }

        [SkippableFact]
        public void ALogonIsToldWhenItsSessionHasStopped()
        {
            TestDatabase.Create();
            var shown = new ShownNotifications();
            var notifications = ServiceFixture.DuplexClient<ISwsNotificationService>(shown);
            Assert.True(notifications.RegistrationLogonId(LogonId, new CultureInfo("en-US")));
            var sessions = ServiceFixture.Client<ISwsSessionsService>();
            var program = Path.GetTempFileName();

            var session = sessions.RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = program, LogonSessionId = LogonId });
            sessions.TerminateSession(new TerminateSessionRequest { SessionId = session.SessionId, LogonId = LogonId });

            Assert.True(shown.Texts.TryTake(out var text, 30000));
            Assert.Equal($"Session {session.SessionId} of program {program} has stopped.", text);
        }

        [Fact]
        public void ARegisteredChannelPassesItsCheck()
        {
            var notifications = ServiceFixture.DuplexClient<ISwsNotificationService>(new ShownNotifications());

            Assert.True(notifications.RegistrationLogonId(LogonId + 1, new CultureInfo("ru-RU")));
            notifications.CheckChannelState();
        }
    }
}
