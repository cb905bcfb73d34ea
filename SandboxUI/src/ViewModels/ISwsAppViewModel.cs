using System.Collections.ObjectModel;
using SwsModelsUI.Abstractions;

namespace SandboxUI.ViewModels;

public interface ISwsAppViewModel
{
    /// <summary>
    /// Currently selected view model. Will navigate to a different view when changed.
    /// </summary>
    IMenuItemOrTabPageVM SelectedViewModel { get; set; }

    SwsSystemNotificationsViewModel SwsSystemNotificationsViewModel { get; set; }

    /// <summary>
    /// List of view models to choose from. Store in navigation controller property.
    /// </summary>
    public ObservableCollection<IMenuItemOrTabPageVM> SwsViewModels { get; set; }

    /// <summary>
    /// The header type is nullable, so implementations must accept a call with no header.
    /// </summary>
    public void SetSelectedMenuItem(SwsHeaderType? swsHeaderType);
}
