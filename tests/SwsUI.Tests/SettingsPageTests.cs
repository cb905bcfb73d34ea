using SandboxUI.Tools;
using SwsConstantsCLI;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The settings page's drivers, through the settings service. (Its items hold an image, a WPF
    /// type, so Mono cannot load them.)
    /// </summary>
    [Collection("Service")]
    public class SettingsPageTests
    {
        public SettingsPageTests() => ClientContracts.Find();

        /// <summary>
        /// Windows services cannot be started or stopped here; the service answers with its error.
        /// </summary>
        [Fact]
        public void ADriverThatTheSettingsServiceCannotStartOrStopIsReportedSo()
        {
            var serviceManager = new ServiceManagerOverWcf();

            Assert.False(serviceManager.StartService(SwsStrings.SwsFileMonitor));
            Assert.False(serviceManager.StopService(SwsStrings.SwsFileMonitor));
        }
    }
}
