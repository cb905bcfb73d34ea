/*
 * Backs an editor that adds, edits, duplicates or removes rules. Each rule is a rule type within a
 * category, an optional object name and a table of actions. The constructor stores the category
 * and type lists once. UpdateViewModelForNewAction then switches the mode and loads the rule being
 * edited or duplicated, or the rules to remove; it must run before a type is chosen, because
 * Validate reads the list it supplies. Every change to category, type or object name reruns
 * Validate, whose result gates the Apply command, and Apply and Cancel report back through the
 * stored callback with true or false. For the network activity category the object name is a
 * fixed-width hex string: ParseNetworkObjectName splits it into separate protocol, port, address
 * and mask properties, and their setters rebuild it.
 */
using SwsCommon.Models;
using SwsCommon.Utils;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsRulesUI.Models.Xsd;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Input;
using SwsRulesUI.Properties;

namespace SwsRulesUI.ViewModels
{
    /// <summary>
    /// Holds one editing session at a time. Mode, selections and network fields persist between
    /// calls to UpdateViewModelForNewAction, which overwrites them in Edit, Dublicate and Add
    /// modes; Remove mode only rebuilds the removal list and leaves the other fields as they were.
    /// </summary>
    public class SwsSelectedRuleEditorViewModel : ViewModelBase
    {
        /// <summary>
        /// Selects the button texts, the visible properties and the branch taken by
        /// UpdateViewModelForNewAction and GetNewRuleSettings; Add is the default value, so a new
        /// instance validates as Add until a mode is set.
        /// </summary>
        public enum ModeOfViewModel
        {
            Add,
            Edit,
            Dublicate,
            Remove,
        }

        #region Variables

        /// <summary>
        /// Full list of rule types from the constructor; the category setter filters it into
        /// SwsRulesTypeSettingListInCategory, and while it is null IsExistsError stays true.
        /// </summary>
        private readonly SwsRulesTypeSetting[] _swsRulesTypeSettingList;
        private ModeOfViewModel _modeOfVm;
        /// <summary>
        /// Passed to each SwsRuleActionTableViewModel created when a non-null type is selected.
        /// </summary>
        private readonly List<SwsActionSettings> _swsActionSettings;
        /// <summary>
        /// Invoked with true by Apply after a passing Validate and with false by Cancel; when it is
        /// null neither command reaches the parent.
        /// </summary>
        private readonly Action<bool> _actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel;

        private SwsRuleCategorySetting _selectedSwsRuleCategorySetting;
        private SwsRulesTypeSetting _selectedSwsRulesTypeSettingInCategory;
        private string _objectName;
        private SwsRuleActionTableViewModel _swsRuleActionTableVm;
        private bool _isExistsError;
        private string _selectedProtocol;
        private string _localPort;
        private string _remoteAddress;
        private string _remotePort;
        private string _remoteAddressMask;
        /// <summary>
        /// Maps protocol names, offered through AvailableProtocols, to the two-character codes that
        /// ParseNetworkObjectName compares against the first two characters of a network object
        /// name.
        /// </summary>
        readonly public Dictionary<string, string> protocols = new NetworkProtocolDictionary().GetProtocols();
        /// <summary>
        /// Toggle read by the virtualize-all command: true sets every action row to virtualize,
        /// false sets them back to default.
        /// </summary>
        private bool _isVirtualizeActivated = false;
        /// <summary>
        /// Backing value for IsVirtualizeAvailable, returned only outside Add mode.
        /// </summary>
        private bool _isVirtualizeAvailable = false;

        #endregion
        #region Properties

        public string SwsRuleManipulationLabelRulesCategoryText => Resources.SwsRuleManipulationLabelRulesCategoryText;

        public string SwsRuleManipulationLabelRulesTypeText => Resources.SwsRuleManipulationLabelRulesTypeText;

        public string SwsRuleManipulationLabelObjectNameText => Resources.SwsRuleManipulationLabelObjectNameText;

        public string SwsRuleTypeHeaderLabel => Resources.SwsRuleTypeHeaderLabel;

        public string SwsRuleCategoryHeaderLabel => Resources.SwsRuleCategoryHeaderLabel;

        public string SwsObjectNameHeaderLabel => Resources.SwsObjectNameHeaderLabel;

        public string SwsCountSetActionsHeaderLabel => Resources.SwsCountSetActionsHeaderLabel;

        public string VirtualizeAllRulesText => Resources.VirtualizeAllActionsInRuleText;

        public string SwsRuleManipulationLabelParametersText => Resources.SwsRuleManipulationLabelParametersText;

        public string SwsRuleManipulationLabelProtocolText => Resources.SwsRuleManipulationLabelProtocolText;

        public string SwsRuleManipulationLabelLocalPortText => Resources.SwsRuleManipulationLabelLocalPortText;

        public string SwsRuleManipulationLabelRemotePortText => Resources.SwsRuleManipulationLabelRemotePortText;

        public string SwsRuleManipulationLabelRemoteFullAddressText => Resources.SwsRuleManipulationLabelRemoteFullAddressText;

        public string SwsRuleManipulationLabelRemoteAddressText => Resources.SwsRuleManipulationLabelRemoteAddressText;

        public string SwsRuleManipulationLabelRemoteAddressMaskText => Resources.SwsRuleManipulationLabelRemoteAddressMaskText;

