/*
 * Builds and drives the action table of one rule. It makes one row view model per action of
 * process, and each row gets only the action settings this table allows plus a callback that
 * recounts how many positions differ from the table's default. That count feeds the
 * expand/collapse button texts. Edit mode is set from outside through
 * SetEditModeForSwsRuleActions; it forces the table open and is pushed to every row, and the
 * expand, collapse and audit-toggle commands are enabled by the expanded and edit flags.
 * GetSwsPositionsAndActionForRule gathers the rows' positions back into one array.
 */
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsRulesUI.Models.Xsd;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SwsRulesUI.Properties;


namespace SwsRulesUI.ViewModels
{
    // таблица действий для одного правила (SwsRuleSettingsId) таблица действий в режим редактирования / просмотра (для одного правила или для strict правила)
    public class SwsRuleActionTableViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of request and use positions whose selected action is not the default or whose
        /// audit is on. It is shown in the button texts and returned by
        /// GetSwsPositionsAndActionForRule, and it changes only through OnSelectedSwsAction or
        /// SetCountNotSwsDefaultActions.
        /// </summary>
        private int _countNotSwsDefaultActions;
        private bool _isExpandedActionTable = false;
        private bool _isEditModeForSwsRuleActions = false;
        /// <summary>
        /// The first action allowed in the table, treated as the default when counting; if the
        /// allowed list is empty it is the enum's default value.
        /// </summary>
        private readonly SwsActionConstantNames _swsActionDefaultInTable;

        #region Texts

        public string SwsRuleHeaderActionsOfProcessText { get; }
        public string SwsRuleHeaderSandboxReqAutoanswersText { get; }
        public string SwsRuleHeaderSandboxUseAutoanswersText { get; }
        public string SwsRuleEditorAuditColumnHeaderToolTip { get; }
        public string SwsRuleHeaderWeightText { get; }

        #endregion

        #region properties


        public bool IsExpandedActionTable
        {
            get => _isExpandedActionTable;
            private set
            {
                _isExpandedActionTable = value;
                OnPropertyChanged(nameof(IsExpandedActionTable));
                // The button text picks its arrow and resource from the expanded state, so its
                // change is raised here as well.
                OnPropertyChanged(nameof(TextForButtonExpandOrCollapseActionTable));
            }
        }
        public bool IsEditModeForSwsRuleActions
        {
            get => _isEditModeForSwsRuleActions;
            private set
            {
                _isEditModeForSwsRuleActions = value;
                OnPropertyChanged(nameof(IsEditModeForSwsRuleActions));

                // Entering edit mode opens the table, but leaving edit mode does not close it
                // again, so the table stays expanded after editing.
                if (_isEditModeForSwsRuleActions) IsExpandedActionTable = true;

                // Every row is told of the new mode, after the table has already been expanded.
                foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
                    ruleAndActionForProcess.SetEditModeForSwsActions(_isEditModeForSwsRuleActions);
            }
        }

        #region TextHeaders (are computed dynamically)

        /// <summary>
        /// Both branches show the same count; only the arrow and the resource format (hide or show)
        /// follow IsExpandedActionTable.
        /// </summary>
        public string TextForButtonExpandOrCollapseActionTable =>
            _isExpandedActionTable
                ? "▽  " + string.Format(Resources.SwsRuleEditorHideActionTableText,
                      _countNotSwsDefaultActions)
                : "▷ " + string.Format(Resources.SwsRuleEditorShowActionTableText,
                      _countNotSwsDefaultActions);

        public string TextForButtonCollapseActionTable =>
            "△ " + string.Format(Resources.SwsRuleEditorHideActionTableText,
                _countNotSwsDefaultActions);

        #endregion


        // строки таблицы действий, для показа связанной пары/группы 
        public ObservableCollection<ActionOfProcessAndSwsActionsViewModel> ActionOfProcessAndSwsActionsVmList { get; }

        #endregion


