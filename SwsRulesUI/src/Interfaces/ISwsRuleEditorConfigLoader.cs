/*
 * Contract for loading the rule editor configuration from a file path.
 */
using SwsRulesUI.Models.Xsd;

namespace SwsRulesUI.Interfaces
{
    public interface ISwsRuleEditorConfigLoader
    {
        SwsRuleEditorConfig LoadSwsRuleEditorConfig(string swsRuleEditorConfigFilePath);
    }
}
