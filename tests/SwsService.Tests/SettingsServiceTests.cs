using SwsCommon.Interfaces;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsTests;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class SettingsServiceTests
    {
        private ISwsSettingsService Settings => ServiceFixture.Client<ISwsSettingsService>();

        [Fact]
        public void TheLicenceStateIsReadAndSet()
        {
            Assert.Equal(LicenseState.Active, Settings.GetLicenseState(new GetLicenseStateRequest()).State);

            Settings.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Inactive });
            Assert.Equal(LicenseState.Inactive, Settings.GetLicenseState(new GetLicenseStateRequest()).State);

            Settings.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Active });
        }

        /// <summary>
        /// Windows services cannot be started here; a request without a name is refused before.
        /// </summary>
        [Fact]
        public void AServiceWithoutANameIsRefused()
        {
            Assert.Equal(-400, Settings.StartService(new StartServiceRequest { ServiceName = "" }).ErrorCode);
            Assert.Equal(-400, Settings.StopService(new StopServiceRequest()).ErrorCode);
        }
    }
}