        public SwsRuleActionTableViewModel(ActionTableForEditor actionTableForEditor,
            List<SwsActionSettings> swsActionSettingsList)
        {

            #region Texts

            SwsRuleHeaderActionsOfProcessText = Resources.SwsRuleHeaderActionsOfProcessText;
            SwsRuleHeaderSandboxReqAutoanswersText = Resources.SwsRuleHeaderSandboxReqAutoanswersText;
            SwsRuleHeaderSandboxUseAutoanswersText = Resources.SwsRuleHeaderSandboxUseAutoanswersText;
            SwsRuleEditorAuditColumnHeaderToolTip = Resources.SwsRuleEditorAuditColumnHeaderToolTip;
            SwsRuleHeaderWeightText = Resources.SwsRuleHeaderWeightText;
            #endregion

            #region commands

            // The commands are created before the argument checks below, and their CanExecute
            // lambdas read the mode flags each time they are called, so they follow later changes
            // of mode.
            ExpandOrCollapseActionOfProcessAndSwsActionsListCommand = new RelayCommand(p => !IsEditModeForSwsRuleActions,
                  p => { OnExpandOrCollapseActionOfProcessAndSwsActionsListMethod(); });


            CollapseActionOfProcessAndSwsActionsListCommand = new RelayCommand(p => IsExpandedActionTable && !IsEditModeForSwsRuleActions,
                  p =>
                  {
                      OnCollapseActionOfProcessAndSwsActionsListMethod();
                  });

            ToogleAuditForAllReqActions = new RelayCommand(p => IsExpandedActionTable && IsEditModeForSwsRuleActions,
                p =>
                {
                    OnToogleAuditForAllReqActions();
                });

            ToogleAuditForAllUseActions = new RelayCommand(p => IsExpandedActionTable && IsEditModeForSwsRuleActions,
                p =>
                {
                    OnToogleAuditForAllUseActions();
                });
            #endregion

            #region Initialize


            if (actionTableForEditor == null)
                throw new ArgumentNullException(nameof(actionTableForEditor));

            if (swsActionSettingsList == null)
                throw new ArgumentNullException(nameof(swsActionSettingsList));

            // If the allowed list holds A first and B next, A becomes the default, and a row that
            // selects B counts as non-default.
            _swsActionDefaultInTable =
                (actionTableForEditor?.AllowableSwsActionsListInTable?.FirstOrDefault()) 
                ?? default(SwsActionConstantNames);

            // Only settings whose constant name is allowed in this table reach the rows.
            var swsActionSettingsListSelected = swsActionSettingsList?.Where(x =>
                    actionTableForEditor.AllowableSwsActionsListInTable.Contains(x.SwsActionConstantName)).ToList();
            

            ActionOfProcessAndSwsActionsVmList = new ObservableCollection<ActionOfProcessAndSwsActionsViewModel>();

            ActionOfProcessAndSwsActionsVmList.Clear();

            // Makes one row per action of process, in the table's order; every row gets the same
            // filtered list and a callback to OnSelectedSwsAction.
            foreach (var actionOfProcess in actionTableForEditor.ActionsOfProcessListInTable)
            {
                var actionOfProcessAndSwsActionsVm = new ActionOfProcessAndSwsActionsViewModel(actionOfProcess,swsActionSettingsListSelected,
                    () => { OnSelectedSwsAction(); });

                ActionOfProcessAndSwsActionsVmList.Add(actionOfProcessAndSwsActionsVm);
            }

            #endregion
        }

        /// <summary>
        /// The same full array goes to every row unchanged; nothing here filters it per row.
        /// </summary>
        public void UpdateActionsAfterDublicateOrCancelEdit(SwsPositionAndActionForRule[] swsPositionAndActionForRuleList)
        {
            foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
                ruleAndActionForProcess.UpdateActionsAfterDublicateOrCancelEdit(swsPositionAndActionForRuleList);
        }


        public void SetEditModeForSwsRuleActions(bool isEditMode)
        {
            IsEditModeForSwsRuleActions = isEditMode;
        }

        /// <summary>
        /// Recounts from scratch over all rows. Each row adds up to 2: one for the request position
        /// and one for the use position, when that position's selected action is not the default or
        /// its audit is on. Example with default A: row 1 has request B and use A without audit,
        /// and row 2 has request A with audit and no use action, which gives 2.
        /// </summary>
        private void OnSelectedSwsAction()
        {
            var countNotSwsDefaultActions = 0;

            
            foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
            {
                // A position with no selected action never counts.
                if (ruleAndActionForProcess.SelectedSwsActionSettingsForReqPosition != null)
                {
                    if ((ruleAndActionForProcess.SelectedSwsActionSettingsForReqPosition.SwsActionConstantName !=
                        _swsActionDefaultInTable)
                        || ruleAndActionForProcess.IsReqAuditEnabled) 
                    {
                        countNotSwsDefaultActions++;
                    }
                }

                if (ruleAndActionForProcess.SelectedSwsActionSettingsForUsePosition != null)
                {
                    if ((ruleAndActionForProcess.SelectedSwsActionSettingsForUsePosition.SwsActionConstantName !=
                        _swsActionDefaultInTable)
                        || ruleAndActionForProcess.IsUseAuditEnabled)
                    {
                        countNotSwsDefaultActions++;
                    }
                }

                // This is called inside the loop, so the published count grows row by row and the
                // last call carries the full total. With no rows, nothing is published and the old
                // count stays.
                SetCountNotSwsDefaultActions(countNotSwsDefaultActions);
            }
        }

