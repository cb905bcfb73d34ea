namespace EventSnsWrapper.Models
{
    /// <summary>
    /// Negative values are special markers; zero selects the active session.
    /// </summary>
    public enum SessionIdType : int
    {
        SNES_ALERT_ALL_SESSIONS = -1,
        SNES_ALERT_DONT_SHOW = -2,
        SNES_ALERT_ACTIVE_SESSION = 0
    }
}
