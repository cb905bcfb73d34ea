/*
 * Backs a dialog for naming a new rule group, with an optional existing group selected to copy.
 * Every assignment to the name is validated, and an error is recorded on NewRulesGroupName when
 * the name is blank or equals an existing group's name. The create command's predicate and handler
 * repeat those same two checks. Creating or cancelling only calls the parent's callback, with true
 * or false.
 */
namespace SandboxUI.ViewModels
{
    #region

    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using SwsCommon.DataContracts;
    using SwsCommonUI.Tools;
    using SwsCommonUI.ViewModels;

    #endregion

    public class SwsRulesAddNewGroupViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled from RuleGroupsListViewModel.RuleGroupsListReadOnly on first read and reused
        /// after that; if that source is null, the getter tries again on the next read.
        /// </summary>
        private ReadOnlyObservableCollection<SwsRuleGroup> _existingRuleGroups;

        private SwsRuleGroup _selectedRulesGroup = null;
        private string _newRulesGroupName = null;

        private readonly Action<bool> _actionOfParentVmForClosedRulesAddNewGroupViewModel;

        public string RuleGroupAddWindowNameLabel => SandboxUI.Properties.Resources.RuleGroupAddWindowNameLabel;
        public string RuleGroupAddWindowCopyLabel => SandboxUI.Properties.Resources.RuleGroupAddWindowCopyLabel;
        public string RuleGroupAddWindowCreateButtonLabel => SandboxUI.Properties.Resources.RuleGroupAddWindowCreateButtonLabel;
        public string RuleGroupAddWindowCancelButtonLabel => SandboxUI.Properties.Resources.RuleGroupAddWindowCancelButtonLabel;

        public ReadOnlyObservableCollection<SwsRuleGroup> ExistingRuleGroups
        {
            get
            {
                if (_existingRuleGroups != null)
                {
                    return _existingRuleGroups;
                }

                _existingRuleGroups = RuleGroupsListViewModel.RuleGroupsListReadOnly;
                return _existingRuleGroups;
            }
        }


        /// <summary>
        /// Stored and announced without validation; neither create check reads it, so leaving it
        /// null is allowed.
        /// </summary>
        public SwsRuleGroup SelectedRulesGroup {
            get => _selectedRulesGroup;
            set
            {
                _selectedRulesGroup = value;
                OnPropertyChanged(nameof(SelectedRulesGroup));
            }
        }
        public string NewRulesGroupName
        {
            get => _newRulesGroupName;
            set
            {
                // Validation runs after the change notification on every assignment, so the
                // recorded error follows the latest value.
                _newRulesGroupName = value;
                OnPropertyChanged(nameof(NewRulesGroupName));
                ValidatePreparingNewRulesGroupName();
            }
        }


        private ICommand _createRulesGroupCommand;

        public ICommand CreateRulesGroupCommand
        {
            get
            {
                if (_createRulesGroupCommand != null)
                {
                    return _createRulesGroupCommand;
                }

                // The first delegate returns a bool and serves as the can-execute predicate, and
                // the second is the action; each query of the predicate rescans all existing
                // groups.
                _createRulesGroupCommand = new RelayCommand(obj => 
                    OnCheckCreateRulesGroup(),
                    obj =>
                    {
                        OnCreateRulesGroupMethod();
                    });
                return _createRulesGroupCommand;
            }
        }

        public bool OnCheckCreateRulesGroup()
        {
            // A blank name is rejected here as in ValidatePreparingNewRulesGroupName.
            if (string.IsNullOrWhiteSpace(NewRulesGroupName))
            {
                // must be syncronized with ValidatePreparingNewRulesGroupName()
                return false;
            }

            foreach (var ruleGroup in ExistingRuleGroups)
            {
                // String == is an ordinal, case-sensitive comparison, so "Web" and "web" count as
                // different names. With no existing groups, any non-blank name passes.
                if (ruleGroup.GroupName == NewRulesGroupName)
                {
                    // Rule group with such name already exists
                    // must be syncronized with ValidatePreparingNewRulesGroupName()
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Repeats both checks, so a direct call that bypasses the command still never reports
        /// success for a blank or duplicate name. On success it only invokes the callback with
        /// true; nothing is added to any list here.
        /// </summary>
        public void OnCreateRulesGroupMethod()
        {
            {
                if (string.IsNullOrWhiteSpace(NewRulesGroupName))
                {
                    return;
                }
                // must be synchronized with other cases

                foreach (var ruleGroup in ExistingRuleGroups)
                {
                    if (ruleGroup.GroupName == NewRulesGroupName)
                    {
                        // Rule group with such name already exists
                        return;
                    }
                }
                _actionOfParentVmForClosedRulesAddNewGroupViewModel?.Invoke(true);
            }

        }




        private ICommand _cancelCreationCommand;
        public ICommand CancelCreationCommand
        {
            get
            {
                if (_cancelCreationCommand != null)
                {
                    return _cancelCreationCommand;
                }

                // Cancel is always available and reports false to the parent.
                _cancelCreationCommand = new RelayCommand(obj => true, obj =>
                {
                    OnCancelCreationMethod();
                });
                return _cancelCreationCommand;
            }
        }


        public void OnCancelCreationMethod()
        {
            _actionOfParentVmForClosedRulesAddNewGroupViewModel?.Invoke(false);
        }


        public SwsRulesAddNewGroupViewModel(Action<bool> actionOfParentVmForClosedRulesAddNewGroupViewModel)
        {
            _actionOfParentVmForClosedRulesAddNewGroupViewModel = actionOfParentVmForClosedRulesAddNewGroupViewModel;
            // Assigning through the setter runs validation at once, so a new dialog starts with
            // the enter-name error set; the blank check returns before ExistingRuleGroups is read.
            NewRulesGroupName = null;

        }



        /// <summary>
        /// Sets the matching resource message and returns false for a null, empty, whitespace or
        /// duplicate name; otherwise it clears the error by passing null. The setter ignores the
        /// result.
        /// </summary>
        private bool ValidatePreparingNewRulesGroupName()
        {
            if (string.IsNullOrWhiteSpace(NewRulesGroupName))
            {
                SetErrorForProperty(nameof(NewRulesGroupName), SandboxUI.Properties.Resources.RuleGroupAddWindowEnterGroupNameText);
                return false;
            }


            foreach (var ruleGroup in ExistingRuleGroups)
            {
                if (ruleGroup.GroupName == NewRulesGroupName)
                {
                    // Rule group with such name already exists
                    SetErrorForProperty(nameof(NewRulesGroupName), SandboxUI.Properties.Resources.RuleGroupAddWindowGroupNameExistText);
                    return false;
                }
            }

            SetErrorForProperty(nameof(NewRulesGroupName), null);
            return true;
        }

    }
}
