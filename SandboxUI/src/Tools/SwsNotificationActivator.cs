/*
 * Exposes a COM-visible toast activation handler under a fixed GUID, but OnActivated is empty, so
 * clicking a toast does nothing.
 */
using DesktopNotifications;
using System.Runtime.InteropServices;

namespace SandboxUI.Tools
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(NotificationActivator.INotificationActivationCallback))]
    [Guid("1B1F5AFF-9C7E-4837-9DE1-B1E5EBAE9498"), ComVisible(true)]
    public class SwsNotificationActivator : NotificationActivator
    {
        public override void OnActivated(string invokedArgs, NotificationUserInput userInput, string appUserModelId)
        {
        }
    }
}
