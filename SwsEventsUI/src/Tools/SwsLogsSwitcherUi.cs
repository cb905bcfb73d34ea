/*
 * Identifies which log screen is shown: all events, or one session's events.
 */
namespace SwsEventsUI.Tools
{
    public enum SwsLogsSwitcherUi
    {
        SwsEvents = 0,
        SwsEventsOfSession = 1
    }
}
