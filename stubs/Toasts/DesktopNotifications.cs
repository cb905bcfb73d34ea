// Stand-in for DesktopNotificationManagerCompat.cs, Microsoft's sample source that desktop
// programs copy in to show toasts (namespace DesktopNotifications). Called members only: the
// AppUserModelID registered here names the program on its toasts.
using System;
using Windows.UI.Notifications;

namespace DesktopNotifications
{
    public static class DesktopNotificationManagerCompat
    {
        private static string _aumid;

        /// <summary>
        /// A desktop program registers its AppUserModelID and the activator of its toasts before
        /// it creates a notifier.
        /// </summary>
        public static void RegisterAumidAndComServer<T>(string aumid) where T : NotificationActivator
        {
            _aumid = aumid;
        }

        public static ToastNotifier CreateToastNotifier()
        {
            if (_aumid == null)
                throw new InvalidOperationException("RegisterAumidAndComServer must be called first.");
            return new ToastNotifier(_aumid);
        }
    }

    /// <summary>
    /// Base of the COM class that Windows starts when the user acts on a toast.
    /// </summary>
    public abstract class NotificationActivator
    {
        public abstract void OnActivated(string arguments, NotificationUserInput userInput, string appUserModelId);

        public interface INotificationActivationCallback
        {
        }
    }

    /// <summary>
    /// What the user entered on the toast.
    /// </summary>
    public class NotificationUserInput
    {
    }
}
