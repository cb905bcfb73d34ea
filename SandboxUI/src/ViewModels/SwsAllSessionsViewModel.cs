using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using SandboxUI.Properties;
using SandboxUI.Views;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsRuleGroup = SwsCommon.DataContracts.SwsRuleGroup;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// The sessions page: the active sessions of this logon, a program started in a new session
    /// (from the start window, whose fields are here) and a session stopped.
    /// </summary>
    public class SwsAllSessionsViewModel : ViewModelBase, IMenuItemOrTabPageVM
    {
        private readonly ISwsNotifierVM _swsNotifier;
        private readonly ISessionsManager _sessionsManager;
        private SwsSessionStartWindow _sessionStartWindow;
        private SwsSessionViewModel _selectedSession;
        private string _executablePath;
        private SwsContainerModel _selectedContainer;
        private bool _isUseNewContainer = true;

        public string Title => Resources.TitleSessionsText;

        public SwsHeaderType HeaderType => SwsHeaderType.Sessions;

        public string SessionIdHeader => Resources.SessionIDHeader;
        public string ExecutableFileHeader => Resources.SessionExecutableFileHeader;
        public string ContainerHeader => Resources.SessionContainerHeader;
        public string StateHeader => Resources.SessionStateHeader;
        public string StartButtonLabel => Resources.SessionStartButtonLabel;
        public string StopButtonLabel => Resources.SessionStopButtonLabel;
        public string ExecutableFileLabel => Resources.SessionStartWindowExecutableFileLabel;
        public string ParametersLabel => Resources.SessionStartWindowParametersLabel;
        public string RulesSetLabel => Resources.SessionStartWindowRulesSetLabel;
        public string ContainerLabel => Resources.SessionStartWindowContainerLabel;
        public string UseNewContainerLabel => Resources.SessionStartUseNewContainer;
        public string RunAsAdminLabel => Resources.SessionStartRunAsAdminLabel;
        public string CloseButtonLabel => Resources.SessionStartCloseButtonLabel;

        public ReadOnlyObservableCollection<SwsSessionViewModel> Sessions { get; }

        public SwsSessionViewModel SelectedSession
        {
            get => _selectedSession;
            set
            {
                _selectedSession = value;
                OnPropertyChanged(nameof(SelectedSession));
            }
        }

        public ReadOnlyObservableCollection<SwsRuleGroup> RuleGroups => RuleGroupsListViewModel.RuleGroupsListReadOnly;

        public ReadOnlyObservableCollection<SwsContainerModel> Containers { get; }

        public string ExecutablePath
        {
            get => _executablePath;
            set
            {
                _executablePath = value;
                OnPropertyChanged(nameof(ExecutablePath));
            }
        }

        public string CmdParameters { get; set; }

        /// <summary>
        /// No group starts the session without rules.
        /// </summary>
        public SwsRuleGroup SelectedRuleGroup { get; set; }

        public SwsContainerModel SelectedContainer
        {
            get => _selectedContainer;
            set
            {
                _selectedContainer = value;
                OnPropertyChanged(nameof(SelectedContainer));
            }
        }

        /// <summary>
        /// A new container, or no container chosen, is the session's own.
        /// </summary>
        public bool IsUseNewContainer
        {
            get => _isUseNewContainer;
            set
            {
                _isUseNewContainer = value;
                OnPropertyChanged(nameof(IsUseNewContainer));
            }
        }

        public bool IsRunAsAdmin { get; set; }

        /// <summary>
        /// Opens the start window.
        /// </summary>
        public ICommand OpenSessionStartWindowCommand { get; }

        public ICommand StartSessionCommand { get; }

        public ICommand StopSessionCommand { get; }

        public SwsAllSessionsViewModel(ISwsNotifierVM swsNotifier, ISessionsManager sessionsManager,
                                       SwsSessionsListViewModel swsSessionsListVm, SwsContainersListViewModel swsContainersListVm)
        {
            _swsNotifier = swsNotifier;
            _sessionsManager = sessionsManager;
            Sessions = swsSessionsListVm.ReadOnlySwsSessionVmList;
            Containers = swsContainersListVm.ReadOnlyContainersList;

            OpenSessionStartWindowCommand = new RelayCommand(p => true, p => OpenSessionStartWindowMethod());
            StartSessionCommand = new RelayCommand(p => !string.IsNullOrWhiteSpace(ExecutablePath), p => StartSessionMethod());
            StopSessionCommand = new RelayCommand(p => SelectedSession != null, p => StopSessionMethod());
        }

        private void OpenSessionStartWindowMethod()
        {
            _sessionStartWindow = new SwsSessionStartWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = this
            };
            _sessionStartWindow.ShowDialog();
        }

        /// <summary>
        /// The start window closes when the session has started, and stays open after an error.
        /// </summary>
        private async void StartSessionMethod()
        {
            var executablePath = ExecutablePath;
            try
            {
                await _sessionsManager.StartSessionAsync(executablePath, CmdParameters, SelectedRuleGroup?.GroupName, SelectedRuleGroup?.MaxWeight,
                    IsUseNewContainer ? null : SelectedContainer?.ContainerId, elevated: IsRunAsAdmin);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = string.Format(Resources.SessionStateErrorActivationImageOfProcess, executablePath),
                    TimeoutMs = 6000
                });
                return;
            }

            _swsNotifier.ShowNotify(new SwsSystemNotificationModel
            {
                NotificationType = SwsNotificationTypes.Success,
                NotificationMessage = string.Format(Resources.SessionStateActivationImageOfProcess, executablePath),
                TimeoutMs = 6000
            });
            _sessionStartWindow?.Close();
        }

        private async void StopSessionMethod()
        {
            if (!await _sessionsManager.StopSessionAsync(SelectedSession.Id))
            {
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.StopSessionCommandError,
                    TimeoutMs = 6000
                });
            }
        }
    }
}
