/*
 * Holds a read-only snapshot of a rule for a removal list: the id, object name and non-default
 * action count are copied from the settings, and the category and type display names are passed
 * in.
 */
using System;
using SwsCommonUI.ViewModels;
using SwsRulesUI.Models.Xsd;

namespace SwsRulesUI.ViewModels
{
    public class SwsRuleForRemoveViewModel: ViewModelBase
    {

        public Guid Id { get; }

        public string SwsRuleCategoryUsersDisplayName { get; }

        public string SwsRuleTypeUsersDisplayName { get; }


        public string ObjectName { get; }
        public int CountNotSwsDefaultActions { get; }

        public SwsRuleForRemoveViewModel(
            SwsRuleSettings swsRuleSettingsForRemove,
            string swsRuleCategoryUsersDisplayName,
            string swsRuleTypeUsersDisplayName
           
        )
        {
            Id = swsRuleSettingsForRemove.Id;
            SwsRuleCategoryUsersDisplayName = swsRuleCategoryUsersDisplayName;
            SwsRuleTypeUsersDisplayName = swsRuleTypeUsersDisplayName;
            ObjectName = swsRuleSettingsForRemove.ObjectName;
            // The count is taken as stored in the settings, not recomputed from its actions.
            CountNotSwsDefaultActions = swsRuleSettingsForRemove.CountNotSwsDefaultActions;
        }
    }
}
