/*
 * A tab view model that shows the shared container list and lets the user delete the selected
 * container or all containers through a WCF container-management client, reporting each outcome
 * through the notifier. Containers comes from the list view model passed to the constructor, and
 * this class only reads it. Each command is created on its first get and cached. The command's
 * predicate enables the button, and its action starts an async delete method that checks the same
 * conditions again. The _isOperationInProgress flag is shared by both methods and both predicates,
 * so only one delete runs at a time.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SandboxUI.Properties;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// Представление вкладки со списком контейнеров.
    /// </summary>
    public class SwsCacheManagementViewModel : ViewModelBase, IMenuItemOrTabPageVM
    {
        /// <summary>
        /// Receives every success, warning and error notification that the two delete methods
        /// produce.
        /// </summary>
        private readonly ISwsNotifierVM _swsNotifier;
        private SwsContainerModel _selectedContainer;
        /// <summary>
        /// Created once in the constructor and used by both delete methods for their service calls.
        /// </summary>
        private readonly SwsWcfContainerManagementClient _swsWcfContainerManagementClient;
        /// <summary>
        /// Set just before a service call and cleared when the method finishes. Both command
        /// predicates return false while it is set.
        /// </summary>
        private bool _isOperationInProgress;
        #region Название полей

        /// <summary>
        /// Строковое представление названия данной вкладки.
        /// </summary>
        public string Title => Resources.CacheManagerTabTitle;

        /// <summary>
        /// Строковое представление названия кнопки для удаления всех контейнеров.
        /// </summary>
        public string DeleteAllContainers => Resources.CacheManagerTabDeleteAllContainersButtonLabel;

        /// <summary>
        /// Строковое представление названия кнопки для удаления контейнера с определённым номером.
        /// </summary>
        public string DeleteContainer => Resources.CacheManagerTabDeleteContainerButtonLabel;

        /// <summary>
        /// Строковое представление заголовка колонки номеров контейнеров.
        /// </summary>
        public string ContainerIdHeader => Resources.CacheManagerTabContainerIdHeader;

        /// <summary>
        /// Строковое представление заголовка колонки количества сессий в контейнере.
        /// </summary>
        public string SessionsInContainerHeader => Resources.CacheManagerTabSessionsInContainerHeader;

        /// <summary>
        /// Строковое представление заголовка колонки состояния контейнера.
        /// </summary>
        public string StatusHeader => Resources.CacheManagerTabStatusHeader;

        #endregion

        /// <summary>
        /// Коллекция моделей контейнеров.
        /// </summary>
        public ReadOnlyObservableCollection<SwsContainerModel> Containers { get; }

        /// <summary>
        /// Выделенная модель контейнера.
        /// </summary>
        public SwsContainerModel SelectedContainer
        {
            get => _selectedContainer;
            set
            {
                // The change notification is raised on every assignment, even when the same
                // container is assigned again.
                _selectedContainer = value;
                OnPropertyChanged(nameof(SelectedContainer));
            }

        }

        /// <summary>
        /// Backing field for the lazily built command. It stays null until the first read of
        /// DeleteContainerByNumberCommand.
        /// </summary>
        private ICommand _DeleteContainerByNumberCommand;
        /// <summary>
        /// Команда, вызываемая при нажатии на кнопку "Удалить контейнер".
        /// </summary>
        public ICommand DeleteContainerByNumberCommand
        {
            get
            {
                // Returns the cached instance, so every binding shares one command object and one
                // predicate.
                if (_DeleteContainerByNumberCommand != null)
                    return _DeleteContainerByNumberCommand;

                _DeleteContainerByNumberCommand = new RelayCommand(
                    obj =>
                    {
                        // The button is enabled only when the list is non-empty, a container is
                        // selected, that container is not already deleted, and no delete is
                        // running.
                        return Containers.Any() && SelectedContainer != null &&
                               SelectedContainer.State != SwsContainerStates.AlreadyDeleted && 
                               !_isOperationInProgress;
                    },
                    obj => { DeleteContainerByNumberAsync(); }
                    );

                return _DeleteContainerByNumberCommand;
            }
        }

        /// <summary>
        /// Удаляет контейнер с определённым номером.
        /// </summary>
        private async void DeleteContainerByNumberAsync()
        {
            // Repeats the predicate's conditions, apart from the in-progress flag, because the
            // method can run without the predicate being checked first.
            if (!Containers.Any() || SelectedContainer == null ||
                SelectedContainer.State == SwsContainerStates.AlreadyDeleted)
            {
                return;
            }

            // The flag is raised after the guard and cleared on the final line. CanExecute of both
            // commands reads it, so it blocks a second delete while the awaited service call runs.
            _isOperationInProgress = true;

            try
            {
                // Copies the selection into a local so that the id in the request and in the
                // notification stays the same even if the user selects another row during the
                // await.
                var container = SelectedContainer;
                var serviceResponse = await _swsWcfContainerManagementClient.DeleteContainerAsync(
                    new SwsWcfClients.SwsContainerManagementServiceReference.DeleteContainerRequest { ContainerId = container.ContainerId });

                // A non-zero ErrorCode is checked first, so an error response never shows the busy
                // warning or the success message.
                if (serviceResponse.ErrorCode != 0)
                {
                    _swsNotifier.ShowNotify(
                        new SwsSystemNotificationModel
                        {
                            NotificationType = SwsNotificationTypes.Error,
                            NotificationMessage = Resources.InternalServiceErrorText,
                            TimeoutMs = 6000
                        }
                    );
                }
                else if (serviceResponse.IsBusyAndNotDeleted)
                {
                    // The service left the container in place because it was busy. The warning
                    // names its id through the resource's format item.
                    var message = string.Format(Resources.CacheManagerWarningInTimeDeleteOneBusyContainer, container.ContainerId);

                    _swsNotifier.ShowNotify(
                        new SwsSystemNotificationModel
                        {
                            NotificationType = SwsNotificationTypes.Warning,
                            NotificationMessage = message,
                            TimeoutMs = 6000
                        }
                    );
                }
                else
                {
                    // Reached only when there is no error code and the busy flag is not set.
                    var notificationMessage = string.Format(Resources.CacheManagerDeletedContainerMessage, container.ContainerId);

                    _swsNotifier.ShowNotify(
                        new SwsSystemNotificationModel
                        {
                            NotificationType = SwsNotificationTypes.Success,
                            NotificationMessage = notificationMessage,
                            TimeoutMs = 6000
                        }
                    );
                }
            }
            catch (Exception)
            {
                // Any exception from the service call or response handling ends up here, and the
                // user sees an application error instead of a service error.
                _swsNotifier.ShowNotify(
                    new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.InternalApplicationErrorText,
                        TimeoutMs = 6000
                    }
                );
            }

            // Runs after both the normal path and the catch block, because the catch swallows the
            // exception, so the buttons can become enabled again.
            _isOperationInProgress = false;
        }

        /// <summary>
        /// Cached the same way as the single-delete command.
        /// </summary>
        private ICommand _deleteAllContainers;
        /// <summary>
        /// Команда, вызываемая при нажатии на кнопку "Удалить все контейнеры".
        /// </summary>
        public ICommand DeleteAllContainersCommand
        {
            get
            {
                if (_deleteAllContainers != null)
                    return _deleteAllContainers;

                _deleteAllContainers = new RelayCommand(
                    obj =>
                    {
                        if (Containers.Count > 0)
                        {
                            // Counts the containers already marked deleted. For example, with 3
                            // containers of which 3 are deleted, 3 < 3 is false and the button is
                            // disabled. With 2 deleted, it is enabled unless a delete is in
                            // progress.
                            var result = Containers.Where(x => x.State == SwsContainerStates.AlreadyDeleted).ToList();
                            if (result.Count < Containers.Count)
                                return !_isOperationInProgress;
                        }

                        return false;
                    },
                    obj => { DeleteAllContainersAsync(); }
                    );

                return _deleteAllContainers;
            }
        }

        /// <summary>
        /// Удаляет все контейнеры.
        /// </summary>
        private async void DeleteAllContainersAsync()
        {
            // Repeats the predicate's check: there is nothing to do when the list is empty or
            // every container is already marked deleted.
            if (!Containers.Any() || 
                Containers.Where(x => x.State == SwsContainerStates.AlreadyDeleted).ToList().Count >= Containers.Count)
            {
                return;
            }

            _isOperationInProgress = true;

            try
            {
                // The request carries no ids. The service decides which containers to delete.
                var serviceResponse = await _swsWcfContainerManagementClient.DeleteAllContainersAsync(
                    new SwsWcfClients.SwsContainerManagementServiceReference.DeleteAllContainersRequest());

                // On a non-zero error code, only the service error is shown, and neither the busy
                // warnings nor the success message appear.
                if (serviceResponse.ErrorCode != 0)
                {
                    _swsNotifier.ShowNotify(
                        new SwsSystemNotificationModel
                        {
                            NotificationType = SwsNotificationTypes.Error,
                            NotificationMessage = Resources.InternalServiceErrorText,
                            TimeoutMs = 6000
                        }
                    );
                }
                else
                {
                    // The result is an int? that is null when the response or its id list is null.
                    // A comparison of null with 1 or 0 is false, so no warning branch runs in that
                    // case.
                    var busyContainersCount = serviceResponse?.BusyAndNotDeletedContainerIds?.Count();

                    // More than one busy id: for example, ids 4 and 7 are joined as "4, 7" and
                    // passed into the plural warning.
                    if (busyContainersCount > 1)
                    {
                        var ids = string.Join(", ", serviceResponse.BusyAndNotDeletedContainerIds);

                        var notSuccessfullyMessage = string.Format(Resources.CacheManagerWarningInTimeDeleteSeveralBusyContainers, ids);

                        _swsNotifier.ShowNotify(
                            new SwsSystemNotificationModel
                            {
                                NotificationType = SwsNotificationTypes.Warning,
                                NotificationMessage = notSuccessfullyMessage,
                                TimeoutMs = 6000
                            }
                        );
                    }
                    else if (busyContainersCount > 0)
                    {
                        // Exactly one busy id: only the first element is used, with the same
                        // resource as the single-container delete.
                        var notSuccessfullyMessage = string.Format(Resources.CacheManagerWarningInTimeDeleteOneBusyContainer,
                            serviceResponse.BusyAndNotDeletedContainerIds[0]);

                        _swsNotifier.ShowNotify(
                            new SwsSystemNotificationModel
                            {
                                NotificationType = SwsNotificationTypes.Warning,
                                NotificationMessage = notSuccessfullyMessage,
                                TimeoutMs = 6000
                            }
                        );
                    }

                    // This runs whatever the busy count is, so a partial deletion shows a warning
                    // followed by the success notification.
                    var successfullyMessage = string.Format(Resources.CacheManagerDeletedContainersMessage);

                    _swsNotifier.ShowNotify(
                        new SwsSystemNotificationModel
                        {
                            NotificationType = SwsNotificationTypes.Success,
                            NotificationMessage = successfullyMessage,
                            TimeoutMs = 6000
                        }
                    );
                }
            }
            catch (Exception)
            {
                _swsNotifier.ShowNotify(
                    new SwsSystemNotificationModel
                    {
                        NotificationType = SwsNotificationTypes.Error,
                        NotificationMessage = Resources.InternalApplicationErrorText,
                        TimeoutMs = 6000
                    }
                );
            }

            // The flag is cleared here on both the normal and exception paths, as in the
            // single-container delete.
            _isOperationInProgress = false;
        }

        #region Конструтор

        /// <summary>
        /// Конструктор представления вкладки со списком контейнеров.
        /// </summary>
        /// <param name="swsNotifier">Сервис уведомления пользователя.</param>
        /// <param name="swsContainersListVm">Представление списка контейнеров.</param>
        public SwsCacheManagementViewModel(
            ISwsNotifierVM swsNotifier,
            SwsContainersListViewModel swsContainersListVm)
        {
            _swsNotifier = swsNotifier;
            // The client is created here rather than passed in, so the view model owns the only
            // instance both delete methods use.
            _swsWcfContainerManagementClient = new SwsWcfContainerManagementClient();
            // Holds the read-only collection that the list view model exposes, so changes made
            // there appear here. This class never adds or removes items.
            Containers = swsContainersListVm.ReadOnlyContainersList;
        }

        #endregion

        /// <summary>
        /// Возвращает тип заголовка для вкладки (В данном случаее для кнопки меню).
        /// </summary>
        public SwsHeaderType HeaderType => SwsHeaderType.Containers;
    }
}
