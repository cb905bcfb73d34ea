using System.Linq;
using SwsCommon;
using SwsWcfServices.DBModels;
using SwsTests;
using Xunit;

namespace SwsWcfServices.Tests
{
    public class RulesDatabaseTests
    {
        private readonly SwsDbLogsWrapper _logs = new SwsDbLogsWrapper();
        private readonly SwsDbRulesWrapper _rules;

        public RulesDatabaseTests()
        {
            _rules = new SwsDbRulesWrapper(_logs);
        }

        private static DbRule Rule(long ruleTypeId, string objectName, ushort weight) => new DbRule
        {
            RuleTypeId = ruleTypeId,
            ObjectName = objectName,
            Actions = new byte[64],
            Weights = string.Concat(Enumerable.Repeat(weight.ToString("X4"), 64))
        };

        [SkippableFact]
        public void RuleGroupsAndTheirRulesAreSavedReadAndRemoved()
        {
            TestDatabase.Create();

            var groupId = _rules.AddRuleGroup("Strict");
            _rules.SaveRulesByRuleGroup(groupId, new[] { Rule(0, @"C:\Temp", 1), Rule(1, @"HKLM\Software", 2) }, 50);

            Assert.Equal(new[] { "Default", "Strict" }, _rules.GetAllRuleGroups().Select(g => g.GroupName));
            Assert.Equal(50ul, _rules.GetMaxWeightByGroupName("Strict"));
            var saved = _rules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupName = "Strict" });
            Assert.Equal(new[] { @"C:\Temp", @"HKLM\Software" }, saved.Select(r => r.ObjectName).OrderBy(n => n));
            Assert.Empty(_rules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupName = "Default" }));

            Assert.Equal(1, _rules.RemoveRule(saved[0].Id));
            Assert.Single(_rules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupId = groupId }));

            Assert.Equal(1, _rules.RemoveRuleGroup(groupId));
            Assert.Equal(new[] { "Default" }, _rules.GetAllRuleGroups().Select(g => g.GroupName));
            Assert.Empty(_rules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupId = groupId }));
        }

        [SkippableFact]
        public void AChangedRuleIsAuditedInTheEventLog()
        {
            TestDatabase.Create();
            var groupId = _rules.AddRuleGroup("Audited");
            _rules.SaveRulesByRuleGroup(groupId, new[] { Rule(0, @"C:\Temp", 1) }, 10);

            _rules.SaveRulesByRuleGroup(groupId, new[] { Rule(0, @"C:\Temp", 7) }, 10);

            var audit = _logs.GetDbEventsRange(out var total, null, 0, 10);
            Assert.Equal(1, total);
            Assert.Equal((int)SwsEventTypes.SWS_NM_WEB_RULE_CHANGED, audit[0].EventType);
            Assert.Contains("= 7", audit[0].MessageParameters);

            new SwsDbRulesWrapper().SaveRulesByRuleGroup(groupId, new[] { Rule(0, @"C:\Temp", 9) }, 10);
            _logs.GetDbEventsRange(out total, null, 0, 10);
            Assert.Equal(2, total);
        }

        [SkippableFact]
        public void RepeatedGroupNamesAndRepeatedRulesAreRefused()
        {
            TestDatabase.Create();
            var groupId = _rules.AddRuleGroup("Twice");

            Assert.Throws<SwsDbRulesException>(() => _rules.AddRuleGroup("Twice"));
            Assert.Throws<SwsDbRulesException>(() => _rules.SaveRulesByRuleGroup(groupId, new[] { Rule(0, "a", 1), Rule(0, "a", 2) }, 10));
            Assert.Empty(_rules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupId = groupId }));
        }
    }
}
