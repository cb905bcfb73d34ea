/// <summary>
/// Holds a version string as a constant, embedded wherever it is read.
/// </summary>
internal class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";
}
