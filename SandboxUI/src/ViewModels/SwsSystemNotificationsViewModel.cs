using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;

namespace SandboxUI.ViewModels;

/// <summary>
/// The notifications shown in the main window: each stays for its timeout, at least
/// SwsSystemNotificationModel.MinTimeOutExpiredMs, in the order they came. The list changes on the
/// thread that created this view model (the UI thread), whatever thread calls ShowNotify.
/// </summary>
public class SwsSystemNotificationsViewModel : ViewModelBase, ISwsNotifierVM
{
    private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
    private readonly ObservableCollection<SwsSystemNotificationModel> _notifications = new ObservableCollection<SwsSystemNotificationModel>();

    public SwsSystemNotificationsViewModel()
    {
        Notifications = new ReadOnlyObservableCollection<SwsSystemNotificationModel>(_notifications);
    }

    public ReadOnlyObservableCollection<SwsSystemNotificationModel> Notifications { get; }

    /// <returns>How long the notification is shown, in milliseconds</returns>
    public int ShowNotify(SwsSystemNotificationModel swsSystemNotificationModel)
    {
        var timeoutMs = Math.Max(swsSystemNotificationModel.TimeoutMs, SwsSystemNotificationModel.MinTimeOutExpiredMs);
        Change(() => _notifications.Add(swsSystemNotificationModel));
        Task.Delay(timeoutMs).ContinueWith(_ => Change(() => _notifications.Remove(swsSystemNotificationModel)));
        return timeoutMs;
    }

    private void Change(Action change)
    {
        _synchronizationContext.Send(_ =>
        {
            lock (_notifications)
            {
                change();
            }
        }, null);
    }
}
