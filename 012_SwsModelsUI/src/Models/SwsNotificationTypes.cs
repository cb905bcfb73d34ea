namespace SwsModelsUI.Models
{
    /// <summary>
    /// Severity of a notification, used to choose how it is shown.
    /// </summary>
    public enum SwsNotificationTypes
    {
        Error,
        Warning,
        Success,
        Information,

        // Names of the same types used by the view models
        ErrorNotify = Error,
        Attention = Warning,
        Succeed = Success,
        InformationNotify = Information
    }
}
