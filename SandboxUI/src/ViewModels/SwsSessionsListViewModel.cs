/*
 * Keeps an observable list of per-session view models in step with the active sessions of the
 * current logon, as a sessions service reports them. A background thread started in the
 * constructor polls about once a second. Each successful reply is mapped to SwsSession objects and
 * merged into the list on the WPF dispatcher thread. Sessions that disappeared are removed, known
 * ones are updated in place through UpdateSessionState, and new ones get a new view model.
 * Dispatcher shutdown sets a flag, read under a lock, that ends the loop.
 */
namespace SandboxUI.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using Microsoft.Extensions.Logging;
    using SwsCommon;
    using SwsCommon.DataContracts;
    using SwsWcfClients;

    public class SwsSessionsListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static and shared by all instances; it guards only the stop flag.
        /// </summary>
        private static readonly object IsStopRefreshSessionsListThreadLocker = new object();
        private readonly ObservableCollection<SwsSessionViewModel> _swsSessionVmList;
        private readonly ILogger _logger;
        private readonly SwsWcfSessionsClient _swsWcfSessionsClient;
        private bool _isStopRefreshSessionsListThread;

        public SwsSessionsListViewModel(ILogger logger)
        {
            _logger = logger;
            _swsSessionVmList = new ObservableCollection<SwsSessionViewModel>();
            ReadOnlySwsSessionVmList = new ReadOnlyObservableCollection<SwsSessionViewModel>(_swsSessionVmList);

            _swsWcfSessionsClient = new SwsWcfSessionsClient();

            // Background, so the polling thread does not hold the process open at exit.
            var thread = new Thread(DoRefreshSessionsList) { IsBackground = true };

            thread.Start();

            System.Windows.Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        public ReadOnlyObservableCollection<SwsSessionViewModel> ReadOnlySwsSessionVmList { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            lock (IsStopRefreshSessionsListThreadLocker)
            {
                _isStopRefreshSessionsListThread = true;
            }
        }

        private void DoRefreshSessionsList()
        {
            var isStopRefreshSessionsListThread = false;

            // The loop wakes every 200 ms so the stop flag is seen promptly, but it calls the
            // service only once 1000 ms have passed since previousTime, so calls land about every
            // 1.0 to 1.2 s.
            var timeoutPeriod = TimeSpan.FromMilliseconds(1000);
            var previousTime = DateTime.UtcNow;
            // Limits logging to the first of consecutive failures, and a pass that reaches the
            // dispatcher step clears it. A non-zero error code neither logs nor clears it.
            var isReportedError = false;

            while (!isStopRefreshSessionsListThread)
            {
                Thread.Sleep(200);
                lock (IsStopRefreshSessionsListThreadLocker)
                {
                    isStopRefreshSessionsListThread = _isStopRefreshSessionsListThread;
                }

                if (isStopRefreshSessionsListThread)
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
                    var response =
                        _swsWcfSessionsClient.GetActiveSessionsList(
                            new SwsWcfClients.SwsSessionsServiceReference.GetActiveSessionsListRequest
                            {
                                LogonId = (uint)UserSessionManagement.LogonSessionId
                            });
                    // A non-zero error code skips the round without changing the list and restarts
                    // the one-second wait.
                    if (response.ErrorCode != 0)
                    {
                        previousTime = now;
                        continue;
                    }

                    System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
                    {
                        try
                        {
                            // Mapping to SwsSession runs on the dispatcher thread together with
                            // the list update. An exception here is passed on by Invoke to the
                            // handler below.
                            var swsSessions = new List<SwsSession>(Mappers.WcfToModelMapper.Map<SwsSession[]>(response.Sessions));
                            var sessionIdsInLowLevelList = swsSessions.Select(x => x.Id).ToList();

                            // A snapshot of ids, so entries can be removed from the live
                            // collection during the loop.
                            var sessionIdsInOwnList = _swsSessionVmList.Select(x => x.Id).ToList();
                            foreach (var sessionId in sessionIdsInOwnList)
                            {
                                if (!sessionIdsInLowLevelList.Contains(sessionId))
                                {
                                    _swsSessionVmList.Remove(_swsSessionVmList.First(x => x.Id == sessionId));
                                }
                            }

                            foreach (var session in swsSessions)
                            {
                                // Matching is by Id; an existing view model is updated, not
                                // replaced, so bindings to it survive. New sessions are appended
                                // at the end.
                                if (_swsSessionVmList.FirstOrDefault(x => x.Id == session.Id) != null)
                                {
                                    _swsSessionVmList.First(x => x.Id == session.Id)
                                        ?.UpdateSessionState(session);
                                }
                                else
                                {
                                    _swsSessionVmList.Add(new SwsSessionViewModel(session));
                                }
                            }

                            // Raised after every merge, even when nothing changed.
                            OnPropertyChanged(nameof(ReadOnlySwsSessionVmList));
                        }
                        catch (Exception)
                        {
                            // Rethrown so that Invoke passes the error to the outer handler, which
                            // logs it.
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

                // Set after both success and a caught exception, so failures are retried once per
                // period.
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
