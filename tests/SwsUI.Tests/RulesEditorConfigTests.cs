using System;
using System.IO;
using System.Linq;
using SwsConstantsCLI;
using SwsRulesUI.Exceptions;
using SwsRulesUI.Interfaces;
using SwsRulesUI.Models.Xsd;
using SwsRulesUI.Tools;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The editor config that ships beside the programs, and the rules it converts.
    /// </summary>
    public class RulesEditorConfigTests
    {
        public static readonly string ShippedConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigSource", "SwsRules", "SwsRuleEditorConfig.xml");

        public static SwsRuleEditorConfig Load(string path) => ((ISwsRuleEditorConfigLoader)new SwsRuleEditorConfigWorker()).LoadSwsRuleEditorConfig(path);

        [Fact]
        public void TheShippedConfigLoadsWithEveryRuleTypeOfTheConstants()
        {
            var config = Load(ShippedConfig);

            var ruleTypes = typeof(SwsConstants).GetFields().Select(f => f.Name).Where(n => n.StartsWith("C_SWS_RULE_"));
            Assert.Equal(ruleTypes.OrderBy(n => n), config.SwsRulesTypeSettingList.Select(t => t.SwsRulesTypeConstantName).OrderBy(n => n));
            Assert.All(config.SwsRulesTypeSettingList, t => Assert.NotNull(t.ActionTableForEditor));
            Assert.Equal("Файл", config.SwsRulesTypeSettingList[0].SwsRuleTypeUsersDisplayName);
        }

        [Fact]
        public void AConfigWhoseRuleTypeNamesAMissingTableIsRefused()
        {
            var broken = Path.GetTempFileName();
            File.WriteAllText(broken, File.ReadAllText(ShippedConfig).Replace(
                "<ActionsTableNameForEditor>NetworkTable</ActionsTableNameForEditor>", "<ActionsTableNameForEditor>NoTable</ActionsTableNameForEditor>"));

            var error = Assert.Throws<SwsRulesConfigException>(() => Load(broken));

            Assert.Equal(500, error.ErrorCode);
            Assert.EndsWith("unknown 'ActionsTableNameForEditor' in xml (in section SwsRulesTypeSettingList): NoTable", error.Message);
        }

        [Fact]
        public void RulesConvertToTheDataContractAndBack()
        {
            var rule = new SwsRuleSettings
            {
                SwsRulesTypeConstantName = nameof(SwsConstants.C_SWS_RULE_FILE),
                ObjectName = @"C:\Temp\a.txt",
                SwsPositionAndActionForRuleList = new[]
                {
                    new SwsPositionAndActionForRule { PositionInSwsActionBuffer = PositionsInSwsActionBuffer.C_SWS_ACCESS_REQ_FILE_CONTENT_READ, SwsActionConstantName = SwsActionConstantNames.C_SWS_ACTION_DENY, IsAuditEnabled = true, Weight = 5 },
                    new SwsPositionAndActionForRule { PositionInSwsActionBuffer = PositionsInSwsActionBuffer.C_SWS_ACCESS_USE_FILE_EXECUTE, SwsActionConstantName = SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE }
                }
            };

            var contract = rule.ToDataContract();
            var back = SwsRuleConverter.ToSwsRuleSettings(new[] { contract }, ShippedConfig).SwsRulesList.Single();

            Assert.Equal((0u, (byte)0x82, (ushort)5, (byte)0x01), (contract.dwRuleTypeId, contract.abActions[0x20], contract.Weights[0x20], contract.abActions[0x06]));
            Assert.Equal((rule.SwsRulesTypeConstantName, rule.ObjectName), (back.SwsRulesTypeConstantName, back.ObjectName));
            // The other positions of the file table come back as the table default: allowed, no audit.
            var changed = back.SwsPositionAndActionForRuleList.Where(p => p.SwsActionConstantName != SwsActionConstantNames.C_SWS_ACTION_ALLOW || p.IsAuditEnabled || p.Weight != 0);
            Assert.Equal(rule.SwsPositionAndActionForRuleList.Select(p => (p.PositionInSwsActionBuffer, p.SwsActionConstantName, p.IsAuditEnabled, p.Weight)),
                changed.Select(p => (p.PositionInSwsActionBuffer, p.SwsActionConstantName, p.IsAuditEnabled, p.Weight)));
        }

        [Fact]
        public void ARuleOfATypeWithoutAConstantDoesNotConvertBack()
        {
            var rule = new SwsCommon.DataContracts.SwsRule { dwRuleTypeId = 0x30000, abActions = new byte[64], Weights = new ushort[64] };

            var error = Assert.Throws<SwsRulesConfigException>(() => SwsRuleConverter.ToSwsRuleSettings(new[] { rule }, ShippedConfig));

            Assert.Equal("Cannot find RuleType-name for value 196608.", error.Message);
        }
    }
}
