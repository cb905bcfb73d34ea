using System.Globalization;
using SwsCommon.Utils;
using SwsTests;
using SwsWcfServices.Contracts;
using Xunit;

namespace SwsService.Tests
{
    public class HosterTests
    {
        [Fact]
        public void TheServiceRefusesToStartWhenTheSandboxIsNotEnabled()
        {
            TestRegistry.Reset();

            Assert.Equal(1058, Program.Main(new[] { "UseStubDriver" }));
        }

        [Fact]
        public void AllTenHostsOpenCloseAndOpenAgain()
        {
            TestRegistry.Reset();
            var hoster = new WcfAllServicesHoster(true, new RegistryManager());

            Assert.Equal(10, hoster.OpenAll());
            Assert.Equal(10, hoster.CloseAll());
            Assert.Equal(10, hoster.OpenAll());
            Assert.Equal(10, hoster.CloseAll());
        }

        [Fact]
        public void ARegisteredLogonIsToldWhenTheHostsClose()
        {
            using (var service = new ServiceFixture())
            {
                var shown = new NotificationServiceTests.ShownNotifications();
                var notifications = ServiceFixture.DuplexClient<ISwsNotificationService>(shown);
                Assert.True(notifications.RegistrationLogonId(32, new CultureInfo("en-US")));

                service.Hoster.CloseAll();

                Assert.True(shown.Disconnection.Wait(30000));
            }
        }
    }
}