        /// <summary>
        /// Enabled only while IsExistsError is false; its handler validates again before notifying
        /// the parent.
        /// </summary>
        public ICommand AddOrEditOrDublicateOrRemoveSwsRuleCommandApply { get; }

        public ICommand AddOrEditOrDublicateOrRemoveSwsRuleCommandCancel { get; }
        /// <summary>
        /// Enabled only when an action table exists and IsVirtualizeAvailable is true.
        /// </summary>
        public ICommand VirtualizeAllSwsRulesCommand { get; }

        /// <summary>
        /// Existing rules that a chosen type, or a type plus object name, must not duplicate; set
        /// by UpdateViewModelForNewAction and dereferenced by Validate once a type is selected.
        /// </summary>
        private List<SwsRuleSettings> SwsRuleSettingsListForValidate { get; set; }

        /// <summary>
        /// Rule loaded for Edit or Dublicate; GetNewRuleSettings writes the edited values back into
        /// this same instance.
        /// </summary>
        private SwsRuleSettings SwsRuleSettingsForUpdateOrDublicate { get; set; }

        public ObservableCollection<SwsRuleCategorySetting> SwsRuleCategorySettingList { get; }

        /// <summary>
        /// Filled by the category setter with the types of that category and cleared whenever the
        /// category changes.
        /// </summary>
        public ObservableCollection<SwsRulesTypeSetting> SwsRulesTypeSettingListInCategory { get; } = new ObservableCollection<SwsRulesTypeSetting>();

        /// <summary>
        /// Rows shown in Remove mode; cleared on every UpdateViewModelForNewAction call, and its
        /// count feeds RemoveSwsRulesText.
        /// </summary>
        public ObservableCollection<SwsRuleForRemoveViewModel> SwsRulesForRemoveVmList { get; }

        /// <summary>
        /// The setter raises change notifications for every property derived from the mode, so
        /// bound texts and visibility flags refresh together.
        /// </summary>
        public ModeOfViewModel ModeOfVm
        {
            get => _modeOfVm;
            private set
            {
                _modeOfVm = value;
                OnPropertyChanged(nameof(ModeOfVm));

                OnPropertyChanged(nameof(IsAddModeOfVm));
                OnPropertyChanged(nameof(IsEditModeOfVm));
                OnPropertyChanged(nameof(IsRemoveModeOfVm));

                OnPropertyChanged(nameof(ButtonApplyText));
                OnPropertyChanged(nameof(ButtonCancelText));
                OnPropertyChanged(nameof(ButtonCancelTooltipText));
                OnPropertyChanged(nameof(IsVirtualizeAvailable));
            }
        }

        /// <summary>
        /// In Add mode the value is computed from the selected type and any stored value is
        /// ignored; in other modes the value stored by UpdateViewModelForNewAction is returned.
        /// </summary>
        public bool IsVirtualizeAvailable
        {
            get
            {
                // True only if the selected type's allowable action list contains the virtualize
                // constant; a null anywhere along the chain yields false.
                if (IsAddModeOfVm)
                {
                    return _selectedSwsRulesTypeSettingInCategory?.ActionTableForEditor?.AllowableSwsActionsListInTable?.Contains(SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE) ?? false;
                }
                else
                {
                    return _isVirtualizeAvailable;
                }
                
            }
            set {
                _isVirtualizeAvailable = value;
                OnPropertyChanged(nameof(IsVirtualizeAvailable));
            }
        }


        /// <summary>
        /// Dublicate, and any mode not listed, falls through to the duplicate text.
        /// </summary>
        public string ButtonApplyText
        {
            get
            {
                switch (ModeOfVm)
                {
                    case ModeOfViewModel.Add: return Resources.SwsRuleManipulationButtonApplyOfModeAddText;
                    case ModeOfViewModel.Edit: return Resources.SwsRuleManipulationButtonApplyOfModeEditText;
                    case ModeOfViewModel.Remove: return Resources.SwsRuleManipulationButtonApplyOfModeRemoveText;
                    default: return Resources.SwsRuleManipulationButtonApplyOfModeDublicateText;
                }
            }
        }

        public string ButtonCancelText => Resources.SwsRuleManipulationButtonCancelOfModeEditText;

        /// <summary>
        /// Edit mode gets its own tooltip; Add, Dublicate and Remove share the other one.
        /// </summary>
        public string ButtonCancelTooltipText
        {
            get
            {
                if (ModeOfVm == ModeOfViewModel.Edit)
                {
                    return Resources.SwsRuleManipulationButtonCancelOfModeEditTooltipText;
                }
                else
                {
                    return Resources.SwsRuleManipulationButtonCancelOfModeNotEditTooltipText;
                }
            }
        }

        /// <summary>
        /// Formats the confirmation text with the number of rows queued for removal; for example,
        /// three rows put 3 into the resource string.
        /// </summary>
        public string RemoveSwsRulesText => string.Format(Resources.SwsRuleManipulationConfirmRemoveText, SwsRulesForRemoveVmList.Count());

        public bool IsAddModeOfVm => ModeOfVm == ModeOfViewModel.Add;

        /// <summary>
        /// True only in Add mode once a category is chosen; Edit and Dublicate set the category
        /// themselves.
        /// </summary>
        public bool IsCategorySelected
        {
            get
            {
                return IsAddModeOfVm && (SelectedSwsRuleCategorySetting != null);
            }
        }

