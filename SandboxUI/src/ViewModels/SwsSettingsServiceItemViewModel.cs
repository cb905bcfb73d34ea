using System;
using System.ServiceProcess;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SandboxUI.Properties;
using SandboxUI.Tools;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// A component that is a Windows service (the sandbox's service or one of its drivers), started
    /// and stopped through the service manager it is given.
    /// </summary>
    public class SwsSettingsServiceItemViewModel : SwsSettingsOneItemViewModelBase
    {
        private readonly ServiceManager _serviceManager;

        public SwsSettingsServiceItemViewModel(
            ISwsNotifierVM swsNotifier,
            ILoggerFactory loggerFactory,
            ServiceManager serviceManager,
            string serviceName,
            string mainText,
            string descriptionText) : base(swsNotifier, loggerFactory, serviceName, mainText, descriptionText)
        {
            _serviceManager = serviceManager;
        }

        /// <summary>
        /// A service that cannot be asked counts as stopped.
        /// </summary>
        public void UpdateState()
        {
            try
            {
                SwsSettingsItemState = _serviceManager.GetStatus(SwsSettingsOuterComponentUniqueName) == ServiceControllerStatus.Running
                    ? SwsSettingsItemState.Started
                    : SwsSettingsItemState.Stopped;
            }
            catch (Exception e)
            {
                Logger.LogWarning(e, $"The state of {SwsSettingsOuterComponentUniqueName} is not known");
                SwsSettingsItemState = SwsSettingsItemState.Stopped;
            }
        }

        /// <summary>
        /// A started component is stopped, any other is started; after an error it keeps the
        /// state it had.
        /// </summary>
        protected override async Task OnStartStopComponentAsync()
        {
            var isStart = SwsSettingsItemState != SwsSettingsItemState.Started;
            SwsSettingsItemState = isStart ? SwsSettingsItemState.CommandStartSending : SwsSettingsItemState.CommandStopSending;

            var isDone = false;
            try
            {
                isDone = await Task.Run(() => isStart
                    ? _serviceManager.StartService(SwsSettingsOuterComponentUniqueName)
                    : _serviceManager.StopService(SwsSettingsOuterComponentUniqueName));
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"Error in time of command for {SwsSettingsOuterComponentUniqueName}");
            }

            if (!isDone)
            {
                SwsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = string.Format(Resources.SwsSettingsErrorInTimeOfCommandForComponent, SwsSettingsItemMainText),
                    TimeoutMs = 6000
                });
            }

            SwsSettingsItemState = isStart == isDone ? SwsSettingsItemState.Started : SwsSettingsItemState.Stopped;
        }
    }
}
