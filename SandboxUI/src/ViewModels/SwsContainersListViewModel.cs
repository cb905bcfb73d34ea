/*
 * Keeps an observable list of containers in step with a container-management service and a
 * sessions service. The constructor starts a background thread that, about once a second, fetches
 * all container ids and the active sessions of the current logon. It then hands the merge to the
 * WPF dispatcher, so the bound collection is changed only on the UI thread. A container is marked
 * busy when a non-terminated session names it. The loop ends when dispatcher shutdown sets a flag,
 * which the loop reads under a lock.
 */
namespace SandboxUI.ViewModels
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using Microsoft.Extensions.Logging;
    using SwsCommon;
    using SwsModelsUI.Models;
    using SwsWcfClients;

    #endregion

    public class SwsContainersListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every instance locks on the same object; it guards only the stop flag.
        /// </summary>
        private static readonly object _isStopRefreshContainersListThreadLocker = new object();
        private readonly ObservableCollection<SwsContainerModel> _containers;
        private readonly ILogger _logger;
        private bool _isStopRefreshContainersListThread;
        private SwsWcfContainerManagementClient _swsWcfContainerManagementClient;
        private SwsWcfSessionsClient _swsWcfSessionsClient;

        public SwsContainersListViewModel(ILogger logger)
        {
            _logger = logger;

            _containers = new ObservableCollection<SwsContainerModel>();
            ReadOnlyContainersList = new ReadOnlyObservableCollection<SwsContainerModel>(_containers);

            _swsWcfContainerManagementClient = new SwsWcfContainerManagementClient();
            _swsWcfSessionsClient = new SwsWcfSessionsClient();

            // Background, so this polling thread does not keep the process alive at exit.
            var thread = new Thread(DoRefreshContainersCollection) { IsBackground = true };

            thread.Start();

            // Application.Current must exist here, so the view model has to be created inside a
            // running WPF application; this handler is what ends the polling loop.
            System.Windows.Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        public ReadOnlyObservableCollection<SwsContainerModel> ReadOnlyContainersList { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            lock (_isStopRefreshContainersListThreadLocker)
            {
                _isStopRefreshContainersListThread = true;
            }
        }

        private void DoRefreshContainersCollection()
        {
            var isStopRefreshContainersListThread = false;

            // The loop wakes every 200 ms to check the stop flag but calls the services only once
            // 1000 ms have passed since previousTime. Starting at t=0, the wakes at 200, 400, 600
            // and 800 are skipped and the one at 1000 or just after refreshes, so refreshes land
            // about every 1.0 to 1.2 s.
            var timeoutPeriod = TimeSpan.FromMilliseconds(1000);
            var previousTime = DateTime.UtcNow;
            // Set once the first failure is logged and cleared by a pass that reaches the
            // dispatcher step, so a run of failures is logged once, while every failure still goes
            // to the console.
            var isReportedError = false;

            while (!isStopRefreshContainersListThread)
            {
                Thread.Sleep(200);

                lock (_isStopRefreshContainersListThreadLocker)
                {
                    isStopRefreshContainersListThread = _isStopRefreshContainersListThread;
                }

                if (isStopRefreshContainersListThread)
                {
                    break;
                }

                var now = DateTime.UtcNow;

                if (now < previousTime + timeoutPeriod)
                {
                    continue;
                }

                try
                {
                    var getAllContainersResponse =
                        _swsWcfContainerManagementClient.GetAllContainers(
                            new SwsWcfClients.SwsContainerManagementServiceReference.GetAllContainersRequest());
                    // A non-zero error code skips the round without logging or touching the list,
                    // and resets previousTime so the next try waits a full period.
                    if (getAllContainersResponse.ErrorCode != 0)
                    {
                        previousTime = now;
                        continue;
                    }

                    var sessions =
                        _swsWcfSessionsClient.GetActiveSessionsList(
                            new SwsWcfClients.SwsSessionsServiceReference.GetActiveSessionsListRequest
                            {
                                LogonId = (uint)UserSessionManagement.LogonSessionId
                            });
                    if (sessions.ErrorCode != 0)
                    {
                        previousTime = now;
                        continue;
                    }

                    // Invoke is synchronous: the worker waits until the UI thread has merged the
                    // results, so a poll never overlaps a merge. With no current application or
                    // dispatcher the merge is skipped, but the round still counts as a success.
                    System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
                    {
                        try
                        {
                            var containerIdsInWcf = getAllContainersResponse.ContainerIds;

                            // Ids are copied first because removing from _containers while
                            // enumerating it directly would invalidate the enumerator.
                            var containerIdsInUiList = _containers.Select(x => x.ContainerId).ToList();
                            foreach (var containerId in containerIdsInUiList)
                            {
                                if (!containerIdsInWcf.Contains(containerId))
                                {
                                    _containers.Remove(_containers.First(x => x.ContainerId == containerId));
                                }
                            }

                            // Known containers are updated in place so bound rows keep their
                            // identity; ids new to the service are appended at the end.
                            foreach (var containerId in containerIdsInWcf)
                            {
                                var existedContainerModel = _containers.FirstOrDefault(x => x.ContainerId == containerId);
                                // Takes the first session whose ContainerID, or its Id when
                                // ContainerID is null, equals this container id and whose state is
                                // not Terminated. If only a terminated session names the
                                // container, Find returns null and the container shows as
                                // Availiable.
                                var containerSessionFromWcf = Array.Find(sessions.Sessions,
                                    p => (p.ContainerID ?? p.Id) == containerId && p.State != SwsWcfClients.SwsSessionsServiceReference.SwsSessionsStates.Terminated);

                                if (existedContainerModel != null)
                                {
                                    if (containerSessionFromWcf != null)
                                    {
                                        existedContainerModel.State = SwsContainerStates.Busy;
                                        existedContainerModel.SessionId = containerSessionFromWcf.Id;
                                    }
                                    else
                                    {
                                        existedContainerModel.State = SwsContainerStates.Availiable;
                                        existedContainerModel.SessionId = null;
                                    }
                                }
                                else
                                {
                                    _containers.Add(new SwsContainerModel
                                    {
                                        SessionId = containerSessionFromWcf?.Id,
                                        ContainerId = containerId,
                                        State = containerSessionFromWcf != null
                                            ? SwsContainerStates.Busy
                                            : SwsContainerStates.Availiable
                                    });
                                }
                            }

                            OnPropertyChanged(nameof(ReadOnlyContainersList));
                        }
                        catch (Exception)
                        {
                            // Invoke passes these errors on to the handler below, which logs them
                            // as it does the service's.
                            throw;
                        }
                    });

                    isReportedError = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    if (!isReportedError)
                    {
                        _logger.LogError(ex, string.Empty);
                        isReportedError = true;
                    }
                }

                // Reached after both success and a caught exception, so a failing service is
                // retried once per period rather than on every 200 ms wake.
                previousTime = now;
            }
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }
    }
}