        public bool IsEditModeOfVm => ModeOfVm == ModeOfViewModel.Edit;

        public bool IsRemoveModeOfVm => ModeOfVm == ModeOfViewModel.Remove;

        public bool IsVirtualizeActivated
        {
            get
            {
                return _isVirtualizeActivated;
            }
            set
            {
                _isVirtualizeActivated = value;
                OnPropertyChanged(nameof(IsVirtualizeActivated));
            }
        }

        /// <summary>
        /// Changing the category drops the selected type and refills the type list in this order:
        /// store, notify, clear the type, clear the list, refill, validate.
        /// </summary>
        public SwsRuleCategorySetting SelectedSwsRuleCategorySetting
        {
            get => this._selectedSwsRuleCategorySetting;
            set
            {
                this._selectedSwsRuleCategorySetting = value;
                OnPropertyChanged(nameof(this.SelectedSwsRuleCategorySetting));
                OnPropertyChanged(nameof(this.IsExistObjectName));
                OnPropertyChanged(nameof(this.IsVisibleObjectName));
                OnPropertyChanged(nameof(this.IsVisibleNetworkParameters));

                OnPropertyChanged(nameof(IsCategorySelected));

                // Clearing the type runs its own setter, which validates and notifies before the
                // list is rebuilt; the previous action table object is kept but hidden through
                // IsVisibleRuleActionTable.
                this.SelectedSwsRulesTypeSettingInCategory = null;
                this.SwsRulesTypeSettingListInCategory.Clear();

                // With no category the type list stays empty, and Validate flags the missing
                // selection.
                if (value == null)
                {
                    Validate();
                    return;
                }

                // Keeps only types whose category matches the new one; with a null type list
                // nothing is added.
                this._swsRulesTypeSettingList?.Where(x => x.SwsRuleCategory == value.SwsRuleCategory).ToList().
                    ForEach(y => { this.SwsRulesTypeSettingListInCategory.Add(y); });
                Validate();
            }
        }

        /// <summary>
        /// Setting a non-null type builds a fresh action table from that type's editor table, so
        /// actions entered for a previous type are discarded.
        /// </summary>
        public SwsRulesTypeSetting SelectedSwsRulesTypeSettingInCategory
        {
            get => this._selectedSwsRulesTypeSettingInCategory;
            set
            {
                this._selectedSwsRulesTypeSettingInCategory = value;
                OnPropertyChanged(nameof(this.SelectedSwsRulesTypeSettingInCategory));
                OnPropertyChanged(nameof(this.IsVisibleRuleActionTable));
                OnPropertyChanged(nameof(this.IsVirtualizeAvailable));
                OnPropertyChanged(nameof(AvailableProtocols));
                // Validate runs before the table is rebuilt, since it reads only the category,
                // type and object name, not the table.
                Validate();

                // A null type leaves the previous table object in place.
                if (value != null)
                {
                    this.SwsRuleActionTableVm =
                        new SwsRuleActionTableViewModel(this.SelectedSwsRulesTypeSettingInCategory.ActionTableForEditor, this._swsActionSettings);
                    this.SwsRuleActionTableVm?.SetEditModeForSwsRuleActions(true);
                }
            }
        }

        public bool IsExistObjectName => this._selectedSwsRuleCategorySetting?.IsNeededObjectName ?? false;

        /// <summary>
        /// Shown only when the category needs an object name and is not network activity; for
        /// network activity the name is built from the separate network fields instead of being
        /// typed.
        /// </summary>
        public bool IsVisibleObjectName
        {
            get
            {
                if (this._selectedSwsRuleCategorySetting is null || this._selectedSwsRuleCategorySetting.IsNeededObjectName == false)
                {
                    return false;
                }

                if (this._selectedSwsRuleCategorySetting?.SwsRuleCategory == SwsRuleCategories.SwsRuleCategory_NetworkActivity)
                {
                    return false;
                }

                return this._selectedSwsRuleCategorySetting?.IsNeededObjectName ?? false;
            }
        }

        /// <summary>
        /// True only for the network activity category; also decides whether the network setters
        /// rewrite ObjectName.
        /// </summary>
        public bool IsVisibleNetworkParameters
        {
            get
            {
                if (this._selectedSwsRuleCategorySetting is null || this._selectedSwsRuleCategorySetting.SwsRuleCategory == null)
                {
                    return false;
                }
                return this._selectedSwsRuleCategorySetting?.SwsRuleCategory == SwsRuleCategories.SwsRuleCategory_NetworkActivity;
            }
        }

        /// <summary>
        /// Returns a new list of the protocol names on each read.
        /// </summary>
        public List<string> AvailableProtocols
        {
            get
            {
                return new List<string>(protocols.Keys);
            }
        }

        public bool IsVisibleRuleActionTable => this._selectedSwsRulesTypeSettingInCategory != null;

        public string ObjectName
        {
            get => this._objectName;
            set
            {
                this._objectName = value;
                OnPropertyChanged(nameof(this.ObjectName));
                Validate();
            }
        }

        public SwsRuleActionTableViewModel SwsRuleActionTableVm
        {
            get => this._swsRuleActionTableVm;
            set
            {
                this._swsRuleActionTableVm = value;
                OnPropertyChanged(nameof(this.SwsRuleActionTableVm));
            }
        }

