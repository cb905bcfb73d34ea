using SandboxUI.Properties;
using SwsCommon.DataContracts;
using SwsCommon.Models;
using SwsCommonUI.ViewModels;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// One active session on the sessions page, updated in place while the session lasts.
    /// </summary>
    public class SwsSessionViewModel : ViewModelBase
    {
        private SwsSession _swsSession;

        public SwsSessionViewModel(SwsSession swsSession)
        {
            _swsSession = swsSession;
        }

        public uint Id => _swsSession.Id;

        public string ExecutablePath => _swsSession.ExecutablePath;

        /// <summary>
        /// A session without a container of its own runs in the container named by its id.
        /// </summary>
        public uint ContainerId => _swsSession.ContainerID ?? _swsSession.Id;

        public string State => _swsSession.State switch
        {
            SwsSessionsStates.Starting => Resources.SessionStatePreparing,
            SwsSessionsStates.Running => Resources.SessionStateRunning,
            var state => state.ToString()
        };

        public void UpdateSessionState(SwsSession swsSession)
        {
            _swsSession = swsSession;
            OnPropertyChanged(nameof(ContainerId));
            OnPropertyChanged(nameof(State));
        }
    }
}
