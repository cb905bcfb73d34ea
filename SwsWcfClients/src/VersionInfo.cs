/// <summary>
/// Version string kept as a constant, so referencing code compiles its value in.
/// </summary>
class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";
}
