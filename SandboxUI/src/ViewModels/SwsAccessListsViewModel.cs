using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using SandboxUI.Properties;
using SwsCommon.Interfaces;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;
using SwsWcfClients.SwsAccessListsServiceReference;
using SwsAccessListTypes = SwsCommon.SwsAccessListTypes;
using SwsBlackListRecord = SwsCommon.DataContracts.SwsBlackListRecord;
using SwsHash = SwsCommon.DataContracts.SwsHash;
using SwsSupportedHashTypes = SwsCommon.Interfaces.SwsSupportedHashTypes;
using SwsWhiteListRecord = SwsCommon.DataContracts.SwsWhiteListRecord;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// The access lists page: the programs in the list of trusted (white) and of untrusted (black)
    /// programs, a program added (in the add dialog) or deleted. The lists are read each time the
    /// page is selected and after each change.
    /// </summary>
    public class SwsAccessListsViewModel : ViewModelBase, IRefreshableBySelectionMenuItemOrTabPageVM
    {
        private readonly ISwsNotifierVM _swsNotifier;
        private readonly ILogger _logger;
        private readonly SwsWcfAccessListsClient _swsWcfAccessListsClient;
        private readonly ISwsFileHasher _swsFileHasher;
        private readonly ObservableCollection<SwsWhiteListRecord> _trustedPrograms = new ObservableCollection<SwsWhiteListRecord>();
        private readonly ObservableCollection<SwsBlackListRecord> _untrustedPrograms = new ObservableCollection<SwsBlackListRecord>();

        public string Title => Resources.AccessListsTabTitle;

        public SwsHeaderType HeaderType => SwsHeaderType.AccessLists;

        public string TrustedTabLabel => Resources.AccessListsTrustedTabLable;
        public string UntrustedTabLabel => Resources.AccessListsUntrustedTabLable;
        public string ExecutablePathHeader => Resources.AccessListsExecutablePathHeader;
        public string TypeOfHashHeader => Resources.AccessListsExecutableTypeOfHashHeader;
        public string HashHeader => Resources.AccessListsExecutableHashHeader;
        public string AddProgramButtonLabel => Resources.AccessListsAddProgramInListButtonLabel;
        public string DeleteProgramButtonLabel => Resources.AccessListsDeleteProgramFromListButtonLabel;

        public ReadOnlyObservableCollection<SwsWhiteListRecord> TrustedPrograms { get; }

        public ReadOnlyObservableCollection<SwsBlackListRecord> UntrustedPrograms { get; }

        public SwsWhiteListRecord SelectedTrustedProgram { get; set; }

        public SwsBlackListRecord SelectedUntrustedProgram { get; set; }

        public ICommand AddTrustedProgramCommand { get; }

        public ICommand AddUntrustedProgramCommand { get; }

        public ICommand DeleteTrustedProgramCommand { get; }

        public ICommand DeleteUntrustedProgramCommand { get; }

        public SwsAccessListsViewModel(ISwsNotifierVM swsNotifier, ILogger logger, SwsWcfAccessListsClient swsWcfAccessListsClient, ISwsFileHasher swsFileHasher)
        {
            _swsNotifier = swsNotifier;
            _logger = logger;
            _swsWcfAccessListsClient = swsWcfAccessListsClient;
            _swsFileHasher = swsFileHasher;
            TrustedPrograms = new ReadOnlyObservableCollection<SwsWhiteListRecord>(_trustedPrograms);
            UntrustedPrograms = new ReadOnlyObservableCollection<SwsBlackListRecord>(_untrustedPrograms);

            AddTrustedProgramCommand = new RelayCommand(p => true, p => AddProgramInList(SwsAccessListTypes.White));
            AddUntrustedProgramCommand = new RelayCommand(p => true, p => AddProgramInList(SwsAccessListTypes.Black));
            DeleteTrustedProgramCommand = new RelayCommand(p => SelectedTrustedProgram != null,
                p => DeleteProgramFromList(SwsAccessListTypes.White, SelectedTrustedProgram.ExecutableHashValue, SelectedTrustedProgram.ExecutableHashType));
            DeleteUntrustedProgramCommand = new RelayCommand(p => SelectedUntrustedProgram != null,
                p => DeleteProgramFromList(SwsAccessListTypes.Black, SelectedUntrustedProgram.ExecutableHashValue, SelectedUntrustedProgram.ExecutableHashType));
        }

        public void DoAfterItemSelected()
        {
            ReadAccessLists();
        }

        /// <summary>
        /// A list that the service does not give is left as it was.
        /// </summary>
        public void ReadAccessLists()
        {
            try
            {
                var whiteListResponse = _swsWcfAccessListsClient.GetWhiteListRecordsRange(new GetWhiteListRecordsRangeRequest());
                var blackListResponse = _swsWcfAccessListsClient.GetBlackListRecordsRange(new GetBlackListRecordsRangeRequest());
                if (whiteListResponse.ErrorCode != 0 || blackListResponse.ErrorCode != 0)
                {
                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.InternalServiceErrorText,
                        TimeoutMs = 6000
                    });
                    return;
                }

                _trustedPrograms.Clear();
                foreach (var record in Mappers.WcfToModelMapper.Map<SwsWhiteListRecord[]>(whiteListResponse.WhiteListRecords))
                {
                    _trustedPrograms.Add(record);
                }

                _untrustedPrograms.Clear();
                foreach (var record in Mappers.WcfToModelMapper.Map<SwsBlackListRecord[]>(blackListResponse.BlackListRecords))
                {
                    _untrustedPrograms.Add(record);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.InternalServiceErrorText);
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.InternalServiceErrorText,
                    TimeoutMs = 6000
                });
            }
        }

        /// <summary>
        /// The add dialog is shown until it closes; it calls back on each of its closings.
        /// </summary>
        private void AddProgramInList(SwsAccessListTypes swsAccessListType)
        {
            new SwsAddProgramInAccessListViewModel(_ => ReadAccessLists(), _swsNotifier, _logger, _swsWcfAccessListsClient,
                swsAccessListType, _swsFileHasher);
        }

        private void DeleteProgramFromList(SwsAccessListTypes swsAccessListType, byte[] hashValue, SwsSupportedHashTypes hashType)
        {
            try
            {
                var response = _swsWcfAccessListsClient.DeleteProgramFromList(new DeleteProgramFromListRequest
                {
                    ExecutableHash = Mappers.ModelToWcfHashMapper.Map<SwsWcfClients.SwsAccessListsServiceReference.SwsHash>(new SwsHash { HashValue = hashValue, Type = hashType }),
                    SwsAccessListType = Mappers.ModelToWcfMapper.Map<SwsWcfClients.SwsAccessListsServiceReference.SwsAccessListTypes>(swsAccessListType)
                });
                if (response.ErrorCode != 0)
                {
                    _logger.LogError($"{Resources.AccessListsDeleteProgramButtonError}: {response.ErrorDescription}");
                    _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.AccessListsDeleteProgramButtonError,
                        TimeoutMs = 6000
                    });
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.AccessListsDeleteProgramButtonError);
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = Resources.AccessListsDeleteProgramButtonError,
                    TimeoutMs = 6000
                });
            }

            ReadAccessLists();
        }
    }
}
