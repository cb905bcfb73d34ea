using System;
using System.Collections.ObjectModel;
using SwsWcfClients;
using SwsWcfClients.SwsRulesServiceReference;
using SwsRuleGroup = SwsCommon.DataContracts.SwsRuleGroup;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// The rule groups of the rules service, shared by the pages that choose a group. The list is
    /// read from the service on the first read that the service answers; until then it is null, and
    /// each read asks the service again.
    /// </summary>
    public static class RuleGroupsListViewModel
    {
        private static readonly object RuleGroupsListLocker = new object();
        private static ObservableCollection<SwsRuleGroup> _ruleGroupsList;
        private static ReadOnlyObservableCollection<SwsRuleGroup> _ruleGroupsListReadOnly;

        public static ReadOnlyObservableCollection<SwsRuleGroup> RuleGroupsListReadOnly
        {
            get
            {
                lock (RuleGroupsListLocker)
                {
                    if (_ruleGroupsListReadOnly != null)
                        return _ruleGroupsListReadOnly;

                    try
                    {
                        var response = new SwsWcfRulesClient().GetAllRuleGroups(new GetAllRuleGroupsRequest());
                        if (response.ErrorCode == 0)
                        {
                            // Filled before it is handed out, so no view sees it change off its thread.
                            _ruleGroupsList = new ObservableCollection<SwsRuleGroup>(Mappers.WcfToModelMapper.Map<SwsRuleGroup[]>(response.GroupsList));
                            _ruleGroupsListReadOnly = new ReadOnlyObservableCollection<SwsRuleGroup>(_ruleGroupsList);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }

                    return _ruleGroupsListReadOnly;
                }
            }
        }

        /// <summary>
        /// A group that the rules service has just created.
        /// </summary>
        public static void Add(SwsRuleGroup ruleGroup)
        {
            lock (RuleGroupsListLocker)
            {
                _ruleGroupsList.Add(ruleGroup);
            }
        }

        /// <summary>
        /// A group that the rules service has just deleted.
        /// </summary>
        public static void Remove(SwsRuleGroup ruleGroup)
        {
            lock (RuleGroupsListLocker)
            {
                _ruleGroupsList.Remove(ruleGroup);
            }
        }
    }
}
