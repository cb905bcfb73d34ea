/// <summary>
/// Holds the program's version as a compile-time constant string.
/// </summary>
class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";
}
