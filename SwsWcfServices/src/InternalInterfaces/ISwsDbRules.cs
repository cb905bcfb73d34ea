using SwsWcfServices.DBModels;
using System.Collections.Generic;
namespace SwsWcfServices.InternalInterfaces
{
    /// <summary>
    /// Interface for implementing Database For any Rules
    /// </summary>
    public interface ISwsDbRules
    {
        /// <summary>
        /// Removing rule from Database
        /// </summary>
        /// <returns>number of deleted records</returns>
        int RemoveRule(int recordId);
        /// <summary>
        /// Getting data about rules from Database by filter
        /// </summary>
        /// <returns></returns>
        DbRule[] GetRulesByFilter(RuleDbFilter ruleFilter);

        /// <summary>
        /// save rules by ruleGroup
        /// either remove and save or create new object rule
        /// </summary>
        void SaveRulesByRuleGroup(int ruleGroupId, IList<DbRule> rules, long maxWeight);

        /// <summary>
        /// For getting rulegroups
        /// </summary>
        /// <returns></returns>
        DbRuleGroup[] GetAllRuleGroups();

        /// <summary>
        /// For create new ruleGroup
        /// </summary>
        /// <param name="ruleGroupName"></param>
        /// <returns>id of create ruleGroup</returns>
        int AddRuleGroup(string ruleGroupName);
        /// <summary>
        /// Removes a rule group and returns an int result.
        /// </summary>
        int RemoveRuleGroup(int ruleGroupId);

        /// <summary>
        /// Returns the highest rule weight stored for the named group; it is a ulong, while
        /// SaveRulesByRuleGroup takes a long.
        /// </summary>
        ulong GetMaxWeightByGroupName(string groupName);
    }
}
