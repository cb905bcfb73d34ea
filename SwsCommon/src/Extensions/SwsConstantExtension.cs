/*
 * Turns numeric values defined as constants on SwsConstants into localized text from the resource
 * file. Action bytes are matched by a switch on known action constants, while GetActionName and
 * GetCategoryName search the public constants found once by reflection and use the matching
 * field's name as the resource key.
 */
using SwsCommon.Properties;
using System;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace SwsCommon.Extensions
{
    public static class SwsConstantExtension
    {
        /// <summary>
        /// Must stay above constantFields: static field initializers run in textual order, and
        /// constantFields reads this type.
        /// </summary>
        private static Type classForConstantsType = typeof(SwsConstantsCLI.SwsConstants);
        /// <summary>
        /// IsLiteral without IsInitOnly selects const fields only, skipping static readonly ones;
        /// the list is built once, when the class is first used.
        /// </summary>
        private static FieldInfo[] constantFields = classForConstantsType.GetFields(BindingFlags.Public |
                                                                                    BindingFlags.Static |
                                                                                    BindingFlags.FlattenHierarchy)
                                                                                    .Where(x => x.IsLiteral && x.IsInitOnly == false).ToArray();

        public static string GetName(this byte type)
        {
            // The monitor flag is masked off first, so an action keeps its name whether or not
            // it is monitored. An unknown value gives an empty string.
            switch (type & ~SwsConstantsCLI.SwsConstants.C_SWS_ACTION_FLAG_MONITOR)
            {
                case SwsConstantsCLI.SwsConstants.C_SWS_ACTION_ALLOW:
                    return Resources.C_SWS_ACTION_ALLOW;
                case SwsConstantsCLI.SwsConstants.C_SWS_ACTION_VIRTUALIZE:
                   return Resources.C_SWS_ACTION_VIRTUALIZE;
                case SwsConstantsCLI.SwsConstants.C_SWS_ACTION_DENY:
                   return Resources.C_SWS_ACTION_DENY;
                case SwsConstantsCLI.SwsConstants.C_SWS_ACTION_TERMINATE:
                   return Resources.C_SWS_ACTION_TERMINATE;
                case SwsConstantsCLI.SwsConstants.C_SWS_ACTION_NOTIFY:
                   return Resources.C_SWS_ACTION_NOTIFY;
                default:
                    return string.Empty;
            }
        }

        public static string GetActionName(this byte actionValue)
        {

            // Only const fields whose name contains "ACCESS" and whose type is byte can match; if
            // several do, the first in GetFields order wins. No match gives "Action", and a
            // missing resource entry gives null.
            var actionFieldName = constantFields
                .FirstOrDefault(x => x.Name.Contains("ACCESS") && x.GetValue(null) is byte value &&
                    value == actionValue)?.Name;

            return actionFieldName != null ? Resources.ResourceManager.GetObject(actionFieldName)?.ToString() : "Action";
        }

        public static string GetCategoryName(this uint categoryValue)
        {
            // Same search over uint fields whose name contains "RULE", falling back to "Rule".
            var ruleTypeFieldName = constantFields
                .FirstOrDefault(x => x.Name.Contains("RULE") && x.GetValue(null) is uint value &&
                    value == categoryValue)?.Name;
            return ruleTypeFieldName != null
                      ? Resources.ResourceManager.GetObject(ruleTypeFieldName)?.ToString()
                      : "Rule";
        }
    }
}
