/*
 * Polls sandbox configuration, component status and knowledge-base info on its own thread, and
 * raises an event through the event adapter when one of them differs from the last copy that was
 * announced. The constructor starts the loop at once, so work begins as soon as the instance is
 * built. Each pass sleeps, refreshes the three live objects, then compares each with its own
 * announced snapshot. The three checks are wrapped separately, so a failure in one does not block
 * the others. Dispose sets the stop flag that ends the loop.
 */
using EventSnsWrapper.Abstractions;
using Microsoft.Extensions.Logging;
using StateNotifierForSns.Abstractions;
using StateNotifierForSns.Models;
using SwsCommon.Extensions;
using SwsCommon.Interfaces;
using SwsConstantsCLI;
using System;
using System.Threading;

namespace StateNotifierForSns
{
    public class StateNotifierForSns : IDisposable, IStateNotifierForSns
    {
        /// <summary>
        /// These three names are the identifiers passed to the event adapter: the configuration
        /// name goes through NotifyConfigChanged, and the other two go through NotifyStateChanged.
        /// </summary>
        public const string ConfigurationSettingsName = "SANDBOX_CONFIG_SETTINGS";
        public const string ComponentStateName = "ComponentStatus";
        public const string KnowledgeBaseInfo = "KnowledgeBaseInfo";
        /// <summary>
        /// Each instance has its own, so disposing one stops only its own polling thread.
        /// </summary>
        private volatile bool _isStopSnesNotifyThread = false;
        private readonly IEventAdapter _eventAdapter;
        private readonly IServiceRegistryManager _registryManager;
        private readonly ILogger _logger ;

        #region Constructor

        public StateNotifierForSns(IEventAdapter eventAdapter, ILoggerFactory loggerFactory, IServiceRegistryManager registryManager)
        {
            this._logger = loggerFactory.CreateLogger(this.GetType());
            _eventAdapter = eventAdapter;
            _registryManager = registryManager;
            new Thread(DoNotifySnes)
            {
                // A foreground thread keeps the process alive until Dispose stops the loop.
                IsBackground = false
            }.Start();
        }

        #endregion

        #region Private Method

        private void DoNotifySnes()
        {
            // The objects ending in Notified hold what was last announced. The plain objects below
            // are refreshed every pass and compared against them.
            SandboxConfiguration configurationSnsNotified = new SandboxConfiguration(_registryManager);
            SandboxComponentStatus componentStatusSnsNotified = new SandboxComponentStatus();
            SandboxKbInfo kbInfoSnsNotified = new SandboxKbInfo();

            var configuration = new SandboxConfiguration(_registryManager);
            var componentStatus = new SandboxComponentStatus();
            var kbInfo = new SandboxKbInfo();

            while (!_isStopSnesNotifyThread)
            {
                // The sleep comes before the work, so the first comparison happens only one
                // timeout after construction. A stop request is noticed only after the current
                // sleep and pass finish.
                Thread.Sleep(SwsConstants.SNESNotifyTimeoutMs);

                try
                {
                    configuration.Update();
                    componentStatus.Update();
                    kbInfo.Update();

                }
                catch (Exception e)
                {
                    // A failed refresh is logged, and the comparisons below still run against
                    // whatever state the live objects hold.
                    _logger.WriteOnlyOneError(e, "Error updating services state");
                }

                try
                {
                    if (!SandboxConfiguration.IsEqual(configurationSnsNotified, configuration))
                    {
                        // The snapshot is copied after the event is sent. If the send throws,
                        // that change is sent again on the next pass.
                        _eventAdapter.NotifyConfigChanged(StateNotifierForSns.ConfigurationSettingsName);
                        configurationSnsNotified.CopyConfig(configuration);
                    }
                }
                catch (System.Exception e)
                {
                    _logger.WriteOnlyOneError(e, "Error updating component configuration");
                }

                try
                {
                    if (!SandboxComponentStatus.IsEqual(componentStatusSnsNotified, componentStatus))
                    {
                        _eventAdapter.NotifyStateChanged(ComponentStateName);
                        // As with configuration, the snapshot is updated only after the send
                        // succeeds.
                        componentStatusSnsNotified.CopyState(componentStatus);
                    }
                }
                catch (Exception e)
                {
                    _logger.WriteOnlyOneError(e, "Error updating component status");
                }

                try
                {
                    if (!SandboxKbInfo.IsEqual(kbInfoSnsNotified, kbInfo))
                    {
                        _eventAdapter.NotifyStateChanged(KnowledgeBaseInfo);
                        kbInfoSnsNotified.CopyInfo(kbInfo);
                    }
                }
                catch (Exception e)
                {
                    _logger.WriteOnlyOneError(e, "Error updating KBInfo");
                }
            }
        }

        #endregion

        #region IDisposable Support

        private bool _disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Only the disposing path sets the flag. The loop sees it at its next check
                    // rather than at once, and the thread is not joined.
                    _isStopSnesNotifyThread = true;
                }

                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