        /// <summary>
        /// The setter forces true when either settings list is missing, so an instance built with a
        /// null category or type list keeps Apply disabled for its whole life.
        /// </summary>
        public bool IsExistsError
        {
            get => this._isExistsError;
            private set
            {
                if (this.SwsRuleCategorySettingList is null || this._swsRulesTypeSettingList is null)
                {
                    this._isExistsError = true;
                }
                else
                {
                    this._isExistsError = value;
                }
                OnPropertyChanged(nameof(this.IsExistsError));
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Creates the commands and initial state; UpdateViewModelForNewAction must still be called
        /// to set the mode and the validation list before editing starts.
        /// </summary>
        public SwsSelectedRuleEditorViewModel(Action<bool> actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel,
            SwsRuleCategorySetting[] swsRuleCategoriesSettingsList, SwsRulesTypeSetting[] swsRulesTypeSettingList,
            List<SwsActionSettings> swsActionSettings)
        {
            this.VirtualizeAllSwsRulesCommand = new RelayCommand((p) => this.SwsRuleActionTableVm != null && this.IsVirtualizeAvailable,
                this.OnVirtualizeAllSwsRulesCommand);

            this._actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel = actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel;
            
            this._swsActionSettings = swsActionSettings;

            if (swsRuleCategoriesSettingsList != null)
            {
                // A null category array leaves SwsRuleCategorySettingList null, which keeps
                // IsExistsError true and makes UpdateViewModelForNewAction skip its mode branches.
                this.SwsRuleCategorySettingList = new ObservableCollection<SwsRuleCategorySetting>(swsRuleCategoriesSettingsList);
            }
            this._swsRulesTypeSettingList = swsRulesTypeSettingList;

            // Both setters run Validate while the mode is still Add and nothing is selected, so
            // the instance starts with IsExistsError true and Apply disabled.
            this.SelectedSwsRuleCategorySetting = null;
            this.SelectedSwsRulesTypeSettingInCategory = null;

            this.SwsRulesForRemoveVmList = new ObservableCollection<SwsRuleForRemoveViewModel>();

            this.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply = new RelayCommand((p) => !this.IsExistsError,
                (p) => { this.OnAddOrEditOrDublicateOrRemoveSwsRuleCommandApply(); });
            this.AddOrEditOrDublicateOrRemoveSwsRuleCommandCancel = new RelayCommand((p) => true,
                (p) => { this.OnAddOrEditOrDublicateOrRemoveSwsRuleCommandCancel(); });

            Validate();
        }

        /// <summary>
        /// Switches the editor to a new operation. Edit and Dublicate need
        /// swsRuleSettingsForUpdateOrDublicate, Remove needs swsRuleSettingsListForRemove, and Add
        /// resets every field. If either constructor list is null, only the mode and the stored
        /// lists change before the final validation.
        /// </summary>
        public void UpdateViewModelForNewAction(ModeOfViewModel mode,
            List<SwsRuleSettings> swsRuleSettingsListForValidate, SwsRuleSettings swsRuleSettingsForUpdateOrDublicate = null,
            List<SwsRuleSettings> swsRuleSettingsListForRemove = null)
        {
            this.ModeOfVm = mode;

            this.SwsRuleSettingsListForValidate = swsRuleSettingsListForValidate;
            this.SwsRuleSettingsForUpdateOrDublicate = swsRuleSettingsForUpdateOrDublicate;

            // Cleared in every mode, so leaving Remove mode empties the removal rows.
            this.SwsRulesForRemoveVmList.Clear();

            if (this.SwsRuleCategorySettingList != null && this._swsRulesTypeSettingList != null)
            {
                SwsRulesTypeSetting swsRulesTypeSetting = null;
                if (this.ModeOfVm == ModeOfViewModel.Edit || this.ModeOfVm == ModeOfViewModel.Dublicate)
                {
                    // The rule's type must exist in the type list and its category in the category
                    // list; a missing match makes the dereferences that follow throw.
                    swsRulesTypeSetting = this._swsRulesTypeSettingList.FirstOrDefault(x => 
                        x.SwsRulesTypeConstantName == swsRuleSettingsForUpdateOrDublicate.SwsRulesTypeConstantName);

                    // The category is set before the type because the category setter clears the
                    // type and refills SwsRulesTypeSettingListInCategory, which the next lookup
                    // searches.
                    this.SelectedSwsRuleCategorySetting = this.SwsRuleCategorySettingList.
                        FirstOrDefault(x => x.SwsRuleCategory == swsRulesTypeSetting.SwsRuleCategory);
                    this.SelectedSwsRulesTypeSettingInCategory = this.SwsRulesTypeSettingListInCategory.
                        FirstOrDefault(x => x.SwsRulesTypeConstantName == swsRulesTypeSetting?.SwsRulesTypeConstantName);
                    // Setting ObjectName reruns Validate; the stored name is dropped when the
                    // category does not need one.
                    this.ObjectName = this.SelectedSwsRuleCategorySetting.IsNeededObjectName ? swsRuleSettingsForUpdateOrDublicate.ObjectName : null;
                    // A network object name must be at least 26 characters, because
                    // ParseNetworkObjectName reads fixed positions up to index 25.
                    if (this.SelectedSwsRuleCategorySetting.SwsRuleCategory == SwsRuleCategories.SwsRuleCategory_NetworkActivity)
                    {
                        this.ParseNetworkObjectName(this.ObjectName);
                    }

                    // Replaces the empty table built by the type setter with the rule's saved
                    // positions and actions.
                    this.SwsRuleActionTableVm.UpdateActionsAfterDublicateOrCancelEdit(
                        swsRuleSettingsForUpdateOrDublicate.SwsPositionAndActionForRuleList);

                    // Virtualize counts as active when the first process row exists and its
                    // IsEnableList is not true; with no rows it is false.
                    ActionOfProcessAndSwsActionsViewModel vmActionOfProcess = SwsRuleActionTableVm?.ActionOfProcessAndSwsActionsVmList?.FirstOrDefault();
                    IsVirtualizeActivated = vmActionOfProcess != null && vmActionOfProcess.IsEnableList != true;
                    // If the type or its action lists are null, Count receives a null source and
                    // throws ArgumentNullException, which the catch turns into false.
                    try
                    {
                        this.IsVirtualizeAvailable = (_selectedSwsRulesTypeSettingInCategory?.ActionTableForEditor?.AllowableSwsActionsListInTable).
                            Count(x => x == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE) != 0;
                    }
                    catch
                    {
                        this.IsVirtualizeAvailable = false;
                    }
                    this.OnPropertyChanged(nameof(this.SwsRuleActionTableVm));
                }
                else if (this.ModeOfVm == ModeOfViewModel.Add)
                {
                    // The category is cleared first, so IsVisibleNetworkParameters is false while
                    // the network fields are nulled and their setters do not rebuild ObjectName.
                    this.SelectedSwsRuleCategorySetting = null;
                    this.SelectedSwsRulesTypeSettingInCategory = null;

                    this.ObjectName = null;
                    // Drops a table left over from an earlier Edit or Dublicate, since clearing
                    // the type does not remove it.
                    this.SwsRuleActionTableVm = null;

                    this.SelectedProtocol = null;
                    this.LocalPort = null;
                    this.RemotePort = null;
                    this.RemoteAddress = null;
                    this.RemoteAddressMask = null;
                    // Stored for later reads in other modes; while in Add mode the getter computes
                    // availability from the selected type instead.
                    this.IsVirtualizeAvailable = true;
                    this.IsVirtualizeActivated = false;

                    // Resets the three field errors explicitly; IsExistsError is still recomputed
                    // by the Validate call at the end.
                    this.SetErrorForProperty(nameof(this.SelectedSwsRuleCategorySetting), null);
                    this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), null);
                    this.SetErrorForProperty(nameof(this.ObjectName), null);
                }
                else if (this.ModeOfVm == ModeOfViewModel.Remove && swsRuleSettingsListForRemove != null)
                {
                    // Rules whose type is not in the type list are skipped; a missing category
                    // only leaves the category display name null.
                    foreach (var oneSwsRuleSettingsForRemove in swsRuleSettingsListForRemove)
                    {
                        swsRulesTypeSetting = this._swsRulesTypeSettingList?.FirstOrDefault(x => 
                            x.SwsRulesTypeConstantName == oneSwsRuleSettingsForRemove.SwsRulesTypeConstantName);
                        if (swsRulesTypeSetting != null)
                        {
                            var swsRulesCategory = this.SwsRuleCategorySettingList?.FirstOrDefault(xx => xx.SwsRuleCategory == swsRulesTypeSetting.SwsRuleCategory);
                            this.SwsRulesForRemoveVmList.Add(new SwsRuleForRemoveViewModel(
                                oneSwsRuleSettingsForRemove,
                                swsRulesCategory?.SwsRuleCategoryUsersDisplayName,
                                swsRulesTypeSetting.SwsRuleTypeUsersDisplayName));
                        }
                    }
                    // The rebuilt list changes the count, so the confirmation text is refreshed.
                    this.OnPropertyChanged(nameof(this.RemoveSwsRulesText));
                }
                // Runs for every mode; in Remove mode it clears all errors, so Apply is enabled
                // unless a settings list is null.
                this.Validate();
            }
        }

