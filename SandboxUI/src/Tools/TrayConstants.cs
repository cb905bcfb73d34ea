/*
 * Shared keys, the default tray rules group name and the tray icons for the stopped and started
 * sandbox.
 */
namespace SandboxUI.Tools;

internal static class TrayConstants
{
    public const string TaskbarEntityKey = "TaskbarEntityKey";
    public const string TrayRulesGroupName = "Default";

    /// <summary>
    /// Pack URIs load these icons as resources of the SwsCommonUI assembly.
    /// </summary>
    public const string TrackbarStoppedIconImageSource =
        "pack://application:,,,/SwsCommonUI;component/Resources/TrackbarSandboxStopped.ico";

    public const string TrackbarStartedIconImageSource =
        "pack://application:,,,/SwsCommonUI;component/Resources/TrackbarSandboxStarted.ico";
}
