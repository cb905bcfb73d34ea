/// <summary>
/// Holds the program's current version as a string constant.
/// </summary>
internal class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";

    public VersionInfo()
    {
    }
}
