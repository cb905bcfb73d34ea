using System.Linq;
using SwsCommon.DataContracts;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class RulesServiceTests
    {
        private ISwsRulesService Rules => ServiceFixture.Client<ISwsRulesService>();

        private static SwsRule Rule(uint ruleTypeId, string objectName) => new SwsRule
        {
            dwRuleTypeId = ruleTypeId,
            wszObjectName = objectName,
            abActions = new byte[64],
            Weights = Enumerable.Repeat((ushort)3, 64).ToArray()
        };

        [SkippableFact]
        public void RuleGroupsAndRulesAreKeptAndPushedToTheDriver()
        {
            TestDatabase.Create();

            var added = Rules.AddRuleGroupInDataBase(new AddRuleGroupInDataBaseRequest { RuleGroupName = "Strict" });
            Assert.Equal(0, added.ErrorCode);
            Assert.Equal(0, Rules.AddRulesInGroupInDataBase(new AddRulesInGroupInDataBaseRequest
            {
                RuleGroupId = added.RuleGroupId, MaxWeight = 40, Rules = new[] { Rule(0, @"C:\Temp"), Rule(1, @"HKLM\Software") }
            }).ErrorCode);

            var groups = Rules.GetAllRuleGroups(new GetAllRuleGroupsRequest()).GroupsList;
            Assert.Equal(new[] { "Default", "Strict" }, groups.Select(g => g.GroupName));
            Assert.Equal(40ul, groups[1].MaxWeight);
            var rules = Rules.GetRulesByFilterFromDataBase(new GetRulesByFilterFromDataBaseRequest { RuleFilter = new RuleDbFilter { DbRuleGroupId = added.RuleGroupId } }).Rules;
            Assert.Equal(new[] { @"C:\Temp", @"HKLM\Software" }, rules.Select(r => r.wszObjectName).OrderBy(n => n));
            Assert.Equal(3, rules.First().Weights[63]);

            Assert.Equal(0, Rules.UpdateRulesInDriver(new UpdateRulesInDriverRequest()).ErrorCode);

            Assert.Equal(1, Rules.RemoveRuleFromDataBase(new RemoveRuleFromDataBaseRequest { RecordId = rules.First().RecordId }).DeletedRowsCount);
            Assert.Equal(1, Rules.RemoveRuleGroupFromDataBase(new RemoveRuleGroupFromDataBaseRequest { RuleGroupId = added.RuleGroupId }).DeletedRowsCount);
            Assert.Single(Rules.GetAllRuleGroups(new GetAllRuleGroupsRequest()).GroupsList);
        }

        [Fact]
        public void AGroupWithoutANameIsRefused()
        {
            var refused = Rules.AddRuleGroupInDataBase(new AddRuleGroupInDataBaseRequest { RuleGroupName = " " });

            Assert.Equal(-400, refused.ErrorCode);
            Assert.Contains("RuleGroupName", refused.ErrorDescription);
        }
    }
}
