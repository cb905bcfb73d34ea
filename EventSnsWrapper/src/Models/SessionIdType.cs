namespace EventSnsWrapper.Models
{
    /// <summary>
    /// Negative values are special markers; zero selects the active session.
    /// </summary>
    public enum SessionIdType : int
    {
        SNES_ALERT_ALL_SESSIONS = -1,
        SNES_ALERT_DONT_SHOW = -2,
        SNES_ALERT_ACTIVE_SESSION = 0,

        // Names of the same markers used by the alert senders
        AllSessionId = SNES_ALERT_ALL_SESSIONS,
        SystemContext = SNES_ALERT_ALL_SESSIONS,
        Owned = SNES_ALERT_ACTIVE_SESSION,
        Service = SNES_ALERT_DONT_SHOW
    }
}
