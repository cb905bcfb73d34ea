/*
 * Backs a rules editor panel: it keeps an observable list of rule view models and opens one shared
 * editor window for add, edit, duplicate and remove actions. The constructor loads the editor
 * configuration, which lists the rule categories, rule types and actions. If loading fails, that
 * configuration stays null and the rule commands stay disabled. Each action copies the current
 * rules as settings into the shared editor view model and shows the editor window. When the editor
 * closes, its callback applies or discards the result, re-sorts the list and resets the selection.
 * GetSwsRulesConfig and RefreshWithNewSwsRulesConfig convert between the list and a rules
 * configuration object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsRulesUI.Interfaces;
using SwsRulesUI.Models.Xsd;
using SwsRulesUI.Properties;
using SwsRulesUI.Tools;
using SwsRulesUI.Views;

namespace SwsRulesUI.ViewModels
{
    public class SwsRulesEditorViewModel : ViewModelBase
    {
        /// <summary>
        /// The loader is created here rather than passed in, so the constructor always uses this
        /// worker to read the configuration file.
        /// </summary>
        private readonly ISwsRuleEditorConfigLoader _swsRuleEditorConfigLoader = new SwsRuleEditorConfigWorker();
        /// <summary>
        /// Stays null when the configuration load fails in the constructor; every command's
        /// can-execute check and every action method test this field first.
        /// </summary>
        private readonly SwsRuleEditorConfig? _swsSwsRuleEditorConfig;
        public ObservableCollection<SwsRuleInEditorViewModel> SwsRulesInEditorVmList { get; } = new ObservableCollection<SwsRuleInEditorViewModel>();

        /// <summary>
        /// Starts true, so the panel accepts rule actions until SetStatePanelManipulations disables
        /// it.
        /// </summary>
        private bool _isEnabledPanelManipulations = true;
        public bool IsEnabledPanelManipulations
        {
            get => _isEnabledPanelManipulations;
            private set
            {
                _isEnabledPanelManipulations = value;
                OnPropertyChanged(nameof(IsEnabledPanelManipulations));
            }
        }

        /// <summary>
        /// The argument is inverted: passing true disables the panel's rule actions and passing
        /// false enables them.
        /// </summary>
        public void SetStatePanelManipulations(bool isNewStateDisable) =>
            IsEnabledPanelManipulations = !isNewStateDisable;

        /// <summary>
        /// The single row the edit, duplicate and remove commands act on. Remove itself collects
        /// every rule whose IsSelectedRule flag is set, not only this one.
        /// </summary>
        private SwsRuleInEditorViewModel? _selectedSwsRuleInEditorVm;

        public SwsRuleInEditorViewModel? SelectedSwsRuleInEditorVm
        {
            get => _selectedSwsRuleInEditorVm;
            set
            {
                _selectedSwsRuleInEditorVm = value;
                OnPropertyChanged(nameof(SelectedSwsRuleInEditorVm));
            }
        }

        public string SwsRuleButtonAddText { get; } = Resources.SwsRuleButtonAddText;

        public ICommand AddSwsRuleCommand { get; }

        public ICommand EditSwsRuleCommand { get; }

        public string SwsRuleButtonDublicateText { get; } = Resources.SwsRuleButtonDublicateText;

        public ICommand DublicateSwsRuleCommand { get; }

        public string SwsRuleButtonRemoveText { get; } = Resources.SwsRuleButtonRemoveText;

        public ICommand RemoveSwsRulesCommand { get; }

        public ICommand ExpandOrCollapseSwsRulesCommand { get; }

        public ICommand CollapseSwsRulesCommand { get; }

        /// <summary>
        /// Setting this shows or hides the editor window, and creates that window on first use.
        /// </summary>
        private bool _isVisibleSwsSelectedRuleEditorVm;

        public bool IsVisibleSwsSelectedRuleEditorVm
        {
            get => _isVisibleSwsSelectedRuleEditorVm;
            private set
            {
                _isVisibleSwsSelectedRuleEditorVm = value;
                OnPropertyChanged(nameof(IsVisibleSwsSelectedRuleEditorVm));
                OnPropertyChanged(nameof(IsVisibleConfirmRemoveSwsRules));
                // The window is created lazily, only while the main window is active. The
                // constructor's first assignment may therefore create no window; a later
                // assignment made while the main window is active creates it. The window shares
                // SwsSelectedRuleEditorVm as its data context, so that property must be assigned
                // before this setter first runs.
                if (_swsSelectedRuleEditorView == null && Application.Current.MainWindow.IsActive)
                {
                    _swsSelectedRuleEditorView = new SwsSelectedRuleEditorWindow();
                    _swsSelectedRuleEditorView.Owner = Application.Current.MainWindow;
                    _swsSelectedRuleEditorView.DataContext = SwsSelectedRuleEditorVm;
                }
                if (value == true)
                {
                    if (_swsSelectedRuleEditorView != null)
                    {
                        _swsSelectedRuleEditorView.Show();
                    }
                }
                else
                {
                    if (_swsSelectedRuleEditorView != null)
                    {
                        _swsSelectedRuleEditorView.Hide();
                    }
                }
            }
        }

        private SwsSelectedRuleEditorWindow? _swsSelectedRuleEditorView;

        public void OpenEditorFromView()
        {
            OnEditSwsRuleMethod();
        }

        /// <summary>
        /// The null-forgiving access is reached only when the window is visible, because &amp;&amp;
        /// short-circuits. The setter above raises change notification for this property too.
        /// </summary>
        public bool IsVisibleConfirmRemoveSwsRules => IsVisibleSwsSelectedRuleEditorVm &&
                                                      SwsSelectedRuleEditorVm!.IsRemoveModeOfVm;

        private bool _isExpandedSwsRules = true;
        public bool IsExpandedSwsRules
        {
            get => _isExpandedSwsRules;
            private set
            {
                // While expand/collapse is disabled, any assignment stores true, so the rules stay
                // expanded. For example, with the flag false, assigning false still leaves
                // _isExpandedSwsRules true.
                _isExpandedSwsRules = IsExpandCollapseOperationsEnabled == false || 
                                      value;
                OnPropertyChanged(nameof(IsExpandedSwsRules));
                OnPropertyChanged(nameof(TextForButtonExpandOrCollapseSwsRules));
            }
        }

        public string TextForButtonExpandOrCollapseSwsRules =>
            IsExpandedSwsRules ? Resources.SwsRuleEditorHideRulesText : Resources.SwsRuleEditorShowRulesText;

        public SwsSelectedRuleEditorViewModel SwsSelectedRuleEditorVm { get; }


        private readonly ISwsNotifierVM _swsNotifier;
        private readonly ILogger _logger;


        private bool _isExpandCollapseOperationsEnabled;

        public bool IsExpandCollapseOperationsEnabled
        {
            get => _isExpandCollapseOperationsEnabled;
            private set
            {
                _isExpandCollapseOperationsEnabled = value;
                OnPropertyChanged(nameof(IsExpandCollapseOperationsEnabled));
            }
        }

        /// <summary>
        /// Set to true each time the editor closes with apply, including removals. It is reset only
        /// by the constructor or by callers through the public setter.
        /// </summary>
        public bool RulesChanged { get; set; }

        public string SwsRuleTypeHeaderLabel { get; } = Resources.SwsRuleTypeHeaderLabel;

        public string SwsRuleCategoryHeaderLabel { get; } = Resources.SwsRuleCategoryHeaderLabel;

        public string SwsObjectNameHeaderLabel { get; } = Resources.SwsObjectNameHeaderLabel;

        public string SwsRuleDuplicateButtonToolTipText { get; } = Resources.SwsRuleDuplicateButtonToolTipText;

        public string SwsRuleHeaderOfActionTableText { get; } = Resources.SwsRuleHeaderOfActionTableText;

        /// <summary>
        /// The configuration file path is read once, here. Later failures are not retried; a failed
        /// load leaves the editor without rule actions for its whole lifetime.
        /// </summary>
        public SwsRulesEditorViewModel(ISwsNotifierVM swsNotifier, ILogger logger, string swsRuleEditorConfigFilePath, bool isExpandCollapseOperationsEnabled)
        {
            _swsNotifier = swsNotifier;
            _logger = logger;

            IsExpandCollapseOperationsEnabled = isExpandCollapseOperationsEnabled;

            try
            {
                // A load exception is logged and shown as an error notification instead of being
                // rethrown, so construction always completes.
                _swsSwsRuleEditorConfig = _swsRuleEditorConfigLoader.LoadSwsRuleEditorConfig(swsRuleEditorConfigFilePath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error in time of call constructor '{nameof(SwsRulesEditorViewModel)}'");
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel()
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = string.Format(Resources.SwsRuleConfigurationError, ex.Message)
                });
            }
            
            // Each can-execute check mirrors the guard at the top of the matching handler, so the
            // handlers also stay safe when they are called directly.
            AddSwsRuleCommand = new RelayCommand(obj =>
                _swsSwsRuleEditorConfig is not null && 
                IsEnabledPanelManipulations, 
            (p) => 
                OnAddSwsRuleMethod());
            
            EditSwsRuleCommand = new RelayCommand(obj =>
                    _swsSwsRuleEditorConfig is not null && 
                    IsEnabledPanelManipulations && 
                    SelectedSwsRuleInEditorVm is not null,
                (p) => 
                    OnEditSwsRuleMethod());

            // Duplicate also needs the selected rule to have a non-null ObjectName, just as
            // OnDublicateSwsRuleMethod requires.
            DublicateSwsRuleCommand = new RelayCommand(obj =>
                _swsSwsRuleEditorConfig is not null && 
                IsEnabledPanelManipulations  &&
                SelectedSwsRuleInEditorVm?.ObjectName is not null, 
            (p) => 
                OnDublicateSwsRuleMethod());
            
            RemoveSwsRulesCommand = new RelayCommand(obj =>
                _swsSwsRuleEditorConfig is not null && 
                IsEnabledPanelManipulations && 
                SelectedSwsRuleInEditorVm is not null, 
            (p) => 
                OnRemoveSwsRuleMethod());

            ExpandOrCollapseSwsRulesCommand = new RelayCommand(obj =>
                IsExpandCollapseOperationsEnabled,
            (p) =>
                OnExpandOrCollapseSwsRulesMethod());

            CollapseSwsRulesCommand = new RelayCommand(obj =>
                IsExpandCollapseOperationsEnabled &&
                IsExpandedSwsRules,
            (p) =>
                OnCollapseSwsRulesMethod());
            
            // This view model must exist before IsVisibleSwsSelectedRuleEditorVm is first set
            // below, because that setter uses it as the window's data context. When the
            // configuration is null, it receives null lists.
            SwsSelectedRuleEditorVm = new SwsSelectedRuleEditorViewModel(
                (result) => OnClosedSwsSelectedRuleEditorViewModel(result), 
                _swsSwsRuleEditorConfig?.SwsRuleCategoriesSettingsList, 
                _swsSwsRuleEditorConfig?.SwsRulesTypeSettingList, 
                _swsSwsRuleEditorConfig?.SwsActionSettingsList);

            RulesChanged = false;

            IsVisibleSwsSelectedRuleEditorVm = false;
        }

        /// <summary>
        /// Sends the editor the settings of every rule currently in the list, with no selected
        /// rule, and then shows the window.
        /// </summary>
        private void OnAddSwsRuleMethod()
        {
            if (_swsSwsRuleEditorConfig is null ||
                IsEnabledPanelManipulations == false)
                return;
            
            List<SwsRuleSettings> currentSwsRuleSettingsList = new List<SwsRuleSettings>();
            foreach (var ruleViewModel in SwsRulesInEditorVmList)
            {
                currentSwsRuleSettingsList.Add(ruleViewModel.GetRuleSettings());
            }
            
            SwsSelectedRuleEditorVm.UpdateViewModelForNewAction(SwsSelectedRuleEditorViewModel.ModeOfViewModel.Add, 
                currentSwsRuleSettingsList);
            IsVisibleSwsSelectedRuleEditorVm = true;
        }

        private void OnEditSwsRuleMethod()
        {
            if (_swsSwsRuleEditorConfig is null ||
                IsEnabledPanelManipulations == false ||
                SelectedSwsRuleInEditorVm is null)
                return;
            
            // The selected rule is compared by reference and left out of this list, then passed
            // separately as the rule being edited.
            List<SwsRuleSettings> currentSwsRuleSettingsList = new List<SwsRuleSettings>();
            foreach (var ruleViewModel in SwsRulesInEditorVmList)
            {
                if (ruleViewModel == SelectedSwsRuleInEditorVm) continue;    
                currentSwsRuleSettingsList.Add(ruleViewModel.GetRuleSettings());
            }
            
            var selectedRuleSettings = SelectedSwsRuleInEditorVm.GetRuleSettings();

            SwsSelectedRuleEditorVm.UpdateViewModelForNewAction(SwsSelectedRuleEditorViewModel.ModeOfViewModel.Edit,
                currentSwsRuleSettingsList, selectedRuleSettings);
            IsVisibleSwsSelectedRuleEditorVm = true;
        }

        private void OnDublicateSwsRuleMethod()
        {
            if (_swsSwsRuleEditorConfig is null ||
                IsEnabledPanelManipulations == false ||
                SelectedSwsRuleInEditorVm is null)
                return;

            // A rule without an object name cannot be duplicated; this repeats the command's
            // can-execute check.
            if (SelectedSwsRuleInEditorVm.ObjectName is null) return;
            
            // Unlike edit, duplicate keeps the selected rule in the list as well as passing it
            // separately.
            List<SwsRuleSettings> currentSwsRuleSettingsList = new List<SwsRuleSettings>();
            foreach (var ruleViewModel in SwsRulesInEditorVmList)
            {
                currentSwsRuleSettingsList.Add(ruleViewModel.GetRuleSettings());
            }
            
            var selectedRuleSettings = SelectedSwsRuleInEditorVm.GetRuleSettings();

            SwsSelectedRuleEditorVm.UpdateViewModelForNewAction(SwsSelectedRuleEditorViewModel.ModeOfViewModel.Dublicate,
                currentSwsRuleSettingsList, selectedRuleSettings);
            IsVisibleSwsSelectedRuleEditorVm = true;
        }

        private void OnRemoveSwsRuleMethod()
        {
            if (_swsSwsRuleEditorConfig is null ||
                IsEnabledPanelManipulations == false ||
                SelectedSwsRuleInEditorVm is null)
                return;
            
            List<SwsRuleSettings> currentSwsRuleSettingsList = new List<SwsRuleSettings>();
            // Collects the rules whose IsSelectedRule flag is set. With nothing flagged, the
            // editor receives an empty list.
            foreach (var ruleViewModel in SwsRulesInEditorVmList)
            {
                if (ruleViewModel.IsSelectedRule)
                    currentSwsRuleSettingsList.Add(ruleViewModel.GetRuleSettings());
            }

            SwsSelectedRuleEditorVm.UpdateViewModelForNewAction(SwsSelectedRuleEditorViewModel.ModeOfViewModel.Remove,
                null, null, currentSwsRuleSettingsList);
            IsVisibleSwsSelectedRuleEditorVm = true;
        }

        /// <summary>
        /// Called by the editor view model when it closes. isApplyCommand is false for cancel. The
        /// mode is read first, because every branch below depends on which action opened the
        /// editor.
        /// </summary>
        private void OnClosedSwsSelectedRuleEditorViewModel(bool isApplyCommand)
        {
            SwsSelectedRuleEditorViewModel.ModeOfViewModel prevModeOfVm = SwsSelectedRuleEditorVm.ModeOfVm;
            SwsRulesUI.Models.Xsd.SwsRuleSettings? newSwsRuleSettings = null;
            SwsRuleInEditorViewModel? swsRuleForSelect = null;
            
            if (isApplyCommand == false)
            {
                //настройка не сохраняется
                if (prevModeOfVm == SwsSelectedRuleEditorViewModel.ModeOfViewModel.Add)
                {
                    // Setting null and then the same rule again raises two change notifications,
                    // so the bound view refreshes its selection even though the value is
                    // unchanged.
                    swsRuleForSelect = SelectedSwsRuleInEditorVm;
                    SelectedSwsRuleInEditorVm = null;
                    SelectedSwsRuleInEditorVm = swsRuleForSelect;
                }
                else if (prevModeOfVm == SwsSelectedRuleEditorViewModel.ModeOfViewModel.Edit)
                {
                    // After a cancelled edit, the rule is looked up by the Id of the editor's
                    // settings. Only the window is hidden afterwards; the selection is not
                    // reassigned.
                    newSwsRuleSettings = SwsSelectedRuleEditorVm.GetNewRuleSettings();
                    
                    swsRuleForSelect = newSwsRuleSettings is not null ? SwsRulesInEditorVmList.FirstOrDefault(x => x.SwsRuleSettingsId == newSwsRuleSettings.Id) : null;
                }
                else
                {
                    swsRuleForSelect = SelectedSwsRuleInEditorVm;
                    SelectedSwsRuleInEditorVm = null;
                    SelectedSwsRuleInEditorVm = swsRuleForSelect;
                }
                IsVisibleSwsSelectedRuleEditorVm = false;
                return;
            }

            //сохранение
            RulesChanged = true;
            
            //если удаление, то удаляем правила из списка
            if (prevModeOfVm == SwsSelectedRuleEditorViewModel.ModeOfViewModel.Remove)
            {
                // Rules are matched by settings Id, not by reference. ToList takes a snapshot
                // first, because removing items while enumerating the ObservableCollection would
                // throw.
                var ruleIdsForRemove = SwsSelectedRuleEditorVm
                    .SwsRulesForRemoveVmList?.Select(x => x.Id).ToList();
                if (ruleIdsForRemove is not null)
                {
                    foreach (var rule in SwsRulesInEditorVmList
                                 .Where(x => ruleIdsForRemove.Contains(x.SwsRuleSettingsId)).ToList())
                    {
                        SwsRulesInEditorVmList.Remove(rule);
                    }
                }

                // The first remaining rule becomes the selection, or null when the list is now
                // empty.
                swsRuleForSelect = SwsRulesInEditorVmList.FirstOrDefault();
                SelectedSwsRuleInEditorVm = null;
                SelectedSwsRuleInEditorVm = swsRuleForSelect;
                
                IsVisibleSwsSelectedRuleEditorVm = false;
                return;                
            }

            //в противном случае - добавление или редактирование правила
            newSwsRuleSettings = SwsSelectedRuleEditorVm.GetNewRuleSettings();
            
            //если правило редактируется, то найдем его в списке
            swsRuleForSelect = newSwsRuleSettings is not null
                ? SwsRulesInEditorVmList.FirstOrDefault(x => x.SwsRuleSettingsId == newSwsRuleSettings.Id)
                : null;
            
            // Add, edit and duplicate need the new settings and both configuration lists. If any
            // is null, the method returns here and the list is left unchanged.
            if (newSwsRuleSettings is null || 
                _swsSwsRuleEditorConfig?.SwsRuleCategoriesSettingsList is null || 
                _swsSwsRuleEditorConfig?.SwsRulesTypeSettingList is null)
                return;
            
            //если правило редактируется, то сохраняем текущие настройки в модели
            if (swsRuleForSelect is not null)
            {
                // An Id match means an existing rule was edited, so its view model is updated in
                // place and leaves edit mode.
                swsRuleForSelect.UpdateRuleSettingsAfterDublicateOrCancelEdit(newSwsRuleSettings);
                swsRuleForSelect.SetEditModeForSwsRule(false);
            }
            else //в противном случае добавляем новое правило
            {
                // The new rule's type is found by constant name, and its category through that
                // type. If either is not in the configuration, nothing is added.
                var swsRuleTypeSetting = _swsSwsRuleEditorConfig?.SwsRulesTypeSettingList.FirstOrDefault(x =>
                    x.SwsRulesTypeConstantName == newSwsRuleSettings.SwsRulesTypeConstantName);
                var swsRuleCategoriesSetting = _swsSwsRuleEditorConfig?.SwsRuleCategoriesSettingsList?.FirstOrDefault(x =>
                    x.SwsRuleCategory == swsRuleTypeSetting?.SwsRuleCategory);
                
                if (swsRuleTypeSetting is null || 
                    swsRuleCategoriesSetting is null)
                    return;
                
                swsRuleForSelect = new SwsRuleInEditorViewModel(newSwsRuleSettings, swsRuleTypeSetting,
                    swsRuleCategoriesSetting, _swsSwsRuleEditorConfig?.SwsActionSettingsList);
                
                // The new view model is added at the end; the sort below moves it into place.
                SwsRulesInEditorVmList.Add(swsRuleForSelect);
                swsRuleForSelect.UpdateRuleSettingsAfterDublicateOrCancelEdit(newSwsRuleSettings);

                // Tells the user the rule was added; the notification uses a 10000 ms timeout.
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel()
                {
                    NotificationType = SwsNotificationTypes.Information,
                    NotificationMessage = Resources.SwsRuleNotificationMessageOfAddedRule,
                    TimeoutMs = 10000
                });
            }

            //сортировка правил, согласно категории, типу правила, имени объекта
            var sortRules = SwsRulesInEditorVmList.ToList();
            // The order follows the configuration arrays: category position first, then rule type
            // position, then object name. For example, with categories configured as [A, B], a B
            // rule gets index 1 and an A rule index 0. The comparer returns 1, so the A rule comes
            // first. A rule whose category or type is not in the configuration gets index -1 and
            // sorts after the known ones.
            sortRules.Sort((x, y) =>
            {
                int index1 = Array.FindIndex(_swsSwsRuleEditorConfig!.SwsRuleCategoriesSettingsList,
                    z => z.SwsRuleCategory == x.SwsRuleCategory);
                int index2 = Array.FindIndex(_swsSwsRuleEditorConfig.SwsRuleCategoriesSettingsList,
                    z => z.SwsRuleCategory == y.SwsRuleCategory);

                if (index1 < 0)
                    return 1;
                if (index2 < 0)
                    return -1;
                if (index1 < index2)
                    return -1;
                if (index1 > index2)
                    return 1;
                
                index1 = Array.FindIndex(_swsSwsRuleEditorConfig.SwsRulesTypeSettingList,
                    z => z.SwsRulesTypeConstantName == x.SwsRulesTypeConstantName);
                index2 = Array.FindIndex(_swsSwsRuleEditorConfig.SwsRulesTypeSettingList,
                    z => z.SwsRulesTypeConstantName == y.SwsRulesTypeConstantName);

                if (index1 < 0)
                    return 1;
                if (index2 < 0)
                    return -1;
                if (index1 < index2)
                    return -1;
                if (index1 > index2)
                    return 1;
                
                // Rules with a null or empty object name come before named rules in the same
                // category and type. Two unnamed rules compare equal.
                if (string.IsNullOrEmpty(x.ObjectName))
                    return string.IsNullOrEmpty(y.ObjectName) ? 0 : -1;
                if (string.IsNullOrEmpty(y.ObjectName))
                    return 1;
                    
                // Named rules are ordered alphabetically by the current culture, ignoring case.
                return string.Compare(x.ObjectName, y.ObjectName, StringComparison.CurrentCultureIgnoreCase);
            });
            // ObservableCollection has no in-place sort, so the sorted copy replaces its contents
            // item by item. Bound views receive a reset followed by one add per rule.
            SwsRulesInEditorVmList.Clear();
            foreach (var sortRule in sortRules)
            {
                SwsRulesInEditorVmList.Add(sortRule);
            }
            
            //выбор правила в списке (для снятия активности на прошлом выбранном правиле)
            SelectedSwsRuleInEditorVm = null;
            // Every IsSelectedRule flag is cleared, so rules flagged for an earlier removal do not
            // stay flagged after the list is rebuilt.
            foreach (var swsRuleInEditor in SwsRulesInEditorVmList)
            {
                swsRuleInEditor.IsSelectedRule = false;
            }
            // After an add, this selects the new rule; after an edit, it selects the edited rule.
            SelectedSwsRuleInEditorVm = swsRuleForSelect;
            
            //отображение правил
            IsVisibleSwsSelectedRuleEditorVm = false;
        }

        private void OnExpandOrCollapseSwsRulesMethod()
        {
            // Expand and collapse are ignored while the editor window is open, so the list stays
            // visible while a rule is being edited.
            if (IsVisibleSwsSelectedRuleEditorVm)
                return;
            IsExpandedSwsRules = !IsExpandedSwsRules;
        }

        private void OnCollapseSwsRulesMethod()
        {
            if (IsVisibleSwsSelectedRuleEditorVm)
                return;
            // If expand/collapse is disabled, the IsExpandedSwsRules setter turns this false back
            // into true.
            IsExpandedSwsRules = false;
        }
        
        /// <summary>
        /// Returns the rules as settings, in the list's current sorted order.
        /// </summary>
        public SwsRulesConfig GetSwsRulesConfig()
        {
            if (_swsSwsRuleEditorConfig is null)
            {
                // Without a loaded configuration, an empty rules array is returned instead of the
                // list's contents.
                return new SwsRulesConfig()
                {
                    SwsRulesList = Array.Empty<SwsRuleSettings>()
                };
            }

            List<SwsRuleSettings> currentSwsRuleSettingsList = new();
            foreach (var ruleViewModel in SwsRulesInEditorVmList)
            {
                currentSwsRuleSettingsList.Add(ruleViewModel.GetRuleSettings());
            }

            return new SwsRulesConfig()
            {
                SwsRulesList = currentSwsRuleSettingsList.ToArray()
            };
        }
        
        /// <summary>
        /// Replaces the whole list with the rules from the given configuration. Both the
        /// configuration and its rule array must be non-null, otherwise it throws.
        /// </summary>
        public void RefreshWithNewSwsRulesConfig(SwsRulesConfig swsRulesConfig)
        {
            if (swsRulesConfig is null)
            {
                throw new ArgumentNullException(nameof(swsRulesConfig));
            }
        
            if (swsRulesConfig.SwsRulesList is null)
            {
                throw new ArgumentNullException("swsRulesConfig.SwsRulesList");
            }
        
            // The list is cleared before the configuration check, so with no loaded configuration
            // the editor ends up empty rather than keeping its old rules.
            SwsRulesInEditorVmList.Clear();
            
            if (_swsSwsRuleEditorConfig is null)
            {
                return;
            }
            
            foreach (var oneSwsRuleSettings in swsRulesConfig.SwsRulesList)
            {
                // Each rule is linked to its type by constant name, and to its category through
                // that type, exactly as a newly added rule is in
                // OnClosedSwsSelectedRuleEditorViewModel.
                var swsRuleTypeSetting = _swsSwsRuleEditorConfig?.SwsRulesTypeSettingList.FirstOrDefault(x =>
                    x.SwsRulesTypeConstantName == oneSwsRuleSettings.SwsRulesTypeConstantName);
                var swsRuleCategoriesSetting = _swsSwsRuleEditorConfig?.SwsRuleCategoriesSettingsList?.FirstOrDefault(x =>
                    x.SwsRuleCategory == swsRuleTypeSetting?.SwsRuleCategory);

                // A rule with an unknown type or category is skipped; the rules after it still
                // load.
                if (swsRuleTypeSetting is null ||
                    swsRuleCategoriesSetting is null)
                    continue;

                SwsRuleInEditorViewModel swsRuleViewModel = new SwsRuleInEditorViewModel(oneSwsRuleSettings, swsRuleTypeSetting,
                    swsRuleCategoriesSetting, _swsSwsRuleEditorConfig?.SwsActionSettingsList);

                // Rules are added in the order given. Unlike after an applied edit, no sort is
                // done here.
                SwsRulesInEditorVmList.Add(swsRuleViewModel);
            }
        }
    }
}
