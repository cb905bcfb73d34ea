using SwsCommon.Utils;
using SwsTests;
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
    }
}
