using System.IO;
using SwsCommon.Utils;
using SwsConstantsCLI;
using VerificationWrapper.Models;
using VerificationWrapper.Utils;
using SwsTests;
using Xunit;

namespace Libraries.Tests
{
    public class RulesValidatorTests
    {
        private readonly RulesValidatorUtil _validator = new RulesValidatorUtil(new RegistryManager());

        public RulesValidatorTests() => TestRegistry.Reset();

        private static string WriteUpdate(string json)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, json);
            return path;
        }

        private const string Rule = "{\"RuleTypeId\":0,\"Actions\":[0,2],\"Weights\":[1,5],\"ObjectName\":\"C:\\\\Temp\"}";
        private const string OtherRule = "{\"RuleTypeId\":1,\"Actions\":[0],\"Weights\":[1],\"ObjectName\":\"HKLM\\\\Software\"}";

        [Fact]
        public void AWellFormedUpdateIsValidAndReadBack()
        {
            var path = WriteUpdate("{\"Version\":3,\"ReleaseDate\":\"2026-12-01\",\"Groups\":[" +
                                   "{\"Id\":1,\"Name\":\"Default\",\"MaxWeight\":100,\"Rules\":[" + Rule + "," + OtherRule + "]}," +
                                   "{\"Id\":2,\"Name\":\"Strict\",\"MaxWeight\":10,\"Rules\":[" + Rule + "]}]}");

            Assert.Equal(VerificationOrUpdateState.Valid, _validator.ValidateRules(path, out var rules));
            Assert.Equal(3, rules.Version);
            Assert.Equal(new[] { "Default", "Strict" }, rules.Groups.ConvertAll(g => g.Name));
            Assert.Equal(new ushort[] { 1, 5 }, rules.Groups[0].Rules[0].Weights);
        }

        [Fact]
        public void RepeatedGroupsOrRulesMakeTheUpdateInvalid()
        {
            var repeatedGroup = WriteUpdate("{\"Version\":1,\"Groups\":[{\"Name\":\"A\",\"Rules\":[" + Rule + "]},{\"Name\":\"A\",\"Rules\":[" + OtherRule + "]}]}");
            var repeatedRuleInLastGroup = WriteUpdate("{\"Version\":1,\"Groups\":[{\"Name\":\"A\",\"Rules\":[" + Rule + "]},{\"Name\":\"B\",\"Rules\":[" + Rule + "," + Rule + "]}]}");

            Assert.Equal(VerificationOrUpdateState.ValidationError, _validator.ValidateRules(repeatedGroup, out _));
            Assert.Equal(VerificationOrUpdateState.ValidationError, _validator.ValidateRules(repeatedRuleInLastGroup, out _));
        }

        [Fact]
        public void AnUpdateOlderThanTheInstalledRulesIsInvalid()
        {
            using (var key = TestRegistry.Create(SwsStrings.SnsVersionHklmKey))
            {
                key.SetValue("Rules", 4);
            }
            var path = WriteUpdate("{\"Version\":3,\"Groups\":[{\"Name\":\"A\",\"Rules\":[" + Rule + "]}]}");

            Assert.Equal(VerificationOrUpdateState.ValidationError, _validator.ValidateRules(path, out _));
        }

        [Fact]
        public void AMissingOrUnreadableFileIsReportedAsSuch()
        {
            Assert.Equal(VerificationOrUpdateState.FileNotFoundError, _validator.ValidateRules(Path.Combine(Path.GetTempPath(), "no-such-update.json"), out _));
            Assert.Equal(VerificationOrUpdateState.WrongFileError, _validator.ValidateRules(WriteUpdate("{ not json"), out _));
        }
    }
}
