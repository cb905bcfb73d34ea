using System.Globalization;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Models
{
    /// <summary>
    /// The notification channel of a logon and the culture its texts are written in.
    /// </summary>
    public class CallbackCulture
    {
        public CallbackCulture(INotificationCallback notificationCallback, CultureInfo cultureInfo)
        {
            NotificationCallback = notificationCallback;
            CultureInfo = cultureInfo;
        }

        public INotificationCallback NotificationCallback { get; }

        public CultureInfo CultureInfo { get; }
    }
}
