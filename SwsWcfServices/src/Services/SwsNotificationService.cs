using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using SwsWcfServices.Contracts;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Models;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Keeps the notification channel and the culture of each logon that registered, so that the
    /// other services can reach the user of a logon.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsNotificationService : SwsServiceBase, ISwsNotificationService, ILogonCallback, IDisposable
    {
        private readonly ConcurrentDictionary<uint, CallbackCulture> _callbacksOfLogons = new ConcurrentDictionary<uint, CallbackCulture>();

        public SwsNotificationService(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// A new registration of a logon replaces its earlier channel.
        /// </summary>
        public bool RegistrationLogonId(uint logonId, CultureInfo culture)
        {
            var notificationCallback = OperationContext.Current.GetCallbackChannel<INotificationCallback>();
            // The logons are told while their channels are still open: the host closes them after Closing
            OperationContext.Current.Host.Closing -= OnHostClosing;
            OperationContext.Current.Host.Closing += OnHostClosing;
            _callbacksOfLogons[logonId] = new CallbackCulture(notificationCallback, culture ?? CultureInfo.InvariantCulture);
            Logger.LogInformation($"Logon {logonId} is registered for notifications");
            return true;
        }

        /// <summary>
        /// Forgets the channels that are no longer open; the caller learns that its own channel
        /// still works.
        /// </summary>
        public void CheckChannelState()
        {
            foreach (var callbackOfLogon in _callbacksOfLogons)
            {
                if (!IsOpened(callbackOfLogon.Value) && _callbacksOfLogons.TryRemove(callbackOfLogon.Key, out _))
                    Logger.LogInformation($"Logon {callbackOfLogon.Key} is no longer registered for notifications");
            }
        }

        public CallbackCulture GetCallbackFromLogon(uint logonId)
        {
            if (_callbacksOfLogons.TryGetValue(logonId, out var callbackCulture) && IsOpened(callbackCulture))
                return callbackCulture;

            throw new InvalidOperationException($"No notification channel is registered for logon {logonId}");
        }

        private static bool IsOpened(CallbackCulture callbackCulture) =>
            ((ICommunicationObject)callbackCulture.NotificationCallback).State == CommunicationState.Opened;

        private void OnHostClosing(object sender, EventArgs e) => Dispose();

        /// <summary>
        /// Tells every registered logon that the service drops its channel.
        /// </summary>
        public void Dispose()
        {
            foreach (var callbackOfLogon in _callbacksOfLogons.Values)
            {
                try
                {
                    callbackOfLogon.NotificationCallback.Disconnected();
                }
                catch (Exception ex)
                {
                    Logger.LogWarning(ex, "The notification channel is already closed");
                }
            }
            _callbacksOfLogons.Clear();
        }
    }
}