        /// <summary>
        /// Stores the count and refreshes both button texts, which read it on every get;
        /// GetSwsPositionsAndActionForRule also returns this stored value.
        /// </summary>
        public void SetCountNotSwsDefaultActions(int countNotSwsDefaultActions)
        {
            _countNotSwsDefaultActions = countNotSwsDefaultActions;
            OnPropertyChanged(nameof(TextForButtonExpandOrCollapseActionTable));            
            OnPropertyChanged(nameof(TextForButtonCollapseActionTable));
        }



        #region Commands
        public ICommand ExpandOrCollapseActionOfProcessAndSwsActionsListCommand { get; }
        public ICommand CollapseActionOfProcessAndSwsActionsListCommand { get; }

        public ICommand ToogleAuditForAllReqActions { get; }

        public ICommand ToogleAuditForAllUseActions { get; }

        private void OnExpandOrCollapseActionOfProcessAndSwsActionsListMethod()
        {
            // Repeats the command's CanExecute condition, so a direct call in edit mode leaves the
            // table as it is.
            if (IsEditModeForSwsRuleActions)
                return;

            IsExpandedActionTable = !IsExpandedActionTable;
        }

        private void OnCollapseActionOfProcessAndSwsActionsListMethod()
        {
            if (IsEditModeForSwsRuleActions)
                return;

            IsExpandedActionTable = false;
        }

        /// <summary>
        /// Works as a toggle over all request positions that have a selected action. If any of them
        /// has audit off, the call turns those on and leaves the rest; only when all are already on
        /// does it turn them all off. Example: three rows with audit on, off, on become on, on, on
        /// after the first call, then off, off, off after the second.
        /// </summary>
        private void OnToogleAuditForAllReqActions()
        {
            if (!IsExpandedActionTable || !IsEditModeForSwsRuleActions)
                return;

            bool noChanges = true;

            foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
            {
                if ((ruleAndActionForProcess.SelectedSwsActionSettingsForReqPosition != null)
                    && (!ruleAndActionForProcess.IsReqAuditEnabled))
                {
                    noChanges = false;
                    ruleAndActionForProcess.IsReqAuditEnabled = true;
                }
            }

            // вкл/выкл флаги только когда нет изменений
            if (noChanges)
                foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
                    if (ruleAndActionForProcess.SelectedSwsActionSettingsForReqPosition != null)
                        ruleAndActionForProcess.IsReqAuditEnabled = false;
        }
        /// <summary>
        /// Same toggle as OnToogleAuditForAllReqActions, applied to the use positions and
        /// IsUseAuditEnabled.
        /// </summary>
        private void OnToogleAuditForAllUseActions()
        {
            if (!IsExpandedActionTable || !IsEditModeForSwsRuleActions)
                return;

            bool noChanges = true;

            foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
            {
                if ((ruleAndActionForProcess.SelectedSwsActionSettingsForUsePosition != null)
                    && (!ruleAndActionForProcess.IsUseAuditEnabled))
                {
                    noChanges = false;
                    ruleAndActionForProcess.IsUseAuditEnabled = true;
                }
            }

            // вкл/выкл флаги только когда нет изменений
            if (noChanges)
                foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
                    if (ruleAndActionForProcess.SelectedSwsActionSettingsForUsePosition != null)
                        ruleAndActionForProcess.IsUseAuditEnabled = false;
        }

        #endregion


        /// <summary>
        /// Concatenates each row's positions into one array, in row order. The out count is the
        /// stored value and is not recomputed here, so it matches the last OnSelectedSwsAction or
        /// SetCountNotSwsDefaultActions call.
        /// </summary>
        public SwsPositionAndActionForRule[] GetSwsPositionsAndActionForRule(out int countNotSwsDefaultActions)
        {
            var swsPositionsAndActionForRuleList = new List<SwsPositionAndActionForRule>();

            foreach (var ruleAndActionForProcess in ActionOfProcessAndSwsActionsVmList)
            {
                var swsPositionAndActionForRuleList = ruleAndActionForProcess.GetUpdatedSwsPositionsAndAction();

                swsPositionsAndActionForRuleList.AddRange(swsPositionAndActionForRuleList);
            }

            countNotSwsDefaultActions = _countNotSwsDefaultActions;
            return swsPositionsAndActionForRuleList.ToArray();
        }
    }
}
