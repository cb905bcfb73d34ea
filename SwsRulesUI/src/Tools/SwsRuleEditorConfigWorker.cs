/*
 * Loads the rule editor's XML configuration and checks it against the public constants of
 * SwsConstants before the editor uses it. The loader entry point reads all const fields by
 * reflection and checks that each member name of the SwsActionConstantNames and
 * PositionsInSwsActionBuffer enums has a matching constant. It then loads the XML, runs the
 * cross-section XML checks, and fills derived data into the loaded object. A failed check throws
 * SwsRulesConfigException with code 500 and a message listing the offending names, and a missing
 * input or section throws ArgumentNullException, so the first failure stops the load. The same
 * constant array is passed to every check, and the XML checks share one private null guard.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using SwsConstants = SwsConstantsCLI.SwsConstants;

using SwsRulesUI.Models.Xsd;
using SwsRulesUI.Exceptions;
using SwsRulesUI.Interfaces;

namespace SwsRulesUI.Tools
{
    /// <summary>
    /// Класс для работы с конфигом ч.1.
    /// Загрузка и проверка валидности всего конфиг-xml-а, который содержит настройки для работы редактора-правил НПЖ
    /// </summary>
    public class SwsRuleEditorConfigWorker : ISwsRuleEditorConfigValidator, ISwsRuleEditorConfigLoader
    {
#pragma warning disable CA1031 // Do not catch general exception types

        /// <summary>
        /// Runs the whole pipeline in a fixed order: constant lookup, enum checks, XML load, XML
        /// checks, final initialization. The enum checks run before the file is read, so a mismatch
        /// between the compiled enums and the constants fails the load even for a correct file.
        /// Final initialization runs only on a config that passed every check, because it relies on
        /// those checks to find exactly one table for each rule type.
        /// </summary>
        SwsRuleEditorConfig ISwsRuleEditorConfigLoader.LoadSwsRuleEditorConfig(string swsRuleEditorConfigFilePath)
        {
            try
            {
                // Every member here is implemented explicitly, so it can only be reached through
                // an interface reference, not through the class type itself.
                ISwsRuleEditorConfigValidator localThis = this;
                FieldInfo[] constantFields = localThis.GetConstantFields();

                // Only the constants are needed at this step: the enum-side checks compare
                // compiled enums with constant names and never read the XML.
                localThis.ValidXsd(constantFields);
                // The deserialized object is not yet trusted at this point; the checks that follow
                // can reject it.
                SwsRuleEditorConfig swsRuleEditorConfig = localThis.LoadXmlSwsRuleEditorConfigExceptValidation(swsRuleEditorConfigFilePath);

                localThis.ValidXml(constantFields, swsRuleEditorConfig);

                // Appends derived data to the object, so it must come last and run only once per
                // loaded config.
                localThis.FinalInitConfigAfterFullXsdAndXmlValidation(swsRuleEditorConfig);
                return swsRuleEditorConfig;
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace, so callers see the
                // validator's own SwsRulesConfigException or ArgumentNullException.
                throw;
            }

        }
#pragma warning restore CA1031 // Do not catch general exception types

        SwsRuleEditorConfig ISwsRuleEditorConfigValidator.LoadXmlSwsRuleEditorConfigExceptValidation(string swsRuleEditorConfigFilePath)
        {
            // Adds no checks of its own around LoaderFromXml; consistency is left to ValidXml,
            // which the loader calls next.
            return LoaderFromXml.LoadFromFile<SwsRuleEditorConfig>(swsRuleEditorConfigFilePath);
        }

        /// <summary>
        /// Проверки всех параметров конфига, которые специфичные для ВАЛИДАЦИИ в XML конфига
        /// </summary>
        /// <param name="constantFields">Все блоки констант из SwsConstantsCLI.SwsConstants</param>
        /// <param name="swsRuleEditorConfig">Конфиг-файл. Секция Sws-Интерфейса (и её подсекции)</param>
        /// <exception cref="SwsRulesConfigException">При любых ошибках в валидации настроек</exception>
        void ISwsRuleEditorConfigValidator.ValidXml(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ((ISwsRuleEditorConfigValidator)this).ValidXmlIsRuleTypeConstantNamesNotNeededDropped(constantFields, swsRuleEditorConfig);
            ((ISwsRuleEditorConfigValidator)this).ValidXmlRuleTypeValuesIsDifferent(constantFields, swsRuleEditorConfig);
            ((ISwsRuleEditorConfigValidator)this).ValidXmlRuleCategoriesIsFilledForUseInRuleTypes(constantFields, swsRuleEditorConfig);
            ((ISwsRuleEditorConfigValidator)this).ValidXmlRuleCategoriesIsDifferentForUseInRuleTypes(constantFields, swsRuleEditorConfig);
            ((ISwsRuleEditorConfigValidator)this).ValidXmlActionTablesListForEditor(constantFields, swsRuleEditorConfig);
        }

        /// <summary>
        /// Проверки всех параметров конфига, которые специфичные для ВАЛИДАЦИИ В XSD конфига
        /// </summary>
        /// <param name="constantFields">Все блоки констант из SwsConstantsCLI.SwsConstants</param>
        /// <exception cref="SwsRulesConfigException">При любых ошибках в валидации настроек</exception>
        void ISwsRuleEditorConfigValidator.ValidXsd(FieldInfo[] constantFields)
        {
            // The three checks below each repeat this guard, so each can also be called on its
            // own.
            if (constantFields == null)
            {
                throw new ArgumentNullException(nameof(constantFields));
            }

            ((ISwsRuleEditorConfigValidator)this).ValidXsdIsPositionsNotNeededDroppedFromEnum(constantFields);
            ((ISwsRuleEditorConfigValidator)this).ValidXsdIsSwsActionsNotNeededDroppedFromEnum(constantFields);
            ((ISwsRuleEditorConfigValidator)this).ValidXsdSwsActionValuesIsDifferent(constantFields);
        }

        /// <summary>
        /// Все публичные константы из SwsConstantsCLI.SwsConstants
        /// </summary>
        FieldInfo[] ISwsRuleEditorConfigValidator.GetConstantFields()
        {
            // Keeps only compile-time const fields: IsLiteral is true for const, and !IsInitOnly
            // excludes static readonly fields. FlattenHierarchy also brings in public static
            // constants declared on base types. Every later check matches constants by field name,
            // so this array is the single source of names and values for all validations.
            return typeof(SwsConstants)
                .GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                .Where(x => x.IsLiteral && !x.IsInitOnly)
                .ToArray();
        }

        /// <summary>
        /// Метод проверки перечня действий из файла xsd (перечень - <see 
        /// cref="SwsRulesUI.Models.Xsd.SwsActionConstantNames"/>).
        /// Если какие-то субэлементы из xsd не нужны - то метод выдаст ошибку, и нужно будет перекомпилить.
        /// Из входного параметра берётся метаинформация о констнтах
        /// </summary>
        /// <param name="constantFields">Все блоки констант из 
        /// <see cref="SwsConstantsCLI.SwsConstants"/></param>
        /// <exception cref="ArgumentNullException"></exception>
        void ISwsRuleEditorConfigValidator.ValidXsdIsSwsActionsNotNeededDroppedFromEnum(FieldInfo[] constantFields)
        {
            if (constantFields == null)
            {
                throw new ArgumentNullException(nameof(constantFields));
            }

            // Takes the names of all constants regardless of group, so an enum member that matches
            // a constant from any group passes.
            string[] namesOfAllSwsActionConstants = constantFields.Select(x => x.Name).ToArray();
            string[] namesOfSwsActionConstants = Enum.GetNames(typeof(SwsActionConstantNames));
            // Except yields enum names with no constant of the same name, deduplicated and in
            // enum-name order. Example: enum names A, B, C against constants A, B, X give C, and
            // the error lists "C".
            string[] diffNamesOfSwsActionConstantsForms = namesOfSwsActionConstants.Except(namesOfAllSwsActionConstants).ToArray();
            string diffswsActionConstantNames = string.Join(", ", diffNamesOfSwsActionConstantsForms);

            // Any leftover name fails the load; the message asks for the member to be removed from
            // the XSD and the enum class rebuilt.
            if (diffNamesOfSwsActionConstantsForms.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These SwsActionConstantNames should be dropped from xsd (next, you need to recompile the class): " +
                    diffswsActionConstantNames);
            }
        }

        /// <summary>
        /// Метод проверки конфига на содержание лишних субэлементов.
        /// Метод проверяет положения, и нужно будет перекомпилить, если лишнее.
        /// Из входного параметра берётся метаинформация о констнтах
        /// </summary>
        /// <param name="constantFields">Все блоки констант из SwsConstantsCLI.SwsConstants</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SwsRulesConfigException">см. сообщение</exception>
        void ISwsRuleEditorConfigValidator.ValidXsdIsPositionsNotNeededDroppedFromEnum(FieldInfo[] constantFields)
        {
            if (constantFields == null)
            {
                throw new ArgumentNullException(nameof(constantFields));
            }

            string[] namesOfAllPositions = constantFields.Select(x => x.Name).ToArray();
            string[] namesPositionsInSwsActionBuffer = Enum.GetNames(typeof(PositionsInSwsActionBuffer));
            // Position members with no constant of the same name. The later position-value check
            // in ValidXmlActionTablesListForEditor looks up values by these names, so a position
            // without a constant would silently drop out of that comparison.
            string[] diffNamesOfPositions = namesPositionsInSwsActionBuffer.Except(namesOfAllPositions).ToArray();
            string diffPositionsInSwsActionBufferNames = string.Join(", ", diffNamesOfPositions);

            if (diffNamesOfPositions.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These buffers-positions should be dropped from xsd (next, you need to recompile the class): " +
                    diffPositionsInSwsActionBufferNames);
            }
        }

        /// <summary>
        /// Метод проверки перечня действий относящихся к задачам, и значений констант этих действий.
        /// Действия должны быть уникальны по значениям (см. сутить SWS)
        /// </summary>
        /// <param name="constantFields">Все блоки констант из SwsConstantsCLI.SwsConstants</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SwsRulesConfigException">см. сообщение</exception>
        void ISwsRuleEditorConfigValidator.ValidXsdSwsActionValuesIsDifferent(FieldInfo[] constantFields)
        {
            if (constantFields == null)
            {
                throw new ArgumentNullException(nameof(constantFields));
            }

            // The name check of ValidXsdIsSwsActionsNotNeededDroppedFromEnum is repeated here, so
            // this method also reports missing names when called alone.
            string[] namesOfAllSwsActionConstants = constantFields.Select(x => x.Name).ToArray();
            string[] namesOfSwsActionConstants = Enum.GetNames(typeof(SwsActionConstantNames));


            string[] diffNamesOfSwsActionConstantsForms = namesOfSwsActionConstants.Except(namesOfAllSwsActionConstants).ToArray();
            string diffswsActionConstantNames = string.Join(", ", diffNamesOfSwsActionConstantsForms);

            // Picks only constants named like an action enum member; constants of other groups are
            // ignored even if their values match action values.
            FieldInfo[] fieldsOfSwsActionConstants = constantFields.Where(x =>
            namesOfSwsActionConstants.Contains(x.Name)).ToArray();
            // Convert.ToByte throws OverflowException for a constant outside 0 to 255, and because
            // this runs before the name test below, that exception escapes ahead of any
            // SwsRulesConfigException.
            byte[] swsActionValues = fieldsOfSwsActionConstants.Select(x => Convert.ToByte(x.GetRawConstantValue())).ToArray();

            int swsActionValuesLength = swsActionValues.Length;
            // Fewer distinct values than values means at least two action names share a value.
            // Example: A = 1, B = 2, C = 1 give 3 values and 2 distinct, so the check fails.
            int diffSwsActionValuesLength = swsActionValues.Distinct().ToArray().Length;

            bool diffSwsActionValuesIsDifferent = diffSwsActionValuesLength < swsActionValuesLength;

            // When both problems exist, the name error wins, because the values are tested only in
            // the else branch.
            if (diffNamesOfSwsActionConstantsForms.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These Actions should be dropped from xsd (next, you need to recompile the class): " +
                    diffswsActionConstantNames);
            }
            else if (diffSwsActionValuesIsDifferent)
            {
                throw new SwsRulesConfigException(500,
                    "Constant-values in actions must be with different-values in SwsConstants -assembly");
            }
        }

        /// <summary>
        /// Shared guard for the XML checks, since all of them read constantFields and
        /// SwsRulesTypeSettingList. Checks that read other sections add their own null tests after
        /// calling it.
        /// </summary>
        private void ValidateInnerParametersInOtherValidXmlFunctions(System.Reflection.FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            if (constantFields == null)
            {
                throw new ArgumentNullException(nameof(constantFields));
            }

            if (swsRuleEditorConfig == null)
            {
                throw new ArgumentNullException(nameof(swsRuleEditorConfig));
            }

            if (swsRuleEditorConfig.SwsRulesTypeSettingList == null)
            {
                // The string goes into paramName and names the nested property, so the exception
                // points at the XML section that is missing.
                throw new ArgumentNullException("swsRuleEditorConfig.SwsRulesTypeSettingList");
            }
        }

        /// <summary>
        /// Метод проверки перечня типов правил в файле конфига swsRules.xml (см. <see
        /// cref="SwsRulesUI.Models.Xsd.SwsRuleEditorConfig"/>).
        /// Нужно чтобы названия типов совпадали с классом, который содержит константы всех типов правил
        /// </summary>
        /// <param name="constantFields">Все блоки констант из 
        /// <see cref="SwsConstantsCLI.SwsConstants"/></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SwsRulesConfigException">см. сообщение</exception>
        void ISwsRuleEditorConfigValidator.ValidXmlIsRuleTypeConstantNamesNotNeededDropped(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ValidateInnerParametersInOtherValidXmlFunctions(constantFields, swsRuleEditorConfig);
            // Deferred query yielding each rule-type entry's constant name, duplicates included.
            IEnumerable<string> ruleConstantNamesFromXml = swsRuleEditorConfig.SwsRulesTypeSettingList.Select(x => x.SwsRulesTypeConstantName);

            string[] namesOfAllConstants = constantFields.Select(x => x.Name).ToArray();

            // Rule-type names from the XML that match no constant at all. Example: XML names TypeA
            // and TypeZ with constants TypeA and TypeB report TypeZ. Matching is against every
            // constant, so a name from another constant group also passes here.
            string[] diffNamesOfSwsRulesTypeConstants = ruleConstantNamesFromXml.Except(namesOfAllConstants).ToArray();
            string diffNamesOfSwsRulesTypeConstantsNames = string.Join(", ", diffNamesOfSwsRulesTypeConstants);

            if (diffNamesOfSwsRulesTypeConstants.Any())
            {
                throw new SwsRulesConfigException(500,
                "These RuleConstantNames should be dropped from xml (in section SwsRulesTypeSettingList): " +
                diffNamesOfSwsRulesTypeConstantsNames);
            }
        }

        /// <summary>
        /// Проверка того, что значения констант типов правил из XML конфига не повторяются
        /// </summary>
        /// <param name="swsRuleEditorConfig">Конфиг-файл. Секция Sws-Интерфейса (и её подсекции)</param>
        /// <exception cref="SwsRulesConfigException">При любых ошибках в валидации настроек</exception>
        void ISwsRuleEditorConfigValidator.ValidXmlRuleTypeValuesIsDifferent(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ValidateInnerParametersInOtherValidXmlFunctions(constantFields, swsRuleEditorConfig);
            IEnumerable<string> ruleConstantNamesFromXml = swsRuleEditorConfig.SwsRulesTypeSettingList.Select(x => x.SwsRulesTypeConstantName);

            // Walks the constants, not the XML list, so a name listed twice in the XML counts
            // once; a duplicate therefore means two different listed names share a value.
            // Convert.ToUInt32 throws OverflowException for a negative constant. Example: TypeA =
            // 3 and TypeB = 3, both listed, give 2 values and 1 distinct, so the check fails.
            uint[] rulesTypesValues = constantFields.Where(x => ruleConstantNamesFromXml.Contains(x.Name))
                .Select(x => Convert.ToUInt32(x.GetRawConstantValue())).ToArray();
            int rulesTypesValuesLength = rulesTypesValues.Length;
            int diffRulesTypesValuesValuesLength = rulesTypesValues.Distinct().ToArray().Length;

            if (rulesTypesValuesLength > diffRulesTypesValuesValuesLength)
            {
                throw new SwsRulesConfigException(500,
                    "Conctant-values of Rule-type-names must be with different-values in SwsConstants -assembly");
            }
        }

        void ISwsRuleEditorConfigValidator.ValidXmlRuleCategoriesIsFilledForUseInRuleTypes(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ValidateInnerParametersInOtherValidXmlFunctions(constantFields, swsRuleEditorConfig);
            // This check reads the categories section, so it needs its own null test beyond the
            // shared guard.
            if (swsRuleEditorConfig.SwsRuleCategoriesSettingsList == null)
            {
                throw new ArgumentNullException("swsRuleEditorConfig.SwsRuleCategoriesSettingsList");
            }

            // Distinct categories that rule types actually use; only these must be configured.
            SwsRuleCategories[] swsRuleCategoriesInRuleTypes = swsRuleEditorConfig.SwsRulesTypeSettingList.Select(
                x => x.SwsRuleCategory).Distinct().ToArray();

            SwsRuleCategories[] swsRuleCategoriesInRuleCategoriesSettingsList =
                swsRuleEditorConfig.SwsRuleCategoriesSettingsList.Select(x => x.SwsRuleCategory).ToArray();

            // Used categories with no settings entry; entries for categories no rule type uses are
            // allowed. Example: rule types use Cat1 and Cat2, settings list only Cat1, so the
            // error names Cat2 through the enum's ToString.
            string[] diffNamesOfSwsRuleCategories = swsRuleCategoriesInRuleTypes.Except(swsRuleCategoriesInRuleCategoriesSettingsList).
                Select(x => x.ToString()).ToArray();

            string diffNamesOfSwsRuleCategoriesNames = string.Join(", ", diffNamesOfSwsRuleCategories);

            if (diffNamesOfSwsRuleCategories.Any())
            {
                throw new SwsRulesConfigException(500,
                "These SwsRuleCategories should be exist in xml (in section SwsRuleCategoriesSettingsList): " +
                diffNamesOfSwsRuleCategoriesNames);
            }
        }

        void ISwsRuleEditorConfigValidator.ValidXmlRuleCategoriesIsDifferentForUseInRuleTypes(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ValidateInnerParametersInOtherValidXmlFunctions(constantFields, swsRuleEditorConfig);
            if (swsRuleEditorConfig.SwsRuleCategoriesSettingsList == null)
            {
                throw new ArgumentNullException("swsRuleEditorConfig.SwsRuleCategoriesSettingsList");
            }

            SwsRuleCategories[] swsRuleCategoriesInRuleTypes = swsRuleEditorConfig.SwsRulesTypeSettingList.Select(
                x => x.SwsRuleCategory).Distinct().ToArray();

            // Keeps settings entries only for categories some rule type uses, without dropping
            // repeats, so repeats of unused categories never fail this check.
            SwsRuleCategories[] swsRuleCategoriesInRuleCategoriesSettingsList =
                swsRuleEditorConfig.SwsRuleCategoriesSettingsList.Where(x => swsRuleCategoriesInRuleTypes.
                Contains(x.SwsRuleCategory)).Select(y => y.SwsRuleCategory).ToArray();

            SwsRuleCategories[] diffSwsRuleCategoriesInRuleCategoriesSettingsList =
                swsRuleCategoriesInRuleCategoriesSettingsList.Distinct().ToArray();

            // More entries than distinct categories means a used category is configured twice.
            // Example: settings Cat1, Cat1, Cat2 with Cat1 and Cat2 in use give 3 against 2 and
            // fail; settings Cat1, Cat3, Cat3 with only Cat1 in use give 1 against 1 and pass.
            if (swsRuleCategoriesInRuleCategoriesSettingsList.Count() > diffSwsRuleCategoriesInRuleCategoriesSettingsList.Count())
            {
                throw new SwsRulesConfigException(500,
                    "SwsRuleCategory-elements must be with different-values in xml (in section SwsRuleCategoriesSettingsList)");
            }
        }

        /// <summary>
        /// Checks the links between rule types and editor action tables, then the content of each
        /// table a rule type references, throwing at the first failing step. Order matters: the
        /// non-empty list checks come before the loops that dereference those lists, and table-name
        /// uniqueness is settled before FinalInitConfigAfterFullXsdAndXmlValidation links each rule
        /// type to the first table with a matching name.
        /// </summary>
        void ISwsRuleEditorConfigValidator.ValidXmlActionTablesListForEditor(FieldInfo[] constantFields, SwsRuleEditorConfig swsRuleEditorConfig)
        {
            ValidateInnerParametersInOtherValidXmlFunctions(constantFields, swsRuleEditorConfig);

            if (swsRuleEditorConfig.ActionTablesListForEditor == null)
            {
                throw new ArgumentNullException("swsRuleEditorConfig.ActionTablesListForEditor");
            }

            // Every rule type must name a table; a null or empty name is reported by the rule
            // type's constant name.
            string[] ruleTypesWithEmptyActionTableNames = (from rst in swsRuleEditorConfig.SwsRulesTypeSettingList
                                                           where string.IsNullOrEmpty(rst.ActionsTableNameForEditor)
                                                           select rst.SwsRulesTypeConstantName).ToArray();

            string ruleTypesWithEmptyActionTableNamesStr = string.Join(", ", ruleTypesWithEmptyActionTableNames);

            if (ruleTypesWithEmptyActionTableNames.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These RuleConstantNames should be with not empty value of 'ActionsTableNameForEditor' in xml (in section SwsRulesTypeSettingList): " +
                    ruleTypesWithEmptyActionTableNamesStr);
            }

            // Первая проверка: 'GroupName' - не должно быть пустым ни в каком случае
            ActionTableForEditor[] actionTableForEditorHasNullName = (from att in swsRuleEditorConfig.ActionTablesListForEditor
                                                                      where string.IsNullOrEmpty(att.ActionTableName)
                                                                      select att).ToArray();

            // Nameless tables fail here, so the name comparisons below never see a null or empty
            // table name.
            if (actionTableForEditorHasNullName.Any())
            {
                throw new SwsRulesConfigException(500,
                    "All element in 'ActionTablesListForEditor' should be with GroupName-value from xml (in section ActionTablesListForEditor)");
            }

            // Вторая проверка: все названия всех таблиц должны быть заполнены названиями в 
            // ActionsTableNameForEditor в SwsRulesTypeSetting
            string[] actionTableNames = (from att in swsRuleEditorConfig.ActionTablesListForEditor
                                         select att.ActionTableName).ToArray();

            // Distinct table names that rule types reference, all non-empty because of the first
            // check.
            string[] actionTableNamesFromRulesTypeSetting =
                (from stl in swsRuleEditorConfig.SwsRulesTypeSettingList
                 select stl.ActionsTableNameForEditor).Distinct().ToArray();

            // Referenced names with no table of that name. Example: rule types reference T1 and T2
            // while the tables are T1 and T3, so T2 is reported; T3 is unreferenced and allowed.
            string[] diffActionTableNames = actionTableNamesFromRulesTypeSetting.Except(actionTableNames).ToArray();

            string diffActionTableNamesStr = string.Join(", ", diffActionTableNames);

            if (diffActionTableNames.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These 'SwsRulesTypes' contains unknown 'ActionsTableNameForEditor' in xml (in section SwsRulesTypeSettingList): " +
                    diffActionTableNamesStr);
            }

            int actionTableForEditorLength = actionTableNames.Length;
            int diffNamesInActionTableLength = actionTableNames.Distinct().ToArray().Length;

            // Table names must be unique; otherwise the lookup in
            // FinalInitConfigAfterFullXsdAndXmlValidation would take whichever same-named table
            // comes first.
            if (actionTableForEditorLength > diffNamesInActionTableLength)
            {
                throw new SwsRulesConfigException(500,
                    "Elements in 'ActionTablesListForEditor' must be with different-values 'ActionTableName in xml (in section ActionTablesListForEditor)");
            }

            // Only referenced tables go through the content checks below; an unreferenced table
            // may have empty or repeated lists.
            ActionTableForEditor[] usefulActionTablesListForEditor =
                swsRuleEditorConfig.ActionTablesListForEditor
                .Where(x => actionTableNamesFromRulesTypeSetting.Contains(x.ActionTableName))
                .ToArray();

            // Null and empty are treated alike, and this check runs before the loop below reads
            // Length and Distinct on the array.
            string[] emptyAllowableSwsActionsListInTables = usefulActionTablesListForEditor
                .Where(x => x.AllowableSwsActionsListInTable == null || x.AllowableSwsActionsListInTable.Length < 1)
                .Select(x => x.ActionTableName)
                .ToArray();

            string emptyAllowableSwsActionsListInTablesStr = string.Join(", ", emptyAllowableSwsActionsListInTables);

            if (emptyAllowableSwsActionsListInTables.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These elements in 'ActionTablesListForEditor' must be contains one or more subelements in 'AllowableSwsActionsListInTable in xml (in section ActionTablesListForEditor): " +
                    emptyAllowableSwsActionsListInTablesStr);
            }

            List<string> diffItemsOfelementsActionTableForEditor = new List<string>();

            foreach (ActionTableForEditor atfe in usefulActionTablesListForEditor)
            {
                SwsActionConstantNames[] allowableSwsActionsListInTableArray = atfe.AllowableSwsActionsListInTable
                    .Distinct()
                    .ToArray();

                // A table whose allowed-action list repeats an action is recorded; all such tables
                // are collected and reported together in one exception.
                if (atfe.AllowableSwsActionsListInTable.Length > allowableSwsActionsListInTableArray.Length)
                {
                    diffItemsOfelementsActionTableForEditor.Add(atfe.ActionTableName);
                }
            }

            string diffItemsOfelementsActionTableForEditorStr = string.Join(", ", diffItemsOfelementsActionTableForEditor);

            if (diffItemsOfelementsActionTableForEditor.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These elements in 'ActionTablesListForEditor' should contain only differrent elements in AllowableSwsActionsListInTable in xml (in section ActionTablesListForEditor): " +
                    diffItemsOfelementsActionTableForEditorStr);
            }

            // Must run before the position checks, which call Where and Select on this array with
            // no null test.
            string[] emptyActionsOfProcessListInTables =
                usefulActionTablesListForEditor.Where(x => x.ActionsOfProcessListInTable == null || x.ActionsOfProcessListInTable.Length < 1)
                .Select(x => x.ActionTableName)
                .ToArray();

            string emptyActionsOfProcessListInTablesStr = string.Join(", ", emptyActionsOfProcessListInTables);

            if (emptyActionsOfProcessListInTables.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These elements in 'ActionTablesListForEditor' must be contains one or more subelements in 'ActionsOfProcessListInTable in xml (in section ActionTablesListForEditor): " +
                    emptyActionsOfProcessListInTablesStr);
            }

            // Each process action must set at least one of the two buffer positions; one action
            // with neither fails its table. Setting both is allowed here.
            string[] emptyReqPositionInSwsActionBuffersAndUsePositionInSwsActionBuffers = usefulActionTablesListForEditor.Where(x => (x.ActionsOfProcessListInTable.Where(y => !y.ReqPositionInSwsActionBuffer.HasValue && !y.UsePositionInSwsActionBuffer.HasValue).Any())).
                Select(x => x.ActionTableName).ToArray();

            string emptyReqPositionInSwsActionBuffersAndUsePositionInSwsActionBuffersStr = string.Join(", ", emptyReqPositionInSwsActionBuffersAndUsePositionInSwsActionBuffers);
            if (emptyReqPositionInSwsActionBuffersAndUsePositionInSwsActionBuffers.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These elements in 'ActionTablesListForEditor' should not contain subelements ReqPositionInSwsActionBuffer == null and UsePositionInSwsActionBuffer == null in 'ActionsOfProcessListInTable in xml (in section ActionTablesListForEditor): " +
                    emptyReqPositionInSwsActionBuffersAndUsePositionInSwsActionBuffersStr);
            }

            // проверка увеличенная - сказано, что уникальые значения должны быть в 2 случаях: 
            // 1) в ReqPositionInSwsActionBuffer (список позиций)
            // 2) в UsePositionInSwsActionBuffer (список позиций)
            // но также посчитал правильным добавить проверку на то, что позиции должны быть уникальны
            // в объединении из ReqPositionInSwsActionBuffer & UsePositionInSwsActionBuffer
            List<string> diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBuffer = new List<string>();

            foreach (ActionTableForEditor atfe in usefulActionTablesListForEditor)
            {
                List<PositionsInSwsActionBuffer> reqPositionInSwsActionBufferList =
                    (atfe.ActionsOfProcessListInTable.Select(x => x.ReqPositionInSwsActionBuffer).
                     Where(y => y.HasValue).
                     Select(z => z.Value)).
                     ToList();

                List<PositionsInSwsActionBuffer> usePositionInSwsActionBufferList =
                    (atfe.ActionsOfProcessListInTable.Select(x => x.UsePositionInSwsActionBuffer).
                     Where(y => y.HasValue).
                     Select(z => z.Value)).
                     ToList();

                // Union already drops repeats, so comparing the raw list sizes with its size
                // catches a position repeated within Req, within Use, or shared between them.
                // Example: Req P1, P2 and Use P2 give 2 + 1 = 3 against 2 distinct, so the table
                // is recorded.
                List<PositionsInSwsActionBuffer> reqPositionInSwsActionBufferListAndUsePositionInSwsActionBuffer =
                    reqPositionInSwsActionBufferList
                    .Union(usePositionInSwsActionBufferList)
                    .ToList();

                List<PositionsInSwsActionBuffer> reqPositionInSwsActionBufferListAndUsePositionInSwsActionBufferDistinct =
                    reqPositionInSwsActionBufferListAndUsePositionInSwsActionBuffer
                    .Distinct()
                    .ToList();

                if (reqPositionInSwsActionBufferList.Count() + usePositionInSwsActionBufferList.Count() >
            reqPositionInSwsActionBufferListAndUsePositionInSwsActionBufferDistinct.Count())
                {
                    diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBuffer.Add(atfe.ActionTableName);
                }
            }

            string diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBufferStr =
                string.Join(", ", diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBuffer);

            if (diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBuffer.Any())
            {
                throw new SwsRulesConfigException(500,
                    "These elements in 'ActionTablesListForEditor' should contain only differrent elements in ReqPositionInSwsActionBuffer + UsePositionInSwsActionBuffer in 'ActionsOfProcessListInTable' in xml (in section ActionTablesListForEditor): " +
                    diffReqPositionInSwsActionBufferAndUsePositionInSwsActionBufferStr);
            }

            List<string> diffReqPositionInSwsActionBufferList = new List<string>();

            // Далее начинается серия проверок уникальности значений констант позиций в буферах
            
            // 1) начало: проверка уникальности констант в рамках одного элемента ActionTableForEditor (из ActionTablesListForEditor)
            foreach (ActionTableForEditor atfe in usefulActionTablesListForEditor)
            {
                // Positions are turned into enum member names to be matched with constant names;
                // every member has a constant because ValidXsdIsPositionsNotNeededDroppedFromEnum
                // ran first.
                List<string> strAllUsedPositionsForSwsActions = atfe.ActionsOfProcessListInTable
                    .Select(x => x.ReqPositionInSwsActionBuffer)
                    .Where(y => y.HasValue)
                    .Select(z => z.Value.ToString())
                    .ToList();

                List<string> strUsePositionsForSwsActions = atfe.ActionsOfProcessListInTable
                    .Select(x => x.UsePositionInSwsActionBuffer)
                    .Where(y => y.HasValue)
                    .Select(z => z.Value.ToString())
                    .ToList();

                strAllUsedPositionsForSwsActions.AddRange(strUsePositionsForSwsActions);

                // Walks the constants, so each position name counts once; since repeated names
                // were rejected above, a duplicate here means two different positions in one table
                // share a constant value. Example: P1 = 4 and P3 = 4 in the same table give 2
                // values and 1 distinct. Positions in different tables may share values, and
                // Convert.ToByte throws OverflowException beyond 255.
                byte[] usedPositionValues = constantFields.

                                               Where(x => strAllUsedPositionsForSwsActions.Contains(x.Name)).
                                               Select(x => Convert.ToByte(x.GetRawConstantValue())).ToArray();

                int usedPositionValuesLength = usedPositionValues.Length;
                int distinctUsedPositionValuesLength = usedPositionValues.Distinct().ToArray().Length;
                if (usedPositionValuesLength > distinctUsedPositionValuesLength)
                {
                    diffReqPositionInSwsActionBufferList.Add(atfe.ActionTableName);
                }
            }
            // 1) конец: проверка уникальности констант в рамках одного элемента ActionTableForEditor (из ActionTablesListForEditor)
            
            string diffReqPositionInSwsActionBufferListStr = string.Join(", ", diffReqPositionInSwsActionBufferList);
            // All tables with clashing position values are listed in one exception rather than
            // failing at the first one.
            if (diffReqPositionInSwsActionBufferList.Any())
            {
                throw new SwsRulesConfigException(500,
                    "Constant-values in buffer-positions must be with different-values in SwsConstants -assembly. These used in section 'ActionsOfProcessListInTable' for elements: " +
                    diffReqPositionInSwsActionBufferListStr);
            }
        }

        /// <summary>
        /// Expects a config that passed all checks. Each call appends one SwsActionSettings per
        /// SwsActionConstantNames value to the existing list and keeps entries already there, so a
        /// second call on the same object adds them again. Each rule type then gets the table whose
        /// ActionTableName equals its ActionsTableNameForEditor; the earlier checks guarantee
        /// exactly one such table.
        /// </summary>
        void ISwsRuleEditorConfigValidator.FinalInitConfigAfterFullXsdAndXmlValidation(SwsRuleEditorConfig swsRuleEditorConfig)
        {
            // 1) Заполняем список настроек действий всеми значениями перечисления действий
            foreach (object oneActionsName in Enum.GetValues(typeof(SwsActionConstantNames)))
            {
                // Only SwsActionConstantName is set by the initializer.
                swsRuleEditorConfig.SwsActionSettingsList.Add(
                    new SwsActionSettings { SwsActionConstantName = (SwsActionConstantNames)oneActionsName }
                    );
            }

            foreach (SwsRulesTypeSetting oneSwsRulesTypeSetting in swsRuleEditorConfig.SwsRulesTypeSettingList)
            {
                // The null-conditional avoids a throw on a missing table list, a case ValidXml has
                // already rejected; a rule type with no matching name would get null from
                // FirstOrDefault.
                oneSwsRulesTypeSetting.ActionTableForEditor = swsRuleEditorConfig.ActionTablesListForEditor?.
                                                              FirstOrDefault(x => x.ActionTableName
                                                              == oneSwsRulesTypeSetting.ActionsTableNameForEditor);
            }
        }
    }
}
