/*
 * Reads and writes rule groups and their rules in the rules database. Each call opens its own
 * SwsDatabaseContext inside a static lock, so database access is serialized across every instance.
 * Saving a group's rules first validates the input. It then logs a rule-changed event, through the
 * injected log store, for each stored rule whose weights or actions differ from the new set, and
 * finally replaces every rule in the group. The other methods query, add or delete single rules
 * and groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Models;
using SwsWcfServices.Converters;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Properties;

namespace SwsWcfServices
{
    /// <summary>
    /// Thrown when input to a rules operation is rejected, such as null rules, duplicate rules or
    /// an existing group name.
    /// </summary>
    public class SwsDbRulesException : Exception
    {
        public SwsDbRulesException(string message) : base(message)
        {
        }
    }

    public class SwsDbRulesWrapper : ISwsDbRules
    {
        /// <summary>
        /// Connection string name passed to every SwsDatabaseContext created below.
        /// </summary>
        private const string ConnectionStringParam = "SwsDbRulesConnection";
        /// <summary>
        /// Taken from the shared LockObjects holder. Being static, it makes calls from all
        /// instances of this wrapper wait on one another.
        /// </summary>
        private static readonly object _swsDatabaseContextLocker = LockObjects.DbRuleContextLocker;

        private readonly ISwsDbLogs _dbLogs;

        public SwsDbRulesWrapper(ISwsDbLogs dbLogs)
        {
            _dbLogs = dbLogs;
        }

        /// <summary>
        /// Builds its own SwsDbLogsWrapper for writing rule-changed events.
        /// </summary>
        public SwsDbRulesWrapper() : this(new SwsDbLogsWrapper())
        {
        }

        public ulong GetMaxWeightByGroupName(string groupName)
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                // SingleOrDefault throws if several groups share the name. It returns null when
                // none matches, which leads to the 0 below.
                var ruleGroup = dbRules.RuleGroups.SingleOrDefault(x => x.GroupName == groupName);
                if (ruleGroup != null) return (ulong)ruleGroup.MaxWeight;
            }

            return 0;
        }

        public int RemoveRule(int recordId)
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                var rules = dbRules.Rules.Where(x => x.Id == recordId);
                // Count runs as its own query before removal, so it returns 0 when no rule has the
                // id.
                var removedRules = rules.Count();
                dbRules.Rules.RemoveRange(rules);
                dbRules.SaveChanges();
                return removedRules;
            }
        }

        public DbRule[] GetRulesByFilter(RuleDbFilter ruleFilter)
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                var rules = dbRules.Rules.AsQueryable();

                // The group id takes precedence over the name. A null filter, or one with neither
                // set, returns every rule.
                if (ruleFilter?.DbRuleGroupId != null)
                    rules = rules.Where(x => x.DbRuleGroupId == ruleFilter.DbRuleGroupId.Value);
                else if (!string.IsNullOrWhiteSpace(ruleFilter?.DbRuleGroupName))
                    rules = rules.Where(x =>
                        x.DbRuleGroup != null && x.DbRuleGroup.GroupName == ruleFilter.DbRuleGroupName);

                return rules.ToArray();
            }
        }

        public void SaveRulesByRuleGroup(int ruleGroupId, IList<DbRule> rules, long maxWeight)
        {
            lock (_swsDatabaseContextLocker)
            {
                var rulesCount = rules.Count();
                // Nulls are checked first because the comparer used next reads fields of both
                // arguments.
                if (rules.Where(x => x != null).ToList().Count() < rulesCount)
                    throw new SwsDbRulesException("One or more rules with null-value");
                // For example, three rules where two share a rule type and object name give 2
                // distinct entries, which is fewer than 3, so this throws.
                if (rules.Distinct(new DbRuleComparer()).ToList().Count() < rulesCount)
                    throw new SwsDbRulesException("Dublicate Pair [dwRuleTypeId, wszObjectName] in rules");

                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                var changedRuleGroup = dbRules.RuleGroups.SingleOrDefault(x => x.Id == ruleGroupId);
                // Keeps stored rules of this group that have a new rule with the same type and
                // object name but different Weights (by !=) or a different Actions sequence. Added
                // and dropped rules are not included, so they log no event.
                var changedRules = dbRules.Rules.Where(x => x.DbRuleGroupId == ruleGroupId).ToList()
                    .FindAll(r =>
                        rules.ToList().Find(x =>
                            r.ObjectName == x.ObjectName &&
                            r.RuleTypeId == x.RuleTypeId &&
                            (r.Weights != x.Weights || !r.Actions.SequenceEqual(x.Actions))
                        )
                        != null
                    );
                // Runs before anything is saved, so the comparison sees the stored values. The
                // events are written before the replacement below is saved.
                RulesCheckChanged(rules, changedRules);
                if (changedRuleGroup != null)
                {
                    // If the group does not exist, the max weight is skipped but the rules are
                    // still replaced.
                    changedRuleGroup.MaxWeight = maxWeight;
                    dbRules.SaveChanges();
                }

                // Full replacement: all stored rules of the group are deleted, and each input rule
                // is added with its DbRuleGroupId overwritten. This mutates the caller's objects.
                dbRules.Rules.RemoveRange(dbRules.Rules.Where(x => x.DbRuleGroupId == ruleGroupId));
                foreach (var rule in rules)
                {
                    rule.DbRuleGroupId = ruleGroupId;
                    dbRules.Rules.Add(rule);
                }

                dbRules.SaveChanges();
            }
        }

        /// <summary>
        /// Builds a human-readable before-and-after description for each changed rule and stores it
        /// as an SWS_NM_WEB_RULE_CHANGED event. The new rule is matched by type and object name.
        /// </summary>
        private void RulesCheckChanged(IList<DbRule> newRules, List<DbRule> changedRules)
        {
            if (changedRules.Any())
                foreach (var changedRule in changedRules)
                {
                    var oldRuleDataContract = changedRule.ToDataContract();
                    var newRuleDataContract =
                        newRules.FirstOrDefault(x =>
                            x.ObjectName == changedRule.ObjectName && x.RuleTypeId == changedRule.RuleTypeId)
                            .ToDataContract();
                    if (newRuleDataContract != null)
                    {
                        // Network rules have their object name converted before display. Other
                        // types use the name as stored.
                        var objectName = newRuleDataContract.dwRuleTypeId == (uint)RuleType.Network
                            ? newRuleDataContract.wszObjectName.ConvertObjectNameForNetworkRule()
                            : newRuleDataContract.wszObjectName;
                        // Wraps the name as " (name)" so it can be appended directly after the
                        // category name.
                        objectName = objectName != null ? $" ({objectName})" : objectName;

                        var ruleCategoryName = newRuleDataContract.dwRuleTypeId.GetCategoryName();
                        var newRuleActions = Environment.NewLine;
                        var oldRuleActions = Environment.NewLine;
                        var ruleActionCount = 1;
                        for (var i = 0; i < 64; i++)
                            if (newRuleDataContract.abActions[i] != oldRuleDataContract.abActions[i] ||
                                newRuleDataContract.Weights[i] != oldRuleDataContract.Weights[i])
                            {
                                var action = (byte)i;
                                newRuleActions +=
                                    $"{ruleActionCount}: {action.GetActionName()} ({newRuleDataContract.abActions[i].GetName().ToLower()}). ";
                                oldRuleActions +=
                                    $"{ruleActionCount}: {action.GetActionName()} ({oldRuleDataContract.abActions[i].GetName().ToLower()}). ";
                                newRuleActions += $"{Resource.SwsRuleWeight} = {newRuleDataContract.Weights[i]}";
                                oldRuleActions += $"{Resource.SwsRuleWeight} = {oldRuleDataContract.Weights[i]}";
                                newRuleActions += Environment.NewLine;
                                oldRuleActions += Environment.NewLine;
                                ruleActionCount++;
                            }

                        // The rule label and both action texts are serialized to JSON as the
                        // event's message parameters.
                        var jsonMessage = JsonConvert.SerializeObject(new MessageTable
                        {
                            Parameters =
                        {
                            {ParameterType.SWS_PARAM_NAME_RULE, ruleCategoryName + objectName},
                            {ParameterType.SWS_PARAM_NAME_OLD_RULE_ACTIONS, oldRuleActions},
                            {ParameterType.SWS_PARAM_NAME_NEW_RULE_ACTIONS, newRuleActions},
                        }
                        });

                        var addEventModel = new SwsEvent
                        {
                            MessageParameters = jsonMessage,
                            EventType = SwsEventTypes.SWS_NM_WEB_RULE_CHANGED,
                            DateTimeUTC = DateTimeOffset.UtcNow
                        };

                        // The event is mapped to the database model before being handed to the log
                        // store.
                        var dbLogEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(addEventModel);

                        _dbLogs.AddDbEvent(dbLogEvent);
                    }
                }
        }

        public DbRuleGroup[] GetAllRuleGroups()
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                // Results are sorted by group name.
                return dbRules.RuleGroups.OrderBy(u => u.GroupName).ToArray();
            }
        }

        public int AddRuleGroup(string ruleGroupName)
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                // Group names must be unique. A repeated name throws instead of adding a second
                // group.
                if (dbRules.RuleGroups.Where(r => r.GroupName == ruleGroupName).Any())
                    throw new SwsDbRulesException(
                        $"Group for rules with name with value [{ruleGroupName}] already exists");
                var ruleGroup = dbRules.RuleGroups.Add(new DbRuleGroup {GroupName = ruleGroupName});
                dbRules.SaveChanges();
                // The Id is filled in by SaveChanges.
                return ruleGroup.Id;
            }
        }

        public int RemoveRuleGroup(int ruleGroupId)
        {
            lock (_swsDatabaseContextLocker)
            {
                using var dbRules = new SwsDatabaseContext(ConnectionStringParam);
                var ruleGroups = dbRules.RuleGroups.Where(x => x.Id == ruleGroupId);
                dbRules.RuleGroups.RemoveRange(ruleGroups);
                // Count is issued before SaveChanges, so it queries rows that are still stored.
                var removedRuleGroups = ruleGroups.Count();
                dbRules.SaveChanges();
                return removedRuleGroups;
            }
        }

        /// <summary>
        /// Two rules are equal when their rule type and object name match. Other fields are
        /// ignored.
        /// </summary>
        private class DbRuleComparer : EqualityComparer<DbRule>
        {
            public override bool Equals(DbRule x, DbRule y)
            {
                return x.RuleTypeId == y.RuleTypeId &&
                       x.ObjectName == y.ObjectName;
            }

            public override int GetHashCode(DbRule obj)
            {
                // A constant hash puts every rule in one bucket, so Equals decides each comparison
                // that Distinct makes.
                return 0;
            }
        }
    }
}