        #endregion
        #region Validate

        /// <summary>
        /// Recomputes the field errors and IsExistsError and returns true when no error was found.
        /// Remove mode passes unless a settings list is null. The other modes fail when no category
        /// or no type is chosen, or when a type with no object name already exists in
        /// SwsRuleSettingsListForValidate. They also fail when a required object name is blank or,
        /// outside Edit mode, matches an existing rule of the same type.
        /// </summary>
        private bool Validate()
        {
            if (this.ModeOfVm == ModeOfViewModel.Remove)
            {
                this.SetErrorForProperty(nameof(this.SelectedSwsRuleCategorySetting), null);
                this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), null);
                this.SetErrorForProperty(nameof(this.ObjectName), null);
                this.IsExistsError = false;
            }
            else
            {
                // Missing selections only set isErrorFound; the per-field call receives null in
                // both branches.
                var isErrorFound = false;
                if (this.SelectedSwsRuleCategorySetting == null)
                {
                    this.SetErrorForProperty(nameof(this.SelectedSwsRuleCategorySetting), null);
                    isErrorFound = true;
                }
                else
                {
                    this.SetErrorForProperty(nameof(this.SelectedSwsRuleCategorySetting), null);
                }

                if (this.SelectedSwsRulesTypeSettingInCategory == null)
                {
                    this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), null);
                    isErrorFound = true;
                }
                else if (!this.IsExistObjectName && this.SelectedSwsRulesTypeSettingInCategory != null)
                {
                    // A type whose category needs no object name may appear only once: if an
                    // existing rule has the same type constant, selecting that type gives the
                    // duplication error. Edit mode is not exempt from this check.
                    if (this.SwsRuleSettingsListForValidate.
                        Any(x => x.SwsRulesTypeConstantName == this.SelectedSwsRulesTypeSettingInCategory.SwsRulesTypeConstantName))
                    {
                        this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), Resources.SwsRuleManipulationDublicationTypeError);
                        isErrorFound = true;
                    }
                    else
                    {
                        this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), null);
                    }
                }
                else
                {
                    this.SetErrorForProperty(nameof(this.SelectedSwsRulesTypeSettingInCategory), null);
                }

                // The object-name checks apply only when the category needs a name; otherwise any
                // earlier name error is cleared.
                if (this.IsExistObjectName)
                {
                    if (string.IsNullOrWhiteSpace(this.ObjectName))
                    {
                        this.SetErrorForProperty(nameof(this.ObjectName), null);
                        isErrorFound = true;
                    }
                    else if (this.SelectedSwsRulesTypeSettingInCategory != null &&
                        this.SwsRuleSettingsListForValidate.
                        Any(x => x.SwsRulesTypeConstantName == this.SelectedSwsRulesTypeSettingInCategory.SwsRulesTypeConstantName &&
                        x.ObjectName == this.ObjectName) && this.ModeOfVm != ModeOfViewModel.Edit)
                    {
                        // The same type and the same object name as an existing rule count as a
                        // duplicate: for example, an existing rule of that type named a.exe blocks
                        // another a.exe. Edit mode skips this check, so an entry matching the
                        // edited rule does not block Apply.
                        this.SetErrorForProperty(nameof(this.ObjectName), Resources.SwsRuleManipulationDublicationTypeAndObjectNameError);
                        isErrorFound = true;
                    }
                    else
                    {
                        this.SetErrorForProperty(nameof(this.ObjectName), null);
                    }
                }
                else
                {
                    this.SetErrorForProperty(nameof(this.ObjectName), null);
                }

                // The IsExistsError setter can still force true when a settings list is null.
                this.IsExistsError = isErrorFound;
            }

            return !this.IsExistsError;
        }

        #endregion
        #region Other

        /// <summary>
        /// Builds the rule to save from the current selections and returns null when no type is
        /// chosen. Add creates a new object, and Edit writes into the loaded rule and returns that
        /// same instance. Every other mode takes the duplicate path, which also writes into the
        /// loaded rule and gives it a new Id. The action list comes from the action table, which
        /// the type setter creates whenever a type is selected.
        /// </summary>
        public SwsRuleSettings GetNewRuleSettings()
        {
            if (this.SelectedSwsRulesTypeSettingInCategory == null)
            {
                return null;
            }

            ActionOfProcessSettings[] actionOfProcessSettingsList = this.SelectedSwsRulesTypeSettingInCategory.ActionTableForEditor.ActionsOfProcessListInTable;
            actionOfProcessSettingsList.Select(x => x.ReqPositionInSwsActionBuffer).ToList().
                AddRange(actionOfProcessSettingsList.Select(x => x.UsePositionInSwsActionBuffer));

            switch (this.ModeOfVm)
            {
                case ModeOfViewModel.Add:
                    return new SwsRuleSettings()
                    {
                        SwsRulesTypeConstantName = this.SelectedSwsRulesTypeSettingInCategory.SwsRulesTypeConstantName,
                        ObjectName = IsExistObjectName ? ObjectName : null,
                        SwsPositionAndActionForRuleList = SwsRuleActionTableVm.GetSwsPositionsAndActionForRule(out _)
                    };
                case ModeOfViewModel.Edit:
                    if (this.SwsRuleSettingsForUpdateOrDublicate == null)
                    {
                        throw new Exception("Undefined old settings for update");
                    }
                    else
                    {
                        // Only the name and the actions are replaced; the loaded rule's type
                        // constant is not overwritten, even if the selected type differs.
                        this.SwsRuleSettingsForUpdateOrDublicate.ObjectName = IsExistObjectName ? this.ObjectName : null;
                        this.SwsRuleSettingsForUpdateOrDublicate.SwsPositionAndActionForRuleList = 
                            SwsRuleActionTableVm.GetSwsPositionsAndActionForRule(out _);
                        return this.SwsRuleSettingsForUpdateOrDublicate;
                    }
                // Reached by Dublicate and also by Remove; both require a loaded rule or throw.
                default:
                    if (this.SwsRuleSettingsForUpdateOrDublicate == null)
                    {
                        throw new Exception("Undefined old settings for dublicate");
                    }
                    else
                    {
                        this.SwsRuleSettingsForUpdateOrDublicate.ObjectName = IsExistObjectName ? this.ObjectName : null;
                        // A fresh Guid gives the duplicate an Id different from the rule it was
                        // loaded from.
                        this.SwsRuleSettingsForUpdateOrDublicate.Id = Guid.NewGuid();
                        this.SwsRuleSettingsForUpdateOrDublicate.SwsPositionAndActionForRuleList = 
                            SwsRuleActionTableVm.GetSwsPositionsAndActionForRule(out _);
                        return this.SwsRuleSettingsForUpdateOrDublicate;
                    }
            }
        }

        #endregion
        #region Commands

        /// <summary>
        /// Validates again so Apply cannot pass on a stale error flag; on failure the parent is not
        /// notified.
        /// </summary>
        private void OnAddOrEditOrDublicateOrRemoveSwsRuleCommandApply()
        {
            if (!Validate())
            {
                return;
            }

            this._actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel?.Invoke(true);
        }

        /// <summary>
        /// Always reports false to the parent, without validation.
        /// </summary>
        private void OnAddOrEditOrDublicateOrRemoveSwsRuleCommandCancel()
        {
            this._actionOfParentVmForClosedAddOrEditOrDublicateOrRemoveSwsRuleViewModel?.Invoke(false);
        }

        #endregion
        #region Network parameters

        /// <summary>
        /// Unlike the other network setters, changing the protocol rebuilds ObjectName without
        /// running NetworkParametersValidate.
        /// </summary>
        public string SelectedProtocol
        {
            get => this._selectedProtocol;
            set
            {
                _selectedProtocol = value;
                OnPropertyChanged(nameof(this.SelectedProtocol));
                // ObjectName follows the network fields only in the network activity category;
                // assigning it also reruns Validate.
                if (IsVisibleNetworkParameters)
                {
                    this.ObjectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters(SelectedProtocol, this.LocalPort, this.RemotePort,
                    this.RemoteAddress, this.RemoteAddressMask);
                    OnPropertyChanged(nameof(this.ObjectName));
                }
            }
        }

        /// <summary>
        /// Rebuilds ObjectName only when all four network fields pass NetworkParametersValidate, so
        /// while any field is invalid ObjectName keeps its last encoding.
        /// </summary>
        public string LocalPort
        {
            get => this._localPort;
            set
            {
                
                this._localPort = value;
                OnPropertyChanged(nameof(this.LocalPort));
                if (IsVisibleNetworkParameters && this.NetworkParametersValidate())
                {
                    this.ObjectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters(SelectedProtocol, this.LocalPort, this.RemotePort,
                    this.RemoteAddress, this.RemoteAddressMask);
                    OnPropertyChanged(nameof(this.ObjectName));
                }
            }
        }

        /// <summary>
        /// Same pattern as LocalPort: store, notify, then rebuild ObjectName only if every network
        /// field validates.
        /// </summary>
        public string RemoteAddress
        {
            get => this._remoteAddress;
            set
            {
                
                this._remoteAddress = value;
                OnPropertyChanged(nameof(this.RemoteAddress));
                if (IsVisibleNetworkParameters && this.NetworkParametersValidate())
                {
                    this.ObjectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters(SelectedProtocol, this.LocalPort, this.RemotePort,
                    this.RemoteAddress, this.RemoteAddressMask);
                    OnPropertyChanged(nameof(this.ObjectName));
                }
            }
        }

        /// <summary>
        /// Same pattern as LocalPort: a port that passes validation on its own still waits until
        /// the other three fields are valid.
        /// </summary>
        public string RemotePort
        {
            get => this._remotePort;
            set
            {
                
                this._remotePort = value;
                OnPropertyChanged(nameof(this.RemotePort));
                if (IsVisibleNetworkParameters && this.NetworkParametersValidate())
                {
                    this.ObjectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters(SelectedProtocol, this.LocalPort, this.RemotePort,
                    this.RemoteAddress, this.RemoteAddressMask);
                    OnPropertyChanged(nameof(this.ObjectName));
                }
            }
        }

        /// <summary>
        /// Same pattern as LocalPort; this setter runs last in ParseNetworkObjectName, so its
        /// rebuild is the one that sees all decoded fields.
        /// </summary>
        public string RemoteAddressMask
        {
            get => this._remoteAddressMask;
            set
            {
                
                this._remoteAddressMask = value;
                OnPropertyChanged(nameof(this.RemoteAddressMask));
                if (IsVisibleNetworkParameters && this.NetworkParametersValidate())
                {
                    this.ObjectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters(SelectedProtocol, this.LocalPort, this.RemotePort,
                    this.RemoteAddress, this.RemoteAddressMask);
                    OnPropertyChanged(nameof(this.ObjectName));
                }
            }
        }

        /// <summary>
        /// Splits a fixed-width network object name into the editable fields. Characters 0-1 hold
        /// the protocol code, 2-5 the local port, 6-9 the remote port, 10-17 the address and 18-25
        /// the mask, the last four in hex. Each assignment goes through its setter, so ObjectName
        /// can be rebuilt several times from partly updated fields before the mask completes it.
        /// </summary>
        public void ParseNetworkObjectName(string objectName)
        {
            string protocol = objectName.Substring(0, 2);
            string localPort = objectName.Substring(2, 4);
            string remotePort = objectName.Substring(6, 4);
            string remoteAddress = objectName.Substring(10, 8);
            string remoteAddressMask = objectName.Substring(18, 8);

            // An unknown code clears the protocol; a known one selects its name in upper case.
            if (protocols.Values.Contains(protocol) && !String.IsNullOrEmpty(protocol))
            {
                // If several names share the code, the first in the dictionary's enumeration order
                // wins.
                SelectedProtocol = protocols.FirstOrDefault(x => x.Value == protocol).Key.ToUpper();
            }
            else
            {
                SelectedProtocol = null;
            }
            // Four hex digits cover the full ushort range, for example FFFF gives 65535; non-hex
            // text clears the port.
            if (ushort.TryParse(localPort, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ushort localPortValue) && !String.IsNullOrEmpty(localPort))
            {
                LocalPort = Convert.ToString(localPortValue);
            }
            else
            {
                LocalPort = null;
            }
            if (ushort.TryParse(remotePort, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ushort remotePortValue) && !String.IsNullOrEmpty(remotePort))
            {
                RemotePort = Convert.ToString(remotePortValue);
            }
            else
            {
                RemotePort = null;
            }
            // Each pair of hex digits becomes one decimal octet, and the four octets are joined
            // with dots.
            if (remoteAddress.Length == 8)
            {
                string[] buf = new string[] {remoteAddress.Substring(0, 2), remoteAddress.Substring(2, 2), remoteAddress.Substring(4, 2),
                    remoteAddress.Substring(6, 2)};
                string address = "";
                for (int i = 0; i < 4; i++)
                {
                    // If a pair fails to parse, TryParse leaves octet at zero, so it
                    // silently shows as 0. Two hex digits never go above 255, so Convert.ToByte
                    // cannot overflow here.
                    ushort.TryParse(buf[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ushort octet);
                    address += Convert.ToByte(octet).ToString();
                    if (i < 3)
                    {
                        address += ".";
                    }
                }
                RemoteAddress = address;
            }
            else
            {
                RemoteAddress = null;
            }
            // Decoded the same way as the address; for example FFFF0000 gives 255.255.0.0.
            if (remoteAddressMask.Length == 8)
            {
                string[] buf = new string[] {remoteAddressMask.Substring(0, 2), remoteAddressMask.Substring(2, 2),
                    remoteAddressMask.Substring(4, 2), remoteAddressMask.Substring(6, 2)};
                string address = "";
                for (int i = 0; i < 4; i++)
                {
                    ushort.TryParse(buf[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ushort octet);
                    address += Convert.ToByte(octet).ToString();
                    if (i < 3)
                    {
                        address += ".";
                    }
                }
                RemoteAddressMask = address;
            }
            else
            {
                RemoteAddressMask = null;
            }
        }

        /// <summary>
        /// Checks address, mask, local port and remote port in that order and returns false at the
        /// first failure, so fields checked later keep whatever error state they had. Address and
        /// mask may be empty, but both ports are required.
        /// </summary>
        private bool NetworkParametersValidate()
        {
            var maskRegex = new Regex(@"^(((255\.){3}(255|254|252|248|240|224|192|128+))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$");
            if (!String.IsNullOrEmpty(RemoteAddress))
            {
                // IPAddress.TryParse decides validity, so any text it accepts passes, including
                // IPv6 notation.
                if (!IPAddress.TryParse(this.RemoteAddress, out IPAddress address))
                {
                    this.SetErrorForProperty(nameof(this.RemoteAddress), "");
                    return false;
                }
                else
                {
                    this.SetErrorForProperty(nameof(this.RemoteAddress), null);
                }
            }
            if (!String.IsNullOrEmpty(RemoteAddressMask))
            {
                if (maskRegex.Matches(RemoteAddressMask).Count == 0)
                {
                    this.SetErrorForProperty(nameof(this.RemoteAddressMask), "");
                    return false;
                }
                else
                {
                    this.SetErrorForProperty(nameof(this.RemoteAddressMask), null);
                }
            }
            // int.TryParse fails on null or empty text, so an unset port blocks the rebuild; for
            // example 65535 passes, while 65536 and -1 fail.
            if (int.TryParse(this.LocalPort, out int result) && result >= 0 && result <= 65535)
            {
                this.SetErrorForProperty(nameof(this.LocalPort), null);
            }
            else
            {
                this.SetErrorForProperty(nameof(this.LocalPort), "");
                return false;
            }
            if (int.TryParse(this.RemotePort, out result) && result >= 0 && result <= 65535)
            {
                this.SetErrorForProperty(nameof(this.RemotePort), null);
            }
            else
            {
                this.SetErrorForProperty(nameof(this.RemotePort), "");
                return false;
            }
            // On success all four field errors are reset together.
            this.SetErrorForProperty(nameof(this.RemoteAddress), null);
            this.SetErrorForProperty(nameof(this.RemoteAddressMask), null);
            this.SetErrorForProperty(nameof(this.LocalPort), null);
            this.SetErrorForProperty(nameof(this.RemotePort), null);
            return true;
        }

        #endregion
        #region Virtualize all actions

        /// <summary>
        /// Applies the IsVirtualizeActivated toggle to every process row: all actions go to
        /// virtualize when it is true and back to default when it is false. Does nothing when the
        /// selected type does not allow the virtualize action.
        /// </summary>
        private void OnVirtualizeAllSwsRulesCommand(object param)
        {
            if (!(this._selectedSwsRulesTypeSettingInCategory?.ActionTableForEditor?.AllowableSwsActionsListInTable.Where(x => x == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE).Any() ?? false))
            {
                return;
            }

            foreach (var vm in SwsRuleActionTableVm.ActionOfProcessAndSwsActionsVmList)
            {
                if (IsVirtualizeActivated == true)
                {
                    vm.SetAllActionsToVirtualize();
                }
                else
                {
                    vm.SetAllActionsToDefault();
                }
            }
            // Raised so that bindings on the table read it again after the rows changed.
            OnPropertyChanged(nameof(SwsRuleActionTableVm));
        }

        #endregion
    }
}
