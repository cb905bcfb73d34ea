/*
 * Declares a contract for checking a rule-editor configuration. One member returns reflected
 * FieldInfo constants, and every check method takes that array. The XML checks also take a
 * SwsRuleEditorConfig, which another member builds from a file path, and a last member takes that
 * config for further setup. All checks return void, so they report no result through a return
 * value.
 */
using System.Reflection;
using SwsRulesUI.Models.Xsd;

namespace SwsRulesUI.Interfaces
{
    public interface ISwsRuleEditorConfigValidator
    {
        FieldInfo[] GetConstantFields();

        // XSD
        void ValidXsdIsPositionsNotNeededDroppedFromEnum(FieldInfo[] constantFields);
        void ValidXsdIsSwsActionsNotNeededDroppedFromEnum(FieldInfo[] constantFields);
        void ValidXsdSwsActionValuesIsDifferent(FieldInfo[] constantFields);
        void ValidXsd(FieldInfo[] constantFields);

        // XML
        void ValidXml(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);
        void ValidXmlIsRuleTypeConstantNamesNotNeededDropped(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);
        void ValidXmlRuleTypeValuesIsDifferent(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);
        void ValidXmlRuleCategoriesIsFilledForUseInRuleTypes(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);
        void ValidXmlRuleCategoriesIsDifferentForUseInRuleTypes(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);
        void ValidXmlActionTablesListForEditor(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig);

        /// <summary>
        /// Returns the config type that the XML checks and the final setup method both take.
        /// </summary>
        SwsRuleEditorConfig LoadXmlSwsRuleEditorConfigExceptValidation(string swsRuleEditorConfigFilePath);
        /// <summary>
        /// Returns nothing, so its setup can only act through the passed config or other state.
        /// </summary>
        void FinalInitConfigAfterFullXsdAndXmlValidation(SwsRuleEditorConfig swsRuleEditorConfig);
    }
}
