using SwsCommon.Interfaces;
using SwsCommon.Utils;
using SwsConstantsCLI;
using SwsTests;
using Xunit;

namespace Libraries.Tests
{
    public class RegistryManagerTests
    {
        private readonly IServiceRegistryManager _registryManager = new RegistryManager();

        public RegistryManagerTests() => TestRegistry.Reset();

        [Fact]
        public void SandboxSettingsAreReadAndWrittenUnderTheSandboxKey()
        {
            Assert.False(_registryManager.CheckIfEnabled());

            using (var key = TestRegistry.Create(SwsStrings.SwsAllParamatersHklmKey))
            {
                key.SetValue(SwsStrings.SwsCheckIfEnabledValueName, 1);
                key.SetValue("UseSns", 1);
            }

            Assert.True(_registryManager.CheckIfEnabled());
            Assert.True(_registryManager.IsUseSns());
            Assert.True(_registryManager.SetAnalyzeServiceRegistryKeyInner(true));
            Assert.True(_registryManager.GetAutoTrustCheckState());
            Assert.True(_registryManager.SetAnalyzeSoftModeState(true));
            Assert.True(_registryManager.GetAnalyzeSoftModeState());
        }

        [Fact]
        public void TheSnsKeyHidesTheFallbackKeyOnceItExists()
        {
            using (var key = TestRegistry.Create(SwsStrings.SwsAllParamatersHklmKey))
            {
                key.SetValue(SwsStrings.SwsCheckIfEnabledValueName, 1);
            }
            using (var key = TestRegistry.Create(SwsStrings.SwsSnsAllParamatersHklmKey))
            {
                key.SetValue(SwsStrings.SwsCheckIfEnabledValueName, "1");
            }

            // A string is not a DWORD of 1, and the fallback key is not read any more.
            Assert.False(_registryManager.CheckIfEnabled());
        }

        [Fact]
        public void ComponentVersionAndReleaseDateAreKeptPerComponent()
        {
            TestRegistry.Create(SwsStrings.SnsVersionHklmKey).Close();
            TestRegistry.Create(SwsStrings.SnsReleaseDateHklmKey).Close();

            Assert.Equal(0, _registryManager.GetLastVersion("Rules"));
            Assert.True(_registryManager.WriteNewVersion("Rules", 5));
            Assert.True(_registryManager.WriteNewReleaseDate("Rules", "2026-12-01"));

            Assert.Equal(5, _registryManager.GetLastVersion("Rules"));
            Assert.Equal("2026-12-01", _registryManager.GetLastReleaseDate("Rules"));
            Assert.Equal(string.Empty, _registryManager.GetLastReleaseDate("Other"));
        }
    }
}
