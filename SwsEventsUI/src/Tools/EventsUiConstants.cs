/*
 * Pack URIs of the back and forward arrow images stored in this assembly's Resources folder.
 */
namespace SwsEventsUI.Tools
{
    static class EventsUiConstants
    {
        public const string BackToImageSource = "pack://application:,,,/SwsEventsUI;component/Resources/arrow_back_24px_rounded.png";
        public const string ForwardToImageSource = "pack://application:,,,/SwsEventsUI;component/Resources/arrow_forward_24px_rounded.png";
    }
}
