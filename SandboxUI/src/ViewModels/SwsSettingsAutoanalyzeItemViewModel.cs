using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SandboxUI.Properties;
using SwsConstantsCLI;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// The auto-analysis switch: its state is the analyze manager's, and the command asks the
    /// manager for the opposite one.
    /// </summary>
    public class SwsSettingsAutoanalyzeItemViewModel : SwsSettingsOneItemViewModelBase
    {
        private readonly IAnalyzeManager _analyzeManager;

        public SwsSettingsAutoanalyzeItemViewModel(ISwsNotifierVM swsNotifier, ILoggerFactory loggerFactory, IAnalyzeManager analyzeManager)
            : base(swsNotifier, loggerFactory, SwsStrings.SwsAutoTrustCheckEnabledValue,
                   Resources.SwsSettingsAutoanalyzeMainText, Resources.SwsSettingsAutoanalyzeDescriptionText)
        {
            _analyzeManager = analyzeManager;
            SwsSettingsItemState = analyzeManager.AutoanalyzeComponentState;
            analyzeManager.AutoanalyzeComponentStateChanged += args => SwsSettingsItemState = args.AutoanalyzeComponentNewState;
        }

        protected override async Task OnStartStopComponentAsync()
        {
            try
            {
                var result = await _analyzeManager.StartStopAutoanalyzeAsync();
                if (result == 0)
                    return;

                Logger.LogError($"Error in time of call: {nameof(OnStartStopComponentAsync)}; Return code: {result}");
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"Error in time of call: {nameof(OnStartStopComponentAsync)}");
            }

            SwsNotifier.ShowNotify(new SwsSystemNotificationModel
            {
                NotificationType = SwsNotificationTypes.Error,
                NotificationMessage = string.Format(Resources.SwsSettingsErrorInTimeOfCommandForComponent, SwsSettingsItemMainText),
                TimeoutMs = 6000
            });
        }
    }
}
