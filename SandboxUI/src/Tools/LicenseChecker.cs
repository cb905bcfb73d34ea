using System;
using System.ComponentModel;
using System.Threading;
using Microsoft.Extensions.Logging;
using SwsModelsUI.Abstractions;
using SwsWcfClients;
using SwsWcfClients.SwsSettingsServiceReference;

namespace SandboxUI.Tools
{
    /// <summary>
    /// The licence state as the settings service answers it, read when the checker is created and
    /// again every ten seconds. Only an answered Active counts: an error or no answer is no licence.
    /// </summary>
    public class LicenseChecker : ILicenseChecker
    {
        private const int RefreshPeriodMs = 10000;

        private readonly ILogger _logger;
        private readonly SwsWcfSettingsClient _wcfSettingsClient;
        private readonly Timer _refreshTimer;
        private bool _isActive;

        public LicenseChecker(ILogger logger, SwsWcfSettingsClient wcfSettingsClient)
        {
            _logger = logger;
            _wcfSettingsClient = wcfSettingsClient;
            Refresh();
            _refreshTimer = new Timer(_ => Refresh(), null, RefreshPeriodMs, RefreshPeriodMs);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsActive
        {
            get => _isActive;
            private set
            {
                if (_isActive == value)
                    return;
                _isActive = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsActive)));
            }
        }

        private void Refresh()
        {
            try
            {
                IsActive = _wcfSettingsClient.GetLicenseState(new GetLicenseStateRequest()).State == LicenseState.Active;
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "The settings service does not answer the licence state");
                IsActive = false;
            }
        }
    }
}
