/*
 * Backs the rules tab: it keeps a selected rule group, loads that group's rules from the rules WCF
 * service into an embedded editor view model, and saves, deletes or creates groups through the
 * same client, reporting each outcome through the notifier and the logger. The list of groups is
 * shared through RuleGroupsListViewModel, which this class reads and updates after a successful
 * delete or create. Every selection change goes through SelectedRulesGroup: when the editor
 * reports unsaved changes, the target group is parked and a modal confirm dialog decides between
 * saving and discarding before the switch happens. The save-changes dialog and the add-group
 * dialog are created lazily, reused by hiding them, and answer through callbacks handed to their
 * view models in the constructor. The methods that call the service catch exceptions, log them and
 * show an error notification instead of rethrowing.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using SandboxUI.Properties;
using SandboxUI.Views;
using SwsLoggerFactory;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsRulesUI.Models.Xsd;
using SwsRulesUI.Tools;
using SwsRulesUI.ViewModels;
using SwsWcfClients;
using SwsWcfClients.SwsRulesServiceReference;
using SwsCommonUI.Extensions;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using SwsCommon.DataContracts;
using SwsRuleGroup = SwsCommon.DataContracts.SwsRuleGroup;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// Exposed as a tab page; its header type and label texts come from the resource file, and its
    /// editor child does the actual rule editing.
    /// </summary>
    public class SwsRulesViewModel : SwsCommonUI.ViewModels.ViewModelBase, IMenuItemOrTabPageVM
    {
        private SwsRulesAddNewGroupControl _addNewRulesGroupControl;
        private readonly SwsRulesAddNewGroupViewModel _addNewRulesGroupViewModel;
        private readonly SwsWcfRulesClient _wcfRulesClient;
        /// <summary>
        /// Cached reference to the shared read-only list, so every binding and the startup poll see
        /// the same collection instance.
        /// </summary>
        private ReadOnlyObservableCollection<SwsRuleGroup> _ruleGroupsInDb;
        private bool _isVisibleSwsRulesEditorVm;
        private SwsCommonUI.Views.ConfirmDialogWindow _swsRuleSaveChangesWindow;
        private SwsCommonUI.ViewModels.ConfirmDialogViewModel _swsRuleSaveChangesWindowViewModel;
        private bool _isVisibleSwsRuleSaveChangesAlertWindow;
        /// <summary>
        /// Group the user asked for while the editor had unsaved changes; it is applied only after
        /// the save-changes dialog closes.
        /// </summary>
        private SwsRuleGroup _nextSelectedGroup;
        private SwsRuleGroup _selectedRulesGroup;
        private bool _isEnabledDeleteGroupButton;
        private ICommand _saveRulesGroupCommand;
        private ICommand _addNewRulesGroupCommand;
        private bool _isVisibleAddNewRulesGroupVm;
        private ICommand _deleteRulesGroupCommand;
        private readonly ISwsNotifierVM _swsNotifier;
        private readonly ILogger _logger;

        /// <summary>
        /// Kept as a number, while the text box binds to the string property MaxWeightForRuleGroup,
        /// which parses into this field.
        /// </summary>
        private ulong _maxWeightForRuleGroup;

        public string Title => Resources.RulesTabTitle;

        public SwsHeaderType HeaderType => SwsHeaderType.Rules;

        public string RuleGroupsComboBoxLabel => Resources.RulesTabRuleGroupsComboBoxLabel;

        public string AddNewRulesGroupButtonLabel => Resources.RulesTabAddNewRulesGroupButtonLabel;

        public string SaveRulesGroupButtonLabel => Resources.RulesTabSaveRulesGroupButtonLabel;

        public string DeleteRulesGroupButtonLabel => Resources.RulesTabDeleteRulesGroupButtonLabel;

        public string MaxWeightTextBoxLabel => Resources.RulesTabMaxWeightTextBoxLabel;

        public ReadOnlyObservableCollection<SwsRuleGroup> RuleGroupsInDb
        {
            get
            {
                // If the shared list is still null, nothing is cached and the next read asks for
                // it again.
                if (_ruleGroupsInDb != null) return _ruleGroupsInDb;
                _ruleGroupsInDb = RuleGroupsListViewModel.RuleGroupsListReadOnly;

                return _ruleGroupsInDb;
            }
        }

        public bool IsVisibleSwsRulesEditorVm
        {
            get => _isVisibleSwsRulesEditorVm;
            private set
            {
                _isVisibleSwsRulesEditorVm = value;
                OnPropertyChanged(nameof(IsVisibleSwsRulesEditorVm));
            }
        }

        public bool IsVisibleSwsRuleSaveChangesAlertWindow
        {
            get => _isVisibleSwsRuleSaveChangesAlertWindow;
            private set
            {
                _isVisibleSwsRuleSaveChangesAlertWindow = value;
                OnPropertyChanged(nameof(IsVisibleSwsRuleSaveChangesAlertWindow));

                // The dialog is built on first use only while the main window is active; if it is
                // not, no window exists and the show and hide calls below do nothing.
                if (_swsRuleSaveChangesWindow == null && Application.Current.MainWindow.IsActive)
                {
                    _swsRuleSaveChangesWindow = new SwsCommonUI.Views.ConfirmDialogWindow
                    {
                        Owner = Application.Current.MainWindow,
                        DataContext = _swsRuleSaveChangesWindowViewModel
                    };
                }
                // ShowDialog is modal, so the setter does not return until the dialog is closed,
                // and its close handler runs OnClosedSwsRuleSaveChangesWindow.
                if (value)
                {
                    _swsRuleSaveChangesWindow?.SetToCenterOwner(Application.Current.MainWindow);
                    _swsRuleSaveChangesWindow?.ShowDialog();
                }
                else
                {
                    // Hiding rather than closing keeps the window object alive so the same
                    // instance can be shown again on the next prompt.
                    _swsRuleSaveChangesWindow?.Hide();
                }
            }
        }

        public SwsRuleGroup SelectedRulesGroup
        {
            get => _selectedRulesGroup;
            set
            {
                // Setting null over null, or a group with the same Id as the current one, is a
                // no-op, so rebinding a different object for the same group does not reload rules
                // or reopen the dialog.
                if (_selectedRulesGroup == null && value == null)
                {
                    return;
                }

                if (_selectedRulesGroup != null && value != null && _selectedRulesGroup.Id == value.Id)
                {
                    return;
                }

                // With unsaved edits the current group stays selected and the new value waits in
                // _nextSelectedGroup until the user answers the dialog.
                if (SwsRulesEditorVm.RulesChanged)
                {
                    _nextSelectedGroup = value;
                    IsVisibleSwsRuleSaveChangesAlertWindow = true;
                }
                else
                {
                    _selectedRulesGroup = value;
                    // The editor is shown only for a group with a non-blank name; selecting null
                    // hides it and the reload below clears the rule list.
                    IsVisibleSwsRulesEditorVm = !string.IsNullOrWhiteSpace(_selectedRulesGroup?.GroupName);
                    UpdateRulesEditorWithGroupFromDb();
                    // The freshly loaded rules count as unchanged, so the next selection change
                    // will not prompt.
                    SwsRulesEditorVm.RulesChanged = false;
                }

                // The group named "Default" can never be deleted; every other group, and no
                // selection, enables the button, while OnCheckDeleteRulesGroup still requires a
                // named group.
                if (SelectedRulesGroup?.GroupName == "Default")
                {
                    IsEnabledDeleteGroupButton = false;
                }
                else
                {
                    IsEnabledDeleteGroupButton = true;
                }

                OnPropertyChanged(nameof(SelectedRulesGroup));

                // These steps read the property rather than value, so in the unsaved-changes
                // branch they reflect whichever group is selected by the time they run. No
                // selection shows 0; otherwise the group's stored MaxWeight, for example 500
                // becomes "500".
                if (SelectedRulesGroup == null)
                {
                    MaxWeightForRuleGroup = 0.ToString();
                }
                else
                {
                    MaxWeightForRuleGroup = SelectedRulesGroup.MaxWeight.ToString();
                }
            }
        }

        public bool IsEnabledDeleteGroupButton
        {
            get => _isEnabledDeleteGroupButton;
            set
            {
                _isEnabledDeleteGroupButton = value;
                OnPropertyChanged(nameof(IsEnabledDeleteGroupButton));
            }
        }

        //  Save the RuleGroup in DB
        public ICommand SaveRulesGroupCommand =>
            _saveRulesGroupCommand ?? (_saveRulesGroupCommand = new SwsCommonUI.Tools.RelayCommand(
                obj => OnCheckSaveRulesGroup(),
                obj => { OnSaveRulesGroupMethod(); }
            ));

        /// <summary>
        /// Save is allowed whenever a group with a non-blank name is selected, whether or not the
        /// editor has changes.
        /// </summary>
        public bool OnCheckSaveRulesGroup()
        {
            return !string.IsNullOrWhiteSpace(SelectedRulesGroup?.GroupName);
        }

        public void OnSaveRulesGroupMethod()
        {
            try
            {
                // Guards direct calls such as OnClosedSwsRuleSaveChangesWindow, which do not go
                // through the command's can-execute check.
                if (string.IsNullOrWhiteSpace(_selectedRulesGroup?.GroupName))
                {
                    return;
                }

                // Convert rules for WCF request with same collection size
                var rulesListReadyForSaveInDb = SwsRulesEditorVm.GetSwsRulesConfig().SwsRulesList.Select(item =>
                    item.ToDataContract()).ToList();

                // Save/Update rules for selected rules group
                var wcfSaveRulesRequest = new AddRulesInGroupInDataBaseRequest
                {
                    RuleGroupId = _selectedRulesGroup.Id,
                    Rules = Mappers.ModelToWcfMapper.Map<SwsWcfClients.SwsRulesServiceReference.SwsRule[]>(rulesListReadyForSaveInDb),
                    MaxWeight = _maxWeightForRuleGroup
                };
                // The request replaces the group's rules with the editor's current list and sends
                // the max weight parsed from the text box.
                var wcfSaveRulesResponse = _wcfRulesClient.AddRulesInGroupInDataBase(wcfSaveRulesRequest);

                // Check for error
                if (wcfSaveRulesResponse.ErrorCode == 0)
                {
                    // Only after the service accepts the save is the local group object updated,
                    // so reselecting it later shows the saved weight.
                    _selectedRulesGroup.MaxWeight = _maxWeightForRuleGroup;
                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Success,
                        NotificationMessage = $"{Resources.RulesSavedText}",
                        TimeoutMs = 10000
                    });

                }
                else
                {
                    _logger.LogError($"{Resources.RulesNotSavedText} RuleGroup: '{_selectedRulesGroup}'");

                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.RulesNotSavedText,
                        DateTimeCreateUtc = DateTime.UtcNow

                    });
                }

                // Reached after both a success and a service error reply, so a rejected save still
                // clears the unsaved flag; after an exception the flag stays as it was.
                SwsRulesEditorVm.RulesChanged = false;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, Resources.InternalServiceErrorText);

                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.InternalServiceErrorText,
                    DateTimeCreateUtc = DateTime.UtcNow
                });
            }
        }

        /// <summary>
        /// Can execute only while the add-group dialog is not shown, which prevents opening it
        /// twice.
        /// </summary>
        public ICommand AddNewRulesGroupCommand => _addNewRulesGroupCommand ?? (_addNewRulesGroupCommand =
            new SwsCommonUI.Tools.RelayCommand(
                obj => !IsVisibleAddNewRulesGroupVm,
                obj => { AddNewRulesGroupMethod(); }
            ));

        public void AddNewRulesGroupMethod()
        {
            IsVisibleAddNewRulesGroupVm = true;
        }

        /// <summary>
        /// Shows or hides the modal add-group window; OnClosedSwsRulesAddNewGroupView sets it back
        /// to false when the dialog answers.
        /// </summary>
        public bool IsVisibleAddNewRulesGroupVm
        {
            get => _isVisibleAddNewRulesGroupVm;
            private set
            {
                _isVisibleAddNewRulesGroupVm = value;

                var mainWindow = Application.Current.MainWindow;
                // As with the save-changes dialog, the window is created only once and only if a
                // main window exists and is active; otherwise showing does nothing.
                if (mainWindow != null && _addNewRulesGroupControl == null && mainWindow.IsActive)
                {
                    _addNewRulesGroupControl = new SwsRulesAddNewGroupControl
                    {
                        Owner = mainWindow,
                        DataContext = _addNewRulesGroupViewModel
                    };
                }

                if (value)
                {
                    _addNewRulesGroupControl?.SetToCenterOwner(mainWindow);
                    _addNewRulesGroupControl?.ShowDialog();
                }
                else
                {
                    _addNewRulesGroupControl?.Hide();
                }

                // Raised after ShowDialog has returned, so listeners read the field as it stands
                // once the modal dialog is gone.
                OnPropertyChanged(nameof(IsVisibleAddNewRulesGroupVm));
            }
        }

        public ICommand DeleteRulesGroupCommand =>
            _deleteRulesGroupCommand ?? (_deleteRulesGroupCommand = new SwsCommonUI.Tools.RelayCommand(
                obj => OnCheckDeleteRulesGroup(),
                obj => { DeleteRulesGroupMethod(); }
            ));

        public bool OnCheckDeleteRulesGroup()
        {
            // Requires a named selection and an enabled delete button, which excludes the group
            // named "Default".
            return !string.IsNullOrWhiteSpace(SelectedRulesGroup?.GroupName) && IsEnabledDeleteGroupButton == true;
        }

        public void DeleteRulesGroupMethod()
        {
            try
            {

                // The group is captured first because assigning null to SelectedRulesGroup below
                // replaces _selectedRulesGroup.
                var currentRuleGroup       = _selectedRulesGroup;
                // Clearing the flag first stops the null selection from opening the save-changes
                // dialog, so edits to the deleted group are dropped.
                SwsRulesEditorVm.RulesChanged = false;
                // Deselecting hides the editor, clears its rules and sets the shown max weight to
                // "0" before the service is called.
                SelectedRulesGroup            = null;
                var removeRuleGroupResponse = _wcfRulesClient.RemoveRuleGroupFromDataBase(
                     new RemoveRuleGroupFromDataBaseRequest
                     {
                         RuleGroupId = currentRuleGroup.Id
                     });

                // Check for Error
                if (removeRuleGroupResponse.ErrorCode != 0 ||
                    removeRuleGroupResponse.DeletedRowsCount == 0)
                {
                    _logger.LogError($"{Resources.RulesNotFoundText} RuleGroup: '{currentRuleGroup}'");

                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.RulesGroupNotDeletedText,
                        DateTimeCreateUtc = DateTime.UtcNow

                    });
                    return;
                }

                // Clear rules editor and remove the deleted RuleGroup from list
                SwsRulesEditorVm.SwsRulesInEditorVmList.Clear();
                // On success the editor list is cleared again and the group is taken out of the
                // shared list; on failure the group stays listed but nothing is selected.
                RuleGroupsListViewModel.Remove(currentRuleGroup);

                //Show notification in normal case
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Success,
                    NotificationMessage = Resources.RulesGroupDeletedText,
                    TimeoutMs = 10000
                });
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, Resources.InternalServiceErrorText);

                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.InternalServiceErrorText,
                    DateTimeCreateUtc = DateTime.UtcNow
                });
            }
        }

        public ILicenseChecker LicenseCheckerVm { get; }

        public SwsRulesEditorViewModel SwsRulesEditorVm { get; }

        /// <summary>
        /// Text view of _maxWeightForRuleGroup for the text box; the value is sent to the service
        /// only on save.
        /// </summary>
        public string MaxWeightForRuleGroup
        {
            get
            {
                return _maxWeightForRuleGroup.ToString();
            }

            set
            {
                // A failed parse leaves result at 0, so empty text, "abc" or "-5" all store 0,
                // while "42" stores 42.
                ulong.TryParse(value, out var result);
                _maxWeightForRuleGroup = result;
                OnPropertyChanged(nameof(MaxWeightForRuleGroup));
            }
        }

        public SwsRulesViewModel(ILicenseChecker licenseCheckerVm, ISwsNotifierVM swsNotifier, ILoggerFactory loggerFactory)
        {
            _swsNotifier = swsNotifier;
            LicenseCheckerVm = licenseCheckerVm;

            _logger = loggerFactory.CreateLogger(GetType());

            // Create WCF client for the rules service
            _wcfRulesClient = new SwsWcfRulesClient();

            // The editor config file is looked up beside the executing assembly; the relative name
            // comes from application settings.
            var swsRuleEditorConfigFilePath =
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                @"\" + Settings.Default.SwsRuleEditorConfigFilePath;

            SwsRulesEditorVm = new SwsRulesEditorViewModel(
                _swsNotifier,
                _logger,
                swsRuleEditorConfigFilePath,
                true);

            // The callbacks passed here run when the user answers the add-group dialog and the
            // save-changes dialog.
            _addNewRulesGroupViewModel = new SwsRulesAddNewGroupViewModel(OnClosedSwsRulesAddNewGroupView);

            _swsRuleSaveChangesWindowViewModel =
                new SwsCommonUI.ViewModels.ConfirmDialogViewModel(OnClosedSwsRuleSaveChangesWindow)
                {
                    OkButtonLabel = Resources.RulesTabSaveChangesButtonLabel,
                    AlertText = Resources.RulesTabSaveChangesAlertText,
                    CancelButtonLabel = Resources.RulesTabDiscardChangesButtonLabel
                };

            IsVisibleSwsRulesEditorVm = false;
            // Going through the setters at startup may already create the save-changes window and
            // hide it, if the main window is active.
            IsVisibleSwsRuleSaveChangesAlertWindow = false;

            // Polls every 100 ms on a pool thread until a group is selected, picking "Default" as
            // soon as the shared group list contains it. If "Default" never appears and nothing
            // else is selected, the loop never ends. The setter it calls runs on the UI thread, and
            // keeps a group that the user chose meanwhile.
            Task.Run(() => {

                while (SelectedRulesGroup == null)
                {
                    var defaultGroup = RuleGroupsInDb?.Where(x => x.GroupName == "Default")
                            .FirstOrDefault();
                    if (defaultGroup != null)
                    {
                        Application.Current?.Dispatcher?.Invoke(() => SelectedRulesGroup = SelectedRulesGroup ?? defaultGroup);
                    }
                    Task.Delay(100).Wait();
                }
            });
        }

        /// <summary>
        /// Reloads the editor from the service for the group in _selectedRulesGroup, or clears it
        /// when no named group is selected.
        /// </summary>
        private void UpdateRulesEditorWithGroupFromDb()
        {

            try
            {
                // Clear rules editor if rule not selected
                if (string.IsNullOrWhiteSpace(_selectedRulesGroup?.GroupName))
                {
                    SwsRulesEditorVm.SwsRulesInEditorVmList.Clear();
                    return;
                }

                // Create WCF request
                var wcfRequest = new GetRulesByFilterFromDataBaseRequest
                {
                    RuleFilter = new RuleDbFilter
                    {
                        DbRuleGroupId = _selectedRulesGroup.Id
                    }
                };

                // Call WCF
                var wcfResponse = _wcfRulesClient.GetRulesByFilterFromDataBase(wcfRequest);

                // Check for error
                if (wcfResponse.ErrorCode != 0)
                {
                    // On a service error the editor is not refreshed and keeps what it showed
                    // before.
                    _logger.LogError($"{Resources.RulesNotFoundText} RuleGroup: '{_selectedRulesGroup}'");

                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.RulesNotFoundText,
                        DateTimeCreateUtc = DateTime.UtcNow

                    });
                    return;
                }

                // Map WCF response rules to data contract rules
                var rulesFromDataBase = Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsRule[]>(wcfResponse.Rules);

                // Update rules editor with data    
                var swsRuleEditorConfigFilePath =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                    @"\" + Settings.Default.SwsRuleEditorConfigFilePath;

                // The service rules are turned into editor settings with the same config file the
                // editor was built with.
                var swsRulesConfig = SwsRuleConverter.ToSwsRuleSettings(rulesFromDataBase, swsRuleEditorConfigFilePath);
                SwsRulesEditorVm.RefreshWithNewSwsRulesConfig(swsRulesConfig);

                // Show loaded notification
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Success,
                    NotificationMessage = Resources.RulesLoadedText,
                    TimeoutMs = 10000
                });

            }
            catch (Exception exception)
            {
                _logger.LogError(exception, Resources.InternalServiceErrorText);

                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.InternalServiceErrorText,
                    DateTimeCreateUtc = DateTime.UtcNow
                });
            }
            // Raised on every path, including a return or an exception, so the delete command
            // re-evaluates after each load attempt.
            OnPropertyChanged(nameof(IsEnabledDeleteGroupButton));
        }

        /// <summary>
        /// Answer of the save-changes dialog: apply saves the still-selected old group first,
        /// cancel drops its edits by clearing the changed flag.
        /// </summary>
        private void OnClosedSwsRuleSaveChangesWindow(bool isApplyCommand)
        {
            if (isApplyCommand)
            {
                OnSaveRulesGroupMethod();
            }
            else
            {
                SwsRulesEditorVm.RulesChanged = false;
            }

            // The parked group then goes through the setter again; with the flag cleared it is
            // selected and loaded, for example switching from group A to B after saving A.
            SelectedRulesGroup = _nextSelectedGroup;
            IsVisibleSwsRuleSaveChangesAlertWindow = false;
        }

        /// <summary>
        /// Answer of the add-group dialog; a blank name or a cancel creates nothing, but the
        /// finally block still resets and hides the dialog.
        /// </summary>
        private void OnClosedSwsRulesAddNewGroupView(bool isApplyCommand)
        {
            try
            {
                if (isApplyCommand)
                {
                    var rulesGroupName = _addNewRulesGroupViewModel.NewRulesGroupName;
                    var sourceGroup = _addNewRulesGroupViewModel.SelectedRulesGroup;

                    // If not empty = command to create a new one
                    if (!string.IsNullOrWhiteSpace(rulesGroupName))
                    {
                        // Starts empty, so a new group without a source group, or with a source
                        // whose rules could not be loaded, is created with no rules.
                        var sourceRules = new System.Collections.Generic.List<SwsWcfClients.SwsRulesServiceReference.SwsRule>();

                        // Get source rules to clone
                        if (!string.IsNullOrEmpty(sourceGroup?.GroupName))
                        {
                            var getSourceRulesGroup = _wcfRulesClient.GetRulesByFilterFromDataBase(
                                new GetRulesByFilterFromDataBaseRequest
                                {
                                    RuleFilter = new RuleDbFilter
                                    {
                                        DbRuleGroupId = sourceGroup.Id
                                    }
                                });

                            // Check for error while loading source rules
                            if (getSourceRulesGroup.ErrorCode != 0)
                            {
                                // A failed source load is reported but does not stop creation of
                                // the new group.
                                _logger.LogError(SandboxUI.Properties.Resources.RulesNotFoundText +
                                                 $" RuleGroup: '{sourceGroup.GroupName}'. ErrorInnerDescription: " +
                                                 getSourceRulesGroup.ErrorDescription);

                                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                                {
                                    NotificationType = SwsNotificationTypes.Error,
                                    NotificationMessage = Resources.RulesNotFoundText,
                                    DateTimeCreateUtc = DateTime.UtcNow

                                });
                            }
                            else
                            {
                                sourceRules = getSourceRulesGroup.Rules.ToList();
                            }

                        }

                        // Creation takes two calls: the group is added first, then the copied
                        // rules are stored under the Id the service returned.
                        var addNewRuleGroupResponse = _wcfRulesClient.AddRuleGroupInDataBase(
                                                        new AddRuleGroupInDataBaseRequest
                                                        {
                                                            RuleGroupName = rulesGroupName
                                                        });

                        // Check for error while creating RuleGroup
                        if (addNewRuleGroupResponse.ErrorCode != 0)
                        {
                            _logger.LogError(
                                     $"Cannot create ruleGroup with name: '{rulesGroupName}'. ErrorInnerDescription: " +
                                     addNewRuleGroupResponse.ErrorDescription);

                            _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                            {
                                NotificationType = SwsNotificationTypes.Error,
                                NotificationMessage = Resources.RulesNotSavedText,
                                DateTimeCreateUtc = DateTime.UtcNow

                            });
                        }
                        else
                        {
                            // This request carries no MaxWeight, unlike the save from the editor.
                            var saveRulesGroupResponse = _wcfRulesClient.AddRulesInGroupInDataBase(
                                new AddRulesInGroupInDataBaseRequest
                                {
                                    RuleGroupId = addNewRuleGroupResponse.RuleGroupId,
                                    Rules = sourceRules.ToArray()
                                });

                            // Check for error while saving RuleGroup
                            if (saveRulesGroupResponse.ErrorCode != 0)
                            {
                                _logger.LogError(Resources.RulesNotSavedText +
                                                 $" RuleGroup: '{rulesGroupName}'. ErrorInnerDescription: " +
                                                 saveRulesGroupResponse.ErrorDescription);

                                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                                {
                                    NotificationType = SwsNotificationTypes.Error,
                                    NotificationMessage = Resources.RulesNotSavedText,
                                    DateTimeCreateUtc = DateTime.UtcNow

                                });

                            }
                            else
                            {
                                // Add new RuleGroup to list
                                RuleGroupsListViewModel.Add(
                                    new SwsRuleGroup
                                    {
                                        Id = addNewRuleGroupResponse.RuleGroupId,
                                        GroupName = rulesGroupName
                                    });

                                // Select new group
                                foreach (var ruleGroup in RuleGroupsInDb)
                                {

                                    // The new group is matched by Id in RuleGroupsInDb and
                                    // selected through the setter, which loads its rules and may
                                    // prompt about unsaved edits in the current group.
                                    if (ruleGroup.Id == addNewRuleGroupResponse.RuleGroupId)
                                    {
                                        SelectedRulesGroup = ruleGroup; //Select added item
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, Resources.InternalServiceErrorText);

                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.InternalServiceErrorText,
                    DateTimeCreateUtc = DateTime.UtcNow
                });

            }
            finally
            {
                // Clear screen
                _addNewRulesGroupViewModel.NewRulesGroupName = null;
                // Clearing both fields in finally means the next opening starts blank even after
                // an error.
                _addNewRulesGroupViewModel.SelectedRulesGroup = null;

                IsVisibleAddNewRulesGroupVm = false;
            }

        }
    }
}
