/*
 * Holds one rule in the editor: its id, type name, display names and object name, plus an action
 * table built from the type's table settings. The constructor creates the table and then loads the
 * rule's object name and actions through UpdateRuleSettingsAfterDublicateOrCancelEdit, the same
 * method used later to reload the rule. That method refuses settings with another id or type. Edit
 * mode is passed down to the table, and GetRuleSettings builds a fresh settings object from the
 * current state.
 */
using SwsCommon.Utils;
using SwsCommonUI.ViewModels;
using SwsRulesUI.Models.Xsd;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SwsRulesUI.ViewModels
{
    /// <summary>
    /// Модель 1 правила в редакторе (обычно хранится как часть в SwsRulesEditorViewModel)
    /// </summary>
    public class SwsRuleInEditorViewModel : ViewModelBase, IVirtualizeActionsVM
    {
        private bool _isSelectedRule;
        private string _objectName;
        private bool _isEditModeForSwsRule;

        void IVirtualizeActionsVM.VirtualizeActions()
        {
            foreach (var ruleAndActionForProcess in SwsRuleActionTableVm.ActionOfProcessAndSwsActionsVmList)
                ruleAndActionForProcess.SetAllActionsToVirtualizeOrToDefault();
        }

        bool IVirtualizeActionsVM.CanVirtualize => CanVirtualizeActions;

        #region Properties


        /// <summary>
        /// IsSelectedRule - выделена строка в UI (только для одного правила)
        /// IsSelectedRule выделяет только одну строку в UI. 
        /// </summary>
        public bool IsSelectedRule
        {
            get => _isSelectedRule;
            // Raises the change on every set, even when the value is unchanged.
            set
            {
                _isSelectedRule = value;
                OnPropertyChanged(nameof(IsSelectedRule));
            }
        }

        // Guid (ID) модели. Взято из аргумента конструктора
        public Guid SwsRuleSettingsId { get; }



        // User Name категории
        public string SwsRuleCategoryUsersDisplayName {get;}

        public SwsRuleCategories SwsRuleCategory { get; }

        // User Name типа
        public string SwsRuleTypeUsersDisplayName { get; }

        // значение правила (URL, name.exe, sql)
        public string ObjectName
        {
            get => _objectName;
            private set
            {
                // FriendlyUserObjectName is derived from ObjectName, so its change is raised here
                // too.
                _objectName = value;
                OnPropertyChanged(nameof(ObjectName));
                OnPropertyChanged(nameof(FriendlyUserObjectName));
            }
        }

        /// <summary>
        /// A null name gives an empty string. For the network activity category the name goes
        /// through the network-rule converter; any other category shows the name as stored.
        /// </summary>
        public string FriendlyUserObjectName
        {
            get
            {
                if (ObjectName == null)
                    return string.Empty;

                if (SwsRuleCategory ==
                    SwsRuleCategories.SwsRuleCategory_NetworkActivity)
                    return ConvertObjectNameForNetworkRuleUtil.ConvertObjectNameForNetworkRule(ObjectName);

                return ObjectName;
            }
        }



        // таблица действий для правила
        public SwsRuleActionTableViewModel SwsRuleActionTableVm { get; }


        public string SwsRulesTypeConstantName { get; }



        private bool CanVirtualizeActions { get; }

        public SwsRuleInEditorViewModel(SwsRuleSettings swsRuleSettings, SwsRulesTypeSetting swsRuleTypeSetting,
            SwsRuleCategorySetting swsRuleCategorySetting, List<SwsActionSettings> swsActionSettingsList)
        {
            // If either argument is null, the constructor returns at once and leaves every
            // property at its default, including a null SwsRuleActionTableVm.
            if (swsRuleSettings == null || swsRuleTypeSetting == null)
                return;

            SwsRuleSettingsId = swsRuleSettings.Id;

            // True when the type's allowed action list contains the virtualize action at least
            // once.
            CanVirtualizeActions = swsRuleTypeSetting.ActionTableForEditor.AllowableSwsActionsListInTable.Where(x => x == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE).Count() != 0;  

            SwsRuleCategory = swsRuleTypeSetting.SwsRuleCategory;

            // A null category setting leaves the category display name null.
            SwsRuleCategoryUsersDisplayName = swsRuleCategorySetting?.SwsRuleCategoryUsersDisplayName;

            SwsRulesTypeConstantName = swsRuleSettings.SwsRulesTypeConstantName;

            // SwsRuleTypeUsersDisplayName
            SwsRuleTypeUsersDisplayName = swsRuleTypeSetting.SwsRuleTypeUsersDisplayName;

            // ObjectName
            ObjectName = swsRuleSettings.ObjectName;


            // Actions

            SwsRuleActionTableVm = new SwsRuleActionTableViewModel(swsRuleTypeSetting.ActionTableForEditor, swsActionSettingsList);


            // The id and type name were just copied from these same settings, so the checks pass
            // here; this call sets the object name again and fills the table's actions.
            UpdateRuleSettingsAfterDublicateOrCancelEdit(swsRuleSettings);
        }


        /// <summary>
        /// Id, type name and object name come from this model. Positions and the count come from
        /// the action table, and the count is its stored value.
        /// </summary>
        public SwsRuleSettings GetRuleSettings()
        {
            var swsRuleSettings = new SwsRuleSettings()
            {
                Id = SwsRuleSettingsId,

                SwsRulesTypeConstantName = SwsRulesTypeConstantName,

                ObjectName = ObjectName,

                SwsPositionAndActionForRuleList = SwsRuleActionTableVm.GetSwsPositionsAndActionForRule(out var countNotSwsDefaultActions),

                CountNotSwsDefaultActions = countNotSwsDefaultActions

            };

            return swsRuleSettings;
        }

        /// <summary>
        /// Режим для одного правила.
        /// </summary>
        public bool IsEditModeForSwsRule
        {
            get => _isEditModeForSwsRule;
            private set
            {
                _isEditModeForSwsRule = value;
                OnPropertyChanged(nameof(IsEditModeForSwsRule));

                // Switching mode here also switches the action table, which opens itself when
                // entering edit mode.
                SwsRuleActionTableVm.SetEditModeForSwsRuleActions(_isEditModeForSwsRule);
            }
        }


        public void SetEditModeForSwsRule(bool isEditMode)
        {
            IsEditModeForSwsRule = isEditMode;

        }


        public void UpdateRuleSettingsAfterDublicateOrCancelEdit(SwsRuleSettings swsRuleSettings)
        {
            // A null argument also throws here, because the lifted comparison of the Guid with a
            // null Guid? is unequal.
            if (SwsRuleSettingsId != swsRuleSettings?.Id)
                throw new Exception("Incorrect settigs. Id in parameter must be equals Inner SwsRuleSettingsId in ViewModel");

            if (SwsRulesTypeConstantName != swsRuleSettings?.SwsRulesTypeConstantName)
                throw new Exception("Incorrect settigs. SwsRulesTypeConstantName in parameter must be equals Inner SwsRulesTypeConstantName in ViewModel");

            // Only the object name and the actions are reloaded; the id and type name stay fixed
            // for the life of the model.
            ObjectName = swsRuleSettings.ObjectName;

            SwsRuleActionTableVm.UpdateActionsAfterDublicateOrCancelEdit(swsRuleSettings.SwsPositionAndActionForRuleList);
        }

        #endregion
    }
}
