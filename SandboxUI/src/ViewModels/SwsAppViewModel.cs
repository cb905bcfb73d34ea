using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SandboxUI.Properties;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;

namespace SandboxUI.ViewModels;

/// <summary>
/// The main window: the menu of pages (in the order the container has them), the page shown and
/// the in-app notifications.
/// </summary>
public class SwsAppViewModel : ViewModelBase, ISwsAppViewModel
{
    private IMenuItemOrTabPageVM _selectedViewModel;

    public SwsAppViewModel(IEnumerable<IMenuItemOrTabPageVM> swsViewModels, SwsSystemNotificationsViewModel swsSystemNotificationsViewModel)
    {
        SwsViewModels = new ObservableCollection<IMenuItemOrTabPageVM>(swsViewModels);
        SwsSystemNotificationsViewModel = swsSystemNotificationsViewModel;
    }

    public string Title => Resources.TitleMainText;

    /// <summary>
    /// A page that reloads its data on selection does so each time it is selected.
    /// </summary>
    public IMenuItemOrTabPageVM SelectedViewModel
    {
        get => _selectedViewModel;
        set
        {
            _selectedViewModel = value;
            OnPropertyChanged(nameof(SelectedViewModel));
            (value as IRefreshableBySelectionMenuItemOrTabPageVM)?.DoAfterItemSelected();
        }
    }

    public SwsSystemNotificationsViewModel SwsSystemNotificationsViewModel { get; set; }

    public ObservableCollection<IMenuItemOrTabPageVM> SwsViewModels { get; set; }

    /// <summary>
    /// No header selects the first page; a header that no page has keeps the page shown.
    /// </summary>
    public void SetSelectedMenuItem(SwsHeaderType? swsHeaderType)
    {
        SelectedViewModel = SwsViewModels.FirstOrDefault(vm => swsHeaderType == null || vm.HeaderType == swsHeaderType) ?? SelectedViewModel;
    }
}
