using System.IO;
using System.Linq;
using SwsConstantsCLI;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class AnalyzeServiceTests
    {
        private ISwsAnalyzeService Analyze => ServiceFixture.Client<ISwsAnalyzeService>();

        [SkippableFact]
        public void AFileOpenedForAnalysisRunsInASandboxSession()
        {
            TestDatabase.Create();
            var program = Path.GetTempFileName();

            Assert.Equal(0, Analyze.OpenFileForAnalyze(new OpenFileForAnalyzeRequest { FilePath = program, LogonSessionId = 21 }).ErrorCode);

            var sessions = ServiceFixture.Client<ISwsSessionsService>().GetActiveSessionsList(new GetActiveSessionsListRequest { LogonId = 21 }).Sessions;
            Assert.Equal(program, sessions.Single().ExecutablePath);
        }

        [Fact]
        public void TheAnalysisSettingsAreKeptInTheRegistry()
        {
            TestRegistry.Reset();
            TestRegistry.Create(SwsStrings.SwsAllParamatersHklmKey).Close();

            Assert.True(Analyze.SetAnalyzeServiceRegistryKey(new SetAnalyzeServiceRegistryKeyRequest { AnalyzeServiceRegistryKeyNewValue = true }).AnalyzeServiceRegistryKeyNewValue);
            Assert.True(Analyze.GetAnalyzeServiceRegistryKey(new GetAnalyzeServiceRegistryKeyRequest()).AnalyzeServiceRegistryKey);
            Assert.True(Analyze.SwitchAnalyzeMode(true));
            Assert.False(Analyze.SwitchAnalyzeMode(false));
        }

        [Fact]
        public void AFileThatDoesNotExistIsNotOpened()
        {
            Assert.Equal(-500, Analyze.OpenFileForAnalyze(new OpenFileForAnalyzeRequest { FilePath = "/no/such/file.exe", LogonSessionId = 21 }).ErrorCode);
        }
    }
}
