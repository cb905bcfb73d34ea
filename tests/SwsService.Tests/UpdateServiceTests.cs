using System.IO;
using System.Linq;
using SwsCommon.Interfaces;
using SwsCommon.Utils;
using SwsConstantsCLI;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using VerificationWrapper.Models;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class UpdateServiceTests
    {
        private ISwsUpdateService Update => ServiceFixture.Client<ISwsUpdateService>();

        private static string UpdateFile(int version)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "{\"Version\":" + version + ",\"ReleaseDate\":\"2026-12-01\",\"Groups\":[" +
                "{\"Name\":\"Default\",\"MaxWeight\":70,\"Rules\":[{\"RuleTypeId\":0,\"Actions\":[0,2],\"Weights\":[1,5],\"ObjectName\":\"C:\\\\Temp\"}]}," +
                "{\"Name\":\"Strict\",\"MaxWeight\":10,\"Rules\":[{\"RuleTypeId\":1,\"Actions\":[2],\"Weights\":[9],\"ObjectName\":\"HKLM\\\\Run\"}]}]}");
            return path;
        }

        [SkippableFact]
        public void ARulesUpdateIsWrittenAndItsVersionRecorded()
        {
            TestDatabase.Create();
            TestRegistry.Reset();
            TestRegistry.Create(SwsStrings.SnsVersionHklmKey).Close();
            TestRegistry.Create(SwsStrings.SnsReleaseDateHklmKey).Close();

            var updated = Update.UpdateRules(new ComponentUpdateRequest { Path = UpdateFile(3) });

            Assert.Equal((VerificationOrUpdateState.Succsess, "2026-12-01"), (updated.VerificationOrUpdateState, updated.ReleaseDate));
            var rules = ServiceFixture.Client<ISwsRulesService>();
            Assert.Equal(new[] { ("Default", 70ul), ("Strict", 10ul) },
                rules.GetAllRuleGroups(new GetAllRuleGroupsRequest()).GroupsList.Select(g => (g.GroupName, g.MaxWeight)));
            var defaultRule = rules.GetRulesByFilterFromDataBase(new GetRulesByFilterFromDataBaseRequest { RuleFilter = new RuleDbFilter { DbRuleGroupName = "Default" } }).Rules.Single();
            Assert.Equal((5, 0), (defaultRule.Weights[1], defaultRule.Weights[2]));
            Assert.Equal(3, ((IServiceRegistryManager)new RegistryManager()).GetLastVersion("Rules"));

            Assert.Equal(VerificationOrUpdateState.ValidationError, Update.UpdateRules(new ComponentUpdateRequest { Path = UpdateFile(2) }).VerificationOrUpdateState);
        }

        [Fact]
        public void AMissingUpdateFileIsReported()
        {
            Assert.Equal(VerificationOrUpdateState.FileNotFoundError,
                Update.UpdateRules(new ComponentUpdateRequest { Path = Path.Combine(Path.GetTempPath(), "no-such-update.json") }).VerificationOrUpdateState);
        }
    }
}
