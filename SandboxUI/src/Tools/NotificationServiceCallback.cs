/*
 * Receives callbacks from the notification service, relays a disconnect to a caller-supplied
 * action and turns alert, analysis and plain text messages into Windows toast notifications. Each
 * Show method builds a ToastContent with text lines and a logo, serializes it to XML, loads that
 * into a WinRT XmlDocument and shows it through a notifier from DesktopNotificationManagerCompat.
 * Alert and analysis messages whose action or type is not recognized return early and show
 * nothing. The logo path is resolved at call time, so it depends on the process's current
 * directory.
 */
using DesktopNotifications;
using Microsoft.Toolkit.Uwp.Notifications;
using SandboxUI.Properties;
using SwsConstantsCLI;
using SwsWcfClients.SwsNotificationServiceReference;
using System;
using System.IO;
using System.Windows;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace SandboxUI.Tools
{
    public class NotificationServiceCallback : ISwsNotificationServiceCallback
    {
        /// <summary>
        /// Assigned by the owner; while it is null, Disconnected does nothing.
        /// </summary>
        public Action ServiceDisconnectedAction { get; set; }

        public void Disconnected()
        {
            ServiceDisconnectedAction?.Invoke();
        }

        /// <summary>
        /// The resource chosen below becomes the title, filled with the session id; the process
        /// name and the possibly converted object name form the next two lines.
        /// </summary>
        public void ShowAlertNotification(AlertMessage alertMessage)
        {
            var text = string.Empty;

            // The monitor bit is masked off before comparing, so a monitored deny or terminate
            // still matches; any other action value returns without showing a toast.
            if ((alertMessage.Action & ~SwsConstants.C_SWS_ACTION_FLAG_MONITOR) == SwsConstants.C_SWS_ACTION_DENY)
                text = Resources.AccessDeniedByRuleMessage;
            else if ((alertMessage.Action & ~SwsConstants.C_SWS_ACTION_FLAG_MONITOR) == SwsConstants.C_SWS_ACTION_TERMINATE)
                text = Resources.ProcessTerminatedByRuleMessage;
            else
                return;

            string alertObjName = alertMessage.ObjectName;
            // Only network rules get their object name rewritten, and only when the name is
            // non-empty.
            if (!string.IsNullOrEmpty(alertObjName)
                && ((uint)SwsCommon.Models.RuleType.Network == alertMessage.RuleTypeId))
                alertObjName = SwsCommon.Utils.ConvertObjectNameForNetworkRuleUtil.ConvertObjectNameForNetworkRule(alertObjName);
            // A missing process name is formatted as an empty string, so the second line still
            // appears with only its label.
            var alertProcessName = alertMessage.ProcessName ?? string.Empty;
            var sessionId = alertMessage.SessionId;
            // GetFullPath resolves the bare file name against the current working directory, so a
            // working directory of C:\App gives file:\\\C:\App\SandboxNotifyLogo.png.
            var imageUri = "file:\\\\\\" + Path.GetFullPath("SandboxNotifyLogo.png");

            var content = new ToastContent()
            {
                Launch = "", // handle notif activation, for more info see https://go.microsoft.com/fwlink/?linkid=837679
                Visual = new ToastVisual()
                {
                    BindingGeneric = new ToastBindingGeneric()
                    {
                        Children =
                        {
                            new AdaptiveText()
                            {
                                // The title resource is formatted with the session id as argument
                                // 0.
                                HintStyle = AdaptiveTextStyle.Title,
                                Text = string.Format(text, sessionId)
                            },
                            new AdaptiveText()
                            {
                                Text = string.Format(Resources.AlertsNotifyProcessNameFormat,alertProcessName)
                            },
                            new AdaptiveText()
                            {
                                Text = string.Format(Resources.AlertsNotifyObjectNameFormat, alertObjName)
                            }
                        },
                        AppLogoOverride = new ToastGenericAppLogo
                        {
                            Source = imageUri
                        }
                    }
                }
            };
            var doc = new XmlDocument();
            // GetContent produces the toast XML as a string; ToastNotification needs the parsed
            // WinRT DOM, not the string.
            doc.LoadXml(content.GetContent());

            var toastNotif = new ToastNotification(doc);
            // A new notifier is created for every toast rather than kept in a field.
            var notifier = DesktopNotificationManagerCompat.CreateToastNotifier();
            notifier.Show(toastNotif);
        }

        /// <summary>
        /// Builds the same three-line toast as ShowAlertNotification, but with the analysis weights
        /// in place of the object name.
        /// </summary>
        public void ShowAnalysisNotification(AnalysisMessage analysisMessage)
        {
            var text = string.Empty;

            // Only the blocked type produces a toast; every other analysis message type returns
            // without output.
            if (analysisMessage.Type == AnalysisMessageTypes.MessageBlocked)
                text = Resources.SessionTerminatedByAnalysisEngine;
            else
                return;

            var analysisProcessName = analysisMessage.ProcessName ?? string.Empty;
            var sessionId = analysisMessage.SessionId;
            var imageUri = "file:\\\\\\" + Path.GetFullPath("SandboxNotifyLogo.png");

            var content = new ToastContent()
            {
                Launch = "", // handle notif activation, for more info see https://go.microsoft.com/fwlink/?linkid=837679
                Visual = new ToastVisual()
                {
                    BindingGeneric = new ToastBindingGeneric()
                    {
                        Children =
                        {
                            new AdaptiveText()
                            {
                                // The third line of this toast passes CurrentWeight and
                                // MaximumWeight as arguments 0 and 1 of the comparison format.
                                HintStyle = AdaptiveTextStyle.Title,
                                Text = string.Format(text, sessionId)
                            },
                            new AdaptiveText()
                            {
                                Text = string.Format(Resources.AlertsNotifyProcessNameFormat,analysisProcessName)
                            },
                            new AdaptiveText()
                            {
                                Text = string.Format(Resources.AlertsNotifyWeightsComparsionFormat,
                                analysisMessage.CurrentWeight, analysisMessage.MaximumWeight)
                            }
                        },
                        AppLogoOverride = new ToastGenericAppLogo
                        {
                            Source = imageUri
                        }
                    }
                }
            };
            var doc = new XmlDocument();
            doc.LoadXml(content.GetContent());

            var toastNotif = new ToastNotification(doc);
            var notifier = DesktopNotificationManagerCompat.CreateToastNotifier();
            notifier.Show(toastNotif);
        }

        /// <summary>
        /// Shows the caller's message as a single line with no title style and no filtering, using
        /// the same logo and display path as the other two methods.
        /// </summary>
        public void ShowTextNotification(string message)
        {
            string imageUri = "file:\\\\\\" + Path.GetFullPath("SandboxNotifyLogo.png");

            var content = new ToastContent()
            {
                Launch = "", // handle notif activation, for more info see https://go.microsoft.com/fwlink/?linkid=837679
                Visual = new ToastVisual()
                {
                    BindingGeneric = new ToastBindingGeneric()
                    {
                        Children =
                        {
                            new AdaptiveText()
                            {
                                 Text = message
                            }
                        },
                        AppLogoOverride = new ToastGenericAppLogo
                        {
                            Source = imageUri
                        }
                    }
                }
            };
            var doc = new XmlDocument();
            doc.LoadXml(content.GetContent());

            var toastNotif = new ToastNotification(doc);
            var notifier = DesktopNotificationManagerCompat.CreateToastNotifier();
            notifier.Show(toastNotif);
        }
    }
}
