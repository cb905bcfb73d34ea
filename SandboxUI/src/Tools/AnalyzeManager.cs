using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;
using SwsWcfClients.SwsAnalyzeServiceReference;

namespace SandboxUI.Tools
{
    /// <summary>
    /// Auto-analysis through the analysis service, whose registry switch it reads and sets. The
    /// switch is read again every ten seconds; each change of the state is announced on the thread
    /// that created the manager (the UI thread).
    /// </summary>
    public class AnalyzeManager : IAnalyzeManager
    {
        private const int RefreshPeriodMs = 10000;

        private readonly ILogger _logger;
        private readonly SwsWcfAnalyzeClient _wcfAnalyzeClient;
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
        private readonly object _stateLocker = new object();
        private readonly Timer _refreshTimer;
        private SwsSettingsItemState _autoanalyzeComponentState = SwsSettingsItemState.Stopped;

        public AnalyzeManager(ILogger logger, SwsWcfAnalyzeClient wcfAnalyzeClient)
        {
            _logger = logger;
            _wcfAnalyzeClient = wcfAnalyzeClient;
            _refreshTimer = new Timer(_ => Refresh(), null, 0, RefreshPeriodMs);
        }

        public SwsSettingsItemState AutoanalyzeComponentState => _autoanalyzeComponentState;

        public event Action<AutoanalyzeComponentStateChangedArgs> AutoanalyzeComponentStateChanged;

        /// <summary>
        /// Asks the service for the opposite of the current state; the state becomes what the
        /// service then reads back.
        /// </summary>
        public async Task<int> StartStopAutoanalyzeAsync()
        {
            var start = _autoanalyzeComponentState != SwsSettingsItemState.Started;
            var response = await Task.Run(() => _wcfAnalyzeClient.SetAnalyzeServiceRegistryKey(
                new SetAnalyzeServiceRegistryKeyRequest { AnalyzeServiceRegistryKeyNewValue = start }));
            if (response.ErrorCode == 0)
                SetState(response.AnalyzeServiceRegistryKeyNewValue);
            return response.ErrorCode;
        }

        private void Refresh()
        {
            try
            {
                var response = _wcfAnalyzeClient.GetAnalyzeServiceRegistryKey(new GetAnalyzeServiceRegistryKeyRequest());
                if (response.ErrorCode == 0)
                    SetState(response.AnalyzeServiceRegistryKey);
            }
            catch (Exception e)
            {
                // A service that does not answer analyses nothing.
                _logger.LogWarning(e, "The analysis service does not answer");
                SetState(false);
            }
        }

        private void SetState(bool started)
        {
            var newState = started ? SwsSettingsItemState.Started : SwsSettingsItemState.Stopped;
            lock (_stateLocker)
            {
                if (_autoanalyzeComponentState == newState)
                    return;
                _autoanalyzeComponentState = newState;
            }
            _synchronizationContext.Post(_ => AutoanalyzeComponentStateChanged?.Invoke(new AutoanalyzeComponentStateChangedArgs(newState)), null);
        }
    }
}
