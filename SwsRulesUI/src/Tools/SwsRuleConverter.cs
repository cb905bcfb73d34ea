/*
 * Converts rule settings read from XML into the SwsRule data contract and back, translating
 * between constant names and numeric values by reflecting over the literal public static fields of
 * SwsConstants. ToDataContract resolves the rule type name and each position and action name to
 * numbers, then fills 64-slot action and weight buffers indexed by position. ToSwsRuleSettings
 * builds value-to-name maps from constants grouped by the C_SWS_RULE_, C_SWS_ACCESS_ and
 * C_SWS_ACTION_ prefixes. It then uses the editor config file to pick which buffer positions to
 * read back for each rule type. The monitor flag bit of an action byte carries the audit setting
 * in both directions.
 */
using SwsCommon.DataContracts;
using SwsRulesUI.Interfaces;
using SwsRulesUI.Models.Xsd;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SwsRulesUI.Tools
{
    public static class SwsRuleConverter
    {
        /// <summary>
        /// One loader instance is shared by every call to ToSwsRuleSettings.
        /// </summary>
        private static readonly ISwsRuleEditorConfigLoader _swsRuleEditorConfigLoader = new SwsRuleEditorConfigWorker();

        public static SwsRule ToDataContract(this SwsRuleSettings swsRuleSettings)
        {
            if (swsRuleSettings == null)
            {
                throw new ArgumentNullException(nameof(swsRuleSettings));
            }

            if (swsRuleSettings.SwsRulesTypeConstantName == null)
            {
                throw new ArgumentNullException("swsRuleSettings.SwsRulesTypeConstantName");
            }

            // Const fields are the ones with IsLiteral set and IsInitOnly clear, and
            // FlattenHierarchy also includes public static constants declared in base classes.
            var fieldInfosOfConstants =
                typeof(SwsConstantsCLI.SwsConstants).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                    .Where(x => x.IsLiteral && !x.IsInitOnly).ToArray();
            var fieldInfoRuleType = fieldInfosOfConstants.FirstOrDefault(x => x.Name == swsRuleSettings.SwsRulesTypeConstantName);

            if (fieldInfoRuleType == null)
            {
                throw new Exceptions.SwsRulesConfigException($"{nameof(swsRuleSettings.SwsRulesTypeConstantName)} == {swsRuleSettings.SwsRulesTypeConstantName} is not found from SwsConstants -assembly");
            }

            // Convert.ToUInt32 throws OverflowException if the constant's value is negative or too
            // large.
            var dwRuleTypeId = Convert.ToUInt32(fieldInfoRuleType.GetRawConstantValue());

            // Slots not named in the settings stay zero, in both the action and the weight buffer.
            var actions = new byte[64];
            var weights = new ushort[64];

            if (swsRuleSettings.SwsPositionAndActionForRuleList != null)
            {
                foreach (var oneSwsAction in swsRuleSettings.SwsPositionAndActionForRuleList)
                {
                    if (oneSwsAction == null)
                    {
                        continue;
                    }

                    // The position value's string form must match a constant name exactly; that
                    // constant supplies the numeric slot index.
                    string positionInSwsActionBufferName = oneSwsAction.PositionInSwsActionBuffer.ToString();
                    var fieldInfoPosition = fieldInfosOfConstants.FirstOrDefault(x => x.Name == positionInSwsActionBufferName);

                    if (fieldInfoPosition == null)
                    {
                        throw new Exceptions.SwsRulesConfigException($"{nameof(oneSwsAction.PositionInSwsActionBuffer)} == {positionInSwsActionBufferName} is not found from SwsConstants -assembly");
                    }

                    // Convert.ToByte throws OverflowException for a constant value outside 0 to
                    // 255.
                    var positionInSwsActionBuffer = Convert.ToByte(fieldInfoPosition.GetRawConstantValue());

                    if (positionInSwsActionBuffer < 0 || positionInSwsActionBuffer >= 64)
                    {
                        throw new ArgumentOutOfRangeException(positionInSwsActionBufferName, positionInSwsActionBuffer, $"Must be interval [0, {63}");
                    }

                    var swsActionConstantName = oneSwsAction.SwsActionConstantName.ToString();
                    var fieldInfoAction = fieldInfosOfConstants.FirstOrDefault(x => x.Name == swsActionConstantName);

                    if (fieldInfoAction == null)
                    {
                        throw new Exceptions.SwsRulesConfigException($"{nameof(oneSwsAction.SwsActionConstantName)} == {swsActionConstantName} is not found from SwsConstants -assembly");
                    }

                    var actionValue = Convert.ToByte(fieldInfoAction.GetRawConstantValue());

                    // XOR flips the monitor flag bit in the action byte, and ToSwsRuleSettings
                    // reads it back with a bitwise AND.
                    if (oneSwsAction.IsAuditEnabled)
                    {
                        actionValue ^= SwsConstantsCLI.SwsConstants.C_SWS_ACTION_FLAG_MONITOR;
                    }

                    // If two entries name the same position, the later one overwrites both the
                    // action and the weight of the earlier one.
                    actions[positionInSwsActionBuffer] = actionValue;

                    weights[positionInSwsActionBuffer] = oneSwsAction.Weight;
                }
            }

            return new SwsRule()
            {
                dwRuleTypeId = dwRuleTypeId,
                abActions = actions,
                Weights = weights,
                wszObjectName = swsRuleSettings.ObjectName
            };
        }

        /// <summary>
        /// Reverses ToDataContract: numeric rule types and action bytes become constant names
        /// again. Only positions listed for the rule type in the editor config are read, and
        /// actions whose names are not SwsActionConstantNames members are dropped.
        /// </summary>
        public static SwsRulesConfig ToSwsRuleSettings(IEnumerable<SwsRule> swsRules, string swsRuleEditorConfigFilePath)
        {
            if (swsRules == null)
            {
                throw new ArgumentNullException(nameof(swsRules));
            }

            var fieldInfosOfConstants =
                typeof(SwsConstantsCLI.SwsConstants).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                    .Where(x => x.IsLiteral && !x.IsInitOnly).ToArray();
            var nameOfFieldInfoConstants = fieldInfosOfConstants.Select(x => x.Name);
            // \S+ requires at least one non-whitespace character after the prefix, so a constant
            // matching none of the three patterns is ignored here.
            var nameOfFieldInfoRules = nameOfFieldInfoConstants.Where(x => Regex.IsMatch(x, @"^C_SWS_RULE_\S+$"));
            var nameOfFieldInfoAccess = nameOfFieldInfoConstants.Where(x => Regex.IsMatch(x, @"^C_SWS_ACCESS_\S+$"));
            var nameOfFieldInfoAction = nameOfFieldInfoConstants.Where(x => Regex.IsMatch(x, @"^C_SWS_ACTION_\S+$"));

            // Rule types and actions are keyed by value and positions by name, because lookups go
            // from value to name for rules and actions but from position name to slot for
            // positions.
            var mapRuleTypes = new Dictionary<uint, string>();
            var mapPositions = new Dictionary<string, byte>();
            var mapActions = new Dictionary<byte, string>();

            foreach (var oneFieldName in nameOfFieldInfoRules)
            {
                var value = fieldInfosOfConstants.First(x => x.Name == oneFieldName).GetRawConstantValue();
                // Dictionary.Add throws ArgumentException if two constants of the same group share
                // a value.
                mapRuleTypes.Add(Convert.ToUInt32(value), oneFieldName);
            }

            foreach (var oneFieldName in nameOfFieldInfoAccess)
            {
                var value = fieldInfosOfConstants.First(x => x.Name == oneFieldName).GetRawConstantValue();
                mapPositions.Add(oneFieldName, Convert.ToByte(value));
            }

            foreach (var oneFieldName in nameOfFieldInfoAction)
            {
                var value = fieldInfosOfConstants.First(x => x.Name == oneFieldName).GetRawConstantValue();
                mapActions.Add(Convert.ToByte(value), oneFieldName);
            }

            var list = new List<SwsRuleSettings>();

            // The editor config is loaded once per call, before the loop, and reused for every
            // rule.
            var swsRuleEditorConfig = _swsRuleEditorConfigLoader.LoadSwsRuleEditorConfig(swsRuleEditorConfigFilePath);

            foreach (var oneRule in swsRules)
            {
                string constantNameForRuleType = string.Empty;

                try
                {
                    // A rule type value with no C_SWS_RULE_ constant raises KeyNotFoundException,
                    // which is rewrapped below as a SwsRulesConfigException carrying the value.
                    constantNameForRuleType = mapRuleTypes[oneRule.dwRuleTypeId];
                }
                catch (Exception e)
                {
                    throw new Exceptions.SwsRulesConfigException(string.Format("Cannot find RuleType-name for value {0}.", oneRule.dwRuleTypeId), e);
                }

                // The editor settings for this rule type decide which action buffer slots are
                // meaningful; their nullable required and used positions are merged below.
                var actionsOfProcessSettings = swsRuleEditorConfig.SwsRulesTypeSettingList.FirstOrDefault(
                     x => x.SwsRulesTypeConstantName == constantNameForRuleType).ActionTableForEditor.ActionsOfProcessListInTable;

                var availablePositions = actionsOfProcessSettings.Select(
                    x => x.ReqPositionInSwsActionBuffer).Where(y => y.HasValue).Select(z => z.Value).ToList();

                var usePositions = actionsOfProcessSettings.Select(
                    x => x.UsePositionInSwsActionBuffer).Where(y => y.HasValue).Select(z => z.Value).ToList();

                // Required positions come first, followed by used positions, and this order sets
                // the order of the resulting entries.
                availablePositions.AddRange(usePositions);

                PositionsInSwsActionBuffer[] positions = availablePositions.ToArray();

                var swsPositionAndActionForRuleList = new List<SwsPositionAndActionForRule>();

                var swsRuleSettings = new SwsRuleSettings
                {
                    SwsRulesTypeConstantName = constantNameForRuleType,
                    ObjectName = oneRule.wszObjectName
                };

                foreach (var onePosition in positions)
                {
                    // The indexer throws KeyNotFoundException if the position name has no
                    // C_SWS_ACCESS_ constant.
                    var position = mapPositions[onePosition.ToString()];
                    var isAuditEnabled = (oneRule.abActions[position] & SwsConstantsCLI.SwsConstants.C_SWS_ACTION_FLAG_MONITOR) != 0;
                    // The mask keeps the low seven bits before lookup; for example, byte
                    // 0b1000_0011 becomes 0b0000_0011, so the value 3 is looked up in mapActions.
                    var action = mapActions[(byte)(oneRule.abActions[position] & 0b0111_1111)];
                    var weight = oneRule.Weights[position];

                    // Matching is case-sensitive, and a position whose action name is not an enum
                    // member is skipped without error.
                    if (Enum.TryParse(action, false, out SwsActionConstantNames swsActionConstantName))
                    {
                        var newSwsPositionAndActionForRule = new SwsPositionAndActionForRule
                        {
                            PositionInSwsActionBuffer = onePosition,
                            SwsActionConstantName = swsActionConstantName,
                            IsAuditEnabled = isAuditEnabled,
                            Weight = weight
                        };

                        swsPositionAndActionForRuleList.Add(newSwsPositionAndActionForRule);
                    }
                }
               
                // Each rule gets an array, possibly empty, even when no position produced an
                // entry.
                swsRuleSettings.SwsPositionAndActionForRuleList = swsPositionAndActionForRuleList.ToArray();
                list.Add(swsRuleSettings);
            }

            return new SwsRulesConfig
            {
                SwsRulesList = list.ToArray()
            };
        }
    }
}
