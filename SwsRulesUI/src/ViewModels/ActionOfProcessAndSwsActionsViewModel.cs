/*
 * Backs one row of the rule action table, holding the chosen action, audit flag and weight for two
 * buffer positions of a process action: a request position and a use position. Either position may
 * be absent. The constructor seeds both selections with the first entry of the supplied list. The
 * parent then turns edit mode on, and from that point the bound setters store user changes, while
 * every setter call notifies the parent's callback. The selection getters decide which list the UI
 * shows, keeping the virtualize entry and the shared lock flag consistent, and
 * GetUpdatedSwsPositionsAndAction turns the current state back into rule entries.
 */
using SwsCommonUI.ViewModels;
using SwsRulesUI.Models.Xsd;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SwsRulesUI.ViewModels
{
    public class ActionOfProcessAndSwsActionsViewModel : ViewModelBase
    {
        /// <summary>
        /// Null when the process action has no request position; the request list and selection
        /// then stay null and no request entry is produced.
        /// </summary>
        private PositionsInSwsActionBuffer? ReqPositionInSwsActionBuffer { get; }
        /// <summary>
        /// Same rule as the request position, applied to the use position.
        /// </summary>
        private PositionsInSwsActionBuffer? UsePositionInSwsActionBuffer { get; }
        /// <summary>
        /// Gates the user-facing setters below: while false, assigned values are dropped but change
        /// notifications still fire, so bindings read the stored value back and the UI reverts.
        /// </summary>
        public bool IsEditModeSwsActions
        {
            get => _isEditModeSwsActions;

            private set
            {
                _isEditModeSwsActions = value;
                OnPropertyChanged(nameof(IsEditModeSwsActions));
            }
        }

        public string ActionOfProcessUsersDisplayName { get; set; }
        /// <summary>
        /// The full list, including virtualize, or null when the request position is absent;
        /// selections are looked up in it.
        /// </summary>
        public List<SwsActionSettings> SwsActionSettingsListForReqPosition { get; set; }
        /// <summary>
        /// The list the request selector actually shows: normally the list without virtualize, or
        /// the full list once virtualize is selected or forced.
        /// </summary>
        public List<SwsActionSettings> SwsActionsForUiReq
        {
            get => _swsActionsForUiReq;
            set
            {
                _swsActionsForUiReq = value;
                OnPropertyChanged(nameof(SwsActionsForUiReq));
            }
        }
        
        public List<SwsActionSettings> SwsActionsForUiUse
        {
            get => _swsActionsForUiUse;
            set
            {
                _swsActionsForUiUse = value;
                OnPropertyChanged(nameof(SwsActionsForUiUse));
            }
        }

        /// <summary>
        /// One flag shared by both positions; false locks the lists while virtualize is in force,
        /// and SetAllActionsToVirtualizeOrToDefault reads it to choose which way to toggle.
        /// </summary>
        public bool IsEnableList
        {
            get => _isEnableList;
            set
            {
                _isEnableList = value;
                OnPropertyChanged(nameof(IsEnableList));
            }
        }

        /// <summary>
        /// The getter has side effects: each read swaps the shown request list. With virtualize
        /// selected it shows the full list and locks both positions. Otherwise it shows the list
        /// without virtualize but does not unlock, which is left to SwitchVirtualizeMode or
        /// UpdateActionsAfterDublicateOrCancelEdit.
        /// </summary>
        public SwsActionSettings SelectedSwsActionSettingsForReqPosition
        {
            get
            {
                if (_selectedSwsActionSettingsForReqPosition?.SwsActionConstantName == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE)
                {
                    SwsActionsForUiReq = _swsActionSettingsListForTable;
                    IsEnableList = false;
                }
                else
                {
                    SwsActionsForUiReq = _uiList;
                }

                return _selectedSwsActionSettingsForReqPosition;
            }
            set
            {
                // Outside edit mode the value is discarded, but the notification and the parent
                // callback below still run.
                if (IsEditModeSwsActions)
                {
                    _selectedSwsActionSettingsForReqPosition = value;
                }

                OnPropertyChanged(nameof(SelectedSwsActionSettingsForReqPosition));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }

        public List<SwsActionSettings> SwsActionSettingsListForUsePosition { get; set; }
        /// <summary>
        /// Mirrors the request selection for the use position, with the list swap on read and the
        /// edit-mode gate on write. It shares IsEnableList with the request position, so virtualize
        /// on either position locks both.
        /// </summary>
        public SwsActionSettings SelectedSwsActionSettingsForUsePosition
        {
            get
            {
                if (_selectedSwsActionSettingsForUsePosition?.SwsActionConstantName == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE)
                {
                    SwsActionsForUiUse = _swsActionSettingsListForTable;
                    IsEnableList = false;
                }
                else
                {
                    SwsActionsForUiUse = _uiList;
                }

                return _selectedSwsActionSettingsForUsePosition;
            }
            set
            {
                if (IsEditModeSwsActions)
                {
                    _selectedSwsActionSettingsForUsePosition = value;
                }

                OnPropertyChanged(nameof(SelectedSwsActionSettingsForUsePosition));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }

        /// <summary>
        /// The audit and weight setters follow the same pattern: the value is stored only in edit
        /// mode, then the property is notified and the parent is called.
        /// </summary>
        public bool IsReqAuditEnabled
        {
            get => _isReqAuditEnabled;
            set
            {
                if (IsEditModeSwsActions)
                {
                    _isReqAuditEnabled = value;
                }

                OnPropertyChanged(nameof(IsReqAuditEnabled));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }
        
        public bool IsUseAuditEnabled
        {
            get => _isUseAuditEnabled;
            set
            {
                if (IsEditModeSwsActions)
                {
                    _isUseAuditEnabled = value;
                }

                OnPropertyChanged(nameof(IsUseAuditEnabled));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }
        
        public ushort ReqWeight
        {
            get => _reqWeight;
            set
            {
                if (IsEditModeSwsActions)
                {
                    _reqWeight = value;
                }

                OnPropertyChanged(nameof(ReqWeight));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }

        public ushort UseWeight
        {
            get => _useWeight;
            set
            {
                if (IsEditModeSwsActions)
                {
                    _useWeight = value;
                }

                OnPropertyChanged(nameof(UseWeight));
                _actionOfParentVmForSelectedSwsAction?.Invoke();
            }
        }

        private bool _isEnableList = true;
        /// <summary>
        /// Called after every setter call and once after UpdateActionsAfterDublicateOrCancelEdit so
        /// the parent can react; it may be null, hence the null-conditional calls.
        /// </summary>
        private readonly Action _actionOfParentVmForSelectedSwsAction;
        private ushort _useWeight;
        private List<SwsActionSettings> _swsActionsForUiReq;
        private List<SwsActionSettings> _swsActionsForUiUse;

        /// <summary>
        /// The supplied list without virtualize; shown while the list is unlocked.
        /// </summary>
        private readonly List<SwsActionSettings> _uiList;
        private List<SwsActionSettings> _swsActionSettingsListForTable;
        private bool _isEditModeSwsActions;
        private SwsActionSettings _selectedSwsActionSettingsForReqPosition;
        private SwsActionSettings _selectedSwsActionSettingsForUsePosition;
        private bool _isReqAuditEnabled;
        private bool _isUseAuditEnabled;
        private ushort _reqWeight;
        
        public ActionOfProcessAndSwsActionsViewModel(ActionOfProcessSettings actionOfProcessSettings, List<SwsActionSettings> swsActionSettingsListForTable, Action actionOfParentVmForSelectedSwsAction)
        {
            ActionOfProcessUsersDisplayName = actionOfProcessSettings.ActionOfProcessUsersDisplayName;
            ReqPositionInSwsActionBuffer = actionOfProcessSettings.ReqPositionInSwsActionBuffer;
            UsePositionInSwsActionBuffer = actionOfProcessSettings.UsePositionInSwsActionBuffer;

            // Example: a list of three entries whose third is virtualize yields the first two
            // here, in the same order.
            _uiList = swsActionSettingsListForTable.Where(x => x.SwsActionConstantName != SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE).ToList();

            // When both positions are present they share the same list instance. An absent
            // position gets null, which makes its later lookups return null through the
            // null-conditionals.
            SwsActionSettingsListForReqPosition =
                ReqPositionInSwsActionBuffer != null ? swsActionSettingsListForTable: null;
            SwsActionSettingsListForUsePosition = 
                UsePositionInSwsActionBuffer != null ? swsActionSettingsListForTable: null;

            SwsActionsForUiReq = _uiList;
            SwsActionsForUiUse = _uiList;
            
            _swsActionSettingsListForTable = swsActionSettingsListForTable;
            
            // Selections are seeded through the backing fields, bypassing the edit-mode gate; the
            // first entry becomes the default, and an empty list gives null.
            if (SwsActionSettingsListForReqPosition != null)
            {
                _selectedSwsActionSettingsForReqPosition = SwsActionSettingsListForReqPosition?.FirstOrDefault();
                OnPropertyChanged(nameof(SelectedSwsActionSettingsForReqPosition));
            }
            if (SwsActionSettingsListForUsePosition != null)
            {
                _selectedSwsActionSettingsForUsePosition = SwsActionSettingsListForUsePosition?.FirstOrDefault();
                OnPropertyChanged(nameof(SelectedSwsActionSettingsForUsePosition));
            }
            // Assigned last, so nothing during construction reaches the parent.
            _actionOfParentVmForSelectedSwsAction = actionOfParentVmForSelectedSwsAction;
        }

        /// <summary>
        /// The parent switches editing on and off; while it is off, all gated setters ignore their
        /// values.
        /// </summary>
        public void SetEditModeForSwsActions(bool isEditMode)
        {
            IsEditModeSwsActions = isEditMode;
        }

        /// <summary>
        /// Restores state from saved rule entries, matched by buffer position. The writes go to the
        /// backing fields, so they apply even outside edit mode. A null array leaves everything
        /// unchanged.
        /// </summary>
        public void UpdateActionsAfterDublicateOrCancelEdit(SwsPositionAndActionForRule[] swsPositionAndActionForRuleList)
        {
            if (swsPositionAndActionForRuleList == null)
            {
                return;
            }

            // The list is unlocked again; the selection getters lock it once more where a restored
            // action is virtualize.
            IsEnableList = true;

            if (ReqPositionInSwsActionBuffer != null)
            {
                // If the array holds duplicates, the first entry for this position wins; when
                // nothing matches, the request state is left untouched.
                var swsSetActionForReqPosition =
                    swsPositionAndActionForRuleList.FirstOrDefault(x => x.PositionInSwsActionBuffer == ReqPositionInSwsActionBuffer.Value);
                if (swsSetActionForReqPosition != null)
                {
                    // If the saved action name is not in the list, the selection becomes null and
                    // GetUpdatedSwsPositionsAndAction then omits this position.
                    _selectedSwsActionSettingsForReqPosition = SwsActionSettingsListForReqPosition
                        ?.FirstOrDefault(x => x.SwsActionConstantName == swsSetActionForReqPosition.SwsActionConstantName);
                    _isReqAuditEnabled = swsSetActionForReqPosition.IsAuditEnabled;
                    _reqWeight = swsSetActionForReqPosition.Weight;
                    
                    OnPropertyChanged(nameof(SelectedSwsActionSettingsForReqPosition));
                    OnPropertyChanged(nameof(IsReqAuditEnabled));
                    OnPropertyChanged(nameof(ReqWeight));
                }
            }
            if (UsePositionInSwsActionBuffer != null)
            {
                var swsSetActionForUsePosition =
                    swsPositionAndActionForRuleList.FirstOrDefault(x => x.PositionInSwsActionBuffer == UsePositionInSwsActionBuffer.Value);
                if (swsSetActionForUsePosition != null)
                {
                    _selectedSwsActionSettingsForUsePosition = SwsActionSettingsListForUsePosition
                        ?.FirstOrDefault(x => x.SwsActionConstantName == swsSetActionForUsePosition.SwsActionConstantName);
                    _isUseAuditEnabled = swsSetActionForUsePosition.IsAuditEnabled;
                    _useWeight = swsSetActionForUsePosition.Weight;

                    OnPropertyChanged(nameof(SelectedSwsActionSettingsForUsePosition));
                    OnPropertyChanged(nameof(IsUseAuditEnabled));
                    OnPropertyChanged(nameof(UseWeight));
                }
            }
            // A single callback covers the whole restore rather than one per property.
            _actionOfParentVmForSelectedSwsAction?.Invoke();
        }

        /// <summary>
        /// Acts as a toggle: an unlocked list means switch to virtualize, and a locked one means go
        /// back to the defaults.
        /// </summary>
        public void SetAllActionsToVirtualizeOrToDefault()
        {
            if (IsEnableList)
            {
                SetAllActionsToVirtualize();
            }
            else
            {
                SetAllActionsToDefault();
            }
        }

        /// <summary>
        /// Both positions move to virtualize and the list is locked.
        /// </summary>
        public void SetAllActionsToVirtualize()
        {
            // Goes through the public setters, so selections change only in edit mode, yet the
            // lock below is applied either way. A list without a virtualize entry keeps its
            // current selection.
            if (ReqPositionInSwsActionBuffer != null)
            {
                var reqAction = SwsActionSettingsListForReqPosition?.FirstOrDefault(a =>
                    a.SwsActionConstantName == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE);
                if (reqAction != null)
                {
                    SelectedSwsActionSettingsForReqPosition = SwsActionSettingsListForReqPosition?.FirstOrDefault(x => x.SwsActionConstantName == reqAction.SwsActionConstantName);
                }
            }
            if (UsePositionInSwsActionBuffer != null)
            {
                var useAction = SwsActionSettingsListForUsePosition?.FirstOrDefault(a => a.SwsActionConstantName == SwsActionConstantNames.C_SWS_ACTION_VIRTUALIZE);
                if (useAction != null)
                {
                    SelectedSwsActionSettingsForUsePosition = SwsActionSettingsListForUsePosition?.FirstOrDefault(x => x.SwsActionConstantName == useAction.SwsActionConstantName);
                    SwsActionsForUiUse = SwsActionSettingsListForUsePosition;
                }
            }
            SwitchVirtualizeMode(false);
        }

        /// <summary>
        /// Both positions go back to the first entry and the list is unlocked.
        /// </summary>
        public void SetAllActionsToDefault()
        {
            // The defaults are the first list entries, and an absent position stays null; because
            // the setters are used, this takes effect only in edit mode.
            SelectedSwsActionSettingsForReqPosition = SwsActionSettingsListForReqPosition?.FirstOrDefault();
            SelectedSwsActionSettingsForUsePosition = SwsActionSettingsListForUsePosition?.FirstOrDefault();
            SwitchVirtualizeMode(true);
        }

        /// <summary>
        /// true shows the lists without virtualize and unlocks them; false shows the full lists and
        /// locks them.
        /// </summary>
        private void SwitchVirtualizeMode(bool state)
        {
            if (state)
            {
                SwsActionsForUiUse = _uiList;
                SwsActionsForUiReq = _uiList;
            }
            else
            {
                SwsActionsForUiUse = SwsActionSettingsListForUsePosition;
                SwsActionsForUiReq = SwsActionSettingsListForReqPosition;
            }
            IsEnableList = state;
        }

        /// <summary>
        /// Reads go through the selection getters, which also refresh the shown lists. Produces
        /// zero, one or two entries: for example, a request position with a selection and no use
        /// position gives one entry.
        /// </summary>
        public List<SwsPositionAndActionForRule> GetUpdatedSwsPositionsAndAction()
        {
            var updatedSwsActionList = new List<SwsPositionAndActionForRule>();

            if (ReqPositionInSwsActionBuffer != null && SelectedSwsActionSettingsForReqPosition != null)
            {

                var updatedSwsAction = new SwsPositionAndActionForRule
                {
                    PositionInSwsActionBuffer = ReqPositionInSwsActionBuffer.Value,
                    SwsActionConstantName = SelectedSwsActionSettingsForReqPosition.SwsActionConstantName,
                    IsAuditEnabled = IsReqAuditEnabled,
                    Weight = ReqWeight
                };
                updatedSwsActionList.Add(updatedSwsAction);

            }
            if (UsePositionInSwsActionBuffer != null && SelectedSwsActionSettingsForUsePosition != null)
            {
                var updatedSwsAction = new SwsPositionAndActionForRule
                {
                    PositionInSwsActionBuffer = UsePositionInSwsActionBuffer.Value,
                    SwsActionConstantName = SelectedSwsActionSettingsForUsePosition.SwsActionConstantName,
                    IsAuditEnabled = IsUseAuditEnabled,
                    Weight = UseWeight
                };
                updatedSwsActionList.Add(updatedSwsAction);
            }

            return updatedSwsActionList;
        }
    }
}
