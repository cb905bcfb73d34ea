using SwsCommonUI.ViewModels;

namespace SwsEventsUI.ViewModels
{
    /// <summary>
    /// The details of one event of a session.
    /// </summary>
    public class OneSwsEventOfSessionViewModel : ViewModelBase
    {
        public SwsEventOfSessionViewModel SwsEventOfSessionVm { get; }

        public OneSwsEventOfSessionViewModel(SwsEventOfSessionViewModel swsEventOfSessionVm)
        {
            SwsEventOfSessionVm = swsEventOfSessionVm;
        }
    }
}
