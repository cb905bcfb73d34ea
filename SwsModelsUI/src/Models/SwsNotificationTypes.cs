/*
 * Kinds of notification, set as a notification model's NotificationType.
 */
namespace SwsModelsUI.Models
{
    public enum SwsNotificationTypes
    {
        Error,
        Warning,
        Success,
        Information
    }
}
