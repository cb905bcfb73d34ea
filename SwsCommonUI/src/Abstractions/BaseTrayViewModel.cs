using SwsCommonUI.ViewModels;

namespace SwsCommonUI.Abstractions
{
    /// <summary>
    /// Base of the tray icon's view model; the windows it opens come from the dependency wrapper.
    /// </summary>
    public abstract class BaseTrayViewModel : ViewModelBase
    {
        protected IDependencyWrapper DependencyWrapper { get; }

        protected BaseTrayViewModel(IDependencyWrapper dependencyWrapper)
        {
            DependencyWrapper = dependencyWrapper;
        }
    }
}
