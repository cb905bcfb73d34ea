using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using SandboxUI.Properties;
using SandboxUI.Tools;
using SwsCommonUI.ViewModels;
using SwsConstantsCLI;
using SwsModelsUI.Abstractions;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// The settings page: each component of the sandbox, started and stopped from here. The
    /// sandbox's service is started and stopped on this computer (sc.exe, elevated), as it cannot
    /// do that itself; its drivers through the service. The states of the services are read each
    /// time the page is selected.
    /// </summary>
    public class SwsSettingsViewModel : ViewModelBase, IRefreshableBySelectionMenuItemOrTabPageVM
    {
        private readonly SwsSettingsServiceItemViewModel[] _serviceItems;

        public string Title => Resources.TitleSettingsText;

        public SwsHeaderType HeaderType => SwsHeaderType.Settings;

        public List<SwsSettingsOneItemViewModelBase> SwsSettingsItems { get; }

        public SwsSettingsViewModel(ISwsNotifierVM swsNotifier, ILoggerFactory loggerFactory, IAnalyzeManager analyzeManager,
                                    ServiceManager serviceManager, ServiceManagerOverWcf serviceManagerOverWcf)
        {
            _serviceItems = new[]
            {
                new SwsSettingsServiceItemViewModel(swsNotifier, loggerFactory, serviceManager, SwsStrings.SwsService,
                    Resources.SwsSettingsSwsServiceDisplayedName, Resources.SwsSettingsWinServiceDescriptionText),
                new SwsSettingsServiceItemViewModel(swsNotifier, loggerFactory, serviceManagerOverWcf, SwsStrings.SwsExchangeBuffer,
                    Resources.SwsSettingsExchangeBufferDisplayedName, Resources.SwsSettingsExchangeBufferDescriptionText),
                new SwsSettingsServiceItemViewModel(swsNotifier, loggerFactory, serviceManagerOverWcf, SwsStrings.SwsFileMonitor,
                    Resources.SwsSettingsFileMonitorDisplayedName, Resources.SwsSettingsFileMonitorDescriptionText),
                new SwsSettingsServiceItemViewModel(swsNotifier, loggerFactory, serviceManagerOverWcf, SwsStrings.SwsRegistryMonitor,
                    Resources.SwsSettingsRegistryMonitorDisplayedName, Resources.SwsSettingsRegistryMonitorDescriptionText),
                new SwsSettingsServiceItemViewModel(swsNotifier, loggerFactory, serviceManagerOverWcf, SwsStrings.SwsNetworkMonitor,
                    Resources.SwsSettingsNetworkMonitorDisplayedName, Resources.SwsSettingsNetworkMonitorDescriptionText)
            };
            SwsSettingsItems = new List<SwsSettingsOneItemViewModelBase>(_serviceItems)
            {
                new SwsSettingsAutoanalyzeItemViewModel(swsNotifier, loggerFactory, analyzeManager)
            };
        }

        public void DoAfterItemSelected()
        {
            foreach (var serviceItem in _serviceItems)
            {
                serviceItem.UpdateState();
            }
        }
    }
}
