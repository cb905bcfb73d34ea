/// <summary>
/// Holds only the version string; the constant is compiled into every caller.
/// </summary>
internal class VersionInfo
{
    // If version changed - check all users of this class
    public const string CurrentVersion = "8.8.0.0";
}
