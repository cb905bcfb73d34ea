/// <summary>
/// Holds the program's version string as a compile-time constant.
/// </summary>
internal class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";
}
